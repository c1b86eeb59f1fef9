/*
 * Drives the main window in Simulation through Rig, which opens it on stored settings, answers
 * each message box and records its text, so each test checks control texts, check states, the
 * status bar and those recorded messages. Most tests click Start first so the module list and
 * set-point frames are enabled, then Configure a group before Execute and Measure, because the
 * channel typed for Execute is the group name that Configure shows. Settings persist through
 * RegistryCall between windows, and the static globalVarClass is shared, so tests run one at a
 * time and each Rig is disposed before the next opens.
 */
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using RFPCfgControl;
using Xunit;

/// <summary>The jobs of the main window in Simulation, driven through the real form.</summary>
public class SimulationTests
{
    [Fact]
    public void StartRestoresTheSettingsThatClosingSaved()
    {
        // With no arguments the params array is empty rather than null, so Rig deletes section
        // RFPSettings1 and the window opens on defaults; the test relies on disposing this window
        // to store the values set below.
        using (Rig rig = new Rig())
        {
            rig.Check("optDCModule");
            rig.Check("optSeries");
            rig.Set("txtModuleVolt", "12.5");
            rig.Set("txtCycleDelay", "3");
        }
        // Passing null skips the delete in Rig, so this window reads whatever the first window
        // stored when it closed.
        using (Rig rig = new Rig(null))
        {
            Assert.True(rig.Get<RadioButton>("optDCModule").Checked);
            Assert.True(rig.Get<RadioButton>("optSeries").Checked);
            Assert.Equal("12.5", rig.Text("txtModuleVolt"));
            Assert.Equal("3", rig.Text("txtCycleDelay"));
            // The first window never chose an interface type, yet Simulation is expected to be
            // checked here.
            Assert.True(rig.Get<RadioButton>("optTypeSim").Checked);
        }
    }

    [Fact]
    public void SecondInstanceWorksInItsOwnSectionAndDeletesItOnClose()
    {
        // Another program with this process's name: under Mono that name is the binary's, so a
        // copy of the runtime under it runs this test program, held at its pause.
        string name = Process.GetCurrentProcess().ProcessName;
        // The runtime copy is named after this process, so Process.GetProcessesByName below counts
        // it along with this one.
        string runtime = Path.Combine(Path.GetTempPath(), name);
        File.Copy("/usr/bin/mono-sgen", runtime, true);
        // Redirecting standard streams requires UseShellExecute to be false.
        Process other = Process.Start(new ProcessStartInfo(runtime, "\"" + Application.ExecutablePath + "\" -pause")
        {
            UseShellExecute = false,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        });
        try
        {
            // Waits until the copy is listed under the same name, so the window opened below sees
            // two instances; if the copy never starts, this loop never ends.
            while (Process.GetProcessesByName(name).Length < 2)
            {
                System.Threading.Thread.Sleep(100);
            }
            // Both values are stored before the window opens, and the window is expected to read
            // its volt set-point from RFPSettings2 rather than RFPSettings1.
            RegistryCall.SaveSetting("RegeditSettings", "regIndex", "1");
            RegistryCall.SaveSetting("RFPSettings2", "ModuleVoltageSetting", "42");
            // Rig() clears only RFPSettings1, so the RFPSettings2 value written above survives.
            using (Rig rig = new Rig())
            {
                // Exactly one box is expected, the previous-instance notice, which Rig answered
                // with Yes or its only button.
                Assert.StartsWith("A previous instance", rig.Messages.Single());
                Assert.Equal("42", rig.Text("txtModuleVolt"));
            }
            // Once the window closes, the section is expected to be gone, so GetSetting falls back
            // to the default "gone" passed here.
            Assert.Equal("gone", RegistryCall.GetSetting("RFPSettings2", "ModuleVoltageSetting", "gone"));
        }
        finally
        {
            // Killing the copy in finally keeps it from outliving a failed assertion; WaitForExit
            // returns once it has ended.
            other.Kill();
            other.WaitForExit();
        }
    }

