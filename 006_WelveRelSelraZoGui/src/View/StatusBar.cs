/*
 * A one-line status strip of docked labels and spacer panels. On the left it shows a "Status:"
 * caption, the status text, a separator and the selected-item text. On the right it shows a user
 * time. Text setters turn null or empty into blank spaces, and bold setters rebuild a label's
 * font. PaddingLabels resizes both padding panels at once.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View {
	public class StatusBar : System.Windows.Forms.UserControl {
		/// <summary>
		/// A run of spaces keeps an autosized label from shrinking to nothing.
		/// </summary>
		private const string EMPTY_LABEL_TEXT = "      ";
	
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Panel panelMarginLeft;
		private System.Windows.Forms.Panel panelMarginRight;
		private System.Windows.Forms.Panel panelSeparator1;
		private System.Windows.Forms.Label labelUserTime;
		private System.Windows.Forms.Label labelSelected;
		private System.Windows.Forms.Label labelStatusCaption;
		private System.Windows.Forms.Panel panelPadding1;
		private System.Windows.Forms.Panel panelPadding2;
		/// <summary>
		/// Filled in the constructor after InitializeComponent, which creates the two panels.
		/// </summary>
		private System.Collections.IList _paddingPanels = new ArrayList();

		private System.ComponentModel.Container components = null;

		public StatusBar() {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			
			this._paddingPanels.Add(panelPadding1);
			this._paddingPanels.Add(panelPadding2);
		}

		public int MarginLeft {
			get { return this.panelMarginLeft.Width; }
			set { this.panelMarginLeft.Width = value; }
		}

		public int MarginRight {
			get { return this.panelMarginRight.Width; }
			set { this.panelMarginRight.Width = value; }
		}

		public int PaddingLabels {
			// Reads the first panel only; the setter keeps both panels the same width.
			get { return (this._paddingPanels[0] as Panel).Width ; }
			set {
				foreach(Panel panel in this._paddingPanels) {
					panel.Width = value;
				}
			}
		}

		public string StatusText {
			get { return this.labelStatus.Text; }
			set { 
				// The getter then returns the spaces, not the empty string that was set.
				if(value == null || value == string.Empty) {
					this.labelStatus.Text = EMPTY_LABEL_TEXT;
				} else {
					this.labelStatus.Text = value; 
				}
			}
		}

		public string SelectedText {
			get { return this.labelSelected.Text; }
			set { 
				if(value == null || value == string.Empty) {
					this.labelSelected.Text = EMPTY_LABEL_TEXT;
				} else {
					this.labelSelected.Text = value; 
				}
			}
		}

		public string UserTimeText {
			get { return this.labelUserTime.Text; }
			set { 
				if(value == null || value == string.Empty) {
					this.labelUserTime.Text = EMPTY_LABEL_TEXT;
				} else {
					this.labelUserTime.Text = value; 
				}
			}
		}

		public bool StatusFontBold {
			get { return this.labelStatus.Font.Bold; }
			set { this.ChangeFontStyleBold(this.labelStatus, value); }
		}
		
		public bool SelectedFontBold {
			get { return this.labelSelected.Font.Bold; }
			set { this.ChangeFontStyleBold(this.labelSelected, value); }
		}
		
		public bool UserTimeFontBold {
			get { return this.labelUserTime.Font.Bold; }
			set { this.ChangeFontStyleBold(this.labelUserTime, value); }
		}
		
		public void SetStatusText(string text) {
			this.StatusText = text;
		}

		public void SetSelectedText(string text) {
			this.SelectedText = text;
		}

		public void SetUserTimeText(string text) {
			this.UserTimeText = text;
		}
		
		public void SetUserTime(TimeSpan time) {
			// The sentinel value becomes an empty string, which UserTimeText turns into spaces;
			// any other time is formatted by ZoomTimeManager.TimeToString.
			if(time != ZoomTimeManager.INVALID_USER_TIME_POSITION) {
				this.UserTimeText = ZoomTimeManager.TimeToString(time, true, true);
			} else {
				this.UserTimeText = string.Empty;
			}
		}
		
		/// <summary>
		/// Only the Bold flag changes and other style flags stay: Italic with setBold true gives
		/// Italic|Bold. The new Font keeps the old family and size.
		/// </summary>
		private void ChangeFontStyleBold(Label label, bool setBold) {
			FontStyle style = label.Font.Style;
			if(setBold == true) {
				style = style | FontStyle.Bold;
			} else {
				style = style & ~FontStyle.Bold;
			}
			label.Font = new Font(label.Font, style);
		}

		protected override void Dispose( bool disposing ) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Docked controls are placed in reverse add order, so panelMarginLeft, added last, sits at
		/// the far left. The left side runs caption, status, padding, separator, padding, selected.
		/// On the right, panelMarginRight sits outside labelUserTime.
		/// </summary>
		private void InitializeComponent() {
			this.labelStatus = new System.Windows.Forms.Label();
			this.panelMarginLeft = new System.Windows.Forms.Panel();
			this.panelMarginRight = new System.Windows.Forms.Panel();
			this.panelSeparator1 = new System.Windows.Forms.Panel();
			this.labelUserTime = new System.Windows.Forms.Label();
			this.labelSelected = new System.Windows.Forms.Label();
			this.labelStatusCaption = new System.Windows.Forms.Label();
			this.panelPadding1 = new System.Windows.Forms.Panel();
			this.panelPadding2 = new System.Windows.Forms.Panel();
			this.SuspendLayout();
			// 
			// labelStatus
			// 
			this.labelStatus.AutoSize = true;
			this.labelStatus.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelStatus.Location = new System.Drawing.Point(44, 0);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(0, 16);
			this.labelStatus.TabIndex = 0;
			this.labelStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelMarginLeft
			// 
			this.panelMarginLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelMarginLeft.Location = new System.Drawing.Point(0, 0);
			this.panelMarginLeft.Name = "panelMarginLeft";
			this.panelMarginLeft.Size = new System.Drawing.Size(5, 20);
			this.panelMarginLeft.TabIndex = 1;
			// 
			// panelMarginRight
			// 
			this.panelMarginRight.Dock = System.Windows.Forms.DockStyle.Right;
			this.panelMarginRight.Location = new System.Drawing.Point(947, 0);
			this.panelMarginRight.Name = "panelMarginRight";
			this.panelMarginRight.Size = new System.Drawing.Size(5, 20);
			this.panelMarginRight.TabIndex = 2;
			// 
			// panelSeparator1
			// 
			this.panelSeparator1.BackColor = System.Drawing.SystemColors.ControlDark;
			this.panelSeparator1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelSeparator1.Location = new System.Drawing.Point(70, 0);
			this.panelSeparator1.Name = "panelSeparator1";
			this.panelSeparator1.Size = new System.Drawing.Size(2, 20);
			this.panelSeparator1.TabIndex = 3;
			// 
			// labelUserTime
			// 
			this.labelUserTime.AutoSize = true;
			this.labelUserTime.Dock = System.Windows.Forms.DockStyle.Right;
			this.labelUserTime.Location = new System.Drawing.Point(925, 0);
			this.labelUserTime.Name = "labelUserTime";
			this.labelUserTime.Size = new System.Drawing.Size(0, 16);
			this.labelUserTime.TabIndex = 5;
			this.labelUserTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// labelSelected
			// 
			this.labelSelected.AutoSize = true;
			this.labelSelected.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelSelected.Location = new System.Drawing.Point(76, 0);
			this.labelSelected.Name = "labelSelected";
			this.labelSelected.Size = new System.Drawing.Size(0, 16);
			this.labelSelected.TabIndex = 6;
			this.labelSelected.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// labelStatusCaption
			// 
			this.labelStatusCaption.AutoSize = true;
			this.labelStatusCaption.Dock = System.Windows.Forms.DockStyle.Left;
			this.labelStatusCaption.Location = new System.Drawing.Point(5, 0);
			this.labelStatusCaption.Name = "labelStatusCaption";
			this.labelStatusCaption.Size = new System.Drawing.Size(39, 16);
			this.labelStatusCaption.TabIndex = 7;
			this.labelStatusCaption.Text = "Status:";
			this.labelStatusCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelPadding1
			// 
			this.panelPadding1.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelPadding1.Location = new System.Drawing.Point(66, 0);
			this.panelPadding1.Name = "panelPadding1";
			this.panelPadding1.Size = new System.Drawing.Size(4, 20);
			this.panelPadding1.TabIndex = 8;
			// 
			// panelPadding2
			// 
			this.panelPadding2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelPadding2.Location = new System.Drawing.Point(72, 0);
			this.panelPadding2.Name = "panelPadding2";
			this.panelPadding2.Size = new System.Drawing.Size(4, 20);
			this.panelPadding2.TabIndex = 10;
			// 
			// StatusBar
			// 
			this.Controls.Add(this.labelSelected);
			this.Controls.Add(this.panelPadding2);
			this.Controls.Add(this.panelSeparator1);
			this.Controls.Add(this.panelPadding1);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelUserTime);
			this.Controls.Add(this.panelMarginRight);
			this.Controls.Add(this.labelStatusCaption);
			this.Controls.Add(this.panelMarginLeft);
			this.Name = "StatusBar";
			this.Size = new System.Drawing.Size(952, 20);
			this.ResumeLayout(false);
		}
	}
}
