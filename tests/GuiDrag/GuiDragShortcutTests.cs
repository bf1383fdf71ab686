using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.View;

namespace WelveRel.SelraZo.Tests.GuiDrag
{
	/// <summary>
	/// Undo job by its shortcut: Ctrl+Z typed on the X server's own keyboard (XTest) while the
	/// Properties grid has the focus, where the focus goes back after every dialog.
	/// </summary>
	[Collection("GuiDrag")]
	public class GuiDragShortcutTests
	{
		private IntPtr _window;
		private Point _grid;

		[Fact]
		public void CtrlZUndoesWhileThePropertyGridHasTheFocus()
		{
			App.ClusterConfigFileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
			MainForm form = new MainForm();
			try
			{
				Controller controller = new Controller(form);
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = new Rectangle(0, 0, 1000, 700);
				form.Show();
				controller.Show.Comment = "changed";
				GuiForms.Pump(300);
				System.Windows.Forms.Control grid = GuiForms.Find(form, typeof(PropertyGridEx));
				_grid = grid.PointToScreen(new Point(grid.Width / 2, grid.Height / 3));
				_window = form.Handle;
				GuiDragX.RunUser(new ThreadStart(TypeCtrlZ));

				Assert.True(grid.ContainsFocus);
				Assert.Null(controller.Show.Comment);
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>
		/// The user: gives the window the keyboard, clicks into the grid and types Ctrl+Z.
		/// </summary>
		private void TypeCtrlZ()
		{
			IntPtr display = GuiDragX.XOpenDisplay(IntPtr.Zero);
			GuiDragX.XSetInputFocus(display, _window, 2, IntPtr.Zero);
			GuiDragX.XTestFakeMotionEvent(display, -1, _grid.X, _grid.Y, UIntPtr.Zero);
			GuiDragX.XTestFakeButtonEvent(display, 1, 1, UIntPtr.Zero);
			GuiDragX.XTestFakeButtonEvent(display, 1, 0, UIntPtr.Zero);
			GuiDragX.XFlush(display);
			Thread.Sleep(300);
			uint control = GuiDragX.XKeysymToKeycode(display, GuiDragX.XStringToKeysym("Control_L"));
			uint z = GuiDragX.XKeysymToKeycode(display, GuiDragX.XStringToKeysym("z"));
			GuiDragX.XTestFakeKeyEvent(display, control, 1, UIntPtr.Zero);
			GuiDragX.XTestFakeKeyEvent(display, z, 1, UIntPtr.Zero);
			GuiDragX.XTestFakeKeyEvent(display, z, 0, UIntPtr.Zero);
			GuiDragX.XTestFakeKeyEvent(display, control, 0, UIntPtr.Zero);
			GuiDragX.XFlush(display);
			Thread.Sleep(300);
			GuiDragX.XCloseDisplay(display);
		}
	}
}
