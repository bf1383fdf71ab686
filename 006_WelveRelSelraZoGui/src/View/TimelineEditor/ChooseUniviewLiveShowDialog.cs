using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using WelveRel.SelraZo.Gui;

namespace src.WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Dialog for the user to select whether a new Uniview resource
	/// is a live presentation or a pre-recorded sequence.
	/// </summary>
	public class ChooseUniviewLiveShowDialog : System.Windows.Forms.Form
	{
		private System.Drawing.Point mainWinLoc;
		private System.Drawing.Size mainWinSize;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button1;
		private System.Windows.Forms.Button button2;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Construct a new dialog, centered on the main window given by
		/// its location and size.
		/// </summary>
		public ChooseUniviewLiveShowDialog (Point location, Size size)
		{
			InitializeComponent();

			// Set the strings from I18n
			label1.Text = App.I18nHelper.GetString("chapterpanel.new.uniview.dialog.text");
			// The translated strings replace the designer texts set in InitializeComponent, so
			// they must be assigned after it has run.
			this.Text = App.I18nHelper.GetString("chapterpanel.new.uniview.dialog.title");

			// Only stored here; on Load they are combined with the dialog's own Size to centre it.
			this.mainWinLoc = location;
			this.mainWinSize = size;
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose (bool disposing)
		{
			if (disposing) {
				if (components != null) {
					components.Dispose ();
				}
			}
			base.Dispose (disposing);
		}
		
		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent ()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager (typeof (ChooseUniviewLiveShowDialog));
			this.label1 = new System.Windows.Forms.Label ();
			this.button1 = new System.Windows.Forms.Button ();
			this.button2 = new System.Windows.Forms.Button ();
			this.SuspendLayout ();
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point (8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (480, 16);
			this.label1.TabIndex = 0;
			this.label1.Text = "Please select, if you want this to be a live presentation of Uniview or a pre-re" +
				"corded sequence.";
			// 
			// button1
			// 
			this.button1.Location = new System.Drawing.Point (248, 48);
			this.button1.Name = "button1";
			this.button1.Size = new System.Drawing.Size (136, 23);
			this.button1.TabIndex = 2;
			this.button1.Text = "Live";
			this.button1.Click += new System.EventHandler (this.button1_Click);
			// 
			// button2
			// 
			this.button2.Location = new System.Drawing.Point (104, 48);
			this.button2.Name = "button2";
			this.button2.Size = new System.Drawing.Size (136, 23);
			this.button2.TabIndex = 1;
			this.button2.Text = "Sequence";
			this.button2.Click += new System.EventHandler (this.button2_Click);
			// 
			// ChooseUniviewLiveShowDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
			this.ClientSize = new System.Drawing.Size (480, 78);
			this.Controls.Add (this.button2);
			this.Controls.Add (this.button1);
			this.Controls.Add (this.label1);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject ("$this.Icon")));
			this.Name = "ChooseUniviewLiveShowDialog";
			this.Text = "Choose Uniview resource type";
			this.Load += new System.EventHandler (this.ChooseUniviewLiveShowDialog_Load);
			this.ResumeLayout (false);

		}
		#endregion

		/// <summary>The preferred selection, if there was no mistake</summary>
		public string type = null;

		/// <summary>
		/// Both buttons record the choice and close. Closing the dialog any other way leaves type
		/// null, so callers must treat null as no choice.
		/// </summary>
		private void button1_Click (object sender, System.EventArgs e)
		{
			type = "live";
			this.Close ();
		}
		
		private void button2_Click (object sender, System.EventArgs e)
		{
			type = "sequence";
			this.Close ();
		}

		private void ChooseUniviewLiveShowDialog_Load (object sender, System.EventArgs e)
		{
			// This centres the dialog on the main window. For example, a main window at X 100 and
			// 800 wide, with a 490-wide dialog, gives X 100 + 155 = 255. A dialog larger than the
			// main window ends up left of or above it.
			int newX = mainWinLoc.X + ((mainWinSize.Width -
			                            this.Size.Width) / 2);
			int newY = mainWinLoc.Y + ((mainWinSize.Height -
			                            this.Size.Height) / 2);
			this.Location = new Point(newX, newY);

		}
	}
}
