using System;
using System.Runtime.InteropServices;
using System.Threading;

namespace WelveRel.SelraZo.Tests.GuiDrag
{
	/// <summary>
	/// The X server's own pointer and keyboard (XTest) for the tests of this host, and the user
	/// thread that drives them while the form handles its messages.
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

		/// <summary>Runs the user on a thread of its own while the form handles its messages, then lets it settle.</summary>
		internal static void RunUser(ThreadStart user)
		{
			Thread thread = new Thread(user);
			thread.Start();
			while (thread.IsAlive)
			{
				GuiForms.Pump(20);
			}
			GuiForms.Pump(300);
		}
	}
}
