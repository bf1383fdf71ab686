using System;
using System.Net;
using System.Reflection;
using System.Threading;
using log4net;

using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Communication.Service
{
	/// <summary>
	/// Client side of the remote computer service: asks the service on a node to start, check
	/// and stop that node's player process, and reports when such a process exited.
	/// </summary>
	public class ServiceClient : UdpConnectionPoint
	{
		/// <summary>Time a probe waits for the service to answer.</summary>
		private const int PROBE_TIMEOUT_IN_MS = 2000;
		/// <summary>Time any other request waits; stopping a player may take a few seconds.</summary>
		private const int ANSWER_TIMEOUT_IN_MS = 6000;

		private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

		private bool isDisposed = false;
		private PlayerMessageWriter outgoingBufferStream = null;
		private PlayerMessageReader incomingBufferStream = null;
		/// <summary>One request at a time; its answer is matched by origin and sequence number.</summary>
		private object requestLock = new object();
		private ushort sequenceNumber = 0;
		private IPEndPoint awaitedOrigin = null;
		private ushort awaitedSequenceNumber = 0;
		private ServiceMessage answer = null;
		private AutoResetEvent answerEvent = new AutoResetEvent(false);

		/// <summary>
		/// Fired when a service reports that its player process exited; origin is that service's end point.
		/// </summary>
		public event ServiceMessageCallback OnPlayerStop;

		/// <summary>Creates a new instance listening on the given local end point.</summary>
		public ServiceClient(IPEndPoint localEndPoint)
			: base(localEndPoint)
		{
			outgoingBufferStream = new PlayerMessageWriter(OutgoingBuffer);
			incomingBufferStream = new PlayerMessageReader(IncomingBuffer);
		}

		/// <summary>Releases all allocated resources.</summary>
		public override void Dispose()
		{
			if (!isDisposed)
			{
				isDisposed = true;
				base.Dispose();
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

		/// <summary>Processes a datagram from a service.</summary>
		protected override void OnReceive(int datagramLength, IPEndPoint origin)
		{
			incomingBufferStream.Position = 0;
			ServiceMessage message = new ServiceMessage(incomingBufferStream);

			if (message.Type == ServiceMessageType.PlayerStopped)
			{
				// Raised off the receive thread, so a handler may send requests again.
				ThreadPool.QueueUserWorkItem(new WaitCallback(FirePlayerStop), new object[] { message, origin });
			}
			else if (message.Type == ServiceMessageType.Answer && origin.Equals(awaitedOrigin)
				&& message.SequenceNumber == awaitedSequenceNumber)
			{
				answer = message;
				answerEvent.Set();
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
				ServiceMessage request = new ServiceMessage(type, ++sequenceNumber, false, texts);
				answer = null;
				answerEvent.Reset();
				awaitedSequenceNumber = request.SequenceNumber;
				awaitedOrigin = serviceEndPoint;

				outgoingBufferStream.Position = 0;
				request.Serialize(outgoingBufferStream);
				SendTo(serviceEndPoint, outgoingBufferStream.Position);

				bool answered = answerEvent.WaitOne(timeoutInMilliseconds, false);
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
