using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using log4net;

using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Communication.Service
{
	/// <summary>
	/// Remote computer service on a cluster node: answers the GUI's ServiceClient, starts the
	/// one player process of this node, reports whether it runs, stops it and tells the client
	/// that started it when it exits. It listens on a TCP end point; each client keeps a connection.
	/// </summary>
	public class Service : IDisposable
	{
		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private bool isDisposed = false;
		private TcpListener listener = null;
		/// <summary>The open connections of clients.</summary>
		private ArrayList connections = new ArrayList();
		/// <summary>Guards the player process fields and the connections.</summary>
		private object serviceLock = new object();
		private Process playerProcess = null;
		/// <summary>The client that started the player; it gets the exit report.</summary>
		private ServiceConnection playerOwner = null;

		/// <summary>
		/// Creates the service and listens at once on the given end point.
		/// </summary>
		/// <exception cref="SocketException">The end point is not local or already in use.</exception>
		public Service(IPEndPoint localEndPoint)
		{
			Helper.HandleArgumentNullAsException(localEndPoint);
			listener = new TcpListener(localEndPoint);
			listener.Start();
			Thread acceptor = new Thread(new ThreadStart(Accept));
			acceptor.IsBackground = true;
			acceptor.Start();
			log.Info(String.Format("Remote computer service is listening on {0}.", localEndPoint));
		}

		/// <summary>Stops listening and closes the connections; a running player process is left running.</summary>
		public void Dispose()
		{
			lock (serviceLock)
			{
				if (!isDisposed)
				{
					isDisposed = true;
					listener.Stop();
					foreach (ServiceConnection connection in connections)
					{
						connection.Close();
					}
					connections.Clear();
				}
			}
		}

		/// <summary>Takes the connections of clients until the service is disposed.</summary>
		private void Accept()
		{
			try
			{
				while (true)
				{
					Socket socket = listener.AcceptSocket();
					lock (serviceLock)
					{
						if (isDisposed)
						{
							socket.Close();
							return;
						}
						connections.Add(new ServiceConnection(socket, new ServiceConnectionCallback(OnReceive)));
					}
				}
			}
			catch (Exception e)
			{
				// The listener was stopped.
				log.Debug(String.Format("Remote computer service stops listening: {0}", e.Message));
			}
		}

		/// <summary>Answers a request of a ServiceClient; a null request ends its connection.</summary>
		private void OnReceive(ServiceConnection origin, ServiceMessage request)
		{
			if (request == null)
			{
				lock (serviceLock)
				{
					connections.Remove(origin);
					if (playerOwner == origin)
					{
						playerOwner = null;
					}
				}
				return;
			}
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
		private string StartPlayer(string executablePath, string currentDirectory, string executableArguments, ServiceConnection owner)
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
				if (playerOwner != null)
				{
					Send(playerOwner, new ServiceMessage(ServiceMessageType.PlayerStopped, 0, true));
				}
			}
		}

		/// <summary>Sends a message; a broken connection is only logged, its reader closes it.</summary>
		private void Send(ServiceConnection destination, ServiceMessage message)
		{
			try
			{
				destination.Send(message);
			}
			catch (Exception e)
			{
				log.Debug(String.Format("Could not send to {0}: {1}", destination.RemoteEndPoint, e.Message));
			}
		}
	}
}
