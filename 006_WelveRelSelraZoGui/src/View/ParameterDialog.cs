/*
 * Builds a dialog that asks for a player command's parameter values. One entry control per
 * parameter is stacked on a panel, then the panel and form are shrunk to fit. Pressing OK copies
 * each control's text back into its parameter. Entries and parameters are matched by position, so
 * the entry list must keep the order of command.Parameters.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using DataDynamics.SharpUI.Input;

using log4net;

using WelveRel.SelraZo.Gui.Control;

namespace WelveRel.SelraZo.Gui.View {

	/// <summary>
	/// Dialog.
	/// </summary>
	public class ParameterDialog : System.Windows.Forms.Form {

		private System.ComponentModel.Container components = null;

		private System.Windows.Forms.Panel buttonPanel;
		private System.Windows.Forms.Panel paramPanel;
		private UiButton okButton;
		private UiButton cancelButton;

		private PlayerCommand			_command;
		/// <summary>
		/// Entry controls in the order of command.Parameters; OnOKClick relies on index i here
		/// belonging to parameter i.
		/// </summary>
		private IList					_entryControls;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ParameterDialog(string title, PlayerCommand command) {

			_entryControls			= new ArrayList();

			//
			// Required for designer support.
			//
			InitializeComponent();

			// If reading the application icon throws, the dialog opens without an icon instead of
			// failing.
			try {
				this.Icon			= App.Icon;
			} catch (Exception) {
				this.Icon			= null;
			}

			this.Text				= "Parameter(s) for " + title;
			_command				= command;

			// Loop through parameters in the command and place entry widgets on the paramPanel in the proper order
			int paramPanelHeight	= 0;
			this.SuspendLayout();
			paramPanel.SuspendLayout();
			// Each parameter type picks its entry control, and the entry heights are summed so the
			// dialog can be sized to fit them afterwards.
			foreach (PlayerCommandParameter paramter in command.Parameters) {

				UserControl entry	= null;
				switch (paramter.Type) {
					case PlayerCommandParameterType.COLOR:
						entry		= new ColorParameterEntry(paramter);
						break;
					case PlayerCommandParameterType.DOUBLE:
						entry		= new DoubleParameterEntry(paramter);
						break;
					case PlayerCommandParameterType.STRING:
						entry		= new TextParameterEntry(paramter);
						break;
				}

				entry.Dock			= DockStyle.Top;
				this.paramPanel.Controls.Add(entry);
				_entryControls.Add(entry);
				paramPanelHeight	+= entry.Size.Height;
			}
			paramPanel.ResumeLayout();

			// Calculate and set height of the dialog
			int horizontalPadding	= 
				paramPanel.Height - paramPanel.DockPadding.Top - paramPanel.DockPadding.Bottom - paramPanelHeight;
			// The panel shrinks with the dialog; at its designer height it covered the button panel.
			paramPanel.Height		-= horizontalPadding;
			// The form loses the same spare height as the panel, so the buttons stay just below
			// the entries. Example: a panel height of 223 with padding 5 top and bottom and two
			// entries 30 high gives 223 - 10 - 60 = 153, so the panel becomes 70 and the form is
			// 153 shorter.
			this.Size				= new System.Drawing.Size(this.Size.Width, this.Size.Height - horizontalPadding);
			this.ResumeLayout();
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {

			this.buttonPanel = new System.Windows.Forms.Panel();
			this.cancelButton = new UiButton();
			this.okButton = new UiButton();
			this.paramPanel = new System.Windows.Forms.Panel();
			this.buttonPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonPanel
			// 
			this.buttonPanel.Controls.AddRange(new System.Windows.Forms.Control[] {
																					  this.okButton,
																					  this.cancelButton});
			this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.buttonPanel.DockPadding.All = 10;
			this.buttonPanel.Location = new System.Drawing.Point(0, 223);
			this.buttonPanel.Name = "buttonPanel";
			this.buttonPanel.Size = new System.Drawing.Size(344, 48);
			this.buttonPanel.TabIndex = 0;
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.cancelButton.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.cancelButton.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleLeft;
			this.cancelButton.Location = new System.Drawing.Point(264, 10);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(75, 28);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// okButton
			// 
			this.okButton.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.okButton.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.okButton.ImageAlign = DataDynamics.Shared.ImageAlignment.MiddleLeft;
			this.okButton.IsDefault = true;
			this.okButton.Location = new System.Drawing.Point(184, 10);
			this.okButton.Name = "okButton";
			this.okButton.Size = new System.Drawing.Size(75, 28);
			this.okButton.TabIndex = 0;
			this.okButton.Text = "OK";
			this.okButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.okButton.Click += new System.EventHandler(this.OnOKClick);
			// 
			// paramPanel
			// 
			this.paramPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.paramPanel.Dock = System.Windows.Forms.DockStyle.Top;
			this.paramPanel.DockPadding.All = 5;
			this.paramPanel.Location = new System.Drawing.Point(0, 0);
			this.paramPanel.Name = "paramPanel";
			this.paramPanel.Size = new System.Drawing.Size(344, 223);
			this.paramPanel.TabIndex = 1;
			// 
			// ParameterDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(344, 271);
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.paramPanel,
																		  this.buttonPanel});
			this.Name = "ParameterDialog";
			this.Text = "ParameterDialog";
			this.buttonPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cancelButton)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.okButton)).EndInit();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		private void OnOKClick(object sender, EventArgs e) {
		
			// Writes each entry's text into the parameter at the same index, so after OK the
			// caller finds the values on the command it passed in.
			for (int index = 0; index < _entryControls.Count; index++) {

				PlayerCommandParameter parameter
					= _command.Parameters[index] as PlayerCommandParameter;
				ParameterEntryControl entry
					= _entryControls[index] as ParameterEntryControl;
				parameter.Value		= entry.ValueAsString;
            }
		}
	}
}
