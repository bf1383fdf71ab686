/*
 * Lets the property grid edit an animatable media object's animations in a modal dialog, first
 * resolving a PropertyBag to its associated object. Changes made while the dialog is open are
 * collected under a freshly pushed undo handler. On Cancel, if the undo count grew, they are
 * undone and the redo stack is cleared. The grid value is returned unchanged.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Opens the animation editor for the media object (or the group behind a PropertyBag) whose Animations
	/// the grid shows. The dialog's changes are gathered in one undo step; Cancel undoes them.
	/// </summary>
	public class AnimationsPropertyEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			object instance = (context == null ? null : context.Instance);
			if (instance is PropertyBag)
			{
				instance = (instance as PropertyBag).AssociatedObject;
			}
			IAnimatableMediaObject mediaObject = instance as IAnimatableMediaObject;
			if (editorService == null || mediaObject == null)
			{
				return value;
			}

			Controller controller = App.Controller;
			// Counted before the dialog and compared after the handler is popped, to tell whether
			// the dialog recorded any change.
			int undoStackCount = controller.NumUndoChangesAvailable;
			// Starts as Cancel, so an exception while showing the dialog also rolls the changes
			// back.
			DialogResult result = DialogResult.Cancel;
			controller.PushNewUndoHandler();
			try
			{
				using (AnimationEditorDialog dlg = new AnimationEditorDialog(controller, mediaObject))
				{
					result = editorService.ShowDialog(dlg);
				}
			}
			finally
			{
				controller.PopLastUndoHandler(true);
				if (result == DialogResult.Cancel && undoStackCount < controller.NumUndoChangesAvailable)
				{
					controller.Undo();
					// Cleared so that the undone dialog changes cannot be redone.
					controller.ClearRedoStack();
				}
			}
			return value;
		}
	}
}
