using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Drop-down editor that offers the allowed values in a list box. Subclasses set the allowed values with
	/// SetAllowedValues before calling EditValue; a click or Return on an entry returns it, dismissing the
	/// drop-down returns the value unchanged.
	/// </summary>
	public class ListBoxPropertyEditorBase : UITypeEditor
	{
		private IList _allowedValues = new ArrayList();
		private IWindowsFormsEditorService _editorService;
		private bool _chosen;

		/// <summary>
		/// Sets the values offered by the next EditValue.
		/// </summary>
		protected void SetAllowedValues(IList allowedValues)
		{
			_allowedValues = (allowedValues == null ? new ArrayList() : allowedValues);
		}

		public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.DropDown;
		}

		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			_chosen = false;
			_editorService = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;
			if (_editorService == null)
			{
				return value;
			}

			ListBox listBox = new ListBox();
			listBox.BorderStyle = BorderStyle.None;
			foreach (object allowedValue in _allowedValues)
			{
				listBox.Items.Add(allowedValue);
			}
			if (value != null)
			{
				listBox.SelectedItem = value;
			}
			listBox.Height = listBox.ItemHeight * Math.Max(1, Math.Min(_allowedValues.Count, 10)) + 4;
			listBox.Click += new EventHandler(OnListBoxClick);
			listBox.KeyDown += new KeyEventHandler(OnListBoxKeyDown);

			// Blocks until the drop-down closes.
			_editorService.DropDownControl(listBox);

			if (_chosen && listBox.SelectedItem != null)
			{
				return listBox.SelectedItem;
			}
			return value;
		}

		private void OnListBoxClick(object sender, EventArgs e)
		{
			_chosen = true;
			_editorService.CloseDropDown();
		}

		private void OnListBoxKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
			{
				_chosen = true;
				_editorService.CloseDropDown();
			}
		}
	}
}
