/*
 * Runs one service and one client on loopback and takes the client through a player's life. The
 * service must answer on its own end point but not on a second free port. A one-second sleep
 * process runs, then raises OnPlayerStop with the service's end point. A failed start throws a
 * ServiceException naming the program, and a long one stops on request.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Xunit;

using WelveRel.SelraZo.Communication.Service;

namespace WelveRel.SelraZo.Tests.Communication
{
	public class CommunicationServiceTests
	{
		private IPEndPoint _stopOrigin = null;
		private ManualResetEvent _stopEvent = new ManualResetEvent(false);

		/// <summary>
		/// The handler hands the stopping origin to the test thread through the event, so the test
		/// waits up to ten seconds for the one-second sleep to end instead of sleeping a fixed
		/// time.
		/// </summary>
		private void OnPlayerStop(ServiceMessage message, IPEndPoint origin)
		{
			_stopOrigin = origin;
			_stopEvent.Set();
		}

		[Fact]
		public void ServiceClientStartsChecksAndStopsThePlayerProcess()
		{
			IPEndPoint serviceEndPoint = new IPEndPoint(IPAddress.Loopback, CommunicationTestPeer.FreePort());
			// FreePort releases this port at once, so no service listens there and
			// IsServiceStarted must answer false.
			IPEndPoint nothingThere = new IPEndPoint(IPAddress.Loopback, CommunicationTestPeer.FreePort());
			Service service = new Service(serviceEndPoint);
			ServiceClient client = new ServiceClient(new IPEndPoint(IPAddress.Loopback, 0));
			try
			{
				client.OnPlayerStop += new ServiceMessageCallback(OnPlayerStop);
				Assert.True(client.IsServiceStarted(serviceEndPoint));
				Assert.False(client.IsServiceStarted(nothingThere));
				// It listens on TCP.
				new TcpClient().Connect(serviceEndPoint);

				// A short-lived process: running at first, then reported as stopped.
				client.StartPlayer(serviceEndPoint, "/bin/sleep", "", "1");
				Assert.True(client.IsPlayerStarted(serviceEndPoint));
				Assert.True(_stopEvent.WaitOne(10000, false));
				Assert.Equal(serviceEndPoint, _stopOrigin);
				Assert.False(client.IsPlayerStarted(serviceEndPoint));

				// A start that fails reaches the caller with the reason.
				ServiceException failure = null;
				try
				{
					client.StartPlayer(serviceEndPoint, "/nonexistent/player.exe", "", "");
				}
				catch (ServiceException e)
				{
					failure = e;
				}
				Assert.Contains("/nonexistent/player.exe", failure.Message);

				// A long-running one is stopped on request.
				client.StartPlayer(serviceEndPoint, "/bin/sleep", "", "60");
				client.StopPlayer(serviceEndPoint);
				Assert.False(client.IsPlayerStarted(serviceEndPoint));

				// A disposed service closes the client's connection and answers no more.
				service.Dispose();
				Assert.False(client.IsServiceStarted(serviceEndPoint));
			}
			finally
			{
				if (client.IsServiceStarted(serviceEndPoint))
				{
					client.StopPlayer(serviceEndPoint);
				}
				client.Dispose();
				service.Dispose();
			}
		}
	}
}
