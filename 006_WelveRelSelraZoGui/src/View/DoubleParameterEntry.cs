/*
 * Edits one command parameter whose value is stored as text. The constructor parses the text with
 * the shared serialization culture into a numeric box and shows the parameter description beside
 * it. ValueAsString formats the box value back with that same culture, so the text format doesn't
 * depend on the user's locale.
 */
namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Entry control for a parameter of type double.
	/// </summary>
	public class DoubleParameterEntry : System.Windows.Forms.UserControl, ParameterEntryControl
	{
		private System.Windows.Forms.Label descriptionLabel;
		private DataDynamics.SharpUI.Input.UiNumericEditBox dataEntry;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public DoubleParameterEntry(WelveRel.SelraZo.Gui.Control.PlayerCommandParameter param)
		{
			InitializeComponent();
			descriptionLabel.Text = param.Description;
			try
			{
				dataEntry.Value = double.Parse(param.Value, SerializationHelper.SERIALIZATION_CULTURE_INFO.NumberFormat);
			}
			catch (System.Exception)
			{
				// A null or unparsable value starts the box at 0 rather than failing construction.
				dataEntry.Value = 0;
			}
		}

		public string ValueAsString 
		{
			get
			{
				return dataEntry.Value.ToString(SerializationHelper.SERIALIZATION_CULTURE_INFO.NumberFormat);
			}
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
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(DoubleParameterEntry));
			this.descriptionLabel = new System.Windows.Forms.Label();
			this.dataEntry = new DataDynamics.SharpUI.Input.UiNumericEditBox();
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
			this.dataEntry.FlatStyle = DataDynamics.Shared.UiFlatStyle.System;
			this.dataEntry.Location = new System.Drawing.Point(185, 5);
			this.dataEntry.Name = "dataEntry";
			this.dataEntry.Size = new System.Drawing.Size(170, 20);
			this.dataEntry.Styles = (DataDynamics.SharpUI.Input.UiSpinBoxStyles) resources.GetObject("dataEntry.Styles");
			this.dataEntry.TabIndex = 1;
			// 
			// DoubleParameterEntry
			// 
			this.Controls.AddRange(new System.Windows.Forms.Control[] {
																		  this.dataEntry,
																		  this.descriptionLabel});
			this.DockPadding.All = 5;
			this.Name = "DoubleParameterEntry";
			this.Size = new System.Drawing.Size(360, 32);
			((System.ComponentModel.ISupportInitialize)(this.dataEntry)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
