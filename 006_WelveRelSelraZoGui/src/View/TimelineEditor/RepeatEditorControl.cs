/*
 * Edits a repeat count stored as a double through three radio buttons and a text box, and hosts
 * that editor as a property-grid drop-down. The getter maps the buttons to 0 for not repeated, -1
 * for infinite, or the parsed text-box value. The setter picks the button from
 * ModelUtils.DetermineRepeatType. RepeatPropertyEditor opens the control with the current value,
 * waits until a ValueChanged event closes the drop-down, and then reads NumRepeats back.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataDynamics.SharpUI.Input;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Summary description for RepeatEditorControl.
	/// </summary>
	public class RepeatEditorControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.RadioButton notRepeatedRadioButton;
		private System.Windows.Forms.RadioButton repeatedRadioButton;
		private System.Windows.Forms.Panel repeatedEditPanel;
		private System.Windows.Forms.Label repeatedLabel;
		private DataDynamics.SharpUI.Input.UiTextBox repeatTextBox;
		private System.Windows.Forms.RadioButton infiniteRadioButton;

		public event System.EventHandler ValueChanged;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Set while NumRepeats is being assigned, so the CheckedChanged events raised by checking
		/// a button do not enable the box, focus it or report a change.
		/// </summary>
		private bool _ignoreEvents = false;
		
		public RepeatEditorControl()
		{
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(RepeatEditorControl));
			this.notRepeatedRadioButton = new System.Windows.Forms.RadioButton();
			this.repeatedRadioButton = new System.Windows.Forms.RadioButton();
			this.repeatedEditPanel = new System.Windows.Forms.Panel();
			this.repeatTextBox = new DataDynamics.SharpUI.Input.UiTextBox();
			this.repeatedLabel = new System.Windows.Forms.Label();
			this.infiniteRadioButton = new System.Windows.Forms.RadioButton();
			this.repeatedEditPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.repeatTextBox)).BeginInit();
			this.SuspendLayout();
			// 
			// notRepeatedRadioButton
			// 
			this.notRepeatedRadioButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.notRepeatedRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.notRepeatedRadioButton.Location = new System.Drawing.Point(5, 5);
			this.notRepeatedRadioButton.Name = "notRepeatedRadioButton";
			this.notRepeatedRadioButton.Size = new System.Drawing.Size(174, 24);
			this.notRepeatedRadioButton.TabIndex = 0;
			this.notRepeatedRadioButton.Text = "Not repeated";
			this.notRepeatedRadioButton.CheckedChanged += new System.EventHandler(this.OnChecked);
			// 
			// repeatedRadioButton
			// 
			this.repeatedRadioButton.Dock = System.Windows.Forms.DockStyle.Top;
			this.repeatedRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.repeatedRadioButton.Location = new System.Drawing.Point(5, 29);
			this.repeatedRadioButton.Name = "repeatedRadioButton";
			this.repeatedRadioButton.Size = new System.Drawing.Size(174, 24);
			this.repeatedRadioButton.TabIndex = 1;
			this.repeatedRadioButton.Text = "Repeated fixed times";
			this.repeatedRadioButton.CheckedChanged += new System.EventHandler(this.OnChecked);
			// 
			// repeatedEditPanel
			// 
			this.repeatedEditPanel.Controls.Add(this.repeatTextBox);
			this.repeatedEditPanel.Controls.Add(this.repeatedLabel);
			this.repeatedEditPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.repeatedEditPanel.DockPadding.All = 5;
			this.repeatedEditPanel.Location = new System.Drawing.Point(5, 53);
			this.repeatedEditPanel.Name = "repeatedEditPanel";
			this.repeatedEditPanel.Size = new System.Drawing.Size(174, 54);
			this.repeatedEditPanel.TabIndex = 2;
			// 
			// repeatTextBox
			// 
			this.repeatTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.repeatTextBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
			this.repeatTextBox.Location = new System.Drawing.Point(105, 5);
			this.repeatTextBox.Name = "repeatTextBox";
			this.repeatTextBox.Size = new System.Drawing.Size(64, 20);
			this.repeatTextBox.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("repeatTextBox.Styles")));
			this.repeatTextBox.TabIndex = 1;
			this.repeatTextBox.Text = "0";
			this.repeatTextBox.Leave += new System.EventHandler(this.OnFinishedEditing);
			// 
			// repeatedLabel
			// 
			this.repeatedLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.repeatedLabel.Location = new System.Drawing.Point(5, 5);
			this.repeatedLabel.Name = "repeatedLabel";
			this.repeatedLabel.Size = new System.Drawing.Size(100, 44);
			this.repeatedLabel.TabIndex = 0;
			this.repeatedLabel.Text = "Number of repeats";
			// 
			// infiniteRadioButton
			// 
			this.infiniteRadioButton.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.infiniteRadioButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.infiniteRadioButton.Location = new System.Drawing.Point(5, 83);
			this.infiniteRadioButton.Name = "infiniteRadioButton";
			this.infiniteRadioButton.Size = new System.Drawing.Size(174, 24);
			this.infiniteRadioButton.TabIndex = 3;
			this.infiniteRadioButton.Text = "Repeated infinitely";
			this.infiniteRadioButton.CheckedChanged += new System.EventHandler(this.OnChecked);
			// 
			// RepeatEditorControl
			// 
			this.Controls.Add(this.infiniteRadioButton);
			this.Controls.Add(this.repeatedEditPanel);
			this.Controls.Add(this.repeatedRadioButton);
			this.Controls.Add(this.notRepeatedRadioButton);
			this.DockPadding.All = 5;
			this.Name = "RepeatEditorControl";
			this.Size = new System.Drawing.Size(184, 112);
			this.repeatedEditPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.repeatTextBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		public double NumRepeats
		{
			set
			{
				_ignoreEvents = true;
				switch(ModelUtils.DetermineRepeatType(value))
				{
					case RepeatType.NOT_REPEATED:
						notRepeatedRadioButton.Checked = true;
						repeatTextBox.Enabled = false;
						break;
			
					case RepeatType.REPEATED_INFINITELY:
						infiniteRadioButton.Checked = true;
						repeatTextBox.Enabled = false;
						break;

					case RepeatType.REPEATED_FINITELY:
					default:
						repeatedRadioButton.Checked = true;
						// Only the finite case writes the count into the text box; the other cases
						// leave its old text in place.
						repeatTextBox.Text = value.ToString();
						repeatTextBox.Enabled = true;
						break;
				}
				_ignoreEvents = false;
			}
			
   
			get
			{
				if (notRepeatedRadioButton.Checked) return 0;
				if (infiniteRadioButton.Checked) return -1;
				// Throws FormatException if the text is not a number; RepeatPropertyEditor catches
				// that and keeps the old value.
				return Double.Parse(repeatTextBox.Text);
			}
		}

		private void OnChecked(object sender, System.EventArgs e)
		{
			if (!_ignoreEvents)
			{
				// Choosing a fixed count does not report a change yet; the count is reported when
				// the text box loses focus, through OnFinishedEditing.
				if (repeatedRadioButton.Checked)
				{
					repeatTextBox.Enabled = true;
					repeatTextBox.Focus();
				}
				else
				{
					repeatTextBox.Enabled = false;
					if (ValueChanged != null)
					{
						ValueChanged(this, new EventArgs());
					}
				}
			}
		}

		private void OnFinishedEditing(object sender, System.EventArgs e)
		{
			if (!_ignoreEvents)
			{
				if (ValueChanged != null)
				{
					ValueChanged(this, new EventArgs());
				}
			}
		}
	}

	public class RepeatPropertyEditor : System.Drawing.Design.UITypeEditor
	{
		private System.Windows.Forms.Design.IWindowsFormsEditorService _editorService;
		/// <summary>
		/// Set by OnChanged and reset at the start of every edit. It tells EditValue whether the
		/// drop-down was closed by a change or just dismissed.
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
				RepeatEditorControl repeatEditor = new RepeatEditorControl();
				// The incoming value must be a boxed double, or this cast throws.
				repeatEditor.NumRepeats = (double) value;
				repeatEditor.ValueChanged += new EventHandler(OnChanged);
				// Blocks until the drop-down is closed, either by OnChanged or by the user
				// clicking away.
				_editorService.DropDownControl(repeatEditor);
				
				if (_doSomething)
				{
					try
					{
						return(repeatEditor.NumRepeats);
					}
					catch (FormatException)
					{
						return value;
					}
				}
				else
					return value;
			}
		}

		private void OnChanged(object sender, EventArgs eventArgs)
		{
			_doSomething = true;
			this._editorService.CloseDropDown();
		}
	}
}
