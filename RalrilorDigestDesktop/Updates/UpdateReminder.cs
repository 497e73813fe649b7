using System;
using System.Globalization;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Isv738.Controls;
using Ralrilor.Common;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Asks the product's update address (UpdateUrl in the product's registry values) for the
    /// newest version and compares it with the installed version of the running product. The
    /// server answers with the version as plain text, e.g. "1.2.0.0".
    /// </summary>
    public static class UpdateReminder
    {
        /// <summary>
        /// The answer of one update check.
        /// </summary>
        public enum UpdateState
        {
            /// <summary>The server has a newer version than the running one.</summary>
            NewerVersion,

            /// <summary>The running version is the newest.</summary>
            UpToDate,

            /// <summary>The server could not be reached or gave no version.</summary>
            Unreachable
        }

        private const string _dataFileName = "updates.dat";
        private const string _section = "Updates";
        private const int _timeout = 10000;

        /// <summary>
        /// The automatic check asks at most once in this period.
        /// </summary>
        private static readonly TimeSpan _autoCheckPeriod = TimeSpan.FromDays(1);

        /// <summary>
        /// The folder where the time of the last automatic check is kept between runs.
        /// </summary>
        public static string PathToDataFile { get; set; }

        /// <summary>
        /// Checks on a worker thread at most once a day (the time of the last check is kept under
        /// PathToDataFile). It tells the user only when a newer version exists.
        /// </summary>
        public static void AutoCheckForUpdates()
        {
            string dataFile = GetDataFilePath();
            if (!IsAutoCheckDue(dataFile, DateTime.Now))
            {
                return;
            }

            string updateUrl = Product.ActiveProduct.UpdateUrl;
            string version = Product.ActiveProduct.Version;
            // The answer is shown on the thread that asked, so the message belongs to the window.
            SynchronizationContext context = SynchronizationContext.Current;
            ThreadPool.QueueUserWorkItem(delegate
            {
                string serverVersion;
                UpdateState state = CheckForUpdates(updateUrl, version, out serverVersion);
                if (state == UpdateState.Unreachable)
                {
                    return;
                }
                SaveCheckTime(dataFile, DateTime.Now);
                if (state == UpdateState.NewerVersion)
                {
                    if (context != null)
                    {
                        context.Post(delegate { ShowNewerVersion(serverVersion); }, null);
                    }
                    else
                    {
                        ShowNewerVersion(serverVersion);
                    }
                }
            });
        }

        /// <summary>
        /// Checks now and tells the user the answer: a newer version, up to date, or that the
        /// server can't be reached.
        /// </summary>
        public static void ManualCheckForUpdates()
        {
            Cursor.Current = Cursors.WaitCursor;
            string serverVersion;
            UpdateState state = CheckForUpdates(Product.ActiveProduct.UpdateUrl, Product.ActiveProduct.Version,
                                                out serverVersion);
            Cursor.Current = Cursors.Default;
            switch (state)
            {
                case UpdateState.NewerVersion:
                    ShowNewerVersion(serverVersion);
                    break;
                case UpdateState.UpToDate:
                    MessageBox.Show(TranslationManager.GetString(_section, "UpToDate",
                                                                 "You are using the latest version."),
                                    Caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    break;
                default:
                    MessageBox.Show(TranslationManager.GetString(_section, "Unreachable",
                                                                 "The update server can't be reached. Please try again later."),
                                    Caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
            }
        }

        /// <summary>
        /// Asks updateUrl for the newest version and compares it with currentVersion. A failed
        /// request, an answer that is not a version, or a missing address gives Unreachable; an
        /// unreadable current version counts as older than any answer. serverVersion gets the
        /// server's answer, or null.
        /// </summary>
        public static UpdateState CheckForUpdates(string updateUrl, string currentVersion, out string serverVersion)
        {
            serverVersion = null;
            Version newest;
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(updateUrl);
                request.Timeout = _timeout;
                request.ReadWriteTimeout = _timeout;
                using (WebResponse response = request.GetResponse())
                using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                {
                    newest = new Version(reader.ReadToEnd().Trim());
                }
            }
            catch (Exception)
            {
                return UpdateState.Unreachable;
            }
            serverVersion = newest.ToString();

            Version running;
            try
            {
                running = new Version(currentVersion);
            }
            catch (Exception)
            {
                return UpdateState.NewerVersion;
            }
            return newest > running ? UpdateState.NewerVersion : UpdateState.UpToDate;
        }

        /// <summary>
        /// True when no check is kept yet, the kept time can't be read, or the last check is
        /// a day old or older.
        /// </summary>
        private static bool IsAutoCheckDue(string dataFile, DateTime now)
        {
            try
            {
                DateTime last = DateTime.Parse(File.ReadAllText(dataFile).Trim(), CultureInfo.InvariantCulture,
                                               DateTimeStyles.RoundtripKind);
                return now - last >= _autoCheckPeriod;
            }
            catch (Exception)
            {
                return true;
            }
        }

        private static void SaveCheckTime(string dataFile, DateTime time)
        {
            try
            {
                File.WriteAllText(dataFile, time.ToString("o", CultureInfo.InvariantCulture));
            }
            catch (Exception)
            {
                // Without the kept time the next start simply checks again.
            }
        }

        private static string GetDataFilePath()
        {
            return Path.Combine(PathToDataFile, _dataFileName);
        }

        private static void ShowNewerVersion(string serverVersion)
        {
            string text = TranslationManager.GetString(_section, "NewerVersion",
                                                       "A newer version ({0}) is available.");
            MessageBox.Show(string.Format(text, serverVersion), Caption, MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
        }

        private static string Caption
        {
            get { return TranslationManager.GetString(_section, "Caption", "Check updates"); }
        }
    }
}
