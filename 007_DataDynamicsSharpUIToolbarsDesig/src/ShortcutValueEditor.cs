/*
 * Opens the keyboard dialog as the modal editor for a Command's shortcut property. EditValue needs
 * a context with an instance, a provider and the editor service. Only a Command that has a toolbar
 * manager gets the dialog. The property value itself is always returned unchanged, and the dialog
 * is handed the manager and the command directly.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class ShortcutValueEditor : UITypeEditor
	{
		/// <summary>
		/// Overwritten on every EditValue call from the current provider.
		/// </summary>
		private IWindowsFormsEditorService m_edSvc = null;

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			// Without an instance, the base style is used, which for UITypeEditor is None.
			if(context != null && context.Instance != null)
			{
				return UITypeEditorEditStyle.Modal;
			}
			return base.GetEditStyle(context);
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			Command cmd = null;
			if(context !=null &&
				context.Instance != null &&
				provider != null)
			{
				m_edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
				if(m_edSvc != null)
				{
					if(context.Instance is Command)
					{
						cmd = (Command)context.Instance;
					}

					UiToolbarManager tm = null;
					// A non-Command instance, or a command with no manager, returns without
					// showing anything.
					if(cmd == null)
					{
						return value;
					}
					tm = cmd.UiToolbarManager;
					if(tm == null )
					{
						return value;
					}
					KeyboardDTForm mf= new KeyboardDTForm();
					// Both are set before ShowDialog so the form has them when it opens.
					mf.UiToolbarManager = tm;
					mf.Command = cmd;
					m_edSvc.ShowDialog(mf);
				}
			}
			return value;
		}
	}
}
