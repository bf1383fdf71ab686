using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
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
		[DllImport("libX11.so.6")]
		private static extern IntPtr XOpenDisplay(IntPtr name);

		[DllImport("libX11.so.6")]
		private static extern int XFlush(IntPtr display);

		[DllImport("libX11.so.6")]
		private static extern int XCloseDisplay(IntPtr display);

		[DllImport("libX11.so.6")]
		private static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

		[DllImport("libX11.so.6")]
		private static extern IntPtr XStringToKeysym(string name);

		[DllImport("libX11.so.6")]
		private static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

		[DllImport("libXtst.so.6")]
		private static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);

		[DllImport("libXtst.so.6")]
		private static extern int XTestFakeButtonEvent(IntPtr display, uint button, int isPress, UIntPtr delay);

		[DllImport("libXtst.so.6")]
		private static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, int isPress, UIntPtr delay);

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
				Pump(300);
				System.Windows.Forms.Control grid = Find(form, typeof(PropertyGridEx));
				_grid = grid.PointToScreen(new Point(grid.Width / 2, grid.Height / 3));
				_window = form.Handle;
				Thread user = new Thread(new ThreadStart(TypeCtrlZ));
				user.Start();
				while (user.IsAlive)
				{
					Pump(20);
				}
				Pump(300);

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
			IntPtr display = XOpenDisplay(IntPtr.Zero);
			XSetInputFocus(display, _window, 2, IntPtr.Zero);
			XTestFakeMotionEvent(display, -1, _grid.X, _grid.Y, UIntPtr.Zero);
			XTestFakeButtonEvent(display, 1, 1, UIntPtr.Zero);
			XTestFakeButtonEvent(display, 1, 0, UIntPtr.Zero);
			XFlush(display);
			Thread.Sleep(300);
			uint control = XKeysymToKeycode(display, XStringToKeysym("Control_L"));
			uint z = XKeysymToKeycode(display, XStringToKeysym("z"));
			XTestFakeKeyEvent(display, control, 1, UIntPtr.Zero);
			XTestFakeKeyEvent(display, z, 1, UIntPtr.Zero);
			XTestFakeKeyEvent(display, z, 0, UIntPtr.Zero);
			XTestFakeKeyEvent(display, control, 0, UIntPtr.Zero);
			XFlush(display);
			Thread.Sleep(300);
			XCloseDisplay(display);
		}

		private static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		private static System.Windows.Forms.Control Find(System.Windows.Forms.Control parent, Type type)
		{
			foreach (System.Windows.Forms.Control child in parent.Controls)
			{
				System.Windows.Forms.Control found = type.IsInstanceOfType(child) ? child : Find(child, type);
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}
