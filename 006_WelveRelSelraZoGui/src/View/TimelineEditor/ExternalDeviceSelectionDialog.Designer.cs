namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    partial class ExternalDeviceSelectionDialog
    {
        /// <summary>
        ///  Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ExternalDeviceSelectionDialog));
            this.groupBoxInfo = new System.Windows.Forms.GroupBox();
            this.labelUrl = new System.Windows.Forms.Label();
            this.labelUrlCaption = new System.Windows.Forms.Label();
            this.labelId = new System.Windows.Forms.Label();
            this.labelIdCaption = new System.Windows.Forms.Label();
            this.groupBoxChoosing = new System.Windows.Forms.GroupBox();
            this.listBoxDeviceNames = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.groupBoxInfo.SuspendLayout();
            this.groupBoxChoosing.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxInfo
            // 
            this.groupBoxInfo.AccessibleDescription = resources.GetString("groupBoxInfo.AccessibleDescription");
            this.groupBoxInfo.AccessibleName = resources.GetString("groupBoxInfo.AccessibleName");
            this.groupBoxInfo.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxInfo.Anchor")));
            this.groupBoxInfo.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxInfo.BackgroundImage")));
            this.groupBoxInfo.Controls.Add(this.labelUrl);
            this.groupBoxInfo.Controls.Add(this.labelUrlCaption);
            this.groupBoxInfo.Controls.Add(this.labelId);
            this.groupBoxInfo.Controls.Add(this.labelIdCaption);
            this.groupBoxInfo.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxInfo.Dock")));
            this.groupBoxInfo.Enabled = ((bool)(resources.GetObject("groupBoxInfo.Enabled")));
            this.groupBoxInfo.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxInfo.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxInfo.Font")));
            this.groupBoxInfo.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxInfo.ImeMode")));
            this.groupBoxInfo.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxInfo.Location")));
            this.groupBoxInfo.Name = "groupBoxInfo";
            this.groupBoxInfo.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxInfo.RightToLeft")));
            this.groupBoxInfo.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxInfo.Size")));
            this.groupBoxInfo.TabIndex = ((int)(resources.GetObject("groupBoxInfo.TabIndex")));
            this.groupBoxInfo.TabStop = false;
            this.groupBoxInfo.Text = resources.GetString("groupBoxInfo.Text");
            this.groupBoxInfo.Visible = ((bool)(resources.GetObject("groupBoxInfo.Visible")));
            // 
            // labelUrl
            // 
            this.labelUrl.AccessibleDescription = resources.GetString("labelUrl.AccessibleDescription");
            this.labelUrl.AccessibleName = resources.GetString("labelUrl.AccessibleName");
            this.labelUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUrl.Anchor")));
            this.labelUrl.AutoSize = ((bool)(resources.GetObject("labelUrl.AutoSize")));
            this.labelUrl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUrl.Dock")));
            this.labelUrl.Enabled = ((bool)(resources.GetObject("labelUrl.Enabled")));
            this.labelUrl.Font = ((System.Drawing.Font)(resources.GetObject("labelUrl.Font")));
            this.labelUrl.Image = ((System.Drawing.Image)(resources.GetObject("labelUrl.Image")));
            this.labelUrl.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUrl.ImageAlign")));
            this.labelUrl.ImageIndex = ((int)(resources.GetObject("labelUrl.ImageIndex")));
            this.labelUrl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUrl.ImeMode")));
            this.labelUrl.Location = ((System.Drawing.Point)(resources.GetObject("labelUrl.Location")));
            this.labelUrl.Name = "labelUrl";
            this.labelUrl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUrl.RightToLeft")));
            this.labelUrl.Size = ((System.Drawing.Size)(resources.GetObject("labelUrl.Size")));
            this.labelUrl.TabIndex = ((int)(resources.GetObject("labelUrl.TabIndex")));
            this.labelUrl.Text = resources.GetString("labelUrl.Text");
            this.labelUrl.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUrl.TextAlign")));
            this.labelUrl.Visible = ((bool)(resources.GetObject("labelUrl.Visible")));
            // 
            // labelUrlCaption
            // 
            this.labelUrlCaption.AccessibleDescription = resources.GetString("labelUrlCaption.AccessibleDescription");
            this.labelUrlCaption.AccessibleName = resources.GetString("labelUrlCaption.AccessibleName");
            this.labelUrlCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelUrlCaption.Anchor")));
            this.labelUrlCaption.AutoSize = ((bool)(resources.GetObject("labelUrlCaption.AutoSize")));
            this.labelUrlCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelUrlCaption.Dock")));
            this.labelUrlCaption.Enabled = ((bool)(resources.GetObject("labelUrlCaption.Enabled")));
            this.labelUrlCaption.Font = ((System.Drawing.Font)(resources.GetObject("labelUrlCaption.Font")));
            this.labelUrlCaption.Image = ((System.Drawing.Image)(resources.GetObject("labelUrlCaption.Image")));
            this.labelUrlCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUrlCaption.ImageAlign")));
            this.labelUrlCaption.ImageIndex = ((int)(resources.GetObject("labelUrlCaption.ImageIndex")));
            this.labelUrlCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelUrlCaption.ImeMode")));
            this.labelUrlCaption.Location = ((System.Drawing.Point)(resources.GetObject("labelUrlCaption.Location")));
            this.labelUrlCaption.Name = "labelUrlCaption";
            this.labelUrlCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelUrlCaption.RightToLeft")));
            this.labelUrlCaption.Size = ((System.Drawing.Size)(resources.GetObject("labelUrlCaption.Size")));
            this.labelUrlCaption.TabIndex = ((int)(resources.GetObject("labelUrlCaption.TabIndex")));
            this.labelUrlCaption.Text = resources.GetString("labelUrlCaption.Text");
            this.labelUrlCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelUrlCaption.TextAlign")));
            this.labelUrlCaption.Visible = ((bool)(resources.GetObject("labelUrlCaption.Visible")));
            // 
            // labelId
            // 
            this.labelId.AccessibleDescription = resources.GetString("labelId.AccessibleDescription");
            this.labelId.AccessibleName = resources.GetString("labelId.AccessibleName");
            this.labelId.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelId.Anchor")));
            this.labelId.AutoSize = ((bool)(resources.GetObject("labelId.AutoSize")));
            this.labelId.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelId.Dock")));
            this.labelId.Enabled = ((bool)(resources.GetObject("labelId.Enabled")));
            this.labelId.Font = ((System.Drawing.Font)(resources.GetObject("labelId.Font")));
            this.labelId.Image = ((System.Drawing.Image)(resources.GetObject("labelId.Image")));
            this.labelId.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelId.ImageAlign")));
            this.labelId.ImageIndex = ((int)(resources.GetObject("labelId.ImageIndex")));
            this.labelId.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelId.ImeMode")));
            this.labelId.Location = ((System.Drawing.Point)(resources.GetObject("labelId.Location")));
            this.labelId.Name = "labelId";
            this.labelId.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelId.RightToLeft")));
            this.labelId.Size = ((System.Drawing.Size)(resources.GetObject("labelId.Size")));
            this.labelId.TabIndex = ((int)(resources.GetObject("labelId.TabIndex")));
            this.labelId.Text = resources.GetString("labelId.Text");
            this.labelId.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelId.TextAlign")));
            this.labelId.Visible = ((bool)(resources.GetObject("labelId.Visible")));
            // 
            // labelIdCaption
            // 
            this.labelIdCaption.AccessibleDescription = resources.GetString("labelIdCaption.AccessibleDescription");
            this.labelIdCaption.AccessibleName = resources.GetString("labelIdCaption.AccessibleName");
            this.labelIdCaption.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelIdCaption.Anchor")));
            this.labelIdCaption.AutoSize = ((bool)(resources.GetObject("labelIdCaption.AutoSize")));
            this.labelIdCaption.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelIdCaption.Dock")));
            this.labelIdCaption.Enabled = ((bool)(resources.GetObject("labelIdCaption.Enabled")));
            this.labelIdCaption.Font = ((System.Drawing.Font)(resources.GetObject("labelIdCaption.Font")));
            this.labelIdCaption.Image = ((System.Drawing.Image)(resources.GetObject("labelIdCaption.Image")));
            this.labelIdCaption.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelIdCaption.ImageAlign")));
            this.labelIdCaption.ImageIndex = ((int)(resources.GetObject("labelIdCaption.ImageIndex")));
            this.labelIdCaption.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelIdCaption.ImeMode")));
            this.labelIdCaption.Location = ((System.Drawing.Point)(resources.GetObject("labelIdCaption.Location")));
            this.labelIdCaption.Name = "labelIdCaption";
            this.labelIdCaption.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelIdCaption.RightToLeft")));
            this.labelIdCaption.Size = ((System.Drawing.Size)(resources.GetObject("labelIdCaption.Size")));
            this.labelIdCaption.TabIndex = ((int)(resources.GetObject("labelIdCaption.TabIndex")));
            this.labelIdCaption.Text = resources.GetString("labelIdCaption.Text");
            this.labelIdCaption.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelIdCaption.TextAlign")));
            this.labelIdCaption.Visible = ((bool)(resources.GetObject("labelIdCaption.Visible")));
            // 
            // groupBoxChoosing
            // 
            this.groupBoxChoosing.AccessibleDescription = resources.GetString("groupBoxChoosing.AccessibleDescription");
            this.groupBoxChoosing.AccessibleName = resources.GetString("groupBoxChoosing.AccessibleName");
            this.groupBoxChoosing.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("groupBoxChoosing.Anchor")));
            this.groupBoxChoosing.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("groupBoxChoosing.BackgroundImage")));
            this.groupBoxChoosing.Controls.Add(this.listBoxDeviceNames);
            this.groupBoxChoosing.Controls.Add(this.label1);
            this.groupBoxChoosing.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("groupBoxChoosing.Dock")));
            this.groupBoxChoosing.Enabled = ((bool)(resources.GetObject("groupBoxChoosing.Enabled")));
            this.groupBoxChoosing.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.groupBoxChoosing.Font = ((System.Drawing.Font)(resources.GetObject("groupBoxChoosing.Font")));
            this.groupBoxChoosing.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("groupBoxChoosing.ImeMode")));
            this.groupBoxChoosing.Location = ((System.Drawing.Point)(resources.GetObject("groupBoxChoosing.Location")));
            this.groupBoxChoosing.Name = "groupBoxChoosing";
            this.groupBoxChoosing.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("groupBoxChoosing.RightToLeft")));
            this.groupBoxChoosing.Size = ((System.Drawing.Size)(resources.GetObject("groupBoxChoosing.Size")));
            this.groupBoxChoosing.TabIndex = ((int)(resources.GetObject("groupBoxChoosing.TabIndex")));
            this.groupBoxChoosing.TabStop = false;
            this.groupBoxChoosing.Text = resources.GetString("groupBoxChoosing.Text");
            this.groupBoxChoosing.Visible = ((bool)(resources.GetObject("groupBoxChoosing.Visible")));
            // 
            // listBoxDeviceNames
            // 
            this.listBoxDeviceNames.AccessibleDescription = resources.GetString("listBoxDeviceNames.AccessibleDescription");
            this.listBoxDeviceNames.AccessibleName = resources.GetString("listBoxDeviceNames.AccessibleName");
            this.listBoxDeviceNames.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("listBoxDeviceNames.Anchor")));
            this.listBoxDeviceNames.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("listBoxDeviceNames.BackgroundImage")));
            this.listBoxDeviceNames.ColumnWidth = ((int)(resources.GetObject("listBoxDeviceNames.ColumnWidth")));
            this.listBoxDeviceNames.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("listBoxDeviceNames.Dock")));
            this.listBoxDeviceNames.Enabled = ((bool)(resources.GetObject("listBoxDeviceNames.Enabled")));
            this.listBoxDeviceNames.Font = ((System.Drawing.Font)(resources.GetObject("listBoxDeviceNames.Font")));
            this.listBoxDeviceNames.HorizontalExtent = ((int)(resources.GetObject("listBoxDeviceNames.HorizontalExtent")));
            this.listBoxDeviceNames.HorizontalScrollbar = ((bool)(resources.GetObject("listBoxDeviceNames.HorizontalScrollbar")));
            this.listBoxDeviceNames.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("listBoxDeviceNames.ImeMode")));
            this.listBoxDeviceNames.IntegralHeight = ((bool)(resources.GetObject("listBoxDeviceNames.IntegralHeight")));
            this.listBoxDeviceNames.ItemHeight = ((int)(resources.GetObject("listBoxDeviceNames.ItemHeight")));
            this.listBoxDeviceNames.Location = ((System.Drawing.Point)(resources.GetObject("listBoxDeviceNames.Location")));
            this.listBoxDeviceNames.Name = "listBoxDeviceNames";
            this.listBoxDeviceNames.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("listBoxDeviceNames.RightToLeft")));
            this.listBoxDeviceNames.ScrollAlwaysVisible = ((bool)(resources.GetObject("listBoxDeviceNames.ScrollAlwaysVisible")));
            this.listBoxDeviceNames.Size = ((System.Drawing.Size)(resources.GetObject("listBoxDeviceNames.Size")));
            this.listBoxDeviceNames.TabIndex = ((int)(resources.GetObject("listBoxDeviceNames.TabIndex")));
            this.listBoxDeviceNames.Visible = ((bool)(resources.GetObject("listBoxDeviceNames.Visible")));
            this.listBoxDeviceNames.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.listBoxDeviceNames_KeyPress);
            this.listBoxDeviceNames.DoubleClick += new System.EventHandler(this.listBoxDeviceNames_DoubleClick);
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
            // ExternalDeviceSelectionDialog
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
            this.Controls.Add(this.groupBoxInfo);
            this.Controls.Add(this.groupBoxChoosing);
            this.Controls.Add(this.buttonOK);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximizeBox = false;
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimizeBox = false;
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "ExternalDeviceSelectionDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.ShowInTaskbar = false;
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.groupBoxInfo.ResumeLayout(false);
            this.groupBoxChoosing.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxInfo;
        private System.Windows.Forms.Label labelUrl;
        private System.Windows.Forms.Label labelUrlCaption;
        private System.Windows.Forms.Label labelId;
        private System.Windows.Forms.Label labelIdCaption;
        private System.Windows.Forms.GroupBox groupBoxChoosing;
        private System.Windows.Forms.ListBox listBoxDeviceNames;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button buttonOK;
    }
}
