using System;
using System.Collections;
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
	/// Client side of the remote computer service: asks the service on a node to start, check
	/// and stop that node's player process, and reports when such a process exited. It keeps one
	/// TCP connection to each service it asked, made on its first request.
	/// </summary>
	public class ServiceClient : IDisposable
	{
		/// <summary>Time a probe waits for the service to answer.</summary>
		private const int PROBE_TIMEOUT_IN_MS = 2000;
		/// <summary>Time any other request waits; stopping a player may take a few seconds.</summary>
		private const int ANSWER_TIMEOUT_IN_MS = 6000;

		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private bool isDisposed = false;
		private IPEndPoint localEndPoint = null;
		/// <summary>The open connection to each service, by the service's end point.</summary>
		private Hashtable connections = new Hashtable();
		/// <summary>One request at a time; its answer is matched by connection and sequence number.</summary>
		private object requestLock = new object();
		private ushort sequenceNumber = 0;
		private ServiceConnection awaitedOrigin = null;
		private ushort awaitedSequenceNumber = 0;
		private ServiceMessage answer = null;
		private AutoResetEvent answerEvent = new AutoResetEvent(false);

		/// <summary>
		/// Fired when a service reports that its player process exited; origin is that service's end point.
		/// </summary>
		public event ServiceMessageCallback OnPlayerStop;

		/// <summary>Creates a new instance that connects from the given local end point (port 0: any).</summary>
		/// <exception cref="NetworkException">The address is not a local one.</exception>
		public ServiceClient(IPEndPoint localEndPoint)
		{
			Helper.HandleArgumentNullAsException(localEndPoint);
			this.localEndPoint = localEndPoint;
			try
			{
				NewSocket().Close();
			}
			catch (SocketException se)
			{
				string message = String.Format("{0} could not use {1} because {2} is not a local IP address.", GetType(), localEndPoint, localEndPoint.Address);
				log.Error(message);
				throw new NetworkException(message, se);
			}
		}

		/// <summary>Releases all allocated resources.</summary>
		public void Dispose()
		{
			lock (connections)
			{
				if (!isDisposed)
				{
					isDisposed = true;
					foreach (ServiceConnection connection in connections.Values)
					{
						connection.Close();
					}
					connections.Clear();
				}
			}
		}

		/// <summary>
		/// Checks whether the service answers; false, not an exception, when it does not in time.
		/// </summary>
		public bool IsServiceStarted(IPEndPoint serviceEndPoint)
		{
			return Request(serviceEndPoint, ServiceMessageType.IsServiceStarted, PROBE_TIMEOUT_IN_MS) != null;
		}

		/// <summary>
		/// Checks whether the player process on the service's node runs.
		/// </summary>
		/// <exception cref="ServiceException">The service did not answer.</exception>
		public bool IsPlayerStarted(IPEndPoint serviceEndPoint)
		{
			return RequestAndCheck(serviceEndPoint, ServiceMessageType.IsPlayerStarted).Result;
		}

		/// <summary>
		/// Starts the player process on the service's node; the paths are paths on that node.
		/// </summary>
		/// <exception cref="ServiceException">The service did not answer or could not start it.</exception>
		public void StartPlayer(IPEndPoint serviceEndPoint, string executablePath, string currentDirectory, string executableArguments)
		{
			ServiceMessage result = RequestAndCheck(serviceEndPoint, ServiceMessageType.StartPlayer, executablePath, currentDirectory, executableArguments);
			HandleFailedAnswerAsException(result);
		}

		/// <summary>
		/// Stops the player process on the service's node.
		/// </summary>
		/// <exception cref="ServiceException">The service did not answer or could not stop it.</exception>
		public void StopPlayer(IPEndPoint serviceEndPoint)
		{
			ServiceMessage result = RequestAndCheck(serviceEndPoint, ServiceMessageType.StopPlayer);
			HandleFailedAnswerAsException(result);
		}

		/// <summary>Processes a message from a service; a null message ends its connection.</summary>
		private void OnReceive(ServiceConnection origin, ServiceMessage message)
		{
			if (message == null)
			{
				lock (connections)
				{
					if (connections[origin.RemoteEndPoint] == origin)
					{
						connections.Remove(origin.RemoteEndPoint);
					}
				}
				// A request waiting on this connection gets no answer.
				if (origin == awaitedOrigin)
				{
					answerEvent.Set();
				}
			}
			else if (message.Type == ServiceMessageType.PlayerStopped)
			{
				// Raised off the receive thread, so a handler may send requests again.
				ThreadPool.QueueUserWorkItem(new WaitCallback(FirePlayerStop), new object[] { message, origin.RemoteEndPoint });
			}
			else if (message.Type == ServiceMessageType.Answer && origin == awaitedOrigin
				&& message.SequenceNumber == awaitedSequenceNumber)
			{
				answer = message;
				answerEvent.Set();
			}
		}

		/// <summary>A TCP socket bound to the local end point.</summary>
		private Socket NewSocket()
		{
			Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
			try
			{
				socket.Bind(localEndPoint);
			}
			catch (SocketException)
			{
				socket.Close();
				throw;
			}
			return socket;
		}

		/// <summary>The connection to the service, made when there is none; null when it cannot be made in time.</summary>
		private ServiceConnection GetConnection(IPEndPoint serviceEndPoint, int timeoutInMilliseconds)
		{
			lock (connections)
			{
				ServiceConnection connection = (ServiceConnection)connections[serviceEndPoint];
				if (connection != null)
				{
					return connection;
				}
			}
			Socket socket = NewSocket();
			try
			{
				IAsyncResult connecting = socket.BeginConnect(serviceEndPoint, null, null);
				if (!connecting.AsyncWaitHandle.WaitOne(timeoutInMilliseconds, false))
				{
					socket.Close();
					return null;
				}
				socket.EndConnect(connecting);
			}
			catch (SocketException e)
			{
				if (log.IsDebugEnabled)
				{
					log.Debug(String.Format("Could not connect to the service on {0}: {1}", serviceEndPoint, e.Message));
				}
				socket.Close();
				return null;
			}
			lock (connections)
			{
				ServiceConnection connection = new ServiceConnection(socket, new ServiceConnectionCallback(OnReceive));
				if (isDisposed)
				{
					connection.Close();
					return null;
				}
				connections[serviceEndPoint] = connection;
				return connection;
			}
		}

		private void FirePlayerStop(object state)
		{
			object[] arguments = (object[])state;
			ServiceMessageCallback handler = OnPlayerStop;
			if (handler != null)
			{
				try
				{
					handler((ServiceMessage)arguments[0], (IPEndPoint)arguments[1]);
				}
				catch (Exception e)
				{
					log.Error(String.Format("Processing of a player stop report failed. Reason: {0}", e.Message), e);
				}
			}
		}

		/// <summary>Sends a request and waits for its answer; null on timeout.</summary>
		private ServiceMessage Request(IPEndPoint serviceEndPoint, ServiceMessageType type, int timeoutInMilliseconds, params string[] texts)
		{
			Helper.HandleDispositionAsException(isDisposed);
			Helper.HandleArgumentNullAsException(serviceEndPoint);

			lock (requestLock)
			{
				ServiceConnection connection = GetConnection(serviceEndPoint, timeoutInMilliseconds);
				if (connection == null)
				{
					return null;
				}
				ServiceMessage request = new ServiceMessage(type, ++sequenceNumber, false, texts);
				answer = null;
				answerEvent.Reset();
				awaitedSequenceNumber = request.SequenceNumber;
				awaitedOrigin = connection;

				try
				{
					connection.Send(request);
				}
				catch (Exception e)
				{
					// The connection's reader ends it; the next request makes a new one.
					log.Debug(String.Format("Could not send a {0} request to {1}: {2}", type, serviceEndPoint, e.Message));
					connection.Close();
				}

				bool answered = answerEvent.WaitOne(timeoutInMilliseconds, false) && answer != null;
				awaitedOrigin = null;
				if (!answered && log.IsDebugEnabled)
				{
					log.Debug(String.Format("Service on {0} did not answer a {1} request within {2} ms.", serviceEndPoint, type, timeoutInMilliseconds));
				}
				return answered ? answer : null;
			}
		}

		/// <summary>Sends a request and throws if no answer arrives.</summary>
		private ServiceMessage RequestAndCheck(IPEndPoint serviceEndPoint, ServiceMessageType type, params string[] texts)
		{
			ServiceMessage result = Request(serviceEndPoint, type, ANSWER_TIMEOUT_IN_MS, texts);
			if (result == null)
			{
				string msg = String.Format("Service on {0} did not answer a {1} request within {2} ms.", serviceEndPoint, type, ANSWER_TIMEOUT_IN_MS);
				log.Error(msg);
				throw new ServiceException(msg);
			}
			return result;
		}

		private static void HandleFailedAnswerAsException(ServiceMessage result)
		{
			if (!result.Result)
			{
				string msg = result.Texts.Length > 0 ? result.Texts[0] : "The service reported a failure.";
				throw new ServiceException(msg);
			}
		}
	}
}
