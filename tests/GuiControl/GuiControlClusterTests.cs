/*
 * Drives the main form's Controller through cluster start and stop while the test thread pumps
 * window messages, and records the thread on which each cluster event arrives. Repeat reissues
 * each command until its event fires. The finally block disposes the form, stops any player
 * through a new ServiceClient and removes the config file.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Service;
using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Tests.Communication;

namespace WelveRel.SelraZo.Tests.GuiControl
{
	/// <summary>
	/// Cluster › Start and Stop as the main form's controller runs them, against the remote
	/// computer service and the player stand-in on 127.0.0.1.
	/// </summary>
	public class GuiControlClusterTests
	{
		private ManualResetEvent _started = new ManualResetEvent(false);
		private ManualResetEvent _stopped = new ManualResetEvent(false);

		private Thread _guiThread = null;
		private int _nodeStatusEvents = 0;
		/// <summary>
		/// Counts started, stopped and node status events raised on any thread other than the one
		/// that shows the form.
		/// </summary>
		private int _eventsOffGuiThread = 0;

		private void OnStarted(object sender, EventArgs e) { CountThread(); _started.Set(); }
		private void OnStopped(object sender, EventArgs e) { CountThread(); _stopped.Set(); }
		private void OnNodeStatus(NodeStatus status) { CountThread(); _nodeStatusEvents++; }
		private void CountThread() { if (Thread.CurrentThread != _guiThread) _eventsOffGuiThread++; }

		/// <summary>
		/// Calls the command until the controller takes it (it ignores commands while an earlier
		/// cluster operation runs) and the event comes, while the form handles its messages.
		/// </summary>
		private static bool Repeat(ThreadStart command, ManualResetEvent done)
		{
			// 600 rounds of at most 50 ms give about 30 s. The command is reissued every tenth
			// round, roughly every half second, and DoEvents lets work posted to the form run on
			// this thread.
			for (int i = 0; i < 600; i++)
			{
				if (i % 10 == 0)
				{
					command();
				}
				Application.DoEvents();
				if (done.WaitOne(50, false))
				{
					return true;
				}
			}
			return false;
		}

		[Fact]
		public void ControllerStartsAndStopsTheCluster()
		{
			string directory = AppDomain.CurrentDomain.BaseDirectory;
			int servicePort = CommunicationTestPeer.FreePort();
			string configPath = Path.Combine(Path.GetTempPath(), "GuiControlCluster" + servicePort + ".xml");
			File.WriteAllText(configPath,
				"<SeldeZoConfiguration><Project><Cluster defaultMasterAddress=\"udp:127.0.0.1:" + CommunicationTestPeer.FreePort() +
				"\" remoteServicePort=\"" + servicePort + "\" sharedDirectory=\"" + directory +
				"\" applicationPath=\"" + Path.Combine(directory, "Player.exe") + "\">" +
				"<Node role=\"MASTER\" enabled=\"true\" networkInterface=\"127.0.0.1\" />" +
				"<Node role=\"GUI\" enabled=\"true\" networkInterface=\"127.0.0.1\" />" +
				"</Cluster></Project></SeldeZoConfiguration>");
			IPEndPoint serviceEndPoint = new IPEndPoint(IPAddress.Loopback, servicePort);
			Service service = new Service(serviceEndPoint);
			App.ClusterConfigFileLocation = configPath;
			MainForm form = new MainForm();
			try
			{
				Controller controller = new Controller(form);
				form.Show();
				controller.OnClusterStarted += new EventHandler(OnStarted);
				controller.OnClusterStopped += new EventHandler(OnStopped);
				controller.NodeStatusChanged += new NodeStatusDelegate(OnNodeStatus);
				// Recorded before any command is issued, so CountThread compares every event
				// against this thread.
				_guiThread = Thread.CurrentThread;

				Assert.True(Repeat(new ThreadStart(controller.StartCluster), _started));
				Assert.True(Repeat(new ThreadStart(controller.StopCluster), _stopped));
				// The cluster's events reach the GUI on its own thread.
				Assert.True(_nodeStatusEvents > 0);
				// Zero means every event, the node status ones included, was handled on the test
				// thread that pumps the form.
				Assert.Equal(0, _eventsOffGuiThread);
			}
			finally
			{
				form.Dispose();
				// A new probe on any free port stops a player the service may still run if
				// stopping the cluster failed.
				ServiceClient probe = new ServiceClient(new IPEndPoint(IPAddress.Loopback, 0));
				probe.StopPlayer(serviceEndPoint);
				probe.Dispose();
				service.Dispose();
				File.Delete(configPath);
			}
		}
	}
}