    [Fact]
    public void InterfaceTypeEnablesTheAddressBoxAndStart()
    {
        using (Rig rig = new Rig())
        {
            rig.Check("optTypeLan");
            Assert.True(rig.Get<TextBox>("txtIPAddress").Enabled);
            Assert.True(rig.Get<Button>("cmdConnect").Enabled);
            rig.Check("optTypeSim");
            Assert.False(rig.Get<TextBox>("txtIPAddress").Enabled);
            // busType is static on globalVarClass, so the value written by choosing Simulation
            // stays visible to later tests.
            Assert.Equal("0", globalVarClass.busType);
        }
    }

    [Fact]
    public void StartListsTheModulesOfModulesTxt()
    {
        using (Rig rig = new Rig())
        {
            // Start() with no argument checks optTypeSim and then clicks Connect.
            rig.Start();
            ListBox list = rig.Get<ListBox>("listBoxModules");
            // Nine entries are expected, and the last one, index 8, starts with slot 7 and carries
            // that model string.
            Assert.Equal(9, list.Items.Count);
            Assert.StartsWith("7 :    ", (string)list.Items[8]);
            Assert.Contains("RFP-L1LAN-000-1F00", (string)list.Items[8]);
            Assert.True(rig.Get<GroupBox>("fraModuleSettings").Enabled);
            Assert.True(rig.Get<GroupBox>("fraMeas").Enabled);
            Assert.True(rig.Get<Button>("cmdReset").Enabled);
            Assert.True(rig.Get<Button>("cmdResetChannels").Enabled);
            Assert.Equal("Simulation Mode", rig.Text("lblSimMode"));
        }
    }

    [Fact]
    public void ConfigureNamesTheGroupChannelAndRefusesBadChannels()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Configure("optACModule", "optParallel", "2,3,4");
            // The expected names put the first channel after a leading 1 for a parallel group (2
            // gives 1002) and a leading 2 for a series group (5 gives 2005), while a single
            // channel is shown as typed.
            Assert.Equal("1002", rig.Text("txtModuleChan"));
            Assert.Equal("1002", rig.Text("txtChanMeas"));
            Assert.Equal("Configuration Completed.  (0,\"No error\")", rig.Status);

            rig.Configure("optDCModule", "optSeries", "5,6");
            Assert.Equal("2005", rig.Text("txtModuleChan"));

            rig.Configure("optLDModule", "optSingle", "7");
            Assert.Equal("7", rig.Text("txtModuleChan"));
            // No box has appeared so far, so all three groups above were accepted silently.
            Assert.Empty(rig.Messages);

