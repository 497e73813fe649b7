/*
 * Builds the folder paths the application uses, mostly as properties that join a special folder
 * with a fixed subfolder name and create the folder on each read if it is missing. Per-user
 * locations sit under the roaming ApplicationData folder, machine-wide ones under
 * CommonApplicationData, and install-relative ones under ExeDirectory, which is resolved once and
 * then cached. Many getters build on other getters, so reading a nested one such as
 * LogsBiDataDirPath also creates its missing parents through their own getters. DataBasePath also
 * seeds a per-user database by copying the one that sits beside the executable.
 */
using System;
using System.IO;
using System.Security.Principal;
using System.Reflection;


namespace Ralrilor.Common
{
    public static class IOSync
    {
        static string _rootDirectoryName = "Sybevik Inc";

        public static readonly string CaltetecDesktopPipeName = "CaltetecDesktopPipe";

        private static string _TorrorixDataDirName = "Torrorix";
        private static string _bIDataDirName = "bI";

        private static readonly string _HubbleBrowserDataDirName = "Caltetec Desktop";
        private static readonly string _OutlookPreviewDataDirName = "Caltetec Office Outlook";

        private static readonly string _MSWordPreviewDataDirName = "GetRecap Doc";

        private static readonly string _DesktopLightDataDirName = "Digest Desktop light";

        private static readonly string _QuickReaderDataDirName = "Digest.quickReader";
        private static readonly string _TmpFolderName = "Temp";


        /// <summary>
        /// Static field initializers run in declaration order, and this one reads TmpFolder, which
        /// needs _rootDirectoryName and _TmpFolderName. Moving this field above either of them
        /// would pass null to Path.Combine. The GUID is drawn once per process, so each run gets
        /// its own folder under Temp.
        /// </summary>
        private static readonly string _guidTempFolder = Path.Combine(TmpFolder, Guid.NewGuid().ToString());


        private static readonly string _ConcurrentClientDataDirName = "DIGEST.concurrent client";
        private static readonly string _FamilyUpdaterDataDirName = "FamilyUpdater";

        private static readonly string _LuceneIndexDataDirName = "LuceneIndex";

