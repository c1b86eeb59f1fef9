/*
 * Checks that each Programs menu item starts exactly one new process whose command line runs its
 * file from the test program's folder, and that the process is still running two seconds later.
 * Processes are found by scanning /proc, so the test needs Linux, and any that were running before
 * the click are left out.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

/// <summary>Programs menu: each item starts its program from the program's folder.</summary>
public class ProgramsMenuTests
{
    /// <summary>The processes whose command line runs this file of the program's folder.</summary>
    static int[] Running(string file)
    {
        List<int> found = new List<int>();
        // The TryParse skips /proc entries whose names are not numbers; cmdline separates
        // arguments with NUL bytes, and Contains searches across them.
        foreach (string folder in Directory.GetDirectories("/proc"))
        {
            int pid;
            try
            {
                string command = File.ReadAllText(folder + "/cmdline");
                if (int.TryParse(Path.GetFileName(folder), out pid) && command.Contains(Application.StartupPath) && command.Contains(file))
                {
                    found.Add(pid);
                }
            }
            catch (IOException)
            {
                // not a process, or one that has ended
            }
        }
        return found.ToArray();
    }

    [Theory]
    [InlineData("RFP Cfg Control", "RFPCfgControl.exe")]
    [InlineData("EVxiBrowse", "EVxiBrowse.exe")]
    [InlineData("ENetTest", "ENetTest.exe")]
    public void MenuItemStartsTheProgramFromTheProgramsFolder(string item, string file)
    {
        int[] before = Running(file);
        using (Rig rig = new Rig())
        {
            rig.Menu(item);
            int[] started = new int[0];
            // Polls up to 100 times at 100 ms, about 10 s, for the new process to appear.
            for (int i = 0; i < 100 && started.Length == 0; i++)
            {
                Thread.Sleep(100);
                started = Running(file).Except(before).ToArray();
            }
            // The two-second wait shows that the process did not exit at once.
            Thread.Sleep(2000);
            int[] running = Running(file).Except(before).ToArray();
            foreach (int pid in started)
            {
                // Started processes are killed before the asserts, so a failing assert leaves none
                // behind.
                Process.GetProcessById(pid).Kill();
            }
            Assert.Empty(rig.Messages);
            Assert.Single(started);
            Assert.Equal(started, running);
        }
    }
}
