/*
 * Adapts the inherited projector node view by hiding its brightness, contrast, power and shutter
 * controls, while the status, name and connection ones stay visible.
 */
using System.ComponentModel;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.Player
{
	public class SpacegateNodeControl : ProjectorNodeControl
	{
		private System.ComponentModel.Container components = null;

		public SpacegateNodeControl()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Only adjusts controls inherited from the base class and creates none of its own.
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
			this.brightnessLabel.Name = "brightnessLabel";
			this.brightnessLabel.Visible = false;
			// 
			// contrastLabel
			// 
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
			this.contrastBox.Name = "contrastBox";
			this.contrastBox.Visible = false;
			// 
			// SpacegateNodeControl
			// 
			this.Name = "SpacegateNodeControl";
			this.ResumeLayout(false);

		}
	}

}
