using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Threading;

using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Tests.Communication
{
	/// <summary>
	/// A player peer the tests play with the library's own message classes: acknowledges what
	/// asks for it and queues every message it receives.
	/// </summary>
	public class CommunicationTestPeer : UdpConnectionPoint
	{
		private Queue received = Queue.Synchronized(new Queue());
		private AutoResetEvent receivedEvent = new AutoResetEvent(false);
		private PlayerMessageWriter writer;
		private PlayerMessageReader reader;

		public CommunicationTestPeer() : base(new IPEndPoint(IPAddress.Loopback, 0))
		{
			writer = new PlayerMessageWriter(OutgoingBuffer);
			reader = new PlayerMessageReader(IncomingBuffer);
		}

		public void Send(IPEndPoint destination, PlayerMessage message)
		{
			lock (writer)
			{
				writer.Position = 0;
				message.Serialize(writer);
				SendTo(destination, writer.Position);
			}
		}

		/// <summary>Next received message of the given type, or null after the timeout.</summary>
		public PlayerMessage WaitFor(PlayerMessageType type, int timeoutInMilliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(timeoutInMilliseconds);
			while (DateTime.Now < end)
			{
				while (received.Count > 0)
				{
					PlayerMessage message = (PlayerMessage)received.Dequeue();
					if (message.Type == type)
					{
						return message;
					}
				}
				receivedEvent.WaitOne(100, false);
			}
			return null;
		}

		protected override void OnReceive(int datagramLength, IPEndPoint origin)
		{
			reader.Position = 0;
			PlayerMessage message = PlayerMessage.Deserialize(reader);
			if (message.RequestAcknowledge)
			{
				Send(origin, new AcknowledgeMessage(message.SequenceNumber, message.Type));
			}
			received.Enqueue(message);
			receivedEvent.Set();
		}

		/// <summary>A port on 127.0.0.1 that no TCP listener uses at the moment, for a service or a player.</summary>
		public static int FreePort()
		{
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}
	}
}