        /// <summary>
        /// Recomputed on every read, and the folder is created when missing. Every
        /// GetSubDirectory-based path hangs off this one.
        /// </summary>
        public static string RootDataDirPath
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _rootDirectoryName);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        public static string CommonAppDataFolder
        {
            get
            {
                string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _rootDirectoryName);
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                return path;
            }
        }

        /// <summary>
        /// Built on TorrorixDataDirPath rather than RootDataDirPath, so it sits in a different
        /// top-level folder of ApplicationData than the GetSubDirectory paths.
        /// </summary>
        public static string HubbleBrowserDataDirPath
        {
            get
            {
                string hubbleBrowserDataDirPath = Path.Combine(TorrorixDataDirPath, _HubbleBrowserDataDirName);

                TryCreateDirectoryIfNotExist(hubbleBrowserDataDirPath);

                return hubbleBrowserDataDirPath;
            }
        }

        public static string OutlookPreviewDataDirPath
        {
            get
            {
                return GetSubDirectory(_OutlookPreviewDataDirName);
            }
        }

        public static string MsWordPreviewDataDirPath
        {
            get
            {
                return GetSubDirectory(_MSWordPreviewDataDirName);
            }
        }



        /// <summary>
        /// Uses the same subfolder name as OutlookPreviewDataDirPath, but under the machine-wide
        /// TorrorixCommonDataDirPath instead of the per-user root.
        /// </summary>
        public static string CaltetecOfficeOutlookCommonDataDirPath
        {
            get
            {
                string caltetecOOPath = Path.Combine(TorrorixCommonDataDirPath, _OutlookPreviewDataDirName);

                TryCreateDirectoryIfNotExist(caltetecOOPath);

                return caltetecOOPath;
            }
        }



        public static string DesktopDataDirPath
        {
            get
            {

                // Named after the entry assembly's simple name, so different executables that
                // share this code each get their own folder under the root.
                string exeAssemblyName = Assembly.GetEntryAssembly().GetName().Name;

                return GetSubDirectory(exeAssemblyName);
            }
        }

        public static string DesktopLightDataDirPath
        {
            get
            {
                return GetSubDirectory(_DesktopLightDataDirName);
            }
        }

        public static string QuickReaderDataDirPath
        {
            get
            {
                return GetSubDirectory(_QuickReaderDataDirName);
            }
        }

        public static string TmpFolder
        {
            get
            {
                return GetSubDirectory(_TmpFolderName);
            }
        }

        /// <summary>
        /// Shared by the root-relative properties. Reading RootDataDirPath creates the root, then
        /// the leaf folder is created if missing.
        /// </summary>
        private static string GetSubDirectory(string dirName)
        {
            string dir = Path.Combine(RootDataDirPath, dirName);

            TryCreateDirectoryIfNotExist(dir);

            return dir;
        }

        private static void TryCreateDirectoryIfNotExist(string dir)
        {
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
        }

        /// <summary>
        /// Recreates the folder if it was deleted during the run. The path itself stays the same
        /// for the whole process.
        /// </summary>
        public static string GuidTempFolder
        {
            get
            {
                if (!Directory.Exists(_guidTempFolder))
                {
                    Directory.CreateDirectory(_guidTempFolder);
                }
                return _guidTempFolder;
            }
        }

        public static string LocalTmpFolder
        {
            get
            {
                // Unlike TmpFolder, this folder lives under the system temp path from
                // Path.GetTempPath, not under the roaming data root.
                string dir = Path.Combine(Path.GetTempPath(), "RalriLor");

                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }

                return dir;
            }
        }

        public static string ConcurrentClientDataDirPath
        {
            get { return GetSubDirectory(_ConcurrentClientDataDirName); }
        }

        public static string FamilyUpdaterDataDirPath
        {
            get { return GetSubDirectory(_FamilyUpdaterDataDirName); }
        }

        //--modeles data dir
        private static string _CurrentDataDirectory = null;
        /// <summary>
        /// A plain settable value with no default. It stays null until some caller assigns it.
        /// </summary>
        public static string CurrentDataDirectory
        {
            get { return _CurrentDataDirectory; }
            set { _CurrentDataDirectory = value; }
        }

        //--exe dir
        private static string _ExeDirectory = null;
        private static string _ExeFileName = null;

        /// <summary>
        /// Resolved on first read and cached. The lookup tries the entry assembly, then the calling
        /// assembly, then the executing one, keeping the first whose CodeBase parses as a Uri. A
        /// null entry assembly throws, which moves on to the next candidate. Uri.LocalPath turns a
        /// file URI into a local path with escaped characters decoded.
        /// </summary>
        public static string ExeDirectory
        {
            get
            {
                if (_ExeDirectory == null)
                {
                    string exeFileName = "";

                    try
                    {
                        exeFileName = new Uri(Assembly.GetEntryAssembly().CodeBase).LocalPath;  
                    }
                    catch
                    {
                        try
                        {
                            exeFileName = new Uri(Assembly.GetCallingAssembly().CodeBase).LocalPath;
                        }
                        catch
                        {
                            exeFileName = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
                        }

                    }

                    // Both fields are filled in the same pass, and ExeFileName depends on that.
                    _ExeFileName = exeFileName;

                    _ExeDirectory = Path.GetDirectoryName(exeFileName);
                }
                return _ExeDirectory;
            }

            // Once set, the lazy lookup is skipped, and _ExeFileName is left as it was.
            set
            {
                _ExeDirectory = value;
            }
        }

        public static string ExeFileName
        {
            get
            {
                // The only way _ExeFileName gets filled is by reading ExeDirectory, so this read
                // forces that lookup on first use.
                if (_ExeFileName == null)
                {
                    string tmp = ExeDirectory;  //forcing it to be filled
                }

                return _ExeFileName;
            }
        }

        /// <summary>
        /// Only derives the path; unlike the data folders, this property does not create it.
        /// </summary>
        public static string MorphologyPluginsPath
        {
            get { return Path.Combine(ExeDirectory, "Morph"); }
        }

        public static string ImagesPath
        {
            get { return Path.Combine(ExeDirectory, "Images"); }
        }

        /// <summary>
        /// Takes its root from the caller and creates the profiles subfolder beneath it on each
        /// call if it is missing.
        /// </summary>
        public static string GetTemplatesPath(string rootDir)
        {
            string path = Path.Combine(rootDir, "profiles");
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
            return path;
        }

        public static string HubbleLuceneIndexDirectory
        {
            get
            {
                string luceneDir = Path.Combine(HubbleBrowserDataDirPath, _LuceneIndexDataDirName);

                // Permissions are widened only when this read creates the folder and the process
                // runs as an administrator. A folder that already exists keeps its current rules.
                // createIfAbsent is false because the folder was just made.
                if (!Directory.Exists(luceneDir))
                {
                    Directory.CreateDirectory(luceneDir);

                    WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                    if (wp.IsInRole(WindowsBuiltInRole.Administrator))
                    {
                        FileUtilities.SetAllPermitionsToDir(luceneDir, false);
                    }
                }

                return luceneDir;
            }
        }

        public static string TorrorixDataDirPath
        {
            get
            {
                string torrorixDataDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), _TorrorixDataDirName);

                TryCreateDirectoryIfNotExist(torrorixDataDirPath);

                return torrorixDataDirPath;
            }
        }

        public static string TorrorixCommonDataDirPath
        {
            get
            {
                string torrorixDataDirPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), _TorrorixDataDirName);

                TryCreateDirectoryIfNotExist(torrorixDataDirPath);

                return torrorixDataDirPath;
            }
        }

        public static string BiDataDirPath
        {
            get
            {
                string bIDataDirPath = Path.Combine(TorrorixDataDirPath, _bIDataDirName);

                TryCreateDirectoryIfNotExist(bIDataDirPath);

                return bIDataDirPath;
            }
        }
        public static string LogsBiDataDirPath
        {
            get
            {
                string logsBiDataDirPath = Path.Combine(BiDataDirPath, "Logs");

                TryCreateDirectoryIfNotExist(logsBiDataDirPath);

                return logsBiDataDirPath;
            }
        }

        static string dbShortName = "Hubble.db";

        /// <summary>
        /// On first use, copies the database that sits beside the executable into the per-user data
        /// folder, and always returns the per-user path. File.Copy throws if the source file is
        /// absent. As with the index folder, the Users Modify rule is added only when an
        /// administrator process makes the copy.
        /// </summary>
        public static string DataBasePath
        {
            get
            {
                string userDefaultDbPath = Path.Combine(HubbleBrowserDataDirPath, dbShortName);

                string defaultDbPath = Path.Combine(ExeDirectory, dbShortName);

                //when there isn't default db yet 
                if (!File.Exists(userDefaultDbPath))
                {
                    File.Copy(defaultDbPath, userDefaultDbPath);

                    WindowsPrincipal wp = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                    if (wp.IsInRole(WindowsBuiltInRole.Administrator))
                    {

                        FileUtilities.SetAllPermitionsToFile(userDefaultDbPath, false);
                    }

                }

                return userDefaultDbPath;
            }

        }

        public static string CurrentProductDir
        {
            get
            {
                Assembly exeAssembly = Assembly.GetEntryAssembly() == null ? Assembly.GetExecutingAssembly() : Assembly.GetEntryAssembly();
                return Path.GetDirectoryName(exeAssembly.GetName().CodeBase.Substring(8));
            }
        }

        public static string CurrentProductExe
        {
            get
            {
                Assembly exeAssembly = Assembly.GetEntryAssembly() == null ? Assembly.GetExecutingAssembly() : Assembly.GetEntryAssembly();
                // Strips the prefix the same way as CurrentProductDir. GetFullPath then expands
                // the rest into a full local path.
                return Path.GetFullPath(exeAssembly.GetName().CodeBase.Substring(8));
            }
        }


    }
}
