/*
 * Shows a fixed dialog with one drop-down list of media object types. The caller reads the chosen
 * type after the dialog closes with OK, either through the button or by pressing Enter in the
 * list. The parameterless constructor fills the list with thirteen model types in a set order, and
 * the other constructor takes the caller's array. Both build the controls first, because the
 * MediaObjectTypes setter writes into the combo box.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View
{
	public class MediaObjectTypeChooser : System.Windows.Forms.Form
	{		
		private Label label1;
		private ComboBox comboBoxTypes;
		private Button buttonOK;

		private System.ComponentModel.Container components = null;


		public MediaObjectTypeChooser()
		{
			InitializeComponent();
			
			try
			{
				// If reading the application icon throws, the dialog opens without an icon instead
				// of failing.
				base.Icon = App.Icon;
			}
			catch(Exception)
			{
				base.Icon = null;
			}
			
			// default media object types
			IList mediaObjectTypesTmp = new ArrayList();
		
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Billboard));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Circle));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.LineSet));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Dome));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Sphere));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Grid));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Label));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Panorama));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Planetarium));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Uniview));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Scale));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.Sound));
			mediaObjectTypesTmp.Add(typeof(WelveRel.SelraZo.Gui.Model.GarrelorSound));
			
			// The setter takes an array, so the list is copied into one of the same length, and
			// the order above becomes the display order.
			Type[] mediaObjectTypes = new Type[mediaObjectTypesTmp.Count];
			
			mediaObjectTypesTmp.CopyTo(mediaObjectTypes, 0);
			
			MediaObjectTypes = mediaObjectTypes;
		}
		
		public MediaObjectTypeChooser(Type[] mediaObjectTypes)
		{	
			InitializeComponent();
			
			try
			{
				base.Icon = App.Icon;
			}
			catch(Exception)
			{
				base.Icon = null;
			}
			
			MediaObjectTypes = mediaObjectTypes;
		}
		
		public Type SelectedMediaObjectType
		{	
			get
			{
				// Every item is a Type, so the cast holds, and the drop-down-list style allows
				// only listed items to be chosen.
				return (Type) comboBoxTypes.SelectedItem;
			}
		}
		
		public Type[] MediaObjectTypes
		{	
			set
			{	
				// Replaces any earlier content. The array needs at least one type, because index 0
				// is selected afterwards as the preselected default.
				comboBoxTypes.Items.Clear();
				
				foreach(Type mediaObjectType in value)
				{	
					comboBoxTypes.Items.Add(mediaObjectType);
				}
				
				comboBoxTypes.SelectedIndex = 0;
			}
		}
				
		protected override void OnLoad(EventArgs e)
		{
			// Focuses the list so the arrow keys and Enter work at once.
			comboBoxTypes.Select();
			base.OnLoad(e);
		}
		
		private void comboBoxTypes_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// Enter, arriving as either '\r' or '\n', closes the modal dialog with OK, as the
			// button does.
			if(e.KeyChar == '\n' || e.KeyChar == '\r')
			{	
				DialogResult = DialogResult.OK;
			}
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MediaObjectTypeChooser));
			this.label1 = new System.Windows.Forms.Label();
			this.comboBoxTypes = new System.Windows.Forms.ComboBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AccessibleDescription = resources.GetString("label1.AccessibleDescription");
			this.label1.AccessibleName = resources.GetString("label1.AccessibleName");
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("label1.Anchor")));
			this.label1.AutoSize = ((bool)(resources.GetObject("label1.AutoSize")));
			this.label1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("label1.Dock")));
			this.label1.Enabled = ((bool)(resources.GetObject("label1.Enabled")));
			this.label1.Font = ((System.Drawing.Font)(resources.GetObject("label1.Font")));
			this.label1.Image = ((System.Drawing.Image)(resources.GetObject("label1.Image")));
			this.label1.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.ImageAlign")));
			this.label1.ImageIndex = ((int)(resources.GetObject("label1.ImageIndex")));
			this.label1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("label1.ImeMode")));
			this.label1.Location = ((System.Drawing.Point)(resources.GetObject("label1.Location")));
			this.label1.Name = "label1";
			this.label1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("label1.RightToLeft")));
			this.label1.Size = ((System.Drawing.Size)(resources.GetObject("label1.Size")));
			this.label1.TabIndex = ((int)(resources.GetObject("label1.TabIndex")));
			this.label1.Text = resources.GetString("label1.Text");
			this.label1.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("label1.TextAlign")));
			this.label1.Visible = ((bool)(resources.GetObject("label1.Visible")));
			// 
			// comboBoxTypes
			// 
			this.comboBoxTypes.AccessibleDescription = resources.GetString("comboBoxTypes.AccessibleDescription");
			this.comboBoxTypes.AccessibleName = resources.GetString("comboBoxTypes.AccessibleName");
			this.comboBoxTypes.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("comboBoxTypes.Anchor")));
			this.comboBoxTypes.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("comboBoxTypes.BackgroundImage")));
			this.comboBoxTypes.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("comboBoxTypes.Dock")));
			this.comboBoxTypes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxTypes.Enabled = ((bool)(resources.GetObject("comboBoxTypes.Enabled")));
			this.comboBoxTypes.Font = ((System.Drawing.Font)(resources.GetObject("comboBoxTypes.Font")));
			this.comboBoxTypes.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("comboBoxTypes.ImeMode")));
			this.comboBoxTypes.IntegralHeight = ((bool)(resources.GetObject("comboBoxTypes.IntegralHeight")));
			this.comboBoxTypes.ItemHeight = ((int)(resources.GetObject("comboBoxTypes.ItemHeight")));
			this.comboBoxTypes.Location = ((System.Drawing.Point)(resources.GetObject("comboBoxTypes.Location")));
			this.comboBoxTypes.MaxDropDownItems = ((int)(resources.GetObject("comboBoxTypes.MaxDropDownItems")));
			this.comboBoxTypes.MaxLength = ((int)(resources.GetObject("comboBoxTypes.MaxLength")));
			this.comboBoxTypes.Name = "comboBoxTypes";
			this.comboBoxTypes.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("comboBoxTypes.RightToLeft")));
			this.comboBoxTypes.Size = ((System.Drawing.Size)(resources.GetObject("comboBoxTypes.Size")));
			this.comboBoxTypes.TabIndex = ((int)(resources.GetObject("comboBoxTypes.TabIndex")));
			this.comboBoxTypes.Text = resources.GetString("comboBoxTypes.Text");
			this.comboBoxTypes.Visible = ((bool)(resources.GetObject("comboBoxTypes.Visible")));
			this.comboBoxTypes.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.comboBoxTypes_KeyPress);
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
			this.buttonOK.AccessibleName = resources.GetString("buttonOK.AccessibleName");
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor")));
			this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock")));
			this.buttonOK.Enabled = ((bool)(resources.GetObject("buttonOK.Enabled")));
			this.buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle")));
			this.buttonOK.Font = ((System.Drawing.Font)(resources.GetObject("buttonOK.Font")));
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign")));
			this.buttonOK.ImageIndex = ((int)(resources.GetObject("buttonOK.ImageIndex")));
			this.buttonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode")));
			this.buttonOK.Location = ((System.Drawing.Point)(resources.GetObject("buttonOK.Location")));
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft")));
			this.buttonOK.Size = ((System.Drawing.Size)(resources.GetObject("buttonOK.Size")));
			this.buttonOK.TabIndex = ((int)(resources.GetObject("buttonOK.TabIndex")));
			this.buttonOK.Text = resources.GetString("buttonOK.Text");
			this.buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign")));
			this.buttonOK.Visible = ((bool)(resources.GetObject("buttonOK.Visible")));
			// 
			// MediaObjectTypeChooser
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.ControlBox = false;
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.comboBoxTypes);
			this.Controls.Add(this.label1);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximizeBox = false;
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimizeBox = false;
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "MediaObjectTypeChooser";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.ResumeLayout(false);

		}
		#endregion
	}
}
