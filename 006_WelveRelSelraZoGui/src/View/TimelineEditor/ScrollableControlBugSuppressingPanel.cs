using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// A panel that can take the focus and that doesn't scroll when the focus moves. A
	/// scrollable control normally scrolls a child that gets the focus into view, which makes
	/// the view jump away from where the user clicked.
	/// </summary>
	public class ScrollableControlBugSuppressingPanel : Panel
	{
		/// <summary>
		/// Creates a panel that can take the focus.
		/// </summary>
		public ScrollableControlBugSuppressingPanel()
		{
			this.SetStyle(ControlStyles.Selectable, true);
		}

		/// <summary>
		/// Keeps the current scroll position instead of scrolling the focused child into view.
		/// Overriden
		/// </summary>
		/// <param name="activeControl">The child that got the focus</param>
		/// <returns>The current scroll position</returns>
		protected override Point ScrollToControl(System.Windows.Forms.Control activeControl)
		{
			return this.DisplayRectangle.Location;
		}
	}
}
