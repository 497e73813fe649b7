using System;
using System.IO;
using System.IO.Pipes;
using Microsoft.Win32;
using System.Security.AccessControl;
using System.Security.Principal;
using Ralrilor.Digest;
using Ralrilor.Common;


namespace Ralrilor.Digest
{
    /// <summary>
    /// Runs once per product name. Each step appends to _errorMessage instead of throwing, so later
    /// steps still run and everything is logged together at the end.
    /// </summary>
    static class Program
    {
        private static DateTime _dataEntry;
        private static string _subKey;
        private static string _ini_sec;
        private static string _errorMessage;
        private static string _regPath;
        private static string _commonDir;
        private static Int32 _daysForTry;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                if (!InitializeData()) return; // Get all necessary path and strings
                String info;
                if (args.Length > 0)
                {
                    info = args[0];
                }
                else
                {
                    _errorMessage += "No input parameters process will not complete";
                    return;
                }

                // This must be set before InRegistry and AddRegKey, which read _subKey rather than
                // taking a parameter. If key generation fails, the suffix is empty and _subKey is
                // just _regPath.
                _subKey = _regPath + GenerateRegKey(info); // Generate the registry key
                // Check if the .info file exist in common data folder
                String uic = Path.Combine(_commonDir, info + ".info");
                // Returns true whenever the file exists, even if its contents could not be read,
                // so an unreadable file is never recreated.
                Boolean fileExist = DayFileExist(uic, out _dataEntry, info);

                // Check if the registry key exist
                Boolean inRegistry = InRegistry(info);

                // If the  .info file don't exist then create it
                if (!fileExist)
                    CreateDaysFile(uic, true, info);

                // If the registry key don't exist then create it
                if (!inRegistry) AddRegKey();

