using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Ralrilor.Digest;
using Xunit;

namespace Desktop.Tests
{
    /// <summary>
    /// The update check asks the update address for the newest version and compares it with
    /// the running one.
    /// </summary>
    public class UpdateReminderTests
    {
        private static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        /// <summary>
        /// A server version above the running one is newer; the same version is up to date.
        /// </summary>
        [Fact]
        public void CheckForUpdates_ComparesServerVersionWithRunningOne()
        {
            string url = "http://127.0.0.1:" + FreePort() + "/version/";
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add(url);
                server.Start();
                Thread thread = new Thread(() =>
                {
                    for (int i = 0; i < 2; i++)
                    {
                        HttpListenerContext context = server.GetContext();
                        byte[] body = Encoding.UTF8.GetBytes("1.2.0.0\n");
                        context.Response.OutputStream.Write(body, 0, body.Length);
                        context.Response.Close();
                    }
                });
                thread.Start();

                string serverVersion;
                Assert.Equal(UpdateReminder.UpdateState.NewerVersion, UpdateReminder.CheckForUpdates(url, "1.0.0.0", out serverVersion));
                Assert.Equal("1.2.0.0", serverVersion);
                Assert.Equal(UpdateReminder.UpdateState.UpToDate, UpdateReminder.CheckForUpdates(url, "1.2.0.0", out serverVersion));
                thread.Join(5000);
            }
        }

        /// <summary>
        /// Nothing listening at the address: the check says the server can't be reached.
        /// </summary>
        [Fact]
        public void CheckForUpdates_NoServer_IsUnreachable()
        {
            string serverVersion;
            Assert.Equal(UpdateReminder.UpdateState.Unreachable,
                         UpdateReminder.CheckForUpdates("http://127.0.0.1:" + FreePort() + "/", "1.0.0.0", out serverVersion));
            Assert.Null(serverVersion);
        }
    }
}
