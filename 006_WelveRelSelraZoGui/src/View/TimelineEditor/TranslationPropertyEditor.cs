/*
 * Offers a one-button drop-down in the property grid that creates or removes a Position value. The
 * button shows the New text when the current value is null and the Delete text otherwise; clicking
 * it sets a flag and closes the drop-down. EditValue then returns a new Position for a null value,
 * null for an existing one, or the value unchanged if the button was not clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataDynamics.SharpUI.Toolbars;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// well this one simply did not want to work ("System.Drawing.Dll does not have GDI+ Methods" from windows form designer).  
	/// therefore this was easier, cause we dont need a designer to create new or delete properties...
	/// </summary>
	public class TranslationPropertyEditor : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService _editorService;
		/// <summary>
		/// Reset on each edit and set only by OnButtonClick.
		/// </summary>
		private bool _doSomething = false;

		public override System.Drawing.Design.UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
		{

			return System.Drawing.Design.UITypeEditorEditStyle.DropDown;
			
		}

	
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider,
			object value)
		{
			_doSomething = false;
			_editorService = provider.GetService(typeof(System.Windows.Forms.Design.IWindowsFormsEditorService))
				as System.Windows.Forms.Design.IWindowsFormsEditorService;
			
			if (_editorService == null)
			{
				return(null);
			}
			else
			{
				Button butt = new Button();

				butt.Anchor = AnchorStyles.Top | AnchorStyles.Left;

				butt.Dock = DockStyle.Fill; 
				butt.FlatStyle = FlatStyle.System;
				butt.Text = App.I18nHelper.GetString((value == null) ? "translationPropertyEditor.button.New.Text"
					: "translationPropertyEditor.button.Delete.Text");
				butt.TextAlign = ContentAlignment.MiddleCenter;
				butt.Click +=new EventHandler(OnButtonClick);
				
				Size realSize = butt.ClientSize;

				Panel _editPanel = new Panel();
				_editPanel.SuspendLayout();
				// The panel is 10 pixels larger than the button in both directions, leaving room
				// for the 5-pixel padding on every side.
				_editPanel.Size = new Size(realSize.Width+10, realSize.Height+10);
				_editPanel.Controls.Add(butt);
				_editPanel.DockPadding.All=5;
				_editPanel.ResumeLayout();
				_editPanel.PerformLayout();

				// Blocks until OnButtonClick or the user closes the drop-down.
				_editorService.DropDownControl(_editPanel);
				
				if (_doSomething)
				{
					if (value != null)
						return null;
					else
						return new Position();
				}
				else
					return value;
			}
		}

		private void OnButtonClick(object sender, EventArgs eventArgs)
		{
			_doSomething = true;
			this._editorService.CloseDropDown();
		}
	}
}
