using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using log4net;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// This control can be used to enter a color value,
	/// e.g. to set a parameter value for a <see cref="Control.PlayerCommand"/>.
	/// </summary>
	public class ColorParameterEntry : System.Windows.Forms.UserControl, ParameterEntryControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ColorParameterEntry"/> class
        /// for a given <see cref="Control.PlayerCommandParameter"/>.
        /// </summary>
        /// <param name="param">The <see cref="Control.PlayerCommandParameter"/></param>
        public ColorParameterEntry(Control.PlayerCommandParameter param)
        {
            InitializeComponent();
            this.descriptionLabel.Text = param.Description;
            // Any exception while reading the stored value leaves white as the shown colour, so
            // the control still builds. The value read back through ValueAsString is then white's
            // text, not the original string.
            try
            {
                dataEntry.Value = SerializationHelper.ColorFromString(param.Value);
            }
            catch (Exception)
            {
                dataEntry.Value = Color.White;
            }
        }

        #region ParameterEntryControl Members

        /// <summary>
        /// Gets the value of the data entry field as string.
        /// </summary>
        /// <value>The value of <see cref="dataEntry"/>.</value>
        public string ValueAsString
        {
            // Written with SerializationHelper.ColorToString, the counterpart of the
            // ColorFromString call used to load the value in the constructor.
            get { return SerializationHelper.ColorToString(this.dataEntry.Value); }
        }

        #endregion

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.UserControl"></see> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        private System.Windows.Forms.Label descriptionLabel;
        private DataDynamics.SharpUI.Input.UiColorCombo dataEntry;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;
        #region Windows Forms Designer generated code

		private void InitializeComponent()
		{
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.dataEntry = new DataDynamics.SharpUI.Input.UiColorCombo();
            ((System.ComponentModel.ISupportInitialize)(this.dataEntry)).BeginInit();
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
            this.dataEntry.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
            this.dataEntry.Location = new System.Drawing.Point(185, 5);
            this.dataEntry.Name = "dataEntry";
            this.dataEntry.Size = new System.Drawing.Size(170, 20);
            this.dataEntry.TabIndex = 1;
            // 
            // ColorParameterEntry
            // 
            this.Controls.Add(this.dataEntry);
            this.Controls.Add(this.descriptionLabel);
            this.DockPadding.All = 5;
            this.Name = "ColorParameterEntry";
            this.Size = new System.Drawing.Size(360, 32);
            ((System.ComponentModel.ISupportInitialize)(this.dataEntry)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
