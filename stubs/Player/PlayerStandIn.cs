// Stand-in for the cluster's player program, the renderer that runs on each node and is not
// part of this tree. It renders nothing: it listens on the master's player end point named in
// the Config.xml it is given (-config <path>) and answers the GUI through the Communication
// library's own message classes: it acknowledges a login, reports the cluster synchronized,
// reports a Load as finished when the file exists and as failed when it does not, and keeps a
// play state and position that Play, Pause, Stop and Seek change and PlayStatus reports. Each
// second it reports its node status (address, state, load progress, CPU load of its process,
// frame rate) and, with Cluster@sendPerformance="true", its performance (NodeReports.cs).
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Threading;

using WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Player;

namespace PlayerStandIn
{
	/// <summary>
	/// The player end point of the stand-in.
	/// </summary>
	public class PlayerStandIn : UdpConnectionPoint
	{
		/// <summary>Result code of a failed load (0 is finished, 1 in progress).</summary>
		private const int LOAD_FAILED = 2;
		/// <summary>Frames per second the stand-in plays while running.</summary>
		private const float FRAME_RATE = 25.0F;

		private object sendLock = new object();
		private PlayerMessageWriter outgoingBufferStream = null;
		private PlayerMessageReader incomingBufferStream = null;
		private ushort sequenceNumber = 0;
		private ushort numberOfClients = 0;
		private IPEndPoint controlClient = null;
		private Timer statusTimer = null;

		private PlayerState state = PlayerState.Unitialized;
		private string chapterId = String.Empty;
		private TimeSpan position = TimeSpan.Zero;
		private DateTime runningSince = DateTime.Now;

		private bool sendPerformance = false;
		private float loadProgress = 0.0F;
		private string loadText = "no show loaded";
		private TimeSpan lastCpuTime = TimeSpan.Zero;
		private DateTime lastCpuSample = DateTime.Now;

		/// <summary>
		/// Listens on the player end point and reports the given number of client nodes as
		/// synchronized; sends performance reports when asked to.
		/// </summary>
		public PlayerStandIn(IPEndPoint playerEndPoint, int numberOfClients, bool sendPerformance)
			: base(playerEndPoint)
		{
			this.numberOfClients = (ushort)numberOfClients;
			this.sendPerformance = sendPerformance;
			outgoingBufferStream = new PlayerMessageWriter(OutgoingBuffer);
			incomingBufferStream = new PlayerMessageReader(IncomingBuffer);
			statusTimer = new Timer(new TimerCallback(OnStatusTimer), null, 1000, 1000);
		}

		/// <summary>Processes a message of the GUI.</summary>
		protected override void OnReceive(int datagramLength, IPEndPoint origin)
		{
			incomingBufferStream.Position = 6;
			PlayerMessageType type = (PlayerMessageType)incomingBufferStream.ReadUInt16();
			incomingBufferStream.Position = 0;
			PlayerMessage message = PlayerMessage.Deserialize(incomingBufferStream);
			Console.WriteLine("Received {0} from {1}", type, origin);
			if (message == null)
			{
				// Send-only types (SeekNext, SeekPrev, ReloadShow, DMXUpdate, calibrations) have
				// no reader in the library; the stand-in has nothing to render for them. It knows
				// no chapters to seek to, so a chapter seek stays where it is and says so.
				if (type == PlayerMessageType.SeekNext || type == PlayerMessageType.SeekPrev)
				{
					SendPlayStatus(origin);
				}
				return;
			}
			if (message.RequestAcknowledge)
			{
				Send(origin, new AcknowledgeMessage(message.SequenceNumber, message.Type));
			}

			lock (sendLock)
			{
				switch (message.Type)
				{
					case PlayerMessageType.Login:
						controlClient = origin;
						SendClusterStatus();
						SendNodeStatus(CpuLoadPercent());
						break;
					case PlayerMessageType.Logout:
						controlClient = null;
						break;
					case PlayerMessageType.Load:
						Load((LoadMessage)message, origin);
						break;
					case PlayerMessageType.Play:
						if (state != PlayerState.Running)
						{
							runningSince = DateTime.Now;
							state = PlayerState.Running;
						}
						SendPlayStatus(origin);
						break;
					case PlayerMessageType.Pause:
						position = CurrentPosition();
						state = PlayerState.Paused;
						SendPlayStatus(origin);
						break;
					case PlayerMessageType.Stop:
						position = TimeSpan.Zero;
						state = PlayerState.Stopped;
						SendPlayStatus(origin);
						break;
					case PlayerMessageType.Seek:
						SeekMessage seek = (SeekMessage)message;
						chapterId = seek.ChapterId;
						position = seek.Position;
						runningSince = DateTime.Now;
						SendPlayStatus(origin);
						break;
					case PlayerMessageType.StringCommand:
						Console.WriteLine("String command: {0}", ((StringCommandMessage)message).Command);
						break;
				}
			}
		}

