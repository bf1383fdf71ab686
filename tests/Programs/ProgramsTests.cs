/*
 * Runs two of the solution's executables under mono as separate processes. Each is found in its
 * project's build output under the same configuration as the test assembly. Root and Configuration
 * are both derived from the test's base directory, and ProgramPath joins them with a project
 * folder and a file name. The service test drives a live RemotingService over loopback with a
 * ServiceClient. The slicer test writes a two-colour PNG to a temporary folder and checks the
 * frames that each command line produces.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Threading;
using Xunit;

using WelveRel.SelraZo.Communication.Service;
using WelveRel.SelraZo.Tests.Communication;

namespace WelveRel.SelraZo.Tests.Programs
{
	/// <summary>
	/// The remote computer service (001) and the slicer's command-line program (003), each started
	/// as its users start it: a process of its own, from the solution's build output.
	/// </summary>
	public class ProgramsTests
	{
		/// <summary>Repository root, from tests/bin/&lt;configuration&gt;/net48.</summary>
		private static DirectoryInfo Root
		{
			// Goes four Parent steps up from the base directory. For tests/bin/Debug/net48 the
			// directory starts as net48, then Parent gives Debug, bin, tests and finally the
			// repository root.
			get { return new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Parent.Parent.Parent; }
		}

		/// <summary>The tests' build configuration (Debug or Release).</summary>
		private static string Configuration
		{
			// One step up from net48, so tests/bin/Release/net48 gives Release.
			get { return new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory).Parent.Name; }
		}

		/// <summary>A program's path in its project's build output of the tests' configuration.</summary>
		private static string ProgramPath(string projectFolder, string fileName)
		{
			// For example, ProgramPath("003_SeldeZoSlicer", "Slicer.exe") under Debug gives
			// <root>/003_SeldeZoSlicer/bin/Debug/net48/Slicer.exe. The forward slashes are kept as
			// written inside Path.Combine's second part.
			return Path.Combine(Root.FullName, projectFolder + "/bin/" + Configuration + "/net48/" + fileName);
		}

		private static Process Start(string program, string arguments, string directory)
		{
			// The program path is quoted so a root containing spaces stays one argument to mono;
			// the program's own arguments follow as given.
			ProcessStartInfo startInfo = new ProcessStartInfo("mono", "\"" + program + "\" " + arguments);
			startInfo.UseShellExecute = false;
			// With output redirected, a child can block once the pipe fills if nobody reads it,
			// which is why the slicer test reads every process's output.
			startInfo.RedirectStandardOutput = true;
			startInfo.WorkingDirectory = directory;
			return Process.Start(startInfo);
		}

		[Fact]
		public void RemotingServiceStartsAndStopsThePlayerForItsClient()
		{
			// Two free ports are taken: one for the service, one written as the master's UDP
			// address into a throwaway cluster config named after the service port.
			int servicePort = CommunicationTestPeer.FreePort();
			string configPath = Path.Combine(Path.GetTempPath(), "ProgramsService" + servicePort + ".xml");
			File.WriteAllText(configPath,
				"<SeldeZoConfiguration><Project><Cluster defaultMasterAddress=\"udp:127.0.0.1:" + CommunicationTestPeer.FreePort() +
				"\" remoteServicePort=\"" + servicePort + "\" sharedDirectory=\".\" applicationPath=\"player.exe\">" +
				"<Node role=\"MASTER\" enabled=\"true\" networkInterface=\"127.0.0.1\" />" +
				"<Node role=\"GUI\" enabled=\"true\" networkInterface=\"127.0.0.1\" /></Cluster></Project></SeldeZoConfiguration>");
			IPEndPoint serviceEndPoint = new IPEndPoint(IPAddress.Loopback, servicePort);
			// The service gets the loopback address and its port as arguments, and runs with the
			// repository root as working directory.
			Process service = Start(ProgramPath("001_WelveRelSelraZoRemoteComputerSer", "RemotingService.exe"),
				"127.0.0.1 " + servicePort, Root.FullName);
			ServiceClient client = new ServiceClient(new IPEndPoint(IPAddress.Loopback, 0));
			try
			{
				// Probed until the program listens (a refused connection answers at once).
				bool answered = false;
				// Polls every 200 ms for up to 20 s and stops early if the service process exits.
				// The sleep is 0 once answered, so the loop ends without delay.
				DateTime deadline = DateTime.Now.AddSeconds(20);
				while (!answered && !service.HasExited && DateTime.Now < deadline)
				{
					answered = client.IsServiceStarted(serviceEndPoint);
					Thread.Sleep(answered ? 0 : 200);
				}
				Assert.True(answered);

				// The player as Cluster starts it: a path relative to the service's directory.
				client.StartPlayer(serviceEndPoint, "stubs/Player/bin/" + Configuration + "/net48/Player.exe", Root.FullName, "-config \"" + configPath + "\"");
				// A fixed one-second wait gives the player process time to start before the
				// service is asked about it.
				Thread.Sleep(1000);
				Assert.True(client.IsPlayerStarted(serviceEndPoint));
				client.StopPlayer(serviceEndPoint);
				Assert.False(client.IsPlayerStarted(serviceEndPoint));
			}
			finally
			{
				client.Dispose();
				// The service is killed only if it is still running. The test then waits up to 5 s
				// for it to end before deleting the config file.
				if (!service.HasExited)
				{
					service.Kill();
				}
				service.WaitForExit(5000);
				File.Delete(configPath);
			}
		}

		[Fact]
		public void SlicerWritesWholeFramesAndCroppedSlices()
		{
			string dir = Path.Combine(Path.GetTempPath(), "slicer-program-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			using (Bitmap image = new Bitmap(64, 64))
			{
				using (Graphics g = Graphics.FromImage(image))
				{
					g.FillRectangle(Brushes.Red, 0, 0, 32, 64);
					g.FillRectangle(Brushes.Blue, 32, 0, 32, 64);
				}
				image.Save(Path.Combine(dir, "source.png"), ImageFormat.Png);
			}
			string slicer = ProgramPath("003_SeldeZoSlicer", "Slicer.exe");

			// /y 0: no vertical shift, so the crops are the rectangles given.
			Process whole = Start(slicer, "/l /f 1 /y 0 source.png whole 40 30", dir);
			Process sliced = Start(slicer, "/l /f 1 /y 0 source.png left 16 8 0 0 32 64 right 8 4 32 0 64 64", dir);
			Process leftover = Start(slicer, "source.png left 16 8 0 0 32 64 right 8", dir);
			// All three outputs are read before any WaitForExit, so no child can stall on a full
			// output pipe.
			string leftoverOutput = leftover.StandardOutput.ReadToEnd();
			whole.StandardOutput.ReadToEnd();
			sliced.StandardOutput.ReadToEnd();
			Assert.True(whole.WaitForExit(30000) && sliced.WaitForExit(30000) && leftover.WaitForExit(30000));

			using (Bitmap frame = new Bitmap(Path.Combine(dir, Path.Combine("whole", "000000.png"))))
			{
				Assert.Equal(new Size(40, 30), frame.Size);
				// The frame has the requested 40x30 size. At mid-height, x 2 and x 37 sit well
				// inside the red left half and the blue right half, away from the colour boundary.
				Assert.Equal(Color.Red.ToArgb(), frame.GetPixel(2, 15).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), frame.GetPixel(37, 15).ToArgb());
			}
			using (Bitmap left = new Bitmap(Path.Combine(dir, Path.Combine("left", "000000.png"))))
			using (Bitmap right = new Bitmap(Path.Combine(dir, Path.Combine("right", "000000.png"))))
			{
				Assert.Equal(new Size(16, 8), left.Size);
				Assert.Equal(new Size(8, 4), right.Size);
				// Each slice is sampled at its centre: (8, 4) in the 16x8 left frame and (4, 2) in
				// the 8x4 right frame.
				Assert.Equal(Color.Red.ToArgb(), left.GetPixel(8, 4).ToArgb());
				Assert.Equal(Color.Blue.ToArgb(), right.GetPixel(4, 2).ToArgb());
			}
			Assert.StartsWith("usage:", leftoverOutput);
			Directory.Delete(dir, true);
		}
	}
}
