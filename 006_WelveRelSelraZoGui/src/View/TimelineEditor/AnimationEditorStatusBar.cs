using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// The status bar of the animation editor: the selected animation or key frame on the left,
	/// the time under the mouse on the right.
	/// </summary>
	public class AnimationEditorStatusBar : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Empty input shows these spaces instead, so an AutoSize label keeps some width. The
		/// getters then return these spaces, not an empty string.
		/// </summary>
		private const string EMPTY_LABEL_TEXT = "      ";

		private System.Windows.Forms.Label labelSelected;
		private System.Windows.Forms.Label labelUserTime;
		private System.Windows.Forms.Panel panelMarginLeft;
		private System.Windows.Forms.Panel panelMarginRight;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates an empty status bar.
		/// </summary>
		public AnimationEditorStatusBar()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Width of the space right of the user time.
		/// </summary>
		public int MarginRight
		{
			get { return this.panelMarginRight.Width; }
			set { this.panelMarginRight.Width = value; }
		}

		/// <summary>
		/// Text describing the selected animation or key frame.
		/// </summary>
		public string SelectedText
		{
			get { return this.labelSelected.Text; }
			set
			{
				if (value == null || value == string.Empty)
				{
					this.labelSelected.Text = EMPTY_LABEL_TEXT;
				}
				else
				{
					this.labelSelected.Text = value;
				}
			}
		}

		/// <summary>
		/// Text of the time under the mouse.
		/// </summary>
		public string UserTimeText
		{
			get { return this.labelUserTime.Text; }
			set
			{
				if (value == null || value == string.Empty)
				{
					this.labelUserTime.Text = EMPTY_LABEL_TEXT;
				}
				else
				{
					this.labelUserTime.Text = value;
				}
			}
		}

		/// <summary>
		/// Shows the user time bold, as while a key frame is dragged.
		/// </summary>
		public bool UserTimeFontBold
		{
			get { return this.labelUserTime.Font.Bold; }
			set
			{
				if (this.labelUserTime.Font.Bold != value)
				{
					FontStyle style = this.labelUserTime.Font.Style;
					if (value)
					{
						style = style | FontStyle.Bold;
					}
					else
					{
						style = style & ~FontStyle.Bold;
					}
					this.labelUserTime.Font = new Font(this.labelUserTime.Font, style);
				}
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Docked controls are laid out from the last one added inward.
		/// </summary>
		private void InitializeComponent()
		{
			this.labelSelected = new System.Windows.Forms.Label();
			this.labelUserTime = new System.Windows.Forms.Label();
			this.panelMarginLeft = new System.Windows.Forms.Panel();
			this.panelMarginRight = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// labelSelected
			// 
			this.labelSelected.AutoSize = true;
			this.labelSelected.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelSelected.Location = new System.Drawing.Point(5, 0);
			this.labelSelected.Name = "labelSelected";
			this.labelSelected.Size = new System.Drawing.Size(0, 16);
			this.labelSelected.TabIndex = 0;
			this.labelSelected.Text = EMPTY_LABEL_TEXT;
			this.labelSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelUserTime
			// 
			this.labelUserTime.AutoSize = true;
			this.labelUserTime.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelUserTime.Location = new System.Drawing.Point(395, 0);
			this.labelUserTime.Name = "labelUserTime";
			this.labelUserTime.Size = new System.Drawing.Size(0, 16);
			this.labelUserTime.TabIndex = 1;
			this.labelUserTime.Text = EMPTY_LABEL_TEXT;
			this.labelUserTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panelMarginLeft
			// 
			this.panelMarginLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMarginLeft.Location = new System.Drawing.Point(0, 0);
			this.panelMarginLeft.Name = "panelMarginLeft";
			this.panelMarginLeft.Size = new System.Drawing.Size(5, 20);
			this.panelMarginLeft.TabIndex = 2;
			// 
			// panelMarginRight
			// 
			this.panelMarginRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelMarginRight.Location = new System.Drawing.Point(395, 0);
			this.panelMarginRight.Name = "panelMarginRight";
			this.panelMarginRight.Size = new System.Drawing.Size(5, 20);
			this.panelMarginRight.TabIndex = 3;
			// 
			// AnimationEditorStatusBar
			// 
			this.Controls.Add(this.labelSelected);
			this.Controls.Add(this.labelUserTime);
			this.Controls.Add(this.panelMarginRight);
			this.Controls.Add(this.panelMarginLeft);
			this.Name = "AnimationEditorStatusBar";
			this.Size = new System.Drawing.Size(400, 20);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
