using System;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using Ralrilor.Digest;

namespace RemoteSender
{
    /// <summary>
    /// Example sender: pushes one digest file to a main window started with "-remote &lt;channel&gt;",
    /// over the IPC channel its NetRemotingServer listens on.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Usage: RemoteSender &lt;channel&gt; &lt;file.digest&gt;
        /// </summary>
        private static int Main(string[] args)
        {
            if (args.Length != 2)
            {
                Console.Error.WriteLine("usage: RemoteSender <channel> <file.digest>");
                return 1;
            }
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);
            ObjectRemoting remote = (ObjectRemoting)Activator.GetObject(typeof(ObjectRemoting), "ipc://Server/" + args[0]);
            try
            {
                remote.SendData(File.ReadAllText(args[1]));
            }
            catch (RemotingException ex)
            {
                // The window closes its channel as soon as it has the digest, so the call may end
                // without an answer.
                Console.WriteLine("Sent; the window closed its channel: " + ex.Message);
                return 0;
            }
            Console.WriteLine("Sent");
            return 0;
        }
    }
}
