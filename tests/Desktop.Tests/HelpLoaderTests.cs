/*
 * Puts the stub opener folder first on PATH, points it at a fresh log file through OPENER_LOG, and
 * calls ShowHelp. It then waits for that log and checks that it holds exactly one line: the help
 * file's path under the program folder.
 */
using System;
using System.IO;
using System.Threading;
using Ralrilor.Common;
using Ralrilor.Digest;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// Help opens the help file of the current language, shipped beside the program, through
    /// the desktop opener (its stand-in in stubs/Opener records what it is handed).
    /// </summary>
    public class HelpLoaderTests
    {
        [Fact]
        public void ShowHelp_HandsHelpFileBesideProgramToOpener()
        {
            string exeDir = AppDomain.CurrentDomain.BaseDirectory;
            string root = exeDir;
            // Climbs one folder at a time from the build output until a folder holding
            // stubs/Opener is found.
            while (!Directory.Exists(Path.Combine(root, "stubs", "Opener")))
            {
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string log = Path.Combine(Path.GetTempPath(), "opened_" + Guid.NewGuid().ToString("N") + ".log");
            string path = Environment.GetEnvironmentVariable("PATH");
            // The stub goes first on PATH, so it is found before any real opener of the same name.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs", "Opener") + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("OPENER_LOG", log);
            try
            {
                IOSync.ExeDirectory = exeDir;
                HelpLoader.Instance.ShowHelp(null);
                // The log may be written after ShowHelp returns, so it is polled up to 50 times at
                // 100 ms, about five seconds.
                for (int i = 0; i < 50 && !File.Exists(log); i++)
                {
                    Thread.Sleep(100);
                }
                Assert.Equal(new[] { Path.Combine(exeDir, LngAdvanced.Instance.Help) }, File.ReadAllLines(log));
            }
            finally
            {
                // Restores PATH and clears OPENER_LOG even when an assertion fails, so later tests
                // see the usual environment.
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("OPENER_LOG", null);
            }
        }
    }
}
