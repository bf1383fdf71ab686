/*
 * Adapts the generic projector node for the Crestron player. It adds no controls, so the child
 * order and indices set by ProjectorNodeControl stay intact. Its designer code hides the power,
 * shutter, brightness and contrast widgets and moves the brightness and contrast widgets left.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.Player
{
	public class CrestronNodeControl : ProjectorNodeControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public CrestronNodeControl()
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
			this.SuspendLayout();
			// 
			// statusBox
			// 
			this.statusBox.Name = "statusBox";
			// 
			// projectorNameLabel
			// 
			this.projectorNameLabel.Name = "projectorNameLabel";
			// 
			// connectedLabel
			// 
			this.connectedLabel.Name = "connectedLabel";
			// 
			// brightnessLabel
			// 
			this.brightnessLabel.Location = new System.Drawing.Point(272, 17);
			this.brightnessLabel.Name = "brightnessLabel";
			this.brightnessLabel.Visible = false;
			// 
			// contrastLabel
			// 
			this.contrastLabel.Location = new System.Drawing.Point(416, 17);
			this.contrastLabel.Name = "contrastLabel";
			this.contrastLabel.Visible = false;
			// 
			// brightnessBox
			// 
			this.brightnessBox.Items.AddRange(new object[] {
															   "100%",
															   "90%",
															   "80%",
															   "70%",
															   "60%",
															   "50%"});
			this.brightnessBox.Location = new System.Drawing.Point(328, 14);
			this.brightnessBox.Name = "brightnessBox";
			this.brightnessBox.Visible = false;
			// 
			// powerBox
			// 
			this.powerBox.Name = "powerBox";
			this.powerBox.Visible = false;
			// 
			// shutterBox
			// 
			this.shutterBox.Name = "shutterBox";
			this.shutterBox.Visible = false;
			// 
			// contrastBox
			// 
			this.contrastBox.Items.AddRange(new object[] {
															 "100%",
															 "90%",
															 "80%",
															 "70%",
															 "60%",
															 "50%"});
			this.contrastBox.Location = new System.Drawing.Point(464, 14);
			this.contrastBox.Name = "contrastBox";
			this.contrastBox.Visible = false;
			// 
			// CrestronNodeControl
			// 
			this.Name = "CrestronNodeControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
