using System.ComponentModel;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View.Player
{
	/// <summary>
	/// Node row for one Sony projector. It only changes inherited children and adds none, so the
	/// base child indexes still hold; power and shutter come from polling, brightness is set for
	/// all projectors at once, so the per-node brightness and contrast inputs are hidden.
	/// </summary>
	public class SonyNodeControl : ProjectorNodeControl
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public SonyNodeControl()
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
			this.brightnessBox.Name = "brightnessBox";
			this.brightnessBox.Visible = false;
			// 
			// contrastBox
			// 
			this.contrastBox.Name = "contrastBox";
			this.contrastBox.Visible = false;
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
			// SonyNodeControl
			// 
			this.Name = "SonyNodeControl";
			this.ResumeLayout(false);

		}
		#endregion
	}
}