            // Channel 9 is refused with a box, and so is a parallel group of one module; after
            // both refusals the channel box still shows 7 from the last accepted Configure.
            rig.Configure("optACModule", "optParallel", "2,9");
            Assert.StartsWith("Invavid channel number", rig.Messages.Last());
            rig.Configure("optACModule", "optParallel", "2");
            Assert.Contains("Can not confiure one module as a parallel group", rig.Messages.Last());
            Assert.Equal("7", rig.Text("txtModuleChan"));
        }
    }

    [Fact]
    public void ExecuteOnAPhaseGroupSpreadsThePhasesAndMeasureReadsThem()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Configure("optACModule", "optPhase", "2,3,4");
            // Execute sets phase 0 on group 1002, and the meter then reads members 3 and 4 one at
            // a time.
            rig.Execute("1002", "120", "5", "50");
            // Measuring needs the output on, which optClose supplies.
            rig.Check("optClose");
            rig.Set("txtChanMeas", "3");
            rig.Click("cmdMeasure");
            Assert.Empty(rig.Messages);
            // The integer argument is the number of decimals both values are rounded to: 0 means
            // whole volts, 1 means tenths.
            Assert.Equal(120, System.Convert.ToDouble(rig.Text("txtMeasVolt")), 0);
            Assert.Equal(5, System.Convert.ToDouble(rig.Text("txtMeasCurr")), 1);
            Assert.Equal("50", rig.Text("txtMeasFreq"));
            // Although Execute set phase 0, the second and third members are expected to read 120
            // and 240 degrees.
            Assert.Equal("120", rig.Text("txtMeasPhase"));
            rig.Set("txtChanMeas", "4");
            rig.Click("cmdMeasure");
            Assert.Equal("240", rig.Text("txtMeasPhase"));
        }
    }

    [Fact]
    public void ExecuteAndMeasureReachTheLastSlotOfTheList()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Configure("optLDModule", "optSingle", "7");
            // Channel 7 is the last slot of the module list.
            rig.Execute("7", "8", "0");
            rig.Check("optClose");
            // txtChanMeas is not set here, so the reading relies on Configure having copied 7 into
            // it, the same way it copied 1002 earlier.
            rig.Click("cmdMeasure");
            Assert.Empty(rig.Messages);
            Assert.Equal(8, System.Convert.ToDouble(rig.Text("txtMeasVolt")), 1);
        }
    }

    [Fact]
    public void OutputOnOffSwitchesTheIndicator()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Check("optClose");
            // optClose shows the output indicator and optOpen hides it.
            Assert.True(rig.Get<PictureBox>("picBoxOutput").Visible);
            rig.Check("optOpen");
            Assert.False(rig.Get<PictureBox>("picBoxOutput").Visible);
        }
    }

    [Fact]
    public void MeasureNeedsTheOutputOnAndCyclesUntilStop()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Configure("optDCModule", "optParallel", "5,6");
            rig.Execute("1005", "48", "10");
            rig.Click("cmdMeasure");
            // The output is still off, so this refusal is the only box.
            Assert.Equal("Please enable the output ! ", rig.Messages.Single());

            rig.Check("optClose");
            rig.Check("optCycleMeas");
            string during = null;
            // After runs on the same message loop, so it fires only if the cycling Measure click
            // below keeps pumping messages; it samples the volt box mid-cycle and then clicks stop
            // so that PerformClick can return.
            Rig.After(1500, delegate { during = rig.Text("txtMeasVolt"); rig.Click("cmdstopMeas"); });
            rig.Click("cmdMeasure");
            Assert.Equal(48, System.Convert.ToDouble(during), 0);
            Assert.True(rig.Get<Button>("cmdMeasure").Enabled);
            Assert.Equal("Ready...", rig.Status);
        }
    }

    [Fact]
    public void RefreshSettingsReadsTheSetPointsBack()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Check("optClose");
            // The frequency box is emptied so that the 60 seen after the refresh can only come
            // from reading the set-points back.
            rig.Set("txtModuleFreq", "");
            rig.Click("cmdRefreshSettings");
            Assert.Equal("60", rig.Text("txtModuleFreq"));
            Assert.True(rig.Get<RadioButton>("optClose").Checked);
            Assert.Equal("Ready...  (0,\"No error\")", rig.Status);
        }
    }

    [Fact]
    public void ResetChannelZeroesTheSetPointsAndTurnsTheOutputOff()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Set("txtModuleVolt", "120");
            rig.Check("optClose");
            // Resetting channels is expected to zero the volt box and move the output radio back
            // to optOpen.
            rig.Click("cmdResetChannels");
            Assert.Equal("0", rig.Text("txtModuleVolt"));
            Assert.True(rig.Get<RadioButton>("optOpen").Checked);
        }
    }

    [Fact]
    public void ResetAllZeroesTheSetPointsAndTurnsTheOutputOff()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            // Only the module type is picked here, and no Configure runs before Reset.
            rig.Check("optLDModule");
            rig.Set("txtModuleVolt", "3");
            rig.Check("optClose");
            rig.Click("cmdReset");
            Assert.Equal("0", rig.Text("txtModuleVolt"));
            Assert.True(rig.Get<RadioButton>("optOpen").Checked);
            Assert.Equal("Ready...  (0,\"No error\")", rig.Status);
        }
    }

    [Fact]
    public void RefreshToLastConfigurationPutsItBack()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Configure("optDCModule", "optSeries", "5,6");
            // The form is changed after Configure, so only Refresh to last configuration can bring
            // back DC, series and 5,6.
            rig.Check("optACModule");
            rig.Set("txtChannels", "2,3");
            rig.Click("cmdLastCfg");
            Assert.True(rig.Get<RadioButton>("optDCModule").Checked);
            Assert.True(rig.Get<RadioButton>("optSeries").Checked);
            Assert.Equal("5,6", rig.Text("txtChannels"));
        }
    }

    [Fact]
    public void ModuleAndGroupTypeRearrangeTheFields()
    {
        using (Rig rig = new Rig())
        {
            // There is no Start here, so labels and visibility follow from the module and group
            // radios alone.
            rig.Check("optLDModule");
            Assert.Equal("Current", rig.Text("lblModuleVolt"));
            Assert.False(rig.Get<TextBox>("txtModuleCurr").Visible);
            Assert.False(rig.Get<RadioButton>("optSeries").Enabled);
            rig.Check("optDCModule");
            Assert.Equal("DC Module Settings :", rig.Text("fraModuleSettings"));
            Assert.True(rig.Get<RadioButton>("optSeries").Enabled);
            Assert.False(rig.Get<RadioButton>("optPhase").Enabled);
            Assert.False(rig.Get<TextBox>("txtModuleFreq").Visible);
            rig.Check("optSingle");
            Assert.Equal("Enter channel to be configured", rig.Text("lblSlotChannel"));
        }
    }

    [Fact]
    public void AcMeasurementWindowMeasuresOnceAndInACycle()
    {
        using (Rig rig = new Rig())
        {
            rig.Start();
            rig.Configure("optACModule", "optSingle", "2");
            rig.Execute("2", "230", "4", "50", "0");
            rig.Menu("AC Module(s)");
            // The menu item is expected to open exactly one measurement window.
            frmMeas meas = Application.OpenForms.OfType<frmMeas>().Single();
            ((RadioButton)meas.Controls.Find("optMeasOnce", true)[0]).Checked = true;
            ((Button)meas.Controls.Find("cmdExeMeas", true)[0]).PerformClick();
            Assert.Equal(230, System.Convert.ToDouble(meas.Controls.Find("txtVoltMeas", true)[0].Text), 0);
            Assert.Equal("50", meas.Controls.Find("txtFreqMeas", true)[0].Text);

            ((RadioButton)meas.Controls.Find("optMeasCycle", true)[0]).Checked = true;
            string during = null;
            Rig.After(1500, delegate
            {
                during = meas.Controls.Find("txtAppPwrMeas", true)[0].Text;
                ((Button)meas.Controls.Find("cmdStopMeas", true)[0]).PerformClick();
            });
            ((Button)meas.Controls.Find("cmdExeMeas", true)[0]).PerformClick();
            // During the cycle, apparent power should be near 230 V × 4 A = 920, within ±2.
            Assert.InRange(System.Convert.ToDouble(during), 918, 922);
            ((Button)meas.Controls.Find("cmdClose", true)[0]).PerformClick();
            // Clicking cmdClose is expected to remove the window from OpenForms.
            Assert.DoesNotContain(meas, Application.OpenForms.Cast<Form>());
            Assert.Empty(rig.Messages);
        }
    }

    [Fact]
    public void AboutShowsTheNameAndRevision()
    {
        using (Rig rig = new Rig())
        {
            rig.Menu("About");
            frmAbout about = Application.OpenForms.OfType<frmAbout>().Single();
            // One of the About form's top-level controls should carry exactly the revision text.
            Assert.Contains("Rev 1.0.1.0 Beta 1", about.Controls.Cast<Control>().Select(c => c.Text));
            ((Button)about.Controls.Find("cmdOK", true)[0]).PerformClick();
            // Clicking OK is expected to close the About form.
            Assert.Empty(Application.OpenForms.OfType<frmAbout>());
        }
    }
}
