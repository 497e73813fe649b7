using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Hands a digest file to the user's mail program as the attachment of a new message. On
    /// Windows this is Simple MAPI (MAPISendMail with its dialog); where there is no MAPI, the
    /// freedesktop composer command xdg-email. Both return once the program has taken the file,
    /// so the caller may then delete it.
    /// </summary>
    public static class ExportMessage
    {
        private const int MapiLogonUi = 0x1;
        private const int MapiDialog = 0x8;
        private const int MapiSuccess = 0;
        private const int MapiUserAbort = 1;

        // The composer command used where there is no MAPI.
        private const string MailCommand = "xdg-email";

        /// <summary>
        /// Opens a new message with the file attached. A mail program that can't be reached or
        /// refuses gives a message.
        /// </summary>
        public static void SendCurrentDigestByMessage(string path)
        {
            try
            {
                try
                {
                    int code = SendByMapi(path);
                    if (code != MapiSuccess && code != MapiUserAbort)
                    {
                        ShowError("MAPI error " + code);
                    }
                }
                catch (Exception e) when (e is DllNotFoundException || e is EntryPointNotFoundException)
                {
                    int exitCode = SendByCommand(path);
                    if (exitCode != 0)
                    {
                        ShowError(MailCommand + " exit code " + exitCode);
                    }
                }
            }
            catch (Exception e) when (e is Win32Exception || e is InvalidOperationException)
            {
                ShowError(e.Message);
            }
        }

        private static int SendByMapi(string path)
        {
            MapiFileDesc file = new MapiFileDesc();
            file.Position = -1;
            file.PathName = path;
            file.FileName = Path.GetFileName(path);
            IntPtr files = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(MapiFileDesc)));
            try
            {
                Marshal.StructureToPtr(file, files, false);
                MapiMessage message = new MapiMessage();
                message.Subject = ExportCaptions.MailSubject;
                message.FileCount = 1;
                message.Files = files;
                return MAPISendMail(IntPtr.Zero, IntPtr.Zero, message, MapiLogonUi | MapiDialog, 0);
            }
            finally
            {
                Marshal.DestroyStructure(files, typeof(MapiFileDesc));
                Marshal.FreeHGlobal(files);
            }
        }

        /// <summary>
        /// Runs the composer command and waits for it; its exit code is the answer (0: done).
        /// </summary>
        private static int SendByCommand(string path)
        {
            ProcessStartInfo info = new ProcessStartInfo(MailCommand,
                string.Format("--subject \"{0}\" --attach \"{1}\"", ExportCaptions.MailSubject.Replace("\"", ""), path));
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        private static void ShowError(string reason)
        {
            MessageBox.Show(string.Format(ExportCaptions.MailError, reason), ExportCaptions.Error, MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
        }

        [DllImport("MAPI32.DLL", CharSet = CharSet.Ansi)]
        private static extern int MAPISendMail(IntPtr session, IntPtr hwnd, MapiMessage message, int flags, int reserved);

        /// <summary>
        /// Simple MAPI message (MapiMessage).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiMessage
        {
            public int Reserved;
            public string Subject;
            public string NoteText;
            public string MessageType;
            public string DateReceived;
            public string ConversationId;
            public int Flags;
            public IntPtr Originator;
            public int RecipCount;
            public IntPtr Recips;
            public int FileCount;
            public IntPtr Files;
        }

        /// <summary>
        /// Simple MAPI attachment (MapiFileDesc).
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
        private class MapiFileDesc
        {
            public int Reserved;
            public int Flags;
            public int Position;
            public string PathName;
            public string FileName;
            public IntPtr FileType;
        }
    }
}
