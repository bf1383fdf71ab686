/*
 * Runs the program's device jobs against devices simulated by the test. For each COM port, a socat
 * process joins two pseudo-terminals, an environment variable SELRAZO_COMn names the program's
 * end, and a background thread collects what arrives at the test's end. Each test builds a cluster
 * configuration with Config, starts a GuiJobsProgram on it, triggers a page, menu command or
 * button, then pumps messages until the expected bytes or text appear, for at most 15 s. Dispose,
 * which xUnit calls after each test, closes every plugged cable and clears the program's static
 * device lists. Message box texts are read from program.Boxes, which also answers parameter and
 * file dialogs.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Service;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Tests.GuiJobs
{
	/// <summary>
	/// Device jobs, each device's cable a pseudo-terminal pair (socat) whose end the program opens
	/// as its COM port: the projector pages, External Devices commands, the time code generator;
	/// and Sync of a show with a Uniview object, which looks for the Uniview window.
	/// </summary>
	[Collection("GuiJobs")]
	public class GuiJobsDeviceTests : IDisposable
	{
		/// <summary>
		/// Every cable made through Plug is kept here so Dispose can close it after the test.
		/// </summary>
		private ArrayList _cables = new ArrayList();

		/// <summary>
		/// The cable to a device: the program opens one end as COM(port), the test reads what
		/// arrives at the other end and answers there.
		/// </summary>
		private class Cable : IDisposable
		{
			private Process _socat;
			private FileStream _in;
			private FileStream _out;
			/// <summary>
			/// The reader thread writes to this stream and Arrived reads it on the test thread, so
			/// both lock on it.
			/// </summary>
			private MemoryStream _received = new MemoryStream();

			public Cable(int port)
			{
				// A Guid makes each link path unique, so two cables on the same port number never
				// share a path.
				string end = Path.Combine(Path.GetTempPath(), "GuiJobsCom" + port + Guid.NewGuid().ToString("N"));
				// socat joins two raw pseudo-terminals without echo and links them at the path and
				// at the path plus "d"; bytes written at one end appear at the other.
				ProcessStartInfo info = new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + end + " pty,raw,echo=0,link=" + end + "d");
				info.UseShellExecute = false;
				_socat = Process.Start(info);
				// socat creates the links asynchronously, so this waits up to 100 × 50 ms = 5 s
				// for both to exist.
				for (int i = 0; i < 100 && !(File.Exists(end) && File.Exists(end + "d")); i++)
				{
					Thread.Sleep(50);
				}
				// Every test plugs its cables before starting the program, so the program finds
				// this path when it opens COM(port).
				Environment.SetEnvironmentVariable("SELRAZO_COM" + port, end);
				// A buffer size of 1 turns off FileStream's buffering, so each Read returns what
				// has arrived and each Answer goes out at once.
				_in = new FileStream(end + "d", FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
				_out = new FileStream(end + "d", FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
				Thread reader = new Thread(new ThreadStart(Read));
				// A background thread does not keep the test process alive while its Read blocks.
				reader.IsBackground = true;
				reader.Start();
			}

			private void Read()
			{
				byte[] buffer = new byte[256];
				try
				{
					int count;
					// Read returns 0 at end of stream. An IOException, raised once the cable is
					// gone, also ends the loop.
					while ((count = _in.Read(buffer, 0, buffer.Length)) > 0)
					{
						lock (_received)
						{
							_received.Write(buffer, 0, count);
						}
					}
				}
				catch (IOException)
				{
					// the cable is gone
				}
			}

			/// <summary>What arrived, as text and as hex bytes ("41-C5-...").</summary>
			public string Arrived
			{
				get
				{
					byte[] bytes;
					lock (_received)
					{
						bytes = _received.ToArray();
					}
					// Text and hex are joined with "|". A pattern that begins with "|" matches the
					// hex from the first byte, and a pattern that ends in "|" matches text up to
					// the last byte with nothing after it.
					return Encoding.ASCII.GetString(bytes) + "|" + BitConverter.ToString(bytes);
				}
			}

			public void Answer(byte[] bytes)
			{
				_out.Write(bytes, 0, bytes.Length);
				_out.Flush();
			}

			public void Dispose()
			{
				_socat.Kill();
				_socat.WaitForExit();
				_in.Dispose();
				_out.Dispose();
			}
		}

		public void Dispose()
		{
			foreach (Cable cable in _cables)
			{
				cable.Dispose();
			}
			// The device lists are the program's statics: later programs start without these devices.
			Globals.analogDevices.Clear();
			Globals.deviceIndices.Clear();
			Globals.externalDeviceCommands.Clear();
			DeviceList.devices.Clear();
		}

		private Cable Plug(int port)
		{
			Cable cable = new Cable(port);
			_cables.Add(cable);
			return cable;
		}

		private static int FreePort()
		{
			// Port 0 lets the system choose a free port; the listener is stopped at once and only
			// its number is returned.
			TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			int port = ((IPEndPoint)listener.LocalEndpoint).Port;
			listener.Stop();
			return port;
		}

		/// <summary>
		/// A cluster configuration on 127.0.0.1 with these further nodes and devices.
		/// </summary>
		private static string Config(int servicePort, string title, string nodes, string devices)
		{
			string directory = AppDomain.CurrentDomain.BaseDirectory;
			return "<SeldeZoConfiguration><Project><Cluster defaultMasterAddress=\"udp:127.0.0.1:" + FreePort() +
				"\" remoteServicePort=\"" + servicePort + "\" sharedDirectory=\"" + directory + "\" applicationPath=\"" +
				Path.Combine(directory, "Player.exe") + "\" univiewWindowTitle=\"" + title + "\">" +
				"<Node role=\"MASTER\" enabled=\"true\" networkInterface=\"127.0.0.1\" />" +
				"<Node role=\"GUI\" enabled=\"true\" networkInterface=\"127.0.0.1\" />" + nodes +
				"</Cluster></Project>" + devices + "</SeldeZoConfiguration>";
		}

		/// <summary>
		/// Two client nodes, p1 and p2, which is why the projector page polls STAT1 and STAT2.
		/// </summary>
		private const string PROJECTORS =
			"<Node role=\"CLIENT\" enabled=\"true\" networkInterface=\"127.0.0.1\" hostname=\"p1\" />" +
			"<Node role=\"CLIENT\" enabled=\"true\" networkInterface=\"127.0.0.1\" hostname=\"p2\" />";

		/// <summary>
		/// Lets the program run until the text (or hex bytes) has arrived on the cable, at most 15 s.
		/// </summary>
		private static bool WaitFor(Cable cable, string text)
		{
			// 300 rounds of 50 ms give the 15 s limit. Each round lets the form handle its
			// messages, so the program's timers and serial reads keep running.
			for (int i = 0; i < 300 && cable.Arrived.IndexOf(text) < 0; i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return cable.Arrived.IndexOf(text) >= 0;
		}

		/// <summary>
		/// Lets the program run until a control of the form shows the text, at most 15 s.
		/// </summary>
		private static bool Shows(System.Windows.Forms.Control form, string text)
		{
			for (int i = 0; i < 300 && !HasText(form, text); i++)
			{
				Application.DoEvents();
				Thread.Sleep(50);
			}
			return HasText(form, text);
		}

		/// <summary>
		/// Only child controls are compared, by exact text and depth first; the form's own Text is
		/// not checked.
		/// </summary>
		private static bool HasText(System.Windows.Forms.Control parent, string text)
		{
			foreach (System.Windows.Forms.Control child in parent.Controls)
			{
				if (child.Text == text || HasText(child, text))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Chooses the command in the External Devices menu (which names it by its index); a
		/// parameter dialog is answered with the parameter.
		/// </summary>
		private static void Run(GuiJobsProgram program, string id, string parameter)
		{
			// The parameter is set before the command runs, so a parameter dialog the command
			// opens is answered with it. Commands without a parameter are passed null.
			program.Boxes.Text = parameter;
			// The controller takes the command's index as text, the way the menu names it. An
			// unknown id runs nothing, and a repeated id runs every match.
			for (int i = 0; i < Globals.externalDeviceCommands.Count; i++)
			{
				if (((Cmd)Globals.externalDeviceCommands[i]).Id == id)
				{
					program.Controller.ExecuteExternalDeviceCommand(i.ToString());
				}
			}
		}

		[Fact]
		public void CrestronPagePollsTheProjectorsAndShowsTheirAnswer()
		{
			Cable crestron = Plug(41);
			string devices = "<ProjectionSystem device=\"Crestron\" port=\"COM41\" settings=\"9600,n,8,1\" />";
			using (GuiJobsProgram program = new GuiJobsProgram(Config(FreePort(), "-", PROJECTORS, devices)))
			{
				program.Form.Show();
				program.Form.ShowProjectorStatusView();

				// The page first polls with [TCP?]. Only after the answer does it show "connected"
				// and poll the status of each projector.
				Assert.True(WaitFor(crestron, "[TCP?]"));
				crestron.Answer(Encoding.ASCII.GetBytes("TCP1 1\n"));
				Assert.True(Shows(program.Form, "connected"));
				Assert.True(WaitFor(crestron, "[STAT1?][STAT2?]"));
			}
		}

		[Fact]
		public void SpacegatePagePollsTheProjectorsAndShowsTheirBrightness()
		{
			Cable spacegate = Plug(42);
			string devices = "<ProjectionSystem device=\"Spacegate\" port=\"COM42\" settings=\"9600,n,8,1\" />";
			using (GuiJobsProgram program = new GuiJobsProgram(Config(FreePort(), "-", PROJECTORS, devices)))
			{
				program.Form.Show();
				program.Form.ShowProjectorStatusView();

				// Light engine poll of projector 1; the answers: light engines, shutters, brightness 70 %.
				Assert.True(WaitFor(spacegate, "FE-81-00-01-00-00-82-FF"));
				// All the answers go out in a single write.
				spacegate.Answer(new byte[] { 0xFE, 0x81, 0, 0, 0, 1, 0x82, 0xFF, 0xFE, 0x81, 0, 0, 0, 1, 0x82, 0xFF,
					0xFE, 0x82, 0, 0, 0, 1, 0x83, 0xFF, 0xFE, 0x82, 0, 0, 0, 1, 0x83, 0xFF, 0xFE, 0x83, 0, 0, 0, 70, 0xC9, 0xFF });
				Assert.True(Shows(program.Form, "70%"));
			}
		}

		[Fact]
		public void SpacegatePageKeepsPollingAfterAShortAnswer()
		{
			Cable spacegate = Plug(48);
			string devices = "<ProjectionSystem device=\"Spacegate\" port=\"COM48\" settings=\"9600,n,8,1\" />";
			using (GuiJobsProgram program = new GuiJobsProgram(Config(FreePort(), "-", PROJECTORS, devices)))
			{
				program.Form.Show();
				program.Form.ShowProjectorStatusView();

				// Half a light engine answer, then the whole answers to the next poll.
				string poll = "FE-81-00-01-00-00-82-FF";
				Assert.True(WaitFor(spacegate, poll));
				// Only the first four bytes of an answer are sent. The loop then waits up to 15 s
				// until the poll has arrived a second time, which shows the page polled again.
				spacegate.Answer(new byte[] { 0xFE, 0x81, 0, 0 });
				for (int i = 0; i < 300 && spacegate.Arrived.IndexOf(poll) == spacegate.Arrived.LastIndexOf(poll); i++)
				{
					Application.DoEvents();
					Thread.Sleep(50);
				}
				spacegate.Answer(new byte[] { 0xFE, 0x81, 0, 0, 0, 1, 0x82, 0xFF, 0xFE, 0x81, 0, 0, 0, 1, 0x82, 0xFF,
					0xFE, 0x82, 0, 0, 0, 1, 0x83, 0xFF, 0xFE, 0x82, 0, 0, 0, 1, 0x83, 0xFF, 0xFE, 0x83, 0, 0, 0, 70, 0xC9, 0xFF });
				Assert.True(Shows(program.Form, "70%"));
			}
		}

		[Fact]
		public void ProjectorPageWarnsOfAPortThatCannotBeOpened()
		{
			// No cable is plugged here: the variable points at a path that does not exist, so
			// opening COM43 fails.
			Environment.SetEnvironmentVariable("SELRAZO_COM43", Path.Combine(Path.GetTempPath(), "GuiJobsNoSuchPort"));
			string devices = "<ProjectionSystem device=\"Crestron\" port=\"COM43\" settings=\"9600,n,8,1\" />";
			using (GuiJobsProgram program = new GuiJobsProgram(Config(FreePort(), "-", PROJECTORS, devices)))
			{
				program.Form.Show();
				program.Form.ShowProjectorStatusView();

				// The failure is reported in the first message box the program shows, naming the
				// port by its Windows device path.
				Assert.Equal("\\\\.\\COM43 cannot be opened as a COM port.", program.Boxes.Texts[0]);
			}
		}

		[Fact]
		public void ExternalDeviceCommandsReachTheirOwnDevices()
		{
			// Three cables, so each command can be checked on its own device only.
			Cable lamp = Plug(44);
			Cable fog = Plug(45);
			Cable fostex = Plug(46);
			string devices =
				"<AnalogDevice device=\"Lamp\" port=\"COM44\" settings=\"9600,n,8,1\" separateMenuItem=\"false\">" +
				"<Command id=\"LampOn\" name=\"On\" command=\"LAMP ON\" parameter=\"false\" />" +
				"<Command id=\"LampDim\" name=\"Dim\" command=\"DIM\" parameter=\"true\" /></AnalogDevice>" +
				"<AnalogDevice device=\"Fog\" port=\"COM45\" settings=\"9600,n,8,1\" separator=\"true\">" +
				"<Command id=\"FogReset\" name=\"Reset\" command=\"02,46,03\" parameter=\"false\" /></AnalogDevice>" +
				"<AnalogDevice device=\"Fostex Audio\" port=\"COM46\" settings=\"9600,n,8,1\">" +
				"<Command id=\"CueWithData\" name=\"Cue\" command=\"24,31\" parameter=\"true\" /></AnalogDevice>";
			// No projector nodes are configured and the form is never shown; the commands run
			// through the controller.
			using (GuiJobsProgram program = new GuiJobsProgram(Config(FreePort(), "-", "", devices)))
			{
				Run(program, "LampOn", null);
				Run(program, "LampDim", "40");
				Run(program, "FogReset", null);
				Run(program, "CueWithData", "01:02:03.04");

				// The trailing "|" checks that the lamp received exactly both commands, each ended
				// by CR LF, with the parameter after a space, and nothing else.
				Assert.True(WaitFor(lamp, "LAMP ON\r\nDIM 40\r\n|"));
				// The fog command is written as comma-separated hex in the config and arrives as
				// those raw bytes.
				Assert.True(WaitFor(fog, "|02-46-03"));
				Assert.True(WaitFor(fostex, "|24-31-04-03-02-01-5F"));
				// None of the four commands showed a message box.
				Assert.Empty(program.Boxes.Texts);
			}
		}

		[Fact]
		public void TimeCodeGeneratorIsResetAtStartAndTakesOnlyAValidTime()
		{
			Cable generator = Plug(47);
			string devices = "<TimeCodeGenerator device=\"Timecode Generator\" fps=\"25\" port=\"COM47\" settings=\"9600,n,8,1\">" +
				"<Command id=\"SetTime\" name=\"Set Time\" command=\"44,04\" parameter=\"true\" /></TimeCodeGenerator>";
			using (GuiJobsProgram program = new GuiJobsProgram(Config(FreePort(), "-", "", devices)))
			{
				// stop, start time zero, 25 frames a second
				Assert.True(WaitFor(generator, "|41-C5-00-06-44-04-00-00-00-00-48-41-82-25-E8"));
				// The first time is refused with a single message and sends nothing, so only the
				// second time follows the startup bytes below.
				Run(program, "SetTime", "25:00:00:00");
				Run(program, "SetTime", "01:02:03:04");

				Assert.True(WaitFor(generator, "|41-C5-00-06-44-04-00-00-00-00-48-41-82-25-E8-44-04-04-03-02-01-52"));
				Assert.Equal("The SMPTE number is too big. The highest frame number is 24 (25 FPS)", Assert.Single(program.Boxes.Texts));
			}
		}

		[Fact]
		public void TimeCodeGeneratorRefusesATimeWithSingleDigitFields()
		{
			Cable generator = Plug(48);
			string devices = "<TimeCodeGenerator device=\"Timecode Generator\" fps=\"25\" port=\"COM48\" settings=\"9600,n,8,1\">" +
				"<Command id=\"SetTime\" name=\"Set Time\" command=\"44,04\" parameter=\"true\" /></TimeCodeGenerator>";
			using (GuiJobsProgram program = new GuiJobsProgram(Config(FreePort(), "-", "", devices)))
			{
				Assert.True(WaitFor(generator, "|41-C5-00-06-44-04-00-00-00-00-48-41-82-25-E8"));
				// Fields must have two digits, so this time sends nothing to the cable and shows a
				// single message.
				Run(program, "SetTime", "1:2:3:45");

				Assert.Equal("The SMPTE time is invalid.", Assert.Single(program.Boxes.Texts));
			}
		}

		[Fact]
		public void ExternalDeviceCommandReachesAnAddressListEndingInASeparator()
		{
			// This device is reached by network address instead of a COM port. Its address list
			// ends in ';', and the command must still reach the one address.
			TcpListener fog = new TcpListener(IPAddress.Loopback, 0);
			fog.Start();
			string devices = "<AnalogDevice device=\"Fog\" addresses=\"127.0.0.1:" + ((IPEndPoint)fog.LocalEndpoint).Port + ";\">" +
				"<Command id=\"FogReset\" name=\"Reset\" command=\"02,46,03\" parameter=\"false\" /></AnalogDevice>";
			try
			{
				using (GuiJobsProgram program = new GuiJobsProgram(Config(FreePort(), "-", "", devices)))
				{
					Run(program, "FogReset", null);
					// AcceptTcpClient blocks until the program connects; the three command bytes
					// must then come in a single read.
					using (TcpClient connection = fog.AcceptTcpClient())
					{
						byte[] received = new byte[3];
						Assert.Equal(3, connection.GetStream().Read(received, 0, 3));
						Assert.Equal(new byte[] { 0x02, 0x46, 0x03 }, received);
					}
					Assert.Empty(program.Boxes.Texts);
				}
			}
			finally
			{
				// The listener is stopped in finally so its port is freed even when an assertion
				// fails.
				fog.Stop();
			}
		}

		[Fact]
		public void SyncOfAUniviewShowNeedsTheUniviewWindow()
		{
			int servicePort = FreePort();
			IPEndPoint serviceEndPoint = new IPEndPoint(IPAddress.Loopback, servicePort);
			// A Service listens on the port the config gives as remoteServicePort; it is disposed
			// in finally.
			Service service = new Service(serviceEndPoint);
			// A Guid in the title means no other window matches it before the test shows its own.
			string title = "Uniview " + Guid.NewGuid().ToString("N");
			Form uniview = new Form();
			try
			{
				using (GuiJobsProgram program = new GuiJobsProgram(Config(servicePort, title, "", "")))
				{
					Chapter chapter = program.AddChapter();
					UniviewResource resource = new UniviewResource();
					program.Controller.Show.ResourceList.AddResource(resource);
					Uniview reference = new Uniview();
					reference.Resource = resource;
					reference.Track = chapter.GetTrack(0);
					reference.Initialize();
					chapter.GetTrack(0).AddMediaObject(reference);
					// The file dialog of SaveShowAs is answered with this path, so the show is
					// saved before it is synced.
					program.Boxes.ChooseFile(Path.Combine(program.Dir, "uniview"));
					program.Controller.SaveShowAs();
					program.Form.Show();
					program.Form.ShowPlayerView();
					Button sync = (Button)program.Form.PlayerControl.Controls.Find("syncButton", true)[0];
					// Waits up to 600 × 50 ms = 30 s for the sync button to be enabled, starting
					// the cluster again every 100 rounds, that is every 5 s.
					for (int i = 0; i < 600 && !sync.Enabled; i++)
					{
						if (i % 100 == 0)
						{
							program.Controller.StartCluster();
						}
						Application.DoEvents();
						Thread.Sleep(50);
					}

					// No window has the configured title yet, so the sync fails with an error
					// message box.
					sync.PerformClick();
					Assert.True(program.Boxes.Texts.Contains("Error while syncing:"));
					// A form with the configured title lets the second sync find it. The loop then
					// waits up to 15 s for the player to load the show.
					uniview.Text = title;
					uniview.Show();
					Application.DoEvents();
					sync.PerformClick();
					for (int i = 0; i < 300 && !program.Controller.PlayerController.PlayerLoadedShow; i++)
					{
						Application.DoEvents();
						Thread.Sleep(50);
					}
					Assert.True(program.Controller.PlayerController.PlayerLoadedShow);
				}
			}
			finally
			{
				uniview.Dispose();
				// A client on any local port asks the service to stop the player, before the
				// service itself is disposed.
				ServiceClient probe = new ServiceClient(new IPEndPoint(IPAddress.Loopback, 0));
				probe.StopPlayer(serviceEndPoint);
				probe.Dispose();
				service.Dispose();
			}
		}
	}
}
