using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ralrilor.Digest;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// One test per main-window job, through the classes the window uses for it.
    /// </summary>
    public class MainWindowJobTests
    {
        private static string NewTempDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "DesktopTests_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// "-files a b" gives the files; "-list f" gives the lines of f and removes f.
        /// </summary>
        [Fact]
        public void CommandLine_FilesAndList_GiveSources()
        {
            List<string> files = CommandLineFileExtractor.GetFileFromDigestCommandLine(
                new[] { "-files", "a.txt", "b.txt" }).ToList();
            Assert.Equal(new[] { "a.txt", "b.txt" }, files);

            string list = Path.Combine(NewTempDir(), "sources.list");
            File.WriteAllLines(list, new[] { "c.txt", "d.txt" });
            files = CommandLineFileExtractor.GetFileFromDigestCommandLine(new[] { "-LIST", list }).ToList();
            Assert.Equal(new[] { "c.txt", "d.txt" }, files);
            Assert.False(File.Exists(list));
        }

        /// <summary>
        /// "-remote channel" starts a server; a text sent through ObjectRemoting reaches it.
        /// </summary>
        [Fact]
        public void CommandLine_Remote_ReceivesSentText()
        {
            string[] args = { "-remote", "desktopTests" };
            Assert.True(CommandLineFileExtractor.IsNetRemoting(args));
            NetRemotingServer server = new NetRemotingServer(CommandLineFileExtractor.GetRemoteChannelName(args));
            string received = null;
            server.GetDataFromClient += (sender, data) => received = data.Text;
            server.Start();

            ObjectRemoting remote = (ObjectRemoting)Activator.GetObject(typeof(ObjectRemoting), "ipc://Server/desktopTests");
            try
            {
                remote.SendData("<Recap/>");
            }
            catch (System.Runtime.Remoting.RemotingException)
            {
                // The server closes its channel once it has the text, so under Mono the call ends
                // without an answer.
            }

            Assert.Equal("<Recap/>", received);
        }

        /// <summary>
        /// The recent list is saved newest first without repeats, cut to the count, and read back
        /// in the same order.
        /// </summary>
        [Fact]
        public void RecentFiles_SaveAndLoad_KeepNewestFirst()
        {
            string path = Path.Combine(NewTempDir(), RecentFilesSaver.FileName);
            Stack<string> recent = new Stack<string>(new[] { "old.txt", "a.digest", "b.txt", "a.digest" });

            new RecentFilesSaver().SaveFiles(path, recent, 2);
            Stack<string> loaded = new RecentFilesSaver().LoadListFiles(path);

            Assert.Equal(new[] { "a.digest", "b.txt" }, loaded.ToArray());
        }

        /// <summary>
        /// At start the temporary folder loses the files not used for longer than the timeout.
        /// </summary>
        [Fact]
        public void TimeoutFileEraser_RemovesOnlyOldFiles()
        {
            string dir = NewTempDir();
            string oldFile = Path.Combine(dir, "old.html");
            string newFile = Path.Combine(dir, "new.html");
            File.WriteAllText(oldFile, "x");
            File.WriteAllText(newFile, "x");
            File.SetLastAccessTime(oldFile, DateTime.Now.AddDays(-2));

            new TimeoutFileEraser { Folder = dir, Timeout = 24 * 3600 }.Erase();

            Assert.False(File.Exists(oldFile));
            Assert.True(File.Exists(newFile));

            // Its settings save with no extension list, which means all extensions.
            string saved = Path.Combine(dir, "eraser.xml");
            new TimeoutFileEraser { Folder = dir, Timeout = 60 }.SaveToXml(saved);
            Assert.Empty(TimeoutFileEraser.LoadFromXml(saved).Extensions);
        }
    }
}
