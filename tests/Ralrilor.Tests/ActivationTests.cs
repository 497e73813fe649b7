using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Ralrilor.Common;
using Ralrilor.Digest;
using Xunit;

namespace Ralrilor.Tests
{
    /// <summary>
    /// The trial setup program and the refusing paths of the activation codes.
    /// </summary>
    public class ActivationTests
    {
        // Checksum-valid codes made by hand; neither is an activation code of anything.
        private const string _licence = "1234-5678-035C";
        private const string _zeroCode = "0000-0000-0000-0000-0000-0000-0000-0000-0000";

        private static int RunActivationMaker(string workDir, string args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ActivationMaker.exe");
            ProcessStartInfo start = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo("mono", "\"" + exe + "\" " + args)
                : new ProcessStartInfo(exe, args);
            start.UseShellExecute = false;
            start.WorkingDirectory = workDir;
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static string NewWorkDir()
        {
            string dir = Path.Combine(IOSync.LocalTmpFolder, Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// "ActivationMaker id" writes the encrypted first-run stamp (now) and the registry marker.
        /// A test-only id is used so no product's trial is touched; its stamp and marker are removed after.
        /// </summary>
        [Fact]
        public void ActivationMaker_WritesEncryptedStampAndMarker()
        {
            string id = "Tests_" + Guid.NewGuid().ToString("N");
            string stamp = Path.Combine(IOSync.CommonAppDataFolder, id + ".info");
            string code = AUtils.CodeToString(AUtils.GetCompCode(AUtils.ProductStringToCode(id)));
            string doubled = "";
            foreach (string part in code.Split('-'))
            {
                doubled += part + part;
            }
            string marker = "SOFTWARE\\Microsoft\\.NETFramework\\" + doubled.Substring(2, doubled.Length - 4).ToLower();
            string workDir = NewWorkDir();
            try
            {
                Assert.Equal(0, RunActivationMaker(workDir, id));

                string text;
                using (BinaryReader reader = new BinaryReader(File.OpenRead(stamp)))
                {
                    text = reader.ReadString();
                }
                double days = (DateTime.Now - new DateTime(Convert.ToInt64(DataSecurity.DecryptString(text, id)))).TotalDays;
                Assert.InRange(days, 0.0, 0.1);
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(marker))
                {
                    Assert.NotNull(key);
                }
                Assert.False(File.Exists(Path.Combine(workDir, "ActivationMaker.log")));
            }
            finally
            {
                File.Delete(stamp);
                Registry.LocalMachine.DeleteSubKeyTree(marker, false);
                Directory.Delete(workDir, true);
            }
        }

        /// <summary>
        /// With no argument nothing is written (no stamp, no log).
        /// </summary>
        [Fact]
        public void ActivationMaker_NoArgumentWritesNothing()
        {
            string workDir = NewWorkDir();
            int stamps = Directory.GetFiles(IOSync.CommonAppDataFolder, "*.info").Length;
            try
            {
                Assert.Equal(0, RunActivationMaker(workDir, ""));

                Assert.Equal(stamps, Directory.GetFiles(IOSync.CommonAppDataFolder, "*.info").Length);
                Assert.Empty(Directory.GetFileSystemEntries(workDir));
            }
            finally
            {
                Directory.Delete(workDir, true);
            }
        }

        /// <summary>
        /// A saved activation whose code is not the one derived for its licence on this computer
        /// is refused.
        /// </summary>
        [Fact]
        public void IsActivated_RefusesWrongActivationCode()
        {
            string id = "Tests_" + Guid.NewGuid().ToString("N");
            Assert.True(AUtils.CheckCodeCheckSum(_licence));
            Assert.True(AUtils.CheckCodeCheckSum(_zeroCode));
            try
            {
                AUtils.SaveActivateCode(id, AUtils.StringToCode(_zeroCode), AUtils.StringToCode(_licence), true);

                Assert.False(AUtils.IsActivated(id, true));
            }
            finally
            {
                File.Delete(Path.Combine(IOSync.RootDataDirPath, id + ".act"));
            }
        }

        /// <summary>
        /// The checksum rejects a mistyped code: one changed digit of the installation code.
        /// </summary>
        [Fact]
        public void CheckCodeCheckSum_RejectsMistypedCode()
        {
            string installCode = AUtils.CodeToString(AUtils.GetCompCode(AUtils.ProductStringToCode("Digest_Desktop_10")));
            char first = installCode[0] == '0' ? '1' : '0';

            Assert.True(AUtils.CheckCodeCheckSum(installCode));
            Assert.False(AUtils.CheckCodeCheckSum(first + installCode.Substring(1)));
        }
    }
}
