/*
 * Dialog for editing one Command's shortcuts. Setup, run on Load, lists the command's shortcuts.
 * Keys pressed in the capture box build a ShortcutKey of one key with modifiers, optionally
 * followed by a second key as a chord, and a label shows which manager commands already use it.
 * Assign appends the captured key to the command, Remove deletes by list index, and Assign Text
 * sets the selected shortcut's caption.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataDynamics.SharpUI.Toolbars;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class KeyboardDTForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnAssign;
		private System.Windows.Forms.TextBox tbShortcut;
		private System.Windows.Forms.ListBox lbShortcuts;
		private System.Windows.Forms.Label lblAssigned;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Set after a valid first key, so the next key is appended as the second part of a chord.
		/// </summary>
		private bool m_Alt = false;
		/// <summary>
		/// Set once the chord has two keys; further keys are then ignored until Backspace resets
		/// the capture.
		/// </summary>
		private bool m_Chord = false;
		private ShortcutKey sc = new ShortcutKey();
		private Command m_Command;
		private System.Windows.Forms.TextBox tbCaption;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label lblShortcutText;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblCurrentKeys;
		private UiToolbarManager m_manager;

		public KeyboardDTForm()
		{
			InitializeComponent();
		}

		#region InternalAccessors
		internal UiToolbarManager UiToolbarManager
		{
			get { return m_manager; }
			set { m_manager = value; }
		}
		internal Command Command
		{
			get	{ return m_Command;	}
			set	{ m_Command = value; }
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null) components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnClose = new System.Windows.Forms.Button();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnAssign = new System.Windows.Forms.Button();
			this.tbShortcut = new System.Windows.Forms.TextBox();
			this.lbShortcuts = new System.Windows.Forms.ListBox();
			this.lblCurrentKeys = new System.Windows.Forms.Label();
			this.lblAssigned = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.tbCaption = new System.Windows.Forms.TextBox();
			this.lblShortcutText = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnClose.Location = new System.Drawing.Point(296, 128);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(88, 23);
			this.btnClose.TabIndex = 13;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// btnApply
			// 
			this.btnApply.Enabled = false;
			this.btnApply.Location = new System.Drawing.Point(200, 128);
			this.btnApply.Name = "btnAssignText";
			this.btnApply.Size = new System.Drawing.Size(88, 23);
			this.btnApply.TabIndex = 12;
			this.btnApply.Text = "Assign &Text";
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(104, 128);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(88, 23);
			this.btnRemove.TabIndex = 11;
			this.btnRemove.Text = "Remove";
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAssign
			// 
			this.btnAssign.Enabled = false;
			this.btnAssign.Location = new System.Drawing.Point(8, 128);
			this.btnAssign.Name = "btnAssign";
			this.btnAssign.Size = new System.Drawing.Size(88, 23);
			this.btnAssign.TabIndex = 10;
			this.btnAssign.Text = "Assign";
			this.btnAssign.Click += new System.EventHandler(this.btnAssign_Click);
			// 
			// tbShortcut
			// 
			this.tbShortcut.Location = new System.Drawing.Point(144, 16);
			this.tbShortcut.Name = "tbShortcut";
			this.tbShortcut.Size = new System.Drawing.Size(240, 20);
			this.tbShortcut.TabIndex = 9;
			this.tbShortcut.Text = "";
			this.tbShortcut.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbShortcut_KeyDown);
			this.tbShortcut.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbShortcut_KeyPress);
			this.tbShortcut.Enter += new System.EventHandler(this.tbShortcut_Focus);
			// 
			// lbShortcuts
			// 
			this.lbShortcuts.Location = new System.Drawing.Point(8, 16);
			this.lbShortcuts.Name = "lbShortcuts";
			this.lbShortcuts.ScrollAlwaysVisible = true;
			this.lbShortcuts.Size = new System.Drawing.Size(130, 82);
			this.lbShortcuts.TabIndex = 8;
			this.lbShortcuts.SelectedIndexChanged += new System.EventHandler(this.lbShortcuts_SelectedIndexChanged);
			// 
			// lblCurrentKeys
			// 
			this.lblCurrentKeys.Location = new System.Drawing.Point(8, 0);
			this.lblCurrentKeys.Name = "lblCurrentKeys";
			this.lblCurrentKeys.Size = new System.Drawing.Size(112, 16);
			this.lblCurrentKeys.TabIndex = 18;
			this.lblCurrentKeys.Text = "C&urrent Keys:";
			// 
			// lblAssigned
			// 
			this.lblAssigned.Location = new System.Drawing.Point(144, 104);
			this.lblAssigned.Name = "lblAssigned";
			this.lblAssigned.Size = new System.Drawing.Size(240, 16);
			this.lblAssigned.TabIndex = 15;
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(144, 0);
			this.label5.Name = "label3";
			this.label5.Size = new System.Drawing.Size(160, 16);
			this.label5.TabIndex = 18;
			this.label5.Text = "Press &new shortcut key:";
			// 
			// tbCaption
			// 
			this.tbCaption.Location = new System.Drawing.Point(144, 56);
			this.tbCaption.Name = "tbCaption";
			this.tbCaption.Size = new System.Drawing.Size(240, 20);
			this.tbCaption.TabIndex = 17;
			this.tbCaption.Text = "";
			this.tbCaption.TextChanged += new System.EventHandler(this.tbApplyCaption_TextChanged);
			// 
			// lblShortcutText
			// 
			this.lblShortcutText.Location = new System.Drawing.Point(144, 40);
			this.lblShortcutText.Name = "lblShortcutText";
			this.lblShortcutText.Size = new System.Drawing.Size(160, 23);
			this.lblShortcutText.TabIndex = 16;
			this.lblShortcutText.Text = "Shortcut Text (optional):";
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(8, 104);
			this.label1.Name = "lblCurrentlyAssignedTo";
			this.label1.Size = new System.Drawing.Size(120, 16);
			this.label1.TabIndex = 14;
			this.label1.Text = "Currently Assigned To:";
			// 
			// KeyboardDTForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(390, 158);
			this.Controls.Add(this.lblCurrentKeys);
			this.Controls.Add(this.tbCaption);
			this.Controls.Add(this.lblShortcutText);
			this.Controls.Add(this.lblAssigned);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAssign);
			this.Controls.Add(this.tbShortcut);
			this.Controls.Add(this.lbShortcuts);
			this.Controls.Add(this.label5);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "KeyboardDTForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Keyboard Shortcuts";
			this.TopMost = true;
			this.Load += new System.EventHandler(this.ShortcutForm_Load);
			this.ResumeLayout(false);

		}
		#endregion

		private void btnClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		
		/// <summary>
		/// Swallowing every character keeps the box showing only the DisplayText that KeyDown
		/// writes.
		/// </summary>
		private void tbShortcut_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			e.Handled = true;
		}

		/// <summary>
		/// Example: Ctrl plus one key stores the modifiers and that key's description; a second key
		/// appends a comma, a space and its description.
		/// </summary>
		private void tbShortcut_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			e.Handled = true;
			if (m_Chord)
			{
				if(e.KeyCode == Keys.Back)
				{
					sc.Clear();
					m_Alt = false;
					m_Chord = false;
				
				}
			}
			else
			{
				// A key with no description returns early, leaving the capture state, text and
				// label unchanged.
				string keycomb = sc.GetDescriptionFromKeycode(e.KeyCode);
				if(keycomb==null || keycomb.Length==0)
					return;

				if(m_Alt)
				{
					sc.KeyStrokes += ", " +keycomb;
					m_Chord = true;
				}
				else
				{
					sc.Alt = e.Alt;
					sc.Control = e.Control;
					sc.Shift = e.Shift;
					sc.KeyStrokes = keycomb;

					// An empty DisplayText rejects the combination: the capture resets and a
					// message is shown.
					if(sc.DisplayText==null || sc.DisplayText.Length==0)
					{
						sc.Clear();
						m_Alt = false;
						m_Chord = false;

						MessageBox.Show("Invalid Shortcut");
					}
					else
						m_Alt = true;
				}
			}
			tbShortcut.Text = sc.DisplayText;

			btnAssign.Enabled = ( tbShortcut.Text.Length > 0 );
			if (btnAssign.Enabled)
			{
				// The names of every command already bound to the shortcut are joined with commas,
				// so two matches give "A, B".
				CommandCollection tcs = m_manager.Commands.CommandsByShortcut(sc);
				if (tcs == null || tcs.Count == 0)
				{
					lblAssigned.Text = "";
					return;
				}
				lblAssigned.Text = "";
				int end = tcs.Count;
				for (int i = 0; i < end; i++)
				{
					lblAssigned.Text += tcs[i].Name;
					if (i < end - 1)
						lblAssigned.Text += ", ";
				}
			}
			else
				lblAssigned.Text = "";
		}

		private void btnAssign_Click(object sender, System.EventArgs e)
		{
			// A shortcut whose display text is already listed is not added again; either way the
			// capture resets. Selecting the new entry fills the caption box.
			bool add = true;
			
			foreach(string txt in lbShortcuts.Items)
				if(txt.Equals(tbShortcut.Text))
				{
					add = false;
					break;
				}
			int index = -1;
			if(add)
			{
				index = lbShortcuts.Items.Add(tbShortcut.Text);
				ShortcutKey temp = new ShortcutKey(sc.KeyStrokes, tbCaption.Text, sc.Alt, sc.Shift, sc.Control);
				m_Command.Shortcuts.Add(temp);
			}
			
			sc.Clear();
			tbShortcut.Text = "";
			m_Alt = false;
			m_Chord = false;
			btnAssign.Enabled = false;
			if(index!=-1)
			{
				lbShortcuts.SelectedIndex = index;
			}
		}

		private void btnRemove_Click(object sender, System.EventArgs e)
		{
			// List entries and Shortcuts are paired by index, so both lose the same position; the
			// Count check avoids removing past the end of the command's list.
			int sel = lbShortcuts.SelectedIndex;
			if(sel >= 0 && sel < lbShortcuts.Items.Count)
			{
				lbShortcuts.Items.RemoveAt(sel);
				if(m_Command.Shortcuts.Count > sel)
				{
					m_Command.Shortcuts.RemoveAt(sel);
				}
			}
		}

		private void lbShortcuts_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(lbShortcuts.SelectedIndex >= 0 && lbShortcuts.SelectedIndex < lbShortcuts.Items.Count)
			{
				btnRemove.Enabled = true;
				tbCaption.Text = m_Command.Shortcuts[lbShortcuts.SelectedIndex].Text;
				// Setting tbCaption.Text fires TextChanged, which can enable Apply, so Apply is
				// disabled again until the user edits the caption.
				btnApply.Enabled = false;
			}
			else
			{
				btnRemove.Enabled = false;
				btnApply.Enabled = false;
				tbCaption.Text = "";
			}
		}

		internal void Setup()
		{
			// Without a Command nothing is filled; shortcuts with empty display text are not
			// listed.
			if(m_Command==null)
				return;

			lbShortcuts.Items.Clear();
			int count = m_Command.Shortcuts.Count;
			for (int i = 0; i<count; i++)
			{
				string txt = m_Command.Shortcuts[i].DisplayText;
				if(txt!=null && txt.Length != 0)
					lbShortcuts.Items.Add(txt);
			}
			tbCaption.Text = "";
			btnApply.Enabled = false;
			tbShortcut.Select();

		}

		private void ShortcutForm_Load(object sender, System.EventArgs e)
		{
			Setup();
		}

		private void btnApply_Click(object sender, System.EventArgs e)
		{
			m_Command.Shortcuts[lbShortcuts.SelectedIndex].Text = tbCaption.Text;
		}

		private void tbApplyCaption_TextChanged(object sender, System.EventArgs e)
		{
			btnApply.Enabled = (tbCaption.Text.Length > 0 && lbShortcuts.SelectedIndex != -1);
		}

		private void tbShortcut_Focus(object sender, System.EventArgs e)
		{
			// Clearing the caption also disables Apply through TextChanged.
			tbCaption.Text = "";
		}
	}
}
