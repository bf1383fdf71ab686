/*
 * Checks the player protocol in three ways: every message type is written and read back through
 * one buffer, a PlayerClient exchanges messages with a CommunicationTestPeer over loopback UDP,
 * and ClusterConfig reads its nodes from generated XML. RoundTrip serves the first test. The
 * second test's status callback hands its message to the test thread through a field and an event.
 * WriteConfig builds the files of the third test, where the GUI address decides whether loading
 * succeeds.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Xml;
using Xunit;

using WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Tests.Communication
{
	public class CommunicationProtocolTests
	{
		private PlayStatusMessage _playStatus = null;
		private ManualResetEvent _playStatusEvent = new ManualResetEvent(false);

		/// <summary>
		/// Sets the sequence number before writing, then reads the same buffer back. It checks the
		/// type, the sequence number and that the reader stops at the writer's final position, so
		/// no field is read short or past its end.
		/// </summary>
		private static PlayerMessage RoundTrip(PlayerMessage message, ushort sequenceNumber)
		{
			byte[] buffer = new byte[65536];
			PlayerMessageWriter writer = new PlayerMessageWriter(buffer);
			message.SequenceNumber = sequenceNumber;
			message.Serialize(writer);
			PlayerMessageReader reader = new PlayerMessageReader(buffer);
			PlayerMessage read = PlayerMessage.Deserialize(reader);
			Assert.NotNull(read);
			Assert.Equal(message.GetType(), read.GetType());
			Assert.Equal(sequenceNumber, read.SequenceNumber);
			// The reader ends exactly where the writer ended.
			Assert.Equal(writer.Position, reader.Position);
			return read;
		}

		[Fact]
		public void EveryWrittenMessageReadsBack()
		{
			Guid session = Guid.NewGuid();
			IPEndPoint client = new IPEndPoint(IPAddress.Loopback, 4711);
			LoginMessage login = (LoginMessage)RoundTrip(new LoginMessage(client, PlayerClientRole.RemoteControl, session), 1);
			Assert.Equal(client, login.ClientEndPoint);
			Assert.Equal(PlayerClientRole.RemoteControl, login.ClientRole);

			AcknowledgeMessage ack = (AcknowledgeMessage)RoundTrip(new AcknowledgeMessage(7, PlayerMessageType.Login), 2);
			Assert.Equal(7, ack.AckSequenceNumber);
			Assert.Equal(PlayerMessageType.Login, ack.AckMessageType);

			// The non-ASCII character checks that string encoding survives the round trip.
			Assert.Equal("C:\\shows\\ä.xml", ((LoadMessage)RoundTrip(new LoadMessage("C:\\shows\\ä.xml"), 3)).Path);
			// 42.5 s checks that fractional seconds are kept.
			SeekMessage seek = (SeekMessage)RoundTrip(new SeekMessage("chapter-1", TimeSpan.FromSeconds(42.5)), 4);
			Assert.Equal("chapter-1", seek.ChapterId);
			Assert.Equal(TimeSpan.FromSeconds(42.5), seek.Position);
			Assert.Equal("PLAY-PAUSE", ((StringCommandMessage)RoundTrip(new StringCommandMessage("PLAY-PAUSE"), 5)).Command);

			LogMessage log = (LogMessage)RoundTrip(new LogMessage(IPAddress.Loopback, "text"), 6);
			Assert.Equal(IPAddress.Loopback, log.Origin);
			Assert.Equal("text", log.Text);

			ManualCalibrationMessage calibration = (ManualCalibrationMessage)RoundTrip(new ManualCalibrationMessage(ManualCalibrationCommand.None, 3, 1.5F, 2.5F, 3.5F), 7);
			Assert.Equal(3, calibration.Arg0);
			Assert.Equal(3.5F, calibration.Arg3);

			PlayStatusMessage status = (PlayStatusMessage)RoundTrip(new PlayStatusMessage("c", TimeSpan.FromSeconds(3), TimeSpan.FromSeconds(9), PlayerState.Paused), 8);
			Assert.Equal(PlayerState.Paused, status.PlayerState);
			Assert.Equal(TimeSpan.FromSeconds(3), status.CurrentPosition);
			Assert.Equal(TimeSpan.FromSeconds(9), status.Duration);
			Assert.Equal("c", status.ChapterId);

			// With these arguments the read message must report failure and keep the load sequence
			// number 12.
			LoadStatusMessage loadStatus = (LoadStatusMessage)RoundTrip(new LoadStatusMessage(12, 1.0F, 2), 9);
			Assert.Equal(12, loadStatus.LoadSequenceNumber);
			Assert.True(loadStatus.IsFailed);

			ClusterStatusMessage cluster = (ClusterStatusMessage)RoundTrip(new ClusterStatusMessage(3, 2), 10);
			Assert.Equal(3, cluster.NumberOfPlayerNodes);
			Assert.Equal(2, cluster.NumberOfSynchronizedNodes);

			// Messages without payload are checked only by RoundTrip's type, sequence and position
			// asserts.
			RoundTrip(new LogoutMessage(session), 11);
			RoundTrip(new PingMessage(), 12);
			RoundTrip(new PlayMessage(), 13);
			RoundTrip(new PauseMessage(), 14);
			RoundTrip(new StopMessage(), 15);
		}

		[Fact]
		public void PlayerClientLogsInCommandsAndHearsPlayStatus()
		{
			CommunicationTestPeer peer = new CommunicationTestPeer();
			// The client binds to any free local port and sends to the peer's endpoint.
			PlayerClient client = new PlayerClient(new IPEndPoint(IPAddress.Loopback, 0), peer.LocalEndPoint);
			try
			{
				client.OnPlayStatusUpdate += new PlayerMessageCallback(OnPlayStatus);
				client.Login(PlayerClientRole.RemoteControl, Guid.NewGuid());
				// Login gets 1 second; the peer acknowledges each message that asks for it.
				Assert.NotNull(peer.WaitFor(PlayerMessageType.Login, 1000));

				client.Play();
				client.Seek("chapter-2", TimeSpan.FromSeconds(12));
				Assert.NotNull(peer.WaitFor(PlayerMessageType.Play, 5000));
				// The seek must reach the peer with its chapter and position unchanged.
				SeekMessage seek = (SeekMessage)peer.WaitFor(PlayerMessageType.Seek, 5000);
				Assert.Equal("chapter-2", seek.ChapterId);
				Assert.Equal(TimeSpan.FromSeconds(12), seek.Position);

				// The peer answers with a play status sent to the client's own endpoint, which the
				// client must raise as OnPlayStatusUpdate.
				peer.Send(client.LocalEndPoint, new PlayStatusMessage("chapter-2", TimeSpan.FromSeconds(12), TimeSpan.FromSeconds(60), PlayerState.Running));
				Assert.True(_playStatusEvent.WaitOne(5000, false));
				Assert.Equal(PlayerState.Running, _playStatus.PlayerState);
				Assert.Equal(TimeSpan.FromSeconds(12), _playStatus.CurrentPosition);
			}
			finally
			{
				client.Dispose();
				peer.Dispose();
			}
		}

		private void OnPlayStatus(PlayerMessage message)
		{
			// The field is written before the event is set, so the test thread reads it only once
			// it holds the message; a message of another type leaves it null.
			_playStatus = message as PlayStatusMessage;
			_playStatusEvent.Set();
		}

		private static string WriteConfig(string guiAddress)
		{
			// A new GUID per file keeps the two configs of one test apart.
			string path = Path.Combine(Path.GetTempPath(), "CommunicationConfig" + Guid.NewGuid().ToString("N") + ".xml");
			// The master has its own remoteServicePort, one client is enabled with a local
			// directory, one is disabled, and only the GUI address varies.
			File.WriteAllText(path,
				"<SeldeZoConfiguration><Project><Cluster defaultMasterAddress=\"udp:127.0.0.1:22100\" sharedDirectory=\"media\" applicationPath=\"player.exe\">" +
				"<Node role=\"MASTER\" enabled=\"true\" networkInterface=\"127.0.0.1\" remoteServicePort=\"22400\" />" +
				"<Node role=\"CLIENT\" enabled=\"true\" networkInterface=\"127.0.0.2\" localDirectory=\"local\" />" +
				"<Node role=\"CLIENT\" enabled=\"false\" networkInterface=\"127.0.0.3\" />" +
				"<Node role=\"GUI\" enabled=\"true\" networkInterface=\"" + guiAddress + "\" />" +
				"</Cluster></Project></SeldeZoConfiguration>");
			return path;
		}

		[Fact]
		public void ClusterConfigReadsNodesAndRejectsForeignGuiAddress()
		{
			string path = WriteConfig("127.0.0.1");
			string foreign = WriteConfig("192.0.2.1");
			try
			{
				ClusterConfig config = new ClusterConfig(path);
				Assert.Equal(new IPEndPoint(IPAddress.Loopback, 22400), config.Master.ServiceEndPoint);
				// The master's player endpoint takes its port, 22100, from defaultMasterAddress.
				Assert.Equal(new IPEndPoint(IPAddress.Loopback, 22100), config.Master.PlayerEndPoint);
				Assert.Equal("127.0.0.1", config.MasterAddress);
				// Only one client counts, because the disabled node is left out.
				Assert.Single(config.Clients);
				// The client node has no remoteServicePort attribute and is still expected at port
				// 22333; its application path comes from the Cluster element.
				Assert.Equal(new IPEndPoint(IPAddress.Parse("127.0.0.2"), 22333), config.Clients[0].ServiceEndPoint);
				Assert.Equal("local", config.Clients[0].LocalMediaDirectory);
				Assert.Equal("player.exe", config.Clients[0].ApplicationPath);

				XmlException rejected = null;
				try
				{
					// The file whose GUI node names the other address must be rejected with an
					// XmlException.
					new ClusterConfig(foreign);
				}
				catch (XmlException e)
				{
					rejected = e;
				}
				Assert.NotNull(rejected);
			}
			finally
			{
				// Both files are deleted even when an assertion fails.
				File.Delete(path);
				File.Delete(foreign);
			}
		}
	}
}