		private void Load(LoadMessage load, IPEndPoint origin)
		{
			bool exists = File.Exists(load.Path);
			Console.WriteLine("Load '{0}': {1}", load.Path, exists ? "finished" : "failed, no such file");
			Send(origin, new LoadStatusMessage(load.SequenceNumber, exists ? 1.0F : 0.0F, exists ? 0 : LOAD_FAILED));
			loadProgress = exists ? 1.0F : 0.0F;
			loadText = String.Format(exists ? "{0} loaded" : "load of {0} failed", Path.GetFileName(load.Path));
			if (exists)
			{
				state = PlayerState.Stopped;
				chapterId = String.Empty;
				position = TimeSpan.Zero;
				SendPlayStatus(origin);
			}
		}

		/// <summary>The position, advancing with the clock while running.</summary>
		private TimeSpan CurrentPosition()
		{
			if (state == PlayerState.Running)
			{
				return position + (DateTime.Now - runningSince);
			}
			return position;
		}

		private void SendPlayStatus(IPEndPoint destination)
		{
			Send(destination, new PlayStatusMessage(chapterId, CurrentPosition(), TimeSpan.Zero, state));
		}

		private void SendClusterStatus()
		{
			Send(controlClient, new ClusterStatusMessage((ushort)(numberOfClients + 1), numberOfClients));
		}

		/// <summary>
		/// Reports the cluster and node status each second, the play status while running and the
		/// performance when asked to.
		/// </summary>
		private void OnStatusTimer(object state)
		{
			lock (sendLock)
			{
				float cpuLoadPercent = CpuLoadPercent();
				if (controlClient != null)
				{
					SendClusterStatus();
					SendNodeStatus(cpuLoadPercent);
					if (sendPerformance)
					{
						Send(controlClient, new PerformanceReport(LocalEndPoint.Address, cpuLoadPercent, CurrentFrameRate()));
					}
					if (this.state == PlayerState.Running)
					{
						SendPlayStatus(controlClient);
					}
				}
			}
		}

		/// <summary>Connected and synchronized, loaded or not, with its state, position and load as text.</summary>
		private void SendNodeStatus(float cpuLoadPercent)
		{
			ushort flags = NodeStatusReport.CONNECTED | NodeStatusReport.SYNCED;
			ushort entries = (ushort)(flags | NodeStatusReport.LOADING | NodeStatusReport.MESSAGE);
			string text = String.Format("{0} at {1:hh\\:mm\\:ss}, {2}", state, CurrentPosition(), loadText);
			Send(controlClient, new NodeStatusReport(LocalEndPoint.Address, flags, entries, cpuLoadPercent, loadProgress, CurrentFrameRate(), text));
		}

		private float CurrentFrameRate()
		{
			return state == PlayerState.Running ? FRAME_RATE : 0.0F;
		}

		/// <summary>CPU time of this process since the last call, in percent of the machine's time.</summary>
		private float CpuLoadPercent()
		{
			TimeSpan cpuTime = Process.GetCurrentProcess().TotalProcessorTime;
			DateTime now = DateTime.Now;
			double elapsed = (now - lastCpuSample).TotalMilliseconds * Environment.ProcessorCount;
			float percent = elapsed > 0 ? (float)((cpuTime - lastCpuTime).TotalMilliseconds * 100 / elapsed) : 0.0F;
			lastCpuTime = cpuTime;
			lastCpuSample = now;
			return percent;
		}

		private void Send(IPEndPoint destination, PlayerMessage message)
		{
			lock (sendLock)
			{
				message.SequenceNumber = ++sequenceNumber;
				outgoingBufferStream.Position = 0;
				message.Serialize(outgoingBufferStream);
				SendTo(destination, outgoingBufferStream.Position);
			}
		}

		/// <summary>
		/// Starts the stand-in: Player.exe -config &lt;path to Config.xml&gt;. Runs until it is killed.
		/// </summary>
		public static int Main(string[] args)
		{
			if (args.Length != 2 || args[0] != "-config")
			{
				Console.Error.WriteLine("Usage: Player.exe -config <path to Config.xml>");
				return 1;
			}
			ClusterConfig config = new ClusterConfig(args[1]);
			PlayerStandIn player = new PlayerStandIn(config.Master.PlayerEndPoint, config.Clients.Length, config.ShowPerformance);
			Console.WriteLine("Player stand-in listening on {0}", config.Master.PlayerEndPoint);
			Thread.Sleep(Timeout.Infinite);
			GC.KeepAlive(player);
			return 0;
		}
	}
}
