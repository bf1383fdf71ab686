using System;
using System.IO;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// Asks for the parameter of an external-device command that is configured with
	/// parameter="true". For a "Load File ..." command the caller narrows the text box and shows
	/// the button that picks the file.
	/// </summary>
	public class EnterParameterDialog : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Label parameterLabel;
		/// <summary>
		/// The parameter as typed.
		/// </summary>
		public System.Windows.Forms.TextBox parameterText;
		/// <summary>
		/// Picks a file whose name becomes the parameter; hidden unless the caller shows it.
		/// </summary>
		public System.Windows.Forms.Button openFileButton;
		private System.Windows.Forms.Button okButton;
		private System.Windows.Forms.Button cancelButton;

		/// <summary>
		/// Constructor.
		/// </summary>
		public EnterParameterDialog()
		{
			//
			// Required for designer support.
			//
			InitializeComponent();

			// A missing application icon must not stop the dialog from opening.
			try
			{
				this.Icon = App.Icon;
			}
			catch (Exception)
			{
				this.Icon = null;
			}
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.parameterLabel = new System.Windows.Forms.Label();
			this.parameterText = new System.Windows.Forms.TextBox();
			this.openFileButton = new System.Windows.Forms.Button();
			this.okButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// parameterLabel
			// 
			this.parameterLabel.Location = new System.Drawing.Point(8, 8);
			this.parameterLabel.Name = "parameterLabel";
			this.parameterLabel.Size = new System.Drawing.Size(444, 32);
			this.parameterLabel.TabIndex = 0;
			this.parameterLabel.Text = "Please enter the parameter";
			// 
			// parameterText
			// 
			this.parameterText.Location = new System.Drawing.Point(8, 48);
			this.parameterText.Name = "parameterText";
			this.parameterText.Size = new System.Drawing.Size(444, 20);
			this.parameterText.TabIndex = 1;
			this.parameterText.Text = "";
			// 
			// openFileButton
			// 
			this.openFileButton.Location = new System.Drawing.Point(376, 47);
			this.openFileButton.Name = "openFileButton";
			this.openFileButton.Size = new System.Drawing.Size(76, 23);
			this.openFileButton.TabIndex = 2;
			this.openFileButton.Text = "Browse...";
			this.openFileButton.Visible = false;
			this.openFileButton.Click += new System.EventHandler(this.OnOpenFileClick);
			// 
			// okButton
			// 
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.Location = new System.Drawing.Point(296, 80);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 23);
			this.okButton.TabIndex = 3;
			this.okButton.Text = "OK";
			// 
			// cancelButton
			// 
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.Location = new System.Drawing.Point(377, 80);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 23);
			this.cancelButton.TabIndex = 4;
			this.cancelButton.Text = "Cancel";
			// 
			// EnterParameterDialog
			// 
			this.AcceptButton = this.okButton;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.CancelButton = this.cancelButton;
			this.ClientSize = new System.Drawing.Size(460, 112);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.parameterLabel,
																		  this.parameterText,
																		  this.openFileButton,
																		  this.okButton,
																		  this.cancelButton});
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnterParameterDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Parameter";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Sets the text that says which parameter is asked for.
		/// </summary>
		/// <param name="text">the question</param>
		public void SetLabel(string text)
		{
			parameterLabel.Text = text;
		}

		/// <summary>
		/// The parameter as entered.
		/// </summary>
		public string GetParameter()
		{
			return parameterText.Text;
		}

		/// <summary>
		/// The chosen file's name becomes the parameter; the device loads it by name.
		/// </summary>
		private void OnOpenFileClick(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					parameterText.Text = Path.GetFileName(dialog.FileName);
				}
			}
		}
	}
}
