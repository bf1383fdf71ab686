/*
 * Shows an options dialog filled from the AppConfiguration passed to the constructor. It writes
 * the edited values back into that same object only when OK is clicked, and Cancel leaves the
 * object untouched. The XML encoding box is disabled and read-only, so its shown value is copied
 * back as it is. The dialog keeps a reference to the caller's object, so the caller sees the
 * changes directly once the dialog closes.
 */
namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Dialog to edit the application configuration.
	/// </summary>
	public class ConfigurationDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel buttonPanel;
		private DataDynamics.SharpUI.Input.UiButton okButton;
		private DataDynamics.SharpUI.Input.UiButton uiButton1;
		private System.Windows.Forms.Panel optionsPanel;
		private System.Windows.Forms.GroupBox xmlOptionsGroupBox;
		private System.Windows.Forms.GroupBox consoleOptionsGroupBox;
		private System.Windows.Forms.CheckBox validateXmlCheckBox;
		private System.Windows.Forms.Label xmlEncodingLabel;
		private System.Windows.Forms.Label linesInConsoleLabel;
		private DataDynamics.SharpUI.Input.UiTextBox xmlEncodingTextBox;
		private DataDynamics.SharpUI.Input.UiNumericEditBox linesInConsoleTextBox;
		private System.Windows.Forms.GroupBox syncOptionsGroupBox;
		private System.Windows.Forms.CheckBox autoSaveForSyncCheckBox;

		private WelveRel.SelraZo.Gui.Control.AppConfiguration _conf;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public ConfigurationDialog(WelveRel.SelraZo.Gui.Control.AppConfiguration appConf)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Sets the icon
			//
			try 
			{
				// If the application icon can't be loaded, the dialog still opens without one.
				this.Icon = WelveRel.SelraZo.Gui.App.Icon;
			}
			catch (System.Exception)
			{
				this.Icon = null;
			}

			// Controls are filled only after InitializeComponent, because the controls don't exist
			// before it runs.
			_conf = appConf;

			// Initialize the components
			autoSaveForSyncCheckBox.Checked = _conf.AutoSaveForSync;
			validateXmlCheckBox.Checked = _conf.ValidateXml;
			xmlEncodingTextBox.Value = _conf.XmlEncoding;
			// The numeric box holds a double, so the integer line count is widened here and cast
			// back to int in UpdateConfiguration.
			linesInConsoleTextBox.Value = (double) _conf.MaxNumLinesInConsole;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.buttonPanel = new System.Windows.Forms.Panel();
			this.uiButton1 = new DataDynamics.SharpUI.Input.UiButton();
			this.okButton = new DataDynamics.SharpUI.Input.UiButton();
			this.optionsPanel = new System.Windows.Forms.Panel();
			this.syncOptionsGroupBox = new System.Windows.Forms.GroupBox();
			this.autoSaveForSyncCheckBox = new System.Windows.Forms.CheckBox();
			this.consoleOptionsGroupBox = new System.Windows.Forms.GroupBox();
			this.linesInConsoleTextBox = new DataDynamics.SharpUI.Input.UiNumericEditBox();
			this.linesInConsoleLabel = new System.Windows.Forms.Label();
			this.xmlOptionsGroupBox = new System.Windows.Forms.GroupBox();
			this.xmlEncodingTextBox = new DataDynamics.SharpUI.Input.UiTextBox();
			this.xmlEncodingLabel = new System.Windows.Forms.Label();
			this.validateXmlCheckBox = new System.Windows.Forms.CheckBox();
			this.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.uiButton1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			this.optionsPanel.SuspendLayout();
			this.syncOptionsGroupBox.SuspendLayout();
			this.consoleOptionsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.linesInConsoleTextBox)).BeginInit();
			this.xmlOptionsGroupBox.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.xmlEncodingTextBox)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.Add(this.uiButton1);
			this.buttonPanel.Controls.Add(this.okButton);
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.DockPadding.All = 10;
			this.buttonPanel.Location = new System.Drawing.Point(0, 222);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(256, 40);
			this.buttonPanel.TabIndex = 0;
			// 
			// uiButton1
			// 
			this.uiButton1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.uiButton1.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.uiButton1.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.uiButton1.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleRight;
			this.uiButton1.Location = new System.Drawing.Point(176, 8);
			this.uiButton1.Name = "uiButton1";
			this.uiButton1.Size = new System.Drawing.Size(75, 24);
			this.uiButton1.TabIndex = 1;
			this.uiButton1.Text = "Cancel";
			this.uiButton1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// okButton
			// 
			this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.okButton.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleRight;
			this.okButton.IsDefault = true;
			this.okButton.Location = new System.Drawing.Point(96, 8);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 24);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.okButton.Click += new System.EventHandler(this.OnOkButtonClicked);
			// 
			// optionsPanel
			// 
			this.optionsPanel.Controls.Add(this.consoleOptionsGroupBox);
			this.optionsPanel.Controls.Add(this.xmlOptionsGroupBox);
			this.optionsPanel.Controls.Add(this.syncOptionsGroupBox);
			this.optionsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.optionsPanel.DockPadding.All = 5;
			this.optionsPanel.Location = new System.Drawing.Point(0, 0);
			this.optionsPanel.Name = "optionsPanel";
			this.optionsPanel.Size = new System.Drawing.Size(256, 222);
			this.optionsPanel.TabIndex = 1;
			// 
			// syncOptionsGroupBox
			// 
			this.syncOptionsGroupBox.Controls.Add(this.autoSaveForSyncCheckBox);
			this.syncOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.syncOptionsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.syncOptionsGroupBox.Location = new System.Drawing.Point(5, 5);
			this.syncOptionsGroupBox.Name = "syncOptionsGroupBox";
			this.syncOptionsGroupBox.Size = new System.Drawing.Size(246, 56);
			this.syncOptionsGroupBox.TabIndex = 2;
			this.syncOptionsGroupBox.TabStop = false;
			this.syncOptionsGroupBox.Text = "Playing Options";
			// 
			// autoSaveForSyncCheckBox
			// 
			this.autoSaveForSyncCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.autoSaveForSyncCheckBox.Location = new System.Drawing.Point(16, 20);
			this.autoSaveForSyncCheckBox.Name = "autoSaveForSyncCheckBox";
			this.autoSaveForSyncCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.autoSaveForSyncCheckBox.Size = new System.Drawing.Size(120, 24);
			this.autoSaveForSyncCheckBox.TabIndex = 0;
			this.autoSaveForSyncCheckBox.Text = "Auto-Save for Sync";
			this.autoSaveForSyncCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// consoleOptionsGroupBox
			// 
			this.consoleOptionsGroupBox.Controls.Add(this.linesInConsoleTextBox);
			this.consoleOptionsGroupBox.Controls.Add(this.linesInConsoleLabel);
			this.consoleOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.consoleOptionsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.consoleOptionsGroupBox.Location = new System.Drawing.Point(5, 152);
			this.consoleOptionsGroupBox.Name = "consoleOptionsGroupBox";
			this.consoleOptionsGroupBox.Size = new System.Drawing.Size(246, 56);
			this.consoleOptionsGroupBox.TabIndex = 1;
			this.consoleOptionsGroupBox.TabStop = false;
			this.consoleOptionsGroupBox.Text = "Console Options";
			// 
			// linesInConsoleTextBox
			// 
			this.linesInConsoleTextBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.linesInConsoleTextBox.Location = new System.Drawing.Point(120, 24);
			this.linesInConsoleTextBox.Name = "linesInConsoleTextBox";
			this.linesInConsoleTextBox.Size = new System.Drawing.Size(104, 20);
			this.linesInConsoleTextBox.TabIndex = 3;
			// 
			// linesInConsoleLabel
			// 
			this.linesInConsoleLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.linesInConsoleLabel.Location = new System.Drawing.Point(16, 24);
			this.linesInConsoleLabel.Name = "linesInConsoleLabel";
			this.linesInConsoleLabel.TabIndex = 2;
			this.linesInConsoleLabel.Text = "Lines in Console";
			// 
			// xmlOptionsGroupBox
			// 
			this.xmlOptionsGroupBox.Controls.Add(this.xmlEncodingTextBox);
			this.xmlOptionsGroupBox.Controls.Add(this.xmlEncodingLabel);
			this.xmlOptionsGroupBox.Controls.Add(this.validateXmlCheckBox);
			this.xmlOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.xmlOptionsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.xmlOptionsGroupBox.Location = new System.Drawing.Point(5, 61);
			this.xmlOptionsGroupBox.Name = "xmlOptionsGroupBox";
			this.xmlOptionsGroupBox.Size = new System.Drawing.Size(246, 91);
			this.xmlOptionsGroupBox.TabIndex = 0;
			this.xmlOptionsGroupBox.TabStop = false;
			this.xmlOptionsGroupBox.Text = "XML Options";
			// 
			// xmlEncodingTextBox
			// 
			this.xmlEncodingTextBox.Enabled = false;
			this.xmlEncodingTextBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.xmlEncodingTextBox.Location = new System.Drawing.Point(120, 56);
			this.xmlEncodingTextBox.Name = "xmlEncodingTextBox";
			this.xmlEncodingTextBox.ReadOnly = true;
			this.xmlEncodingTextBox.Size = new System.Drawing.Size(104, 20);
			this.xmlEncodingTextBox.TabIndex = 4;
			// 
			// xmlEncodingLabel
			// 
			this.xmlEncodingLabel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.xmlEncodingLabel.Location = new System.Drawing.Point(16, 56);
			this.xmlEncodingLabel.Name = "xmlEncodingLabel";
			this.xmlEncodingLabel.TabIndex = 1;
			this.xmlEncodingLabel.Text = "XML Encoding";
			// 
			// validateXmlCheckBox
			// 
			this.validateXmlCheckBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.validateXmlCheckBox.Location = new System.Drawing.Point(16, 24);
			this.validateXmlCheckBox.Name = "validateXmlCheckBox";
			this.validateXmlCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
			this.validateXmlCheckBox.Size = new System.Drawing.Size(120, 24);
			this.validateXmlCheckBox.TabIndex = 0;
			this.validateXmlCheckBox.Text = "Validate XML";
			this.validateXmlCheckBox.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// ConfigurationDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(256, 262);
			this.Controls.Add(this.optionsPanel);
			this.Controls.Add(this.buttonPanel);
			this.Name = "ConfigurationDialog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Configuration";
			this.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.uiButton1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			this.optionsPanel.ResumeLayout(false);
			this.syncOptionsGroupBox.ResumeLayout(false);
			this.consoleOptionsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.linesInConsoleTextBox)).EndInit();
			this.xmlOptionsGroupBox.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.xmlEncodingTextBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void OnOkButtonClicked(object sender, System.EventArgs e)
		{
			// Update the configuration
			UpdateConfiguration();
		}
		
		/// <summary>
		/// Copies every control value into the shared configuration object in place.
		/// </summary>
		private void UpdateConfiguration()
		{
			// BookmarkSync
			_conf.AutoSaveForSync = autoSaveForSyncCheckBox.Checked;
			
			// Xml
			_conf.ValidateXml = validateXmlCheckBox.Checked;
			_conf.XmlEncoding = xmlEncodingTextBox.Value;

			// Console
			try 
			{
				// The cast truncates toward zero, so 12.7 becomes 12. If reading or assigning
				// throws, the previous MaxNumLinesInConsole is kept without any message.
				_conf.MaxNumLinesInConsole = (int) linesInConsoleTextBox.Value;
			}
			catch (System.Exception){}
		}
	}
}
