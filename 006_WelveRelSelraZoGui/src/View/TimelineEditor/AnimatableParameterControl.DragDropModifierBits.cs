using System;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Bits used to determine the type of drag-drop operation to be carried
	/// through.
	/// </summary>
	[Flags]
	public enum DragDropModifierBits {
		/// <summary>
		/// Flag values are powers of two so that mouse buttons and keys combine.
		/// </summary>
		LeftMouseButton = 1,
		RightMouseButton = 2,
		ShiftKey = 4,
		CtrlKey = 8,
		MiddleMouseButton = 16,
		AltKey = 32
	}
}
