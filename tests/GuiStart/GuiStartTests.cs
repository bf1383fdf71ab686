using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using DataDynamics.SharpUI.Panels;
using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.View;

namespace WelveRel.SelraZo.Tests.GuiStart
{
	/// <summary>
	/// The start of the GUI as App.Main joins it: the main form and its controller with the sample
	/// cluster configuration, the form run by Application.Run, then File › Exit.
	/// </summary>
	public class GuiStartTests
	{
		[Fact]
		public void MainWindowShowsItsMenusAndExitEndsTheRun()
		{
			GuiStartRun run = new GuiStartRun();
			Thread thread = new Thread(new ThreadStart(run.Start));
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();

			Assert.True(thread.Join(TimeSpan.FromSeconds(60)), "the GUI still runs after File > Exit");
			Assert.Null(run.Error);
			Assert.True(run.EditorShown);
			Assert.Equal("File|Edit|Cluster|Player|External Devices", run.Menus[0]);
			Assert.Equal("New Show Ctrl+N|Open Show Ctrl+O|Last Shows|Open Media File|-Save Show Ctrl+S|Save Show As Ctrl+Shift+S|-Revert Show To Saved Ctrl+R|Close Show Ctrl+F4|Configuration|Exit", run.Menus[1]);
			Assert.Equal("-Undo Ctrl+Z|-Redo Ctrl+Y", run.Menus[2]);
			Assert.Equal("Start Cluster|Stop Cluster|Console", run.Menus[3]);
			Assert.Equal("Editor|Player|Cluster Status|-Projector Status", run.Views);
			Assert.True(run.Form.IsDisposed);
		}
	}

	/// <summary>
	/// What App.Main does after the splash screen, on the thread that runs the window; it notes the
	/// menus once the window is shown and leaves through File › Exit.
	/// </summary>
	public class GuiStartRun
	{
		/// <summary>The main form.</summary>
		public MainForm Form;
		/// <summary>The menu bar's captions, then the items of File, Edit and Cluster ("-" marks a disabled one).</summary>
		public string[] Menus = new string[4];
		/// <summary>The views of the list bar ("-" marks a disabled one).</summary>
		public string Views = "";
		/// <summary>Whether the editor view was visible in the shown window.</summary>
		public bool EditorShown;
		/// <summary>What went wrong on the GUI thread.</summary>
		public Exception Error;

		/// <summary>Creates the form and controller and runs the form until it closes.</summary>
		public void Start()
		{
			try
			{
				App.ClusterConfigFileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
				Form = new MainForm();
				Controller controller = new Controller(Form);
				Form.Shown += new EventHandler(OnShown);
				Application.Run(Form);
			}
			catch (Exception e)
			{
				Error = e;
			}
		}

		private void OnShown(object sender, EventArgs e)
		{
			try
			{
				Application.DoEvents();
				EditorShown = Form.Visible && Form.EditorControl.Visible;
				MenuStrip bar = Form.MainMenuStrip;
				Menus[0] = Captions(bar.Items, false);
				for (int i = 1; i < 4; i++)
				{
					Menus[i] = Captions(((ToolStripMenuItem)bar.Items[i - 1]).DropDownItems, true);
				}
				foreach (UiItem item in FindItemsView(Form).Items)
				{
					Views += (Views.Length > 0 ? "|" : "") + (item.Enabled ? "" : "-") + item.Text;
				}
				ToolStripItemCollection file = ((ToolStripMenuItem)bar.Items[0]).DropDownItems;
				file[file.Count - 1].PerformClick();
			}
			catch (Exception ex)
			{
				Error = ex;
				Form.Close();
			}
		}

		private static UiItemsView FindItemsView(System.Windows.Forms.Control parent)
		{
			foreach (System.Windows.Forms.Control child in parent.Controls)
			{
				UiItemsView view = child as UiItemsView;
				if (view == null)
				{
					view = FindItemsView(child);
				}
				if (view != null)
				{
					return view;
				}
			}
			return null;
		}

		private static string Captions(ToolStripItemCollection items, bool states)
		{
			string text = "";
			foreach (ToolStripItem item in items)
			{
				ToolStripMenuItem menuItem = item as ToolStripMenuItem;
				if (menuItem == null || !menuItem.Available)
				{
					continue;
				}
				text += text.Length > 0 ? "|" : "";
				text += states && !menuItem.Enabled ? "-" : "";
				text += menuItem.Text.Replace("&", "");
				text += states && menuItem.ShortcutKeyDisplayString != null ? " " + menuItem.ShortcutKeyDisplayString : "";
			}
			return text;
		}
	}
}
