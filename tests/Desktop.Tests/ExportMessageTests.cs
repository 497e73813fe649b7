/*
 * Checks that sending a digest by message hands the file to the mail program found on PATH: the
 * test puts stubs/Mail first on PATH, points MAIL_STANDIN_OUTBOX at a fresh folder, calls
 * SendCurrentDigestByMessage, then reads the outbox's mail.log and attachment copy.
 */
using System;
using System.IO;
using Ralrilor.Digest;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The digest file is handed to the mail program (without MAPI: the xdg-email composer,
    /// whose stand-in in stubs/Mail records the message and keeps a copy of the attachment).
    /// </summary>
    public class ExportMessageTests
    {
        [Fact]
        public void SendCurrentDigestByMessage_HandsFileToMailProgram()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the test's output folder until a parent holds stubs/Mail.
            while (!Directory.Exists(Path.Combine(root, "stubs", "Mail")))
            {
                // TrimEnd drops the trailing separator so GetDirectoryName yields the parent
                // rather than the same folder.
                root = Path.GetDirectoryName(root.TrimEnd(Path.DirectorySeparatorChar));
            }
            string outbox = Path.Combine(Path.GetTempPath(), "outbox_" + Guid.NewGuid().ToString("N"));
            string digest = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".digest");
            File.WriteAllText(digest, "<Recap MinVer=\"1\" MaxVer=\"1\" />");
            string path = Environment.GetEnvironmentVariable("PATH");
            // Prepending makes the mail program in stubs/Mail the one found first.
            Environment.SetEnvironmentVariable("PATH", Path.Combine(root, "stubs", "Mail") + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("MAIL_STANDIN_OUTBOX", outbox);
            try
            {
                ExportMessage.SendCurrentDigestByMessage(digest);

                // The log must name the digest's full path as the attachment, and the outbox copy
                // must match its contents.
                Assert.Contains("attach=" + digest, File.ReadAllText(Path.Combine(outbox, "mail.log")));
                Assert.Equal(File.ReadAllText(digest), File.ReadAllText(Path.Combine(outbox, Path.GetFileName(digest))));
            }
            finally
            {
                // PATH and the outbox variable are process-wide, so they are restored for later
                // tests.
                Environment.SetEnvironmentVariable("PATH", path);
                Environment.SetEnvironmentVariable("MAIL_STANDIN_OUTBOX", null);
                File.Delete(digest);
            }
        }
    }
}
