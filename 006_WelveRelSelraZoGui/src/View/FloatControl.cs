using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// A borderless window that floats above the other windows and is shown without taking
	/// the focus, so the window below keeps its keyboard input and its active title bar.
	/// </summary>
	public class FloatControl : Form
	{
		#region Constants
		/// <summary>
		/// Extended window style: the window does not become the foreground window when shown
		/// or clicked.
		/// </summary>
		private const int WS_EX_NOACTIVATE = 0x08000000;

		/// <summary>
		/// Extended window style: a tool window, which has no task bar button.
		/// </summary>
		private const int WS_EX_TOOLWINDOW = 0x00000080;

		/// <summary>
		/// Extended window style: the window stays above all non topmost windows.
		/// </summary>
		private const int WS_EX_TOPMOST = 0x00000008;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates a hidden float window.
		/// </summary>
		public FloatControl()
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.ControlBox = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.TopMost = true;
			this.MinimumSize = new Size(1, 1);
			// Mono focuses every form it shows, whatever ShowWithoutActivation says; a disabled
			// window takes no focus, so the keys stay with the control that had them.
			this.Enabled = false;
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
		}
		#endregion

		#region Protected properties
		/// <summary>
		/// The window is shown without being activated.
		/// Overriden
		/// </summary>
		protected override bool ShowWithoutActivation
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// Adds the styles of a tool window that is never activated.
		/// Overriden
		/// </summary>
		protected override CreateParams CreateParams
		{
			get
			{
				CreateParams cp = base.CreateParams;
				cp.ExStyle |= WS_EX_NOACTIVATE | WS_EX_TOOLWINDOW | WS_EX_TOPMOST;
				return cp;
			}
		}
		#endregion
	}
}
