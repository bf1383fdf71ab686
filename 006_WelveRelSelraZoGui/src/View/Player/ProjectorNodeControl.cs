/*
 * Shows one projector's row: status, power and shutter pictures, name and connection labels, and
 * brightness and contrast boxes. The Controls.AddRange order fixes the child indices that
 * CrestronControl reads by number: contrastBox 0, brightnessBox 1, contrastLabel 2,
 * brightnessLabel 3, shutterBox 4, powerBox 5, connectedLabel 6, projectorNameLabel 7, statusBox
 * 8. Reordering that list changes which widget each index reaches.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View.Player
{
	public class ProjectorNodeControl : System.Windows.Forms.UserControl
	{
		protected System.Windows.Forms.PictureBox statusBox;
		protected System.Windows.Forms.Label projectorNameLabel;
		protected System.Windows.Forms.Label connectedLabel;
		protected System.Windows.Forms.Label brightnessLabel;
		protected System.Windows.Forms.Label contrastLabel;
		protected System.Windows.Forms.ComboBox brightnessBox;
		protected System.Windows.Forms.PictureBox powerBox;
		protected System.Windows.Forms.PictureBox shutterBox;
		protected System.Windows.Forms.ComboBox contrastBox;
		private System.ComponentModel.IContainer components;

		public ProjectorNodeControl()
		{
			InitializeComponent();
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

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.statusBox = new System.Windows.Forms.PictureBox();
			this.projectorNameLabel = new System.Windows.Forms.Label();
			this.connectedLabel = new System.Windows.Forms.Label();
			this.powerBox = new System.Windows.Forms.PictureBox();
			this.shutterBox = new System.Windows.Forms.PictureBox();
			this.brightnessLabel = new System.Windows.Forms.Label();
			this.contrastLabel = new System.Windows.Forms.Label();
			this.brightnessBox = new System.Windows.Forms.ComboBox();
			this.contrastBox = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// statusBox
			// 
			this.statusBox.Location = new System.Drawing.Point(9, 9);
			this.statusBox.Name = "statusBox";
			this.statusBox.Size = new System.Drawing.Size(32, 32);
			this.statusBox.TabIndex = 0;
			this.statusBox.TabStop = false;
			// 
			// projectorNameLabel
			// 
			this.projectorNameLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.projectorNameLabel.Location = new System.Drawing.Point(64, 7);
			this.projectorNameLabel.Name = "projectorNameLabel";
			this.projectorNameLabel.Size = new System.Drawing.Size(114, 17);
			this.projectorNameLabel.TabIndex = 1;
			this.projectorNameLabel.Text = "-----";
			this.projectorNameLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// connectedLabel
			// 
			this.connectedLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.connectedLabel.Location = new System.Drawing.Point(64, 26);
			this.connectedLabel.Name = "connectedLabel";
			this.connectedLabel.Size = new System.Drawing.Size(114, 17);
			this.connectedLabel.TabIndex = 2;
			this.connectedLabel.Text = "not configured";
			this.connectedLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// powerBox
			// 
			this.powerBox.Location = new System.Drawing.Point(190, 9);
			this.powerBox.Name = "powerBox";
			this.powerBox.Size = new System.Drawing.Size(32, 32);
			this.powerBox.TabIndex = 3;
			this.powerBox.TabStop = false;
			// 
			// shutterBox
			// 
			this.shutterBox.Location = new System.Drawing.Point(224, 9);
			this.shutterBox.Name = "shutterBox";
			this.shutterBox.Size = new System.Drawing.Size(32, 32);
			this.shutterBox.TabIndex = 4;
			this.shutterBox.TabStop = false;
			// 
			// brightnessLabel
			// 
			this.brightnessLabel.Location = new System.Drawing.Point(288, 17);
			this.brightnessLabel.Name = "brightnessLabel";
			this.brightnessLabel.Size = new System.Drawing.Size(64, 16);
			this.brightnessLabel.TabIndex = 5;
			this.brightnessLabel.Text = "Brightness";
			// 
			// contrastLabel
			// 
			this.contrastLabel.Location = new System.Drawing.Point(432, 17);
			this.contrastLabel.Name = "contrastLabel";
			this.contrastLabel.Size = new System.Drawing.Size(48, 16);
			this.contrastLabel.TabIndex = 6;
			this.contrastLabel.Text = "Contrast";
			// 
			// brightnessBox
			// 
			this.brightnessBox.Location = new System.Drawing.Point(347, 14);
			this.brightnessBox.Name = "brightnessBox";
			this.brightnessBox.Size = new System.Drawing.Size(64, 21);
			this.brightnessBox.TabIndex = 7;
			this.brightnessBox.Text = "100%";
			// 
			// contrastBox
			// 
			this.contrastBox.Location = new System.Drawing.Point(480, 14);
			this.contrastBox.Name = "contrastBox";
			this.contrastBox.Size = new System.Drawing.Size(64, 21);
			this.contrastBox.TabIndex = 8;
			this.contrastBox.Text = "100%";
			// 
			// ProjectorNodeControl
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.contrastBox,
																		  this.brightnessBox,
																		  this.contrastLabel,
																		  this.brightnessLabel,
																		  this.shutterBox,
																		  this.powerBox,
																		  this.connectedLabel,
																		  this.projectorNameLabel,
																		  this.statusBox});
			this.Name = "ProjectorNodeControl";
			this.Size = new System.Drawing.Size(628, 50);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
