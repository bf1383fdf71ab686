/*
 * One parameter row: the description label fills the space to the left of a 170-pixel text box
 * docked right. Both start from the PlayerCommandParameter's Description and Value.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.Control;

namespace WelveRel.SelraZo.Gui.View {
	public class TextParameterEntry : System.Windows.Forms.UserControl, ParameterEntryControl {
		private System.Windows.Forms.TextBox dataEntry;
		private System.Windows.Forms.Label descriptionLabel;
		private System.ComponentModel.Container components = null;

		public TextParameterEntry(PlayerCommandParameter param) {
			InitializeComponent();
			
			this.descriptionLabel.Text = param.Description;
			this.dataEntry.Text = param.Value;
		}
		
		/// <summary>
		/// Returns whatever text the box holds now, edited or not.
		/// </summary>
		public string ValueAsString { 
			get { return dataEntry.Text; }
		}

		protected override void Dispose(bool disposing) {
			if(disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.dataEntry = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// descriptionLabel
			// 
			this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.descriptionLabel.Location = new System.Drawing.Point(5, 5);
			this.descriptionLabel.Name = "descriptionLabel";
			this.descriptionLabel.Size = new System.Drawing.Size(350, 22);
			this.descriptionLabel.TabIndex = 0;
			this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dataEntry
			// 
			this.dataEntry.Dock = System.Windows.Forms.DockStyle.Right;
			this.dataEntry.Location = new System.Drawing.Point(185, 5);
			this.dataEntry.Name = "dataEntry";
			this.dataEntry.Size = new System.Drawing.Size(170, 20);
			this.dataEntry.TabIndex = 1;
			this.dataEntry.Text = "";
			// 
			// TextParameterEntry
			// 
			this.Controls.Add(this.dataEntry);
			this.Controls.Add(this.descriptionLabel);
			this.DockPadding.All = 5;
			this.Name = "TextParameterEntry";
			this.Size = new System.Drawing.Size(360, 32);
			this.ResumeLayout(false);
		}
	}
}
