using System;
using System.Runtime.InteropServices;

namespace ChouJiang.Tests
{
    /// <summary>
    /// Entry point: runs xunit, stops the SqlServerStandIn and exits straight away with the result. Mono 6.8's
    /// normal shutdown races with timers and SoundPlayer loops still on the thread pool (it aborts or never ends).
    /// </summary>
    static class Program
    {
        [DllImport("libc")]
        static extern void _exit(int status);

        static int Main(string[] args)
        {
            int result = Xunit.Runner.InProc.SystemConsole.ConsoleRunner.Run(args).GetAwaiter().GetResult();
            TestEnv.StopStandIn();
            Console.Out.Flush();
            _exit(result);
            return result;
        }
    }
}
