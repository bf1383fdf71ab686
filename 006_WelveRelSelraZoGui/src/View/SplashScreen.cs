/*
 * A splash window with no border, control box or taskbar entry, and a single shared instance.
 * Callers reach it through Instance and post progress messages with SetInfoText. The background
 * image comes from the form's resources and is painted by hand. The info label is refreshed after
 * each background paint and each text change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View {
	public class SplashScreen : Form {
		/// <summary>
		/// Built when the class is first used; the private constructor keeps this the only
		/// instance.
		/// </summary>
		private static SplashScreen _instance = new SplashScreen();

		private System.ComponentModel.Container components = null;
		private System.Drawing.Image _splashImage;
		private System.Windows.Forms.Label _infoLabel;

		private SplashScreen() {
			InitializeComponent();

			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashScreen));
			// Same resource key that InitializeComponent gives BackgroundImage; OnPaintBackground
			// draws it at its own pixel size from the top-left corner.
			this._splashImage = (System.Drawing.Image)resources.GetObject("$this.BackgroundImage");
		}

		public static SplashScreen Instance {
			get { 
				return _instance;
			}
		}

		public void SetInfoText(string text) {
			this._infoLabel.Text = text;
			// Refresh repaints at once, so new text shows without waiting for a normal paint.
			this._infoLabel.Refresh();
		}

		protected override void OnPaintBackground(PaintEventArgs e) {
			e.Graphics.DrawImage(
				this._splashImage,
				new Rectangle(0, 0, this._splashImage.Width, this._splashImage.Height));

			// Repaint the label after the background so the image never covers it.
			this._infoLabel.Refresh();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SplashScreen));
			this._infoLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _infoLabel
			// 
			this._infoLabel.AccessibleDescription = resources.GetString("_infoLabel.AccessibleDescription");
			this._infoLabel.AccessibleName = resources.GetString("_infoLabel.AccessibleName");
			this._infoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_infoLabel.Anchor")));
			this._infoLabel.AutoSize = ((bool)(resources.GetObject("_infoLabel.AutoSize")));
			this._infoLabel.BackColor = System.Drawing.Color.White;
			this._infoLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_infoLabel.Dock")));
			this._infoLabel.Enabled = ((bool)(resources.GetObject("_infoLabel.Enabled")));
			this._infoLabel.Font = ((System.Drawing.Font)(resources.GetObject("_infoLabel.Font")));
			this._infoLabel.ForeColor = System.Drawing.SystemColors.HotTrack;
			this._infoLabel.Image = ((System.Drawing.Image)(resources.GetObject("_infoLabel.Image")));
			this._infoLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_infoLabel.ImageAlign")));
			this._infoLabel.ImageIndex = ((int)(resources.GetObject("_infoLabel.ImageIndex")));
			this._infoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_infoLabel.ImeMode")));
			this._infoLabel.Location = ((System.Drawing.Point)(resources.GetObject("_infoLabel.Location")));
			this._infoLabel.Name = "_infoLabel";
			this._infoLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_infoLabel.RightToLeft")));
			this._infoLabel.Size = ((System.Drawing.Size)(resources.GetObject("_infoLabel.Size")));
			this._infoLabel.TabIndex = ((int)(resources.GetObject("_infoLabel.TabIndex")));
			this._infoLabel.Text = resources.GetString("_infoLabel.Text");
			this._infoLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("_infoLabel.TextAlign")));
			this._infoLabel.Visible = ((bool)(resources.GetObject("_infoLabel.Visible")));
			// 
			// SplashScreen
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this._infoLabel);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "SplashScreen";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);
		}

		protected override void OnLoad(EventArgs e) {
			// The start-up busy cursor shows only while the splash is up; OnClosing puts the
			// default cursor back.
			this.Cursor = System.Windows.Forms.Cursors.AppStarting;
			base.OnLoad (e);
		}

		protected override void OnClosing(CancelEventArgs e) {
			this.Cursor = System.Windows.Forms.Cursors.Default;
			base.OnClosing(e);
		}
	}
}
