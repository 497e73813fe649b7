// Stand-in for the product's installer (the real one can't be had): it writes the registry
// values an installer writes for DIGEST.desktop under the vendor key that ProductsManager reads,
// every URL pointing at this machine, then runs the trial setup program (ActivationMaker) with
// the product's activation id, as the installer does.
using System;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using Ralrilor.Common;

namespace Installer
{
    /// <summary>
    /// The installer stand-in.
    /// </summary>
    public static class Program
    {
        private const string _vendorKeyPath = "SOFTWARE\\Sybevik Inc";
        private const string _mainExeName = "RalrilorDigestDesktop.exe";
        private const string _version = "1.0.0.0";

        /// <summary>
        /// Usage: Installer.exe [install folder] [path of ActivationMaker.exe].
        /// The defaults are the build folders of the main program and of ActivationMaker.
        /// </summary>
        /// <param name="args">Optional install folder and ActivationMaker path.</param>
        /// <returns>The exit code of ActivationMaker, or 1 when the registry can't be written.</returns>
        public static int Main(string[] args)
        {
            string root = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "..", "..", ".."));
            string installDir = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(root, "RalrilorDigestDesktop", "bin", "Debug"));
            string activationMaker = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(root, "ActivationMaker", "bin", "Debug", "ActivationMaker.exe"));
            string activationId = ProductsID.ProductsActivationID.Digest_Desktop_10.ToString();

            try
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(_vendorKeyPath + "\\" + ProductsID.DigestDesktop))
                {
                    key.SetValue(Product.ProductRegistryValues.Pcode.ToString(), (int)ProductsID.ProductsActivationID.Digest_Desktop_10, RegistryValueKind.DWord);
                    key.SetValue(Product.ProductRegistryValues.MainExeFilePath.ToString(), Path.Combine(installDir, _mainExeName));
                    key.SetValue(Product.ProductRegistryValues.Directory.ToString(), installDir);
                    key.SetValue(Product.ProductRegistryValues.Version.ToString(), _version);
                    key.SetValue(Product.ProductRegistryValues.ActLink.ToString(), "http://127.0.0.1:8731/activate?lang=%lang%&serial=%ser%&compcode=%compCode%");
                    key.SetValue(Product.ProductRegistryValues.ActCode.ToString(), "http://127.0.0.1:8733/getcode");
                    key.SetValue(Product.ProductRegistryValues.BuyUrl.ToString(), "http://127.0.0.1:8733/buy");
                    key.SetValue(Product.ProductRegistryValues.UpdateUrl.ToString(), "http://127.0.0.1:8732/version");
                }
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine("Can't write the registry: " + ex.Message);
                return 1;
            }
            Console.WriteLine("Registry written for " + ProductsID.DigestDesktop + " (" + installDir + ")");

            ProcessStartInfo start = Type.GetType("Mono.Runtime") != null
                ? new ProcessStartInfo("mono", "\"" + activationMaker + "\" " + activationId)
                : new ProcessStartInfo(activationMaker, activationId);
            start.UseShellExecute = false;
            start.WorkingDirectory = Path.GetDirectoryName(activationMaker);
            using (Process process = Process.Start(start))
            {
                process.WaitForExit();
                Console.WriteLine("ActivationMaker " + activationId + " exited with " + process.ExitCode);
                return process.ExitCode;
            }
        }
    }
}
