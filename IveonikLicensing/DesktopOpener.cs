using System.ComponentModel;
using System.Diagnostics;

namespace Iveonik.Licensing
{
    /// <summary>
    /// Opens a URL or file with the desktop's default program.
    /// </summary>
    public static class DesktopOpener
    {
        /// <summary>
        /// Opens the URL through the shell; where the shell has no handler for it (Mono hands
        /// none on), through the desktop opener xdg-open.
        /// </summary>
        public static void Open(string url)
        {
            try
            {
                Process.Start(url);
            }
            catch (Win32Exception)
            {
                ProcessStartInfo opener = new ProcessStartInfo("xdg-open", "\"" + url + "\"");
                opener.UseShellExecute = false;
                Process.Start(opener);
            }
        }
    }
}
