/*
 * Collects text lines from any thread into a read-only, scrolling text window that can be hidden
 * and shown. AddText splits the incoming text into lines and stores them in a line list and a
 * matching string buffer, both guarded by lock(this). When a line cap is set, AddText drops the
 * oldest lines. The TextBox is rewritten from the buffer on the UI thread, either through
 * BeginInvoke while the form is visible or in OnVisibleChanged when the form is shown.
 * ToggleVisibility and the Clear and Close buttons control when the window is shown and what it
 * holds.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using DataDynamics.SharpUI.Input;

using log4net;

using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Gui.View.Player
{
	public class PlayerConsole : Form
	{
		private ILog _log = LogManager.GetLogger(typeof(PlayerConsole));

		/// <summary>
		/// Line cap used by AddText. Zero or any negative value, such as the default -1, means
		/// there is no cap.
		/// </summary>
		private int _maxNumLines = -1;

		private Panel buttonPanel;
		private UiButton closeButton;
		private UiButton clearButton;
		private Panel placeHolderPanel1;
		private System.Windows.Forms.Panel placeHolderPanel2;
		private bool _iconSet;
		private System.Windows.Forms.ComboBox logLevelComboBox;
		private Panel consolePanel;
		private TextBox log;

		private System.ComponentModel.Container components = null;
		
		/// <summary>
		/// Read and written through LogLevel and set from the combo box. It starts at Info, which
		/// matches the index the constructor selects.
		/// </summary>
		private UserMessageLevel			_logLevel		= UserMessageLevel.Info;
		/// <summary>
		/// _consoleLines holds one entry per line, each ending in CRLF, and _consoleContent is
		/// their concatenation. Both change only under lock(this) and must stay in step, which
		/// InitStringBuffer restores after old lines are dropped.
		/// </summary>
		private StringBuilder				_consoleContent	= new StringBuilder();
		private ArrayList        			_consoleLines	= new ArrayList();        

		public	PlayerConsole()
		{
			InitializeComponent();
			// Using the enum value as a list index assumes the combo items Debug to Fatal are in
			// the same order as the UserMessageLevel values. OnLogLevelSelected relies on the same
			// mapping.
			logLevelComboBox.SelectedIndex = (int) UserMessageLevel.Info;
			Form formOwner = this;
			// The form is hidden while Opacity is held at 1, and then the previous opacity is put
			// back.
			double oldOpacity = formOwner.Opacity;

			formOwner.Opacity = 1;
			formOwner.Visible = false;
			formOwner.Opacity = oldOpacity;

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

		#region Public interface
		public UserMessageLevel LogLevel
		{
			get{ return _logLevel; }
			set{ _logLevel = value; }
		}

		public	int	MaxNumLines
		{
			get{ return _maxNumLines; }
			set{ _maxNumLines = value; }
		}

		public void AddText(string text)
		{
			// convert text into separate lines
            string textHelp = text.Replace("\r\n","\n");
			// Example: "a\r\n b\n" becomes "a", " b" and "". After trimming, each one gets a CRLF,
			// so a trailing newline adds an empty line, and empty text adds one empty line.
			string [] textLines = textHelp.Split(new char[]{'\n'});
            for(int i = 0; i < textLines.Length; i++)
            {
                textLines[i] = textLines[i].Trim() + "\r\n";
            }

			lock(this)
			{
				// remove old lines, if necessary
				if(_maxNumLines > 0 && _consoleLines.Count + textLines.Length > _maxNumLines)
				{
					// Drops the oldest lines, at most all stored ones, so the total after adding
					// equals the cap where possible. With a cap of 100, 95 stored and 10 new, 5 are removed.
					_consoleLines.RemoveRange(0, Math.Min(_consoleLines.Count, _consoleLines.Count + textLines.Length - _maxNumLines));
					// rebuild string buffer
					InitStringBuffer();
				}

				// add the new lines
				_consoleLines.AddRange(textLines);

				// Now add the new lines to the buffer
				foreach (string line in textLines)
				{
					_consoleContent.Append(line);
				}

				// update display is console is displayed
				if(IsHandleCreated && Visible)
				{
					// Only a live, visible window is updated, and the update goes through
					// BeginInvoke so a caller on another thread does not write to the TextBox
					// itself. A hidden console is redrawn by OnVisibleChanged once it is shown.
					BeginInvoke(new VoidDelegate(DisplayStringBuffer));
				}
			}
		}

		public void ToggleVisibility()
		{
			lock(this)
			{
				try
				{
					// BeginInvoke needs a window handle, so before one exists the visibility is
					// flipped directly. Failures in either path are only logged at debug level.
					if(IsHandleCreated)
					{
						BeginInvoke(new VoidDelegate(PerformToggleVisibility));
					}
					else
					{
						Visible =!Visible;
					}
				}
				catch(Exception ex)
				{
					_log.Debug("Toggling visibility of the console failed: " + ex, ex);
				}
			}
		}

		#endregion
		#region Eventhandlers

		private void OnCloseButtonClicked(object sender, EventArgs e)
		{
			Visible = false;
		}

		private void OnClearButtonClicked(object sender, EventArgs e)
		{
			lock(this)
			{
				// Clearing both buffers and the TextBox inside the lock keeps a concurrent AddText
				// from appending to a half-cleared state.
				_consoleContent.Remove(0, _consoleContent.Length);
				_consoleLines.Clear();
				log.Clear();
			}
		}

		private void OnLogLevelSelected(object sender, EventArgs e)
		{
			switch(logLevelComboBox.SelectedIndex)
			{
				case (int) UserMessageLevel.Debug :	LogLevel = UserMessageLevel.Debug; break;
				case (int) UserMessageLevel.Info :	LogLevel = UserMessageLevel.Info;  break;
				case (int) UserMessageLevel.Warning :	LogLevel = UserMessageLevel.Warning;  break;
				case (int) UserMessageLevel.Error:	LogLevel = UserMessageLevel.Error; break;
				case (int) UserMessageLevel.Fatal:	LogLevel = UserMessageLevel.Fatal; break;
			}
			
		}

		protected override void OnLoad(EventArgs e)
		{
			// _iconSet stays false if reading App.Icon throws, so a later load tries again.
			if(!_iconSet)
			{
				try
				{
					Icon = App.Icon;
					_iconSet = true;
				}
				catch(Exception)
				{
					Icon = null;
				}
			}
			base.OnLoad(e);
		}

		/// <summary>
		/// If console is shown now, we have to refresh the string buffer.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnVisibleChanged(EventArgs e)
		{
			lock(this)
			{
				// Redraws from the buffer when the form is shown, because AddText skips display
				// updates while the form is hidden.
				if(Visible)
				{
					DisplayStringBuffer();
				}
			}
			base.OnVisibleChanged (e);
		}
		#endregion
		#region Helpers

		/// <summary>
		/// Recreates a string buffer from the array of lines of strings.
		/// </summary>
		private void InitStringBuffer()
		{
			_consoleContent.Remove(0, _consoleContent.Length);
			foreach(string line in _consoleLines)
			{
				_consoleContent.Append(line);
			}
		}


		private void DisplayStringBuffer()
		{
			lock(this) { log.Text = _consoleContent.ToString(); }
			// Selecting all and scrolling to the caret moves the view to the last line, and
			// setting the selection length to zero then removes the highlight. This must run on
			// the UI thread.
			log.SelectAll();
			log.ScrollToCaret();
			log.SelectionLength = 0;
			log.Refresh();
		}

		private void PerformToggleVisibility()
		{
			Visible = !Visible;
		}
		#endregion
		#region Windows Forms stuff

		/// <summary>
		/// Right-docked children are placed starting from the last one added: Close sits at the far
		/// right (x 659), followed by a spacer, Clear, another spacer and the level combo (x 423).
		/// consolePanel is added first, so it fills whatever the bottom buttonPanel leaves.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.logLevelComboBox = new System.Windows.Forms.ComboBox();
			this.placeHolderPanel2 = new System.Windows.Forms.Panel();
			this.clearButton = new DataDynamics.SharpUI.Input.UiButton();
			this.placeHolderPanel1 = new System.Windows.Forms.Panel();
			this.closeButton = new DataDynamics.SharpUI.Input.UiButton();
			this.consolePanel = new System.Windows.Forms.Panel();
			this.log = new System.Windows.Forms.TextBox();
			this.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.clearButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).BeginInit();
			this.consolePanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.logLevelComboBox);
			this.buttonPanel.Controls.Add(this.placeHolderPanel2);
			this.buttonPanel.Controls.Add(this.clearButton);
			this.buttonPanel.Controls.Add(this.placeHolderPanel1);
			this.buttonPanel.Controls.Add(this.closeButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.DockPadding.All = 10;
			this.buttonPanel.Location = new System.Drawing.Point(0, 414);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(744, 48);
			this.buttonPanel.TabIndex = 0;
			this.buttonPanel.Visible = true;
			// 
			// logLevelComboBox
			// 
			this.logLevelComboBox.Dock = System.Windows.Forms.DockStyle.Right;
			this.logLevelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.logLevelComboBox.Items.AddRange(new object[] {
																  "Debug",
																  "Info",
																  "Warn",
																  "Error",
																  "Fatal"});
			this.logLevelComboBox.Location = new System.Drawing.Point(423, 10);
			this.logLevelComboBox.Name = "logLevelComboBox";
			this.logLevelComboBox.Size = new System.Drawing.Size(121, 21);
			this.logLevelComboBox.TabIndex = 1;
			this.logLevelComboBox.SelectedIndexChanged += new System.EventHandler(this.OnLogLevelSelected);
			// 
			// placeHolderPanel2
			// 
			this.placeHolderPanel2.Dock = System.Windows.Forms.DockStyle.Right;
			this.placeHolderPanel2.Location = new System.Drawing.Point(544, 10);
			this.placeHolderPanel2.Name = "placeHolderPanel2";
			this.placeHolderPanel2.Size = new System.Drawing.Size(20, 28);
			this.placeHolderPanel2.TabIndex = 3;
			// 
			// clearButton
			// 
			this.clearButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.clearButton.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.clearButton.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.clearButton.Location = new System.Drawing.Point(564, 10);
			this.clearButton.Name = "clearButton";
			this.clearButton.Size = new System.Drawing.Size(75, 28);
			this.clearButton.TabIndex = 2;
			this.clearButton.Text = "Clear";
			this.clearButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.clearButton.Click += new System.EventHandler(this.OnClearButtonClicked);
			// 
			// placeHolderPanel1
			// 
			this.placeHolderPanel1.Dock = System.Windows.Forms.DockStyle.Right;
			this.placeHolderPanel1.Location = new System.Drawing.Point(639, 10);
			this.placeHolderPanel1.Name = "placeHolderPanel1";
			this.placeHolderPanel1.Size = new System.Drawing.Size(20, 28);
			this.placeHolderPanel1.TabIndex = 2;
			// 
			// closeButton
			// 
			this.closeButton.Dock = System.Windows.Forms.DockStyle.Right;
			this.closeButton.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.closeButton.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleCenter;
			this.closeButton.IsDefault = true;
			this.closeButton.Location = new System.Drawing.Point(659, 10);
			this.closeButton.Name = "closeButton";
			this.closeButton.Size = new System.Drawing.Size(75, 28);
			this.closeButton.TabIndex = 3;
			this.closeButton.Text = "Close";
			this.closeButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClicked);
			// 
			// consolePanel
			// 
			this.consolePanel.Controls.Add(this.log);
			this.consolePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.consolePanel.DockPadding.All = 5;
			this.consolePanel.Location = new System.Drawing.Point(0, 0);
			this.consolePanel.Name = "consolePanel";
			this.consolePanel.Size = new System.Drawing.Size(744, 414);
			this.consolePanel.TabIndex = 1;
			// 
			// log
			// 
			this.log.BackColor = System.Drawing.SystemColors.Window;
			this.log.Dock = System.Windows.Forms.DockStyle.Fill;
			this.log.Location = new System.Drawing.Point(5, 5);
			this.log.Multiline = true;
			this.log.Name = "log";
			this.log.ReadOnly = true;
			this.log.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.log.Size = new System.Drawing.Size(734, 404);
			this.log.TabIndex = 0;
			this.log.Text = "";
			this.log.WordWrap = false;
			// 
			// PlayerConsole
			// 
			this.AutoScale = false;
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ControlBox = false;
			this.ClientSize = new System.Drawing.Size(744, 462);
			this.Controls.Add(this.consolePanel);
			this.Controls.Add(this.buttonPanel);
			this.Name = "PlayerConsole";
			this.Text = "PlayerConsole";
			this.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.clearButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.closeButton)).EndInit();
			this.consolePanel.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private delegate void VoidDelegate();
	}
}
