/*
 * Receives text from another process over an IPC channel and raises it as the GetDataFromClient
 * event. Start opens a channel named "Server" and publishes ObjectRemoting as a singleton at the
 * URI given to the constructor. It then passes this server to CacheRemoting.Attach. Notify raises
 * the event and then unregisters the channel.
 */
using System;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels.Ipc;
using System.Security.Permissions;

namespace Ralrilor.Digest
{
	public  class ClentData : EventArgs
	{
		public readonly string Text;
		public ClentData(string text)
		{
			Text = text;
		}
	}

	[SecurityPermissionAttribute(SecurityAction.Demand)]
	public class NetRemotingServer: IObserver
	{
		ObjectRemoting remotableObject;
		IpcChannel chan;
		public delegate void DataFromClientEventHandler(object sender,ClentData args);
		public event DataFromClientEventHandler GetDataFromClient;
		readonly string _channel;
		protected virtual void OnGetDataFromClient(ClentData args)
		{
			if (GetDataFromClient != null)
			{
				GetDataFromClient(this, args);
			}
		}


		public NetRemotingServer(string Channel)
		{
			// Used as the well-known object's URI when Start registers the service type.
			_channel = Channel;
		}
		
		/// <summary>
		/// запускает сервер.
		/// </summary>
		public void Start()
		{
			// Any failure while registering is swallowed, so a failed start leaves the server
			// without a channel and raises no event.
			try
			{
				remotableObject = new ObjectRemoting();
				chan = new IpcChannel("Server");
				System.Runtime.Remoting.Channels.ChannelServices.RegisterChannel(chan, false);

				RemotingConfiguration.RegisterWellKnownServiceType(typeof (ObjectRemoting), _channel,
				                                                   WellKnownObjectMode.Singleton);
				CacheRemoting.Attach(this);
			}
			catch
			{

			}
		}

		/// <summary>
		/// обработчик события, вызываемого удаленным классом
		/// </summary>
		/// <param name="text">сообщение</param>
		public void Notify(string text)
		{
			OnGetDataFromClient(new ClentData(text));
			// Unregistering right after the first message closes the channel, so later messages
			// are not received unless Start is called again.
			System.Runtime.Remoting.Channels.ChannelServices.UnregisterChannel(chan);
		}
	}
}
