using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Dialog for the user to select insertion order details for 
	/// a timeline that already exists on a track.
	/// </summary>
	public class DuplicateInsertionDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.ComboBox comboBoxExistingItems;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.RadioButton radioButtonBefore;
		private System.Windows.Forms.RadioButton radioButtonAfter;
		private System.Windows.Forms.GroupBox groupBox1;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Construct a new duplicate insertion dialog.
		/// </summary>
		public DuplicateInsertionDialog()
		{
			InitializeComponent();
			try
			{
				// If the application icon cannot be obtained, the dialog falls back to the default
				// form icon instead of failing to open.
				this.Icon=App.Icon;
			}
			catch (Exception)
			{
				this.Icon=null;
			}
		}

		/// <summary>
		/// Gets or sets the duplicate insertion place
		/// </summary>
		public DuplicateInsertionPlace InsertionPlace
		{
			get
			{
				// With neither button checked, the place defaults to After, matching the
				// designer's preselection.
				if (radioButtonBefore.Checked)
				{
					return DuplicateInsertionPlace.Before;
				}
				else if (radioButtonAfter.Checked)
				{
					return DuplicateInsertionPlace.After;
				}
				else
				{
					return DuplicateInsertionPlace.After;
				}
			}
			set
			{
				// Any value other than Before or After leaves both buttons as they are.
				if (value==DuplicateInsertionPlace.Before)
				{
					radioButtonBefore.Checked=true;
				}
				else if (value==DuplicateInsertionPlace.After)
				{
					radioButtonAfter.Checked=true;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the array of existing items of the attached combo box
		/// </summary>
		public DuplicateInsertionDialog.ExistingItemBucket[] ExistingItems
		{
			get
			{
				// Every combo item must be an ExistingItemBucket, or the copy into the typed array
				// throws.
				DuplicateInsertionDialog.ExistingItemBucket[] buckets=
					new DuplicateInsertionDialog.ExistingItemBucket[comboBoxExistingItems.Items.Count];
				comboBoxExistingItems.Items.CopyTo(buckets,0);
				return buckets;
			}
			
			set
			{
				// The previous selection survives when it is still in range. For example, index 3
				// with 2 new items becomes 0, an empty array gives -1, and -1 (no selection) stays
				// -1. A null array makes AddRange throw.
				int index=comboBoxExistingItems.SelectedIndex;
				comboBoxExistingItems.Items.Clear();
				// The array order becomes the display order in the combo box.
				comboBoxExistingItems.Items.AddRange(value);
				comboBoxExistingItems.SelectedIndex=index<value.Length?index:(value.Length>0?0:-1);
			}
		}
		
		/// <summary>
		/// Gets or sets the index of the selected items.
		/// </summary>
		public int SelectedIndex
		{
			get
			{
				return comboBoxExistingItems.SelectedIndex;
			}
			set
			{
				// ComboBox accepts only -1 up to Count - 1; other values throw
				// ArgumentOutOfRangeException.
				comboBoxExistingItems.SelectedIndex=value;
			}
		}
		
		/// <summary>
		/// Gets or sets the item of the attached combo box that is currently selected.
		/// </summary>
		public DuplicateInsertionDialog.ExistingItemBucket SelectedItem
		{
			get
			{
				// Null when nothing is selected or the selected item is not a bucket.
				return comboBoxExistingItems.SelectedItem as DuplicateInsertionDialog.ExistingItemBucket;
			}
			set
			{
				comboBoxExistingItems.SelectedItem=value;
			}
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
			this.panelBottom = new System.Windows.Forms.Panel ();
			this.buttonOK = new System.Windows.Forms.Button ();
			this.panelTop = new System.Windows.Forms.Panel ();
			this.groupBox1 = new System.Windows.Forms.GroupBox ();
			this.label1 = new System.Windows.Forms.Label ();
			this.labelInfo = new System.Windows.Forms.Label ();
			this.radioButtonAfter = new System.Windows.Forms.RadioButton ();
			this.radioButtonBefore = new System.Windows.Forms.RadioButton ();
			this.comboBoxExistingItems = new System.Windows.Forms.ComboBox ();
			this.panelBottom.SuspendLayout ();
			this.panelTop.SuspendLayout ();
			this.groupBox1.SuspendLayout ();
			this.SuspendLayout ();
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add (this.buttonOK);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point (0, 149);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size (282, 40);
			this.panelBottom.TabIndex = 0;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point (109, 9);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add (this.groupBox1);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTop.DockPadding.All = 5;
			this.panelTop.Location = new System.Drawing.Point (0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size (282, 149);
			this.panelTop.TabIndex = 1;
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add (this.label1);
			this.groupBox1.Controls.Add (this.labelInfo);
			this.groupBox1.Controls.Add (this.radioButtonAfter);
			this.groupBox1.Controls.Add (this.radioButtonBefore);
			this.groupBox1.Controls.Add (this.comboBoxExistingItems);
			this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.groupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.groupBox1.Location = new System.Drawing.Point (5, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size (272, 139);
			this.groupBox1.TabIndex = 5;
			this.groupBox1.TabStop = false;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point (8, 48);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size (88, 23);
			this.label1.TabIndex = 1;
			this.label1.Text = "Existing Items:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelInfo
			// 
			this.labelInfo.Location = new System.Drawing.Point (8, 16);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size (224, 23);
			this.labelInfo.TabIndex = 2;
			this.labelInfo.Text = "Please choose where to place the duplicate";
			this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// radioButtonAfter
			// 
			this.radioButtonAfter.Checked = true;
			this.radioButtonAfter.Location = new System.Drawing.Point (96, 104);
			this.radioButtonAfter.Name = "radioButtonAfter";
			this.radioButtonAfter.Size = new System.Drawing.Size (128, 24);
			this.radioButtonAfter.TabIndex = 4;
			this.radioButtonAfter.TabStop = true;
			this.radioButtonAfter.Text = "After";
			// 
			// radioButtonBefore
			// 
			this.radioButtonBefore.Location = new System.Drawing.Point (96, 80);
			this.radioButtonBefore.Name = "radioButtonBefore";
			this.radioButtonBefore.Size = new System.Drawing.Size (128, 24);
			this.radioButtonBefore.TabIndex = 3;
			this.radioButtonBefore.Text = "Before";
			// 
			// comboBoxExistingItems
			// 
			this.comboBoxExistingItems.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.comboBoxExistingItems.Location = new System.Drawing.Point (96, 48);
			this.comboBoxExistingItems.Name = "comboBoxExistingItems";
			this.comboBoxExistingItems.Size = new System.Drawing.Size (168, 21);
			this.comboBoxExistingItems.TabIndex = 0;
			// 
			// DuplicateInsertionDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size (5, 13);
			this.ClientSize = new System.Drawing.Size (282, 189);
			// Docking is laid out from the last added control back. So the bottom panel takes its
			// strip first and the fill panel gets the rest; reversing the adds would let the fill
			// panel cover the OK button.
			this.Controls.Add (this.panelTop);
			this.Controls.Add (this.panelBottom);
			// With a fixed border and no maximise or minimise box, the dialog keeps its designed
			// size.
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DuplicateInsertionDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Choose location";
			this.panelBottom.ResumeLayout (false);
			this.panelTop.ResumeLayout (false);
			this.groupBox1.ResumeLayout (false);
			this.ResumeLayout (false);

		}
		#endregion
		
		/// <summary>
		/// Class to store a triple of index,display name, associated object.
		/// </summary>
		public class ExistingItemBucket
		{
			/// <summary>
			/// Index of the item.
			/// </summary>
			public int Index;
			
			/// <summary>
			/// The name to display in the combo box for the represented item.
			/// </summary>
			public string DisplayName;
			
			/// <summary>
			/// The object that is associated with the item.
			/// </summary>
			public object AssociatedObject;
			
			/// <summary>
			/// Constructor to create a new item bucket and link it to an index
			/// and a textual representation.
			/// </summary>
			/// <param name="index">Index of the represented combo box item in the combo
			/// box items collection.</param>
			/// <param name="displayName">The string to display for this item.</param>
			public ExistingItemBucket(int index,
			                          string displayName)
			{
				// Index is stored as given, and nothing here checks it against the item's real
				// position in the combo box. AssociatedObject stays null with this constructor.
				Index=index;
				DisplayName=displayName;
			}
			
			/// <summary>
			/// Constructor to create a new item bucket and link it to an index,
			/// a textual representation and an object.
			/// </summary>
			/// <param name="index">Index of the represented combo box item in the combo
			/// box items collection.</param>
			/// <param name="displayName">The string to display for this item.</param>
			/// <param name="associatedObject">The object that is associated with the item.</param>
			public ExistingItemBucket(int index,
			                          string displayName,
			                          object associatedObject)
			{
				Index=index;
				DisplayName=displayName;
				AssociatedObject=associatedObject;
			}

			/// <summary>
			/// Gets the string that represents this object in the combo box.
			/// </summary>
			/// <returns>displayName</returns>
			public override string ToString()
			{
				// The combo box displays whatever this returns, so DisplayName is the visible
				// text.
				return DisplayName;
			}
		}
	}
}
