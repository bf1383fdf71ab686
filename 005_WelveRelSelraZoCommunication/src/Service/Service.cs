using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using log4net;

using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Communication.Service
{
	/// <summary>
	/// Remote computer service on a cluster node: answers the GUI's ServiceClient, starts the
	/// one player process of this node, reports whether it runs, stops it and tells the client
	/// that started it when it exits.
	/// </summary>
	public class Service : UdpConnectionPoint
	{
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private bool isDisposed = false;
		private PlayerMessageWriter outgoingBufferStream = null;
		private PlayerMessageReader incomingBufferStream = null;
		/// <summary>Guards the player process fields and the shared outgoing buffer.</summary>
		private object serviceLock = new object();
		private Process playerProcess = null;
		/// <summary>The client that started the player; it gets the exit report.</summary>
		private IPEndPoint playerOwner = null;

		/// <summary>
		/// Creates the service and listens at once on the given end point.
		/// </summary>
		/// <exception cref="SocketException">The end point is not local or already in use.</exception>
		public Service(IPEndPoint localEndPoint)
			: base(HandleBindFailureAsSocketException(localEndPoint))
		{
			outgoingBufferStream = new PlayerMessageWriter(OutgoingBuffer);
			incomingBufferStream = new PlayerMessageReader(IncomingBuffer);
			log.Info(String.Format("Remote computer service is listening on {0}.", localEndPoint));
		}

		/// <summary>Stops listening; a running player process is left running.</summary>
		public override void Dispose()
		{
			if (!isDisposed)
			{
				isDisposed = true;
				base.Dispose();
			}
		}

		/// <summary>
		/// Binds a socket to the end point once, so that a bind failure reaches the caller as the
		/// SocketException itself rather than wrapped by the connection point.
		/// </summary>
		private static IPEndPoint HandleBindFailureAsSocketException(IPEndPoint localEndPoint)
		{
			Helper.HandleArgumentNullAsException(localEndPoint);
			Socket socket = new Socket(localEndPoint.AddressFamily, SocketType.Dgram, ProtocolType.Udp);
			try
			{
				socket.Bind(localEndPoint);
			}
			finally
			{
				socket.Close();
			}
			return localEndPoint;
		}

		/// <summary>Answers a request of a ServiceClient.</summary>
		protected override void OnReceive(int datagramLength, IPEndPoint origin)
		{
			incomingBufferStream.Position = 0;
			ServiceMessage request = new ServiceMessage(incomingBufferStream);
			bool result = true;
			string text = String.Empty;

			lock (serviceLock)
			{
				switch (request.Type)
				{
					case ServiceMessageType.IsServiceStarted:
						break;
					case ServiceMessageType.IsPlayerStarted:
						// A reconnecting GUI asks this first; it gets the exit report from now on.
						playerOwner = origin;
						result = IsPlayerRunning();
						break;
					case ServiceMessageType.StartPlayer:
						text = StartPlayer(request.Texts[0], request.Texts[1], request.Texts[2], origin);
						result = text.Length == 0;
						break;
					case ServiceMessageType.StopPlayer:
						text = StopPlayer();
						result = text.Length == 0;
						break;
					default:
						return;
				}
				Send(origin, new ServiceMessage(ServiceMessageType.Answer, request.SequenceNumber, result, text));
			}
		}

		private bool IsPlayerRunning()
		{
			return playerProcess != null && !playerProcess.HasExited;
		}

		/// <summary>Starts the player process; returns an error text or an empty string.</summary>
		private string StartPlayer(string executablePath, string currentDirectory, string executableArguments, IPEndPoint owner)
		{
			if (IsPlayerRunning())
			{
				return String.Format("A player process (id {0}) is already running on this node.", playerProcess.Id);
			}
			try
			{
				// A path relative to the service's directory is made absolute, which Mono needs.
				string fileName = File.Exists(executablePath) ? Path.GetFullPath(executablePath) : executablePath;
				ProcessStartInfo startInfo = new ProcessStartInfo(fileName, executableArguments);
				startInfo.UseShellExecute = false;
				if (currentDirectory != null && currentDirectory.Length > 0)
				{
					startInfo.WorkingDirectory = currentDirectory;
				}
				Process process = new Process();
				process.StartInfo = startInfo;
				process.EnableRaisingEvents = true;
				process.Exited += new EventHandler(OnPlayerExited);
				process.Start();
				playerProcess = process;
				playerOwner = owner;
				log.Info(String.Format("Started player process {0}: '{1} {2}'.", process.Id, executablePath, executableArguments));
				return String.Empty;
			}
			catch (Exception e)
			{
				string msg = String.Format("Could not start '{0}' in '{1}': {2}", executablePath, currentDirectory, e.Message);
				log.Error(msg, e);
				return msg;
			}
		}

		/// <summary>
		/// Stops the player process: asks it to close, else kills it. Returns an error text or an
		/// empty string.
		/// </summary>
		private string StopPlayer()
		{
			if (!IsPlayerRunning())
			{
				return String.Empty;
			}
			try
			{
				if (!playerProcess.CloseMainWindow() || !playerProcess.WaitForExit(2000))
				{
					playerProcess.Kill();
					playerProcess.WaitForExit(1000);
				}
				return String.Empty;
			}
			catch (Exception e)
			{
				string msg = String.Format("Could not stop player process: {0}", e.Message);
				log.Error(msg, e);
				return msg;
			}
		}

		/// <summary>Reports the exit of the player process to the client that started it.</summary>
		private void OnPlayerExited(object sender, EventArgs e)
		{
			lock (serviceLock)
			{
				if (sender != playerProcess || isDisposed)
				{
					return;
				}
				log.Info("Player process has exited.");
				playerProcess = null;
				Send(playerOwner, new ServiceMessage(ServiceMessageType.PlayerStopped, 0, true));
			}
		}

		/// <summary>Sends a message; the caller holds the service lock.</summary>
		private void Send(IPEndPoint destination, ServiceMessage message)
		{
			outgoingBufferStream.Position = 0;
			message.Serialize(outgoingBufferStream);
			SendTo(destination, outgoingBufferStream.Position);
		}
	}
}
