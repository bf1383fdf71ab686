using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Tests.GuiDrag
{
	/// <summary>
	/// The X server's own pointer and keyboard (XTest) for the tests of this host, and the message
	/// pumping the form needs while a user thread drives them.
	/// </summary>
	internal static class GuiDragX
	{
		[DllImport("libX11.so.6")]
		internal static extern IntPtr XOpenDisplay(IntPtr name);

		[DllImport("libX11.so.6")]
		internal static extern int XFlush(IntPtr display);

		[DllImport("libX11.so.6")]
		internal static extern int XCloseDisplay(IntPtr display);

		[DllImport("libX11.so.6")]
		internal static extern int XSetInputFocus(IntPtr display, IntPtr window, int revertTo, IntPtr time);

		[DllImport("libX11.so.6")]
		internal static extern IntPtr XStringToKeysym(string name);

		[DllImport("libX11.so.6")]
		internal static extern byte XKeysymToKeycode(IntPtr display, IntPtr keysym);

		[DllImport("libXtst.so.6")]
		internal static extern int XTestFakeMotionEvent(IntPtr display, int screen, int x, int y, UIntPtr delay);

		[DllImport("libXtst.so.6")]
		internal static extern int XTestFakeButtonEvent(IntPtr display, uint button, int isPress, UIntPtr delay);

		[DllImport("libXtst.so.6")]
		internal static extern int XTestFakeKeyEvent(IntPtr display, uint keycode, int isPress, UIntPtr delay);

		/// <summary>Handles the form's messages for the given time.</summary>
		internal static void Pump(int milliseconds)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(5);
			}
		}

		/// <summary>Runs the user on a thread of its own while the form handles its messages, then lets it settle.</summary>
		internal static void RunUser(ThreadStart user)
		{
			Thread thread = new Thread(user);
			thread.Start();
			while (thread.IsAlive)
			{
				Pump(20);
			}
			Pump(300);
		}

		/// <summary>The first control of the given type in the parent's tree, depth first.</summary>
		internal static System.Windows.Forms.Control Find(System.Windows.Forms.Control parent, Type type)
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