                // The log is written only if some step appended a message. The message replaces
                // the %dd% placeholder in the _ini_sec template.
                if (!String.IsNullOrEmpty(_errorMessage))
                {
                    // If there was an error save debug information
                    FileUtilities.WriteDataToFileWithPermitions("ActivationMaker.log",
                                                                _ini_sec.Replace("%dd%", _errorMessage));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Check if the registry key exist
        /// </summary>
        /// <param name="productName">Product name for the key</param>
        /// <returns>if the registry key exist</returns>
        private static Boolean InRegistry(String productName)
        {
            try
            {
                RegistryKey rk = Registry.LocalMachine.OpenSubKey(_subKey);
                if (rk == null)
                {
                    return false;
                }
                return true;
            }
            catch
            {
                // A read failure is reported as a missing key, so Main will then try AddRegKey.
                _errorMessage += " Error reading registry.";
                return false;
            }
        }

        /// <summary>
        /// Add the registry key o the corresponding registry folder
        /// </summary>
        private static void AddRegKey()
        {
            try
            {
                String user = System.Environment.UserDomainName + "\\" + System.Environment.UserName;
                RegistrySecurity rs = new RegistrySecurity();

                // Gives the current user only ExecuteKey (read) rights. With
                // InheritanceFlags.None, subkeys do not receive this rule.
                RegistryAccessRule ra = new RegistryAccessRule(user, RegistryRights.ExecuteKey,
                                                               InheritanceFlags.None, PropagationFlags.None,
                                                               AccessControlType.Allow);

                rs.AddAccessRule(ra);

                // The security object is applied only if the key is created here. An existing key
                // keeps its ACL.
                Registry.LocalMachine.CreateSubKey(_subKey, RegistryKeyPermissionCheck.ReadWriteSubTree, rs);
            }
            catch
            {
                try
                {
                    // Where the Windows account can't be mapped (Mono), the key is made without the ACL.
                    Registry.LocalMachine.CreateSubKey(_subKey);
                }
                catch
                {
                    _errorMessage += " Error adding registry key.";
                }
            }
        }

        /// <summary>
        /// Function to generate the registry key
        /// </summary>
        /// <param name="productName"></param>
        /// <returns></returns>
        private static String GenerateRegKey(String productName)
        {
            try
            {
                String code = AUtils.CodeToString(AUtils.GetCompCode(AUtils.ProductStringToCode(productName)));
                // Each dash-separated segment is doubled, then two characters are trimmed from
                // each end. For example, "AB-CD" becomes "ABABCDCD", which becomes "abcd".
                String[] codes = code.Split('-');
                String actCode = "";
                for (int i = 0; i < codes.Length; i++)
                    actCode += codes[i] + codes[i];
                // Needs at least 4 characters. Anything shorter throws and falls into the catch,
                // which returns "".
                return actCode.Substring(2, actCode.Length - 4).ToLower();
            }
            catch
            {
                _errorMessage += " Error generating registry key.";
                return "";
            }
        }

        /// <summary>
        /// Check if the .info file exist in common data folder
        /// </summary>
        /// <param name="fullKeyName">file name</param>
        /// <param name="entryFile">file contents</param>
        /// <param name="productName">product name</param>
        /// <returns>if the .info exist</returns>
        private static Boolean DayFileExist(String fullKeyName, out DateTime entryFile, String productName)
        {
            if (File.Exists(fullKeyName))
            {
                try
                {
                    FileUtilities.SetAllPermitionsToFile(fullKeyName, false);
                    using (FileStream fs = new FileStream(fullKeyName, FileMode.Open))
                    {
                        try
                        {
                            // ReadString expects the length-prefixed string that
                            // BinaryWriter.Write(string) produces in CreateDaysFile.
                            BinaryReader r = new BinaryReader(fs);
                            String tick = DataSecurity.DecryptString(r.ReadString(), productName);
                            entryFile = new DateTime(Convert.ToInt64(tick));
                        }
                        catch
                        {
                            // 864000000000 ticks is one day (10,000,000 ticks per second × 86,400
                            // seconds). With _daysForTry = 30, the first use is taken as
                            // 25,920,000,000,000 ticks, or 30 days, before now.
                            Int64 tn = DateTime.Now.Ticks - (_daysForTry) * (Int64)864000000000;
                            entryFile = new DateTime(tn);
                        }
                    }
                }
                catch
                {
                    _errorMessage += " Can't read file.";
                    Int64 t = DateTime.Now.Ticks - (_daysForTry) * (Int64)864000000000;
                    entryFile = new DateTime(t);
                }
                return true;
            }
            // With no file, the first use is now.
            entryFile = DateTime.Now;
            return false;
        }

        /// <summary>
        /// Function to create the .info file
        /// </summary>
        /// <param name="fullKeyName">Name of the file</param>
        /// <param name="createNew">If create new file or for already created</param>
        /// <param name="productName">Product name</param>
        private static void CreateDaysFile(String fullKeyName, Boolean createNew, String productName)
        {
            try
            {
                String fileDir = Path.GetDirectoryName(fullKeyName);
                if (!Directory.Exists(fileDir)) Directory.CreateDirectory(fileDir);
                // An existing file is never overwritten, but its permissions are reset below
                // either way.
                if (!File.Exists(fullKeyName))
                {
                    DateTime s = DateTime.Now;
                    using (FileStream fs = new FileStream(fullKeyName, FileMode.Create))
                    {
                        BinaryWriter r = new BinaryWriter(fs);
                        if (createNew)
                            r.Write(DataSecurity.EncryptString(s.Ticks.ToString(), productName));
                        else
                        {
                            // With createNew false, the stored date is backdated by the full trial
                            // length. Main only passes true.
                            Int64 tn = s.Ticks - (_daysForTry) * (Int64)864000000000;
                            r.Write(DataSecurity.EncryptString(tn.ToString(), productName));
                        }
                    }
                }
                FileUtilities.SetAllPermitionsToFile(fullKeyName, false);
            }
            catch (Exception e)
            {
                _errorMessage += " Error creating file. " + e;
            }
        }

        /// <summary>
        /// Function to initialize all static variables
        /// </summary>
        /// <returns>if the initialization was good</returns>
        private static Boolean InitializeData()
        {
            try
            {
                _daysForTry = 30;
                _dataEntry = DateTime.Now;
                _subKey = "";
                _ini_sec = "[ActError] " + Environment.NewLine + "ErrorMessage=%dd%";
                _errorMessage = null;
                _regPath = "SOFTWARE\\Microsoft\\.NETFramework\\";
                _commonDir = IOSync.CommonAppDataFolder;
            }
            catch (Exception ex)
            {
                _errorMessage += " Can't initialize static values. " + ex;
                return false;
            }
            return true;
        }
    }
}
