using System;
using System.IO;

using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.View;

namespace WelveRel.SelraZo.Tests.GuiJobs
{
	/// <summary>
	/// The GUI as App.Main joins it, without showing the window: the main form and its
	/// controller, a folder for the files of a job, and a stand-in for the user at the dialogs.
	/// There is no cluster configuration, so the program runs as a single player.
	/// </summary>
	public class GuiJobsProgram : IDisposable
	{
		/// <summary>The stand-in for the user.</summary>
		public GuiJobsMessageBoxes Boxes;
		/// <summary>The main form (never shown).</summary>
		public MainForm Form;
		/// <summary>The controller the main form runs with.</summary>
		public Controller Controller;
		/// <summary>A folder of its own for the job's files.</summary>
		public string Dir;

		// Opening a show makes its folder the current one; it is given back before the folder goes.
		private string _currentDirectory = Directory.GetCurrentDirectory();

		/// <summary>
		/// Starts the program's main form and controller.
		/// </summary>
		public GuiJobsProgram()
		{
			Dir = Path.Combine(Path.GetTempPath(), "GuiJobs" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			Boxes = new GuiJobsMessageBoxes();
			App.ClusterConfigFileLocation = Path.Combine(Dir, "Config.xml");
			Form = new MainForm();
			// The window exists as after start-up (views post their updates to it), but is not shown.
			IntPtr handle = Form.Handle;
			Controller = new Controller(Form);
			Boxes.Texts.Clear();
		}

		/// <summary>
		/// Closes the form and removes the job's files.
		/// </summary>
		public void Dispose()
		{
			Form.Dispose();
			Boxes.Dispose();
			Directory.SetCurrentDirectory(_currentDirectory);
			Directory.Delete(Dir, true);
		}
	}
}
