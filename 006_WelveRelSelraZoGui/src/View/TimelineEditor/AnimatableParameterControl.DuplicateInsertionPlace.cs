using System;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Values used to determine whether to insert the new objects before or
	/// after.
	/// </summary>
	public enum DuplicateInsertionPlace {
		/// <summary>
		/// Whether duplicated objects are inserted before or after the originals.
		/// </summary>
		Before,
		After
	}

	/// <summary>
	/// Values used for the PseudoDragDrop-mechanism.
	/// </summary>
	public enum PseudoDragDropType {
		/// <summary>
		/// None means that no pseudo drag is in progress; StartTime and Duration name the value
		/// being dragged.
		/// </summary>
		None,
		StartTime,
		Duration
	}

	/// <summary>
	/// Delegate used to inform of the successful completion of a drag-drop
	/// operation on a KeyFrame.
	/// </summary>
	public delegate void KeyFrameDragOperationDelegate(AnimatableParameterControl sender, WelveRel.SelraZo.Gui.Model.KeyFrame draggedKeyFrame);
}
