/*
 * Runs a whole cluster against a real Service on loopback, with free ports for the service and for
 * the master player written into a generated config. The test starts the cluster, loads an
 * existing file and a missing one, plays and seeks, then checks the forwarded statuses, the node
 * status text and the performance report before stopping. Callbacks fill shared fields and a
 * synchronized queue that WaitFor drains in arrival order, so each wait also consumes whatever
 * came before its match.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using Xunit;

using WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Player;
using WelveRel.SelraZo.Communication.Service;

namespace WelveRel.SelraZo.Tests.Communication
{
	public class CommunicationClusterTests
	{
		private ManualResetEvent _started = new ManualResetEvent(false);
		private ManualResetEvent _stopped = new ManualResetEvent(false);
		/// <summary>
		/// Synchronized because the cluster's callbacks enqueue while the test thread dequeues in
		/// WaitFor.
		/// </summary>
		private Queue _messages = Queue.Synchronized(new Queue());
		/// <summary>
		/// The collected user messages become the failure text of the start assertion, so a failed
		/// start shows what the cluster reported.
		/// </summary>
		private StringBuilder _userMessages = new StringBuilder();

		private void OnStarted(object sender, EventArgs e) { _started.Set(); }
		private void OnStopped(object sender, EventArgs e) { _stopped.Set(); }
		private void OnMessage(PlayerMessage message) { _messages.Enqueue(message); }
		private void OnUserMessage(UserMessage message) { lock (_userMessages) { _userMessages.AppendLine(message.ToString()); } }
		private string _nodeMessage = null;
		private PerformanceMessage _performance = null;
		private void OnNodeStatus(NodeStatus status) { if (status.HasMessage) _nodeMessage = status.Message; }
		private void OnPerformance(PerformanceMessage performance) { _performance = performance; }

		/// <summary>Next forwarded LoadStatus, or a PlayStatus of the chapter, within the timeout.</summary>
		private PlayerMessage WaitFor(PlayerMessageType type, string chapterId)
		{
			// Polls for up to 10 seconds, sleeping 50 ms while the queue is empty, and drops every
			// message that does not match. A LoadStatus matches on type alone, because only a
			// PlayStatusMessage is compared by chapter.
			DateTime end = DateTime.Now.AddSeconds(10);
			while (DateTime.Now < end)
			{
				if (_messages.Count == 0)
				{
					Thread.Sleep(50);
					continue;
				}
				PlayerMessage message = (PlayerMessage)_messages.Dequeue();
				PlayStatusMessage status = message as PlayStatusMessage;
				if (message.Type == type && (status == null || status.ChapterId == chapterId))
				{
					return message;
				}
			}
			return null;
		}

		[Fact]
		public void ClusterStartsLoadsPlaysSeeksAndStops()
		{
			string directory = AppDomain.CurrentDomain.BaseDirectory;
			int servicePort = CommunicationTestPeer.FreePort();
			IPEndPoint serviceEndPoint = new IPEndPoint(IPAddress.Loopback, servicePort);
			// Named after the service port, so runs with different ports write different files.
			string configPath = Path.Combine(Path.GetTempPath(), "CommunicationCluster" + servicePort + ".xml");
			File.WriteAllText(configPath,
				"<SeldeZoConfiguration><Project><Cluster defaultMasterAddress=\"udp:127.0.0.1:" + CommunicationTestPeer.FreePort() +
				"\" remoteServicePort=\"" + servicePort + "\" sharedDirectory=\"" + directory +
				"\" applicationPath=\"" + Path.Combine(directory, "Player.exe") + "\" sendPerformance=\"true\">" +
				"<Node role=\"MASTER\" enabled=\"true\" networkInterface=\"127.0.0.1\" />" +
				"<Node role=\"GUI\" enabled=\"true\" networkInterface=\"127.0.0.1\" />" +
				"</Cluster></Project></SeldeZoConfiguration>");

			Service service = new Service(serviceEndPoint);
			Cluster cluster = new Cluster(new ClusterConfig(configPath));
			// Bound to port 0, so any free local port; it only asks the service about the player
			// and stops it.
			ServiceClient probe = new ServiceClient(new IPEndPoint(IPAddress.Loopback, 0));
			try
			{
				cluster.OnClusterStarted += new EventHandler(OnStarted);
				cluster.OnClusterStopped += new EventHandler(OnStopped);
				cluster.OnLoadStatusUpdate += new PlayerMessageCallback(OnMessage);
				cluster.OnPlayStatusUpdate += new PlayerMessageCallback(OnMessage);
				cluster.OnUserMessage += new UserMessageEventHandler(OnUserMessage);
				cluster.OnNodeStatusChanged += new NodeStatusDelegate(OnNodeStatus);
				cluster.OnPerformanceUpdate += new PerformanceDelegate(OnPerformance);

				cluster.StartCluster();
				// WaitOne(0) does not wait, so the started event must already have been raised
				// when StartCluster returns.
				Assert.True(_started.WaitOne(0, false), _userMessages.ToString());
				Assert.True(cluster.IsClusterStarted);

				cluster.Load(configPath);
				Assert.True(((LoadStatusMessage)WaitFor(PlayerMessageType.LoadStatus, null)).IsFinished);
				// The same path with a suffix names no file, so its LoadStatus must report
				// failure; WaitFor takes the next LoadStatus after the first one.
				cluster.Load(configPath + ".missing");
				Assert.True(((LoadStatusMessage)WaitFor(PlayerMessageType.LoadStatus, null)).IsFailed);

				cluster.Play();
				cluster.Seek("chapter-3", TimeSpan.FromSeconds(42));
				PlayStatusMessage status = (PlayStatusMessage)WaitFor(PlayerMessageType.PlayStatus, "chapter-3");
				Assert.Equal(PlayerState.Running, status.PlayerState);
				// The upper bound of 45 s leaves room for playback to run on between the seek to
				// 42 s and the status.
				Assert.InRange(status.CurrentPosition, TimeSpan.FromSeconds(42), TimeSpan.FromSeconds(45));

				// The player's node status and performance reach the cluster's listeners as it sent them.
				for (int i = 0; i < 40 && (_performance == null || _performance.FrameRate == 0 || _nodeMessage == null || !_nodeMessage.StartsWith("Running")); i++)
				{
					// At most 40 rounds of 100 ms, 4 seconds in all, for a nonzero frame rate and
					// a node message starting with Running.
					Thread.Sleep(100);
				}
				// After the seek to 42 s the position reads 00:00:4x, so this prefix fixes the
				// tens of seconds.
				Assert.StartsWith("Running at 00:00:4", _nodeMessage);
				Assert.Equal(IPAddress.Loopback, _performance.IpAddress);
				Assert.True(_performance.HasFrameRate && _performance.HasCpuLoad);
				Assert.Equal(25.0F, _performance.FrameRate);

				cluster.StopCluster();
				// As with starting, the stopped event must already have been raised when
				// StopCluster returns.
				Assert.True(_stopped.WaitOne(0, false));
				Assert.False(probe.IsPlayerStarted(serviceEndPoint));
			}
			finally
			{
				cluster.Dispose();
				// Stops the player even when an assertion failed before StopCluster ran.
				probe.StopPlayer(serviceEndPoint);
				probe.Dispose();
				service.Dispose();
				File.Delete(configPath);
			}
		}
	}
}
