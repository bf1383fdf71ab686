using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using log4net;

using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Communication.Service
{
	/// <summary>
	/// Handler of a message that arrived on a connection; message is null once the connection closed.
	/// </summary>
	internal delegate void ServiceConnectionCallback(ServiceConnection connection, ServiceMessage message);

	/// <summary>
	/// One TCP connection between a ServiceClient and a Service. Each message goes over it after
	/// its length (UInt16); a thread of the connection reads the messages until it closes.
	/// </summary>
	internal class ServiceConnection
	{
		private const int MAX_MESSAGE_LENGTH = 65535;
		private const int LENGTH_SIZE = 2;

		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private Socket socket;
		private IPEndPoint remoteEndPoint;
		private ServiceConnectionCallback callback;
		private byte[] outgoingBuffer = new byte[LENGTH_SIZE + MAX_MESSAGE_LENGTH];
		private PlayerMessageWriter outgoingBufferStream;

		/// <summary>Takes the connected socket and starts reading from it.</summary>
		public ServiceConnection(Socket socket, ServiceConnectionCallback callback)
		{
			this.socket = socket;
			this.remoteEndPoint = (IPEndPoint)socket.RemoteEndPoint;
			this.callback = callback;
			outgoingBufferStream = new PlayerMessageWriter(outgoingBuffer);
			Thread receiver = new Thread(new ThreadStart(Receive));
			receiver.IsBackground = true;
			receiver.Start();
		}

		/// <summary>The end point of the other side.</summary>
		public IPEndPoint RemoteEndPoint
		{
			get { return remoteEndPoint; }
		}

		/// <summary>Sends a message.</summary>
		/// <exception cref="SocketException">The connection is broken.</exception>
		/// <exception cref="ObjectDisposedException">The connection is closed.</exception>
		public void Send(ServiceMessage message)
		{
			lock (outgoingBuffer)
			{
				outgoingBufferStream.Position = LENGTH_SIZE;
				message.Serialize(outgoingBufferStream);
				int end = outgoingBufferStream.Position;
				outgoingBufferStream.Position = 0;
				outgoingBufferStream.Write((UInt16)(end - LENGTH_SIZE));
				socket.Send(outgoingBuffer, 0, end, SocketFlags.None);
			}
		}

		/// <summary>Closes the connection; its reader then reports it closed.</summary>
		public void Close()
		{
			try
			{
				socket.Shutdown(SocketShutdown.Both);
			}
			catch (Exception)
			{
				// Already shut down or broken; closing is what is left to do.
			}
			socket.Close();
		}

		/// <summary>Reads messages until the connection closes, then reports the end.</summary>
		private void Receive()
		{
			byte[] incomingBuffer = new byte[MAX_MESSAGE_LENGTH];
			PlayerMessageReader incomingBufferStream = new PlayerMessageReader(incomingBuffer);
			try
			{
				while (ReceiveExactly(incomingBuffer, LENGTH_SIZE))
				{
					incomingBufferStream.Position = 0;
					int length = incomingBufferStream.ReadUInt16();
					if (!ReceiveExactly(incomingBuffer, length))
					{
						break;
					}
					incomingBufferStream.Position = 0;
					callback(this, new ServiceMessage(incomingBufferStream));
				}
			}
			catch (Exception e)
			{
				log.Debug(String.Format("Connection with {0} ended: {1}", remoteEndPoint, e.Message));
			}
			socket.Close();
			callback(this, null);
		}

		/// <summary>Fills the buffer's first count bytes; false when the connection closed first.</summary>
		private bool ReceiveExactly(byte[] buffer, int count)
		{
			int received = 0;
			while (received < count)
			{
				int read = socket.Receive(buffer, received, count - received, SocketFlags.None);
				if (read == 0)
				{
					return false;
				}
				received += read;
			}
			return true;
		}
	}
}
