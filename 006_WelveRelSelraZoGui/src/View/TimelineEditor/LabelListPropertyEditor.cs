/*
 * Opens a modal label-list dialog from a property grid and returns the edited list on OK, or the
 * incoming value otherwise. While the dialog is up, the editor controller's object selection is
 * switched off.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class LabelListPropertyEditor : UITypeEditor
	{
		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService wfes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			LabelListEditorDialog dlg = new LabelListEditorDialog(App.Controller);
			// The previous setting is saved so the finally block restores it whether the dialog
			// returns normally or throws.
			bool oldEnabled = App.Controller.EditorController.ObjectSelectionEnabled;
			try
			{
				App.Controller.EditorController.ObjectSelectionEnabled = false;

				dlg.Value = value as IList;
				IList v = value as IList;
				// Only an OK result replaces the value; any other result returns the incoming
				// value as an IList, or null if it was not one.
				if (wfes.ShowDialog(dlg) == DialogResult.OK)
					v = dlg.Value;

				return v;
			}
			finally
			{
				App.Controller.EditorController.ObjectSelectionEnabled = oldEnabled;
			}
		}

		/// <summary>
		/// False keeps the property grid from drawing a preview box beside the value.
		/// </summary>
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return false;
		}
	}
}
