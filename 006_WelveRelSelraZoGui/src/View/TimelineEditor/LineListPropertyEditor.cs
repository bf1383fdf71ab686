/*
 * Property-grid editor for line lists that replaces the base EditValue without calling it, keeping
 * only the inherited modal style and the no-preview setting.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class LineListPropertyEditor : LabelListPropertyEditor
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			IWindowsFormsEditorService wfes = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			// The dialog works on its own ArrayList holding the same Line objects.
			LineListEditorDialog dlg = new LineListEditorDialog();
			
			dlg.Value = value as IList;
			// Loading into the dialog has already renumbered each line's Name, so this happens
			// even when the result is not OK.
			if(wfes.ShowDialog(dlg) != DialogResult.OK)
				return value;

			return dlg.Value;		
		}
	}
}
