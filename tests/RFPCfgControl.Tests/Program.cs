using System;
using System.Runtime.InteropServices;

/// <summary>
/// The test program's entry point: xunit's console runner, then an exit that skips Mono's runtime
/// shutdown, which here at times aborts (SIGABRT) after every result is in.
/// </summary>
static class Program
{
    [DllImport("libc")]
    static extern void _exit(int status);

    static int Main(string[] args)
    {
        int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
        Console.Out.Flush();
        _exit(result);
        return result;
    }
}
