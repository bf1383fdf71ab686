/*
 * Applies localized layout, text and tooltips, read from resources keyed "control.Property", to
 * the resource pages, preview and property panels, and wires drag, mouse, key and selection
 * handlers shared across controls.
 */
using System;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using WelveRel.SelraZo.I18n;

using DataDynamics.SharpUI.Toolbars;
using DataDynamics.SharpUI.Panels;
using DataDynamics.SharpUI.Input;


namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// This is the control that replace the central window in MainForm 
	/// whenver the "TimelineEditor" tab is selected. It holds all
	/// other Controls that are displayed in the TimelineEditor tab.
	/// 
	/// It interacts with the rest of the MainForm via Events.
	/// </summary>
    public partial class EditorControl : UserControl
    {
        /// <summary>
        /// If a key is absent, GetObject returns null, and the value-type casts such as (int) or
        /// (bool) then throw.
        /// </summary>
        private void InitializeComponentPart3()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditorControl));
            this.planetariumResourcesPage.LargeHoverImageIndex = ((int)(resources.GetObject("planetariumResourcesPage.LargeHoverImageIndex")));
            this.planetariumResourcesPage.LargeImageIndex = ((int)(resources.GetObject("planetariumResourcesPage.LargeImageIndex")));
            this.planetariumResourcesPage.Location = ((System.Drawing.Point)(resources.GetObject("planetariumResourcesPage.Location")));
            this.planetariumResourcesPage.Name = "planetariumResourcesPage";
            this.planetariumResourcesPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("planetariumResourcesPage.RightToLeft")));
            this.planetariumResourcesPage.Size = ((System.Drawing.Size)(resources.GetObject("planetariumResourcesPage.Size")));
            this.planetariumResourcesPage.SmallDisableImageIndex = ((int)(resources.GetObject("planetariumResourcesPage.SmallDisableImageIndex")));
            this.planetariumResourcesPage.SmallHoverImageIndex = ((int)(resources.GetObject("planetariumResourcesPage.SmallHoverImageIndex")));
            this.planetariumResourcesPage.SmallImageIndex = ((int)(resources.GetObject("planetariumResourcesPage.SmallImageIndex")));
            this.planetariumResourcesPage.TabIndex = ((int)(resources.GetObject("planetariumResourcesPage.TabIndex")));
            this.planetariumResourcesPage.Text = resources.GetString("planetariumResourcesPage.Text");
            this.toolTip.SetToolTip(this.planetariumResourcesPage, resources.GetString("planetariumResourcesPage.ToolTip"));
            this.planetariumResourcesPage.ToolTipText = resources.GetString("planetariumResourcesPage.ToolTipText");
            // 
            // planetariumResourcesListBox
            // 
            this.planetariumResourcesListBox.AccessibleDescription = resources.GetString("planetariumResourcesListBox.AccessibleDescription");
            this.planetariumResourcesListBox.AccessibleName = resources.GetString("planetariumResourcesListBox.AccessibleName");
            this.planetariumResourcesListBox.AllowDrop = true;
            this.planetariumResourcesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("planetariumResourcesListBox.Anchor")));
            this.planetariumResourcesListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("planetariumResourcesListBox.BackgroundImage")));
            this.planetariumResourcesListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("planetariumResourcesListBox.Dock")));
            this.planetariumResourcesListBox.Enabled = ((bool)(resources.GetObject("planetariumResourcesListBox.Enabled")));
            this.planetariumResourcesListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
            this.planetariumResourcesListBox.Font = ((System.Drawing.Font)(resources.GetObject("planetariumResourcesListBox.Font")));
            this.planetariumResourcesListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("planetariumResourcesListBox.ImeMode")));
            this.planetariumResourcesListBox.ItemHeight = 18;
            this.planetariumResourcesListBox.Location = ((System.Drawing.Point)(resources.GetObject("planetariumResourcesListBox.Location")));
            this.planetariumResourcesListBox.Name = "planetariumResourcesListBox";
            this.planetariumResourcesListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("planetariumResourcesListBox.RightToLeft")));
            this.planetariumResourcesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.planetariumResourcesListBox.Size = ((System.Drawing.Size)(resources.GetObject("planetariumResourcesListBox.Size")));
            this.planetariumResourcesListBox.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.planetariumResourcesListBox.Styles = ((DataDynamics.SharpUI.Input.UiListBoxStyles)(resources.GetObject("planetariumResourcesListBox.Styles")));
            this.planetariumResourcesListBox.TabIndex = ((int)(resources.GetObject("planetariumResourcesListBox.TabIndex")));
            this.planetariumResourcesListBox.TabStop = false;
            this.toolTip.SetToolTip(this.planetariumResourcesListBox, resources.GetString("planetariumResourcesListBox.ToolTip"));
            this.planetariumResourcesListBox.Value = -1;
            this.planetariumResourcesListBox.Visible = ((bool)(resources.GetObject("planetariumResourcesListBox.Visible")));
            this.planetariumResourcesListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragOver);
            this.planetariumResourcesListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragDrop);
            this.planetariumResourcesListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseUp);
            this.planetariumResourcesListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
            this.planetariumResourcesListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnListBoxKeyUp);
            this.planetariumResourcesListBox.SelectedIndexChanged += new System.EventHandler(this.OnListBoxSelectEventHandler);
            // 
            // newPlanetariumPanel
            // 
            this.newPlanetariumPanel.AccessibleDescription = resources.GetString("newPlanetariumPanel.AccessibleDescription");
            this.newPlanetariumPanel.AccessibleName = resources.GetString("newPlanetariumPanel.AccessibleName");
            this.newPlanetariumPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newPlanetariumPanel.Anchor")));
            this.newPlanetariumPanel.AutoScroll = ((bool)(resources.GetObject("newPlanetariumPanel.AutoScroll")));
            this.newPlanetariumPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("newPlanetariumPanel.AutoScrollMargin")));
            this.newPlanetariumPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("newPlanetariumPanel.AutoScrollMinSize")));
            this.newPlanetariumPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newPlanetariumPanel.BackgroundImage")));
            this.newPlanetariumPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newPlanetariumPanel.Controls.Add(this.newUniviewPictureBox);
            this.newPlanetariumPanel.Controls.Add(this.newUniviewLabel);
            this.newPlanetariumPanel.Controls.Add(this.newPlanetariumLabel);
            this.newPlanetariumPanel.Controls.Add(this.newPlanetariumPictureBox);
            this.newPlanetariumPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newPlanetariumPanel.Dock")));
            this.newPlanetariumPanel.Enabled = ((bool)(resources.GetObject("newPlanetariumPanel.Enabled")));
            this.newPlanetariumPanel.Font = ((System.Drawing.Font)(resources.GetObject("newPlanetariumPanel.Font")));
            this.newPlanetariumPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newPlanetariumPanel.ImeMode")));
            this.newPlanetariumPanel.Location = ((System.Drawing.Point)(resources.GetObject("newPlanetariumPanel.Location")));
            this.newPlanetariumPanel.Name = "newPlanetariumPanel";
            this.newPlanetariumPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newPlanetariumPanel.RightToLeft")));
            this.newPlanetariumPanel.Size = ((System.Drawing.Size)(resources.GetObject("newPlanetariumPanel.Size")));
            this.newPlanetariumPanel.TabIndex = ((int)(resources.GetObject("newPlanetariumPanel.TabIndex")));
            this.newPlanetariumPanel.Text = resources.GetString("newPlanetariumPanel.Text");
            this.toolTip.SetToolTip(this.newPlanetariumPanel, resources.GetString("newPlanetariumPanel.ToolTip"));
            this.newPlanetariumPanel.Visible = ((bool)(resources.GetObject("newPlanetariumPanel.Visible")));
            // 
            // newUniviewPictureBox
            // 
            this.newUniviewPictureBox.AccessibleDescription = resources.GetString("newUniviewPictureBox.AccessibleDescription");
            this.newUniviewPictureBox.AccessibleName = resources.GetString("newUniviewPictureBox.AccessibleName");
            this.newUniviewPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newUniviewPictureBox.Anchor")));
            this.newUniviewPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newUniviewPictureBox.BackgroundImage")));
            this.newUniviewPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newUniviewPictureBox.Dock")));
            this.newUniviewPictureBox.Enabled = ((bool)(resources.GetObject("newUniviewPictureBox.Enabled")));
            this.newUniviewPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newUniviewPictureBox.Font")));
            this.newUniviewPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newUniviewPictureBox.Image")));
            this.newUniviewPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newUniviewPictureBox.ImeMode")));
            this.newUniviewPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newUniviewPictureBox.Location")));
            this.newUniviewPictureBox.Name = "newUniviewPictureBox";
            this.newUniviewPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newUniviewPictureBox.RightToLeft")));
            this.newUniviewPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newUniviewPictureBox.Size")));
            this.newUniviewPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newUniviewPictureBox.SizeMode")));
            this.newUniviewPictureBox.TabIndex = ((int)(resources.GetObject("newUniviewPictureBox.TabIndex")));
            this.newUniviewPictureBox.TabStop = false;
            this.newUniviewPictureBox.Text = resources.GetString("newUniviewPictureBox.Text");
            this.toolTip.SetToolTip(this.newUniviewPictureBox, resources.GetString("newUniviewPictureBox.ToolTip"));
            this.newUniviewPictureBox.Visible = ((bool)(resources.GetObject("newUniviewPictureBox.Visible")));
            this.newUniviewPictureBox.DoubleClick += new System.EventHandler(this.OnNewResourceDblClick);
            this.newUniviewPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewResourceMouseMove);
            // 
            // newUniviewLabel
            // 
            this.newUniviewLabel.AccessibleDescription = resources.GetString("newUniviewLabel.AccessibleDescription");
            this.newUniviewLabel.AccessibleName = resources.GetString("newUniviewLabel.AccessibleName");
            this.newUniviewLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newUniviewLabel.Anchor")));
            this.newUniviewLabel.AutoSize = ((bool)(resources.GetObject("newUniviewLabel.AutoSize")));
            this.newUniviewLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newUniviewLabel.Dock")));
            this.newUniviewLabel.Enabled = ((bool)(resources.GetObject("newUniviewLabel.Enabled")));
            this.newUniviewLabel.Font = ((System.Drawing.Font)(resources.GetObject("newUniviewLabel.Font")));
            this.newUniviewLabel.Image = ((System.Drawing.Image)(resources.GetObject("newUniviewLabel.Image")));
            this.newUniviewLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newUniviewLabel.ImageAlign")));
            this.newUniviewLabel.ImageIndex = ((int)(resources.GetObject("newUniviewLabel.ImageIndex")));
            this.newUniviewLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newUniviewLabel.ImeMode")));
            this.newUniviewLabel.Location = ((System.Drawing.Point)(resources.GetObject("newUniviewLabel.Location")));
            this.newUniviewLabel.Name = "newUniviewLabel";
            this.newUniviewLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newUniviewLabel.RightToLeft")));
            this.newUniviewLabel.Size = ((System.Drawing.Size)(resources.GetObject("newUniviewLabel.Size")));
            this.newUniviewLabel.TabIndex = ((int)(resources.GetObject("newUniviewLabel.TabIndex")));
            this.newUniviewLabel.Text = resources.GetString("newUniviewLabel.Text");
            this.newUniviewLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newUniviewLabel.TextAlign")));
            this.toolTip.SetToolTip(this.newUniviewLabel, resources.GetString("newUniviewLabel.ToolTip"));
            this.newUniviewLabel.Visible = ((bool)(resources.GetObject("newUniviewLabel.Visible")));
            // 
            // newPlanetariumLabel
            // 
            this.newPlanetariumLabel.AccessibleDescription = resources.GetString("newPlanetariumLabel.AccessibleDescription");
            this.newPlanetariumLabel.AccessibleName = resources.GetString("newPlanetariumLabel.AccessibleName");
            this.newPlanetariumLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newPlanetariumLabel.Anchor")));
            this.newPlanetariumLabel.AutoSize = ((bool)(resources.GetObject("newPlanetariumLabel.AutoSize")));
            this.newPlanetariumLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newPlanetariumLabel.Dock")));
            this.newPlanetariumLabel.Enabled = ((bool)(resources.GetObject("newPlanetariumLabel.Enabled")));
            this.newPlanetariumLabel.Font = ((System.Drawing.Font)(resources.GetObject("newPlanetariumLabel.Font")));
            this.newPlanetariumLabel.Image = ((System.Drawing.Image)(resources.GetObject("newPlanetariumLabel.Image")));
            this.newPlanetariumLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newPlanetariumLabel.ImageAlign")));
            this.newPlanetariumLabel.ImageIndex = ((int)(resources.GetObject("newPlanetariumLabel.ImageIndex")));
            this.newPlanetariumLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newPlanetariumLabel.ImeMode")));
            this.newPlanetariumLabel.Location = ((System.Drawing.Point)(resources.GetObject("newPlanetariumLabel.Location")));
            this.newPlanetariumLabel.Name = "newPlanetariumLabel";
            this.newPlanetariumLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newPlanetariumLabel.RightToLeft")));
            this.newPlanetariumLabel.Size = ((System.Drawing.Size)(resources.GetObject("newPlanetariumLabel.Size")));
            this.newPlanetariumLabel.TabIndex = ((int)(resources.GetObject("newPlanetariumLabel.TabIndex")));
            this.newPlanetariumLabel.Text = resources.GetString("newPlanetariumLabel.Text");
            this.newPlanetariumLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newPlanetariumLabel.TextAlign")));
            this.toolTip.SetToolTip(this.newPlanetariumLabel, resources.GetString("newPlanetariumLabel.ToolTip"));
            this.newPlanetariumLabel.Visible = ((bool)(resources.GetObject("newPlanetariumLabel.Visible")));
            // 
            // newPlanetariumPictureBox
            // 
            this.newPlanetariumPictureBox.AccessibleDescription = resources.GetString("newPlanetariumPictureBox.AccessibleDescription");
            this.newPlanetariumPictureBox.AccessibleName = resources.GetString("newPlanetariumPictureBox.AccessibleName");
            this.newPlanetariumPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newPlanetariumPictureBox.Anchor")));
            this.newPlanetariumPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newPlanetariumPictureBox.BackgroundImage")));
            this.newPlanetariumPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newPlanetariumPictureBox.Dock")));
            this.newPlanetariumPictureBox.Enabled = ((bool)(resources.GetObject("newPlanetariumPictureBox.Enabled")));
            this.newPlanetariumPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newPlanetariumPictureBox.Font")));
            this.newPlanetariumPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newPlanetariumPictureBox.Image")));
            this.newPlanetariumPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newPlanetariumPictureBox.ImeMode")));
            this.newPlanetariumPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newPlanetariumPictureBox.Location")));
            this.newPlanetariumPictureBox.Name = "newPlanetariumPictureBox";
            this.newPlanetariumPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newPlanetariumPictureBox.RightToLeft")));
            this.newPlanetariumPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newPlanetariumPictureBox.Size")));
            this.newPlanetariumPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newPlanetariumPictureBox.SizeMode")));
            this.newPlanetariumPictureBox.TabIndex = ((int)(resources.GetObject("newPlanetariumPictureBox.TabIndex")));
            this.newPlanetariumPictureBox.TabStop = false;
            this.newPlanetariumPictureBox.Text = resources.GetString("newPlanetariumPictureBox.Text");
            this.toolTip.SetToolTip(this.newPlanetariumPictureBox, resources.GetString("newPlanetariumPictureBox.ToolTip"));
            this.newPlanetariumPictureBox.Visible = ((bool)(resources.GetObject("newPlanetariumPictureBox.Visible")));
            this.newPlanetariumPictureBox.DoubleClick += new System.EventHandler(this.OnNewResourceDblClick);
            this.newPlanetariumPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewResourceMouseMove);
            // 
            // liveVideoResourcesPage
            // 
            this.liveVideoResourcesPage.AccessibleDescription = resources.GetString("liveVideoResourcesPage.AccessibleDescription");
            this.liveVideoResourcesPage.AccessibleName = resources.GetString("liveVideoResourcesPage.AccessibleName");
            this.liveVideoResourcesPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("liveVideoResourcesPage.Anchor")));
            this.liveVideoResourcesPage.AutoScroll = ((bool)(resources.GetObject("liveVideoResourcesPage.AutoScroll")));
            this.liveVideoResourcesPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("liveVideoResourcesPage.AutoScrollMargin")));
            this.liveVideoResourcesPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("liveVideoResourcesPage.AutoScrollMinSize")));
            this.liveVideoResourcesPage.BackColor = ((System.Drawing.Color)(resources.GetObject("liveVideoResourcesPage.BackColor")));
            this.liveVideoResourcesPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("liveVideoResourcesPage.BackgroundImage")));
            this.liveVideoResourcesPage.Controls.Add(this.liveVideoResourcesListBox);
            this.liveVideoResourcesPage.Controls.Add(this.panel1);
            this.liveVideoResourcesPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("liveVideoResourcesPage.Dock")));
            this.liveVideoResourcesPage.Enabled = ((bool)(resources.GetObject("liveVideoResourcesPage.Enabled")));
            this.liveVideoResourcesPage.Font = ((System.Drawing.Font)(resources.GetObject("liveVideoResourcesPage.Font")));
            this.liveVideoResourcesPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("liveVideoResourcesPage.ImeMode")));
            this.liveVideoResourcesPage.LargeDisableImageIndex = ((int)(resources.GetObject("liveVideoResourcesPage.LargeDisableImageIndex")));
            this.liveVideoResourcesPage.LargeHoverImageIndex = ((int)(resources.GetObject("liveVideoResourcesPage.LargeHoverImageIndex")));
            this.liveVideoResourcesPage.LargeImageIndex = ((int)(resources.GetObject("liveVideoResourcesPage.LargeImageIndex")));
            this.liveVideoResourcesPage.Location = ((System.Drawing.Point)(resources.GetObject("liveVideoResourcesPage.Location")));
            this.liveVideoResourcesPage.Name = "liveVideoResourcesPage";
            this.liveVideoResourcesPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("liveVideoResourcesPage.RightToLeft")));
            this.liveVideoResourcesPage.Size = ((System.Drawing.Size)(resources.GetObject("liveVideoResourcesPage.Size")));
            this.liveVideoResourcesPage.SmallDisableImageIndex = ((int)(resources.GetObject("liveVideoResourcesPage.SmallDisableImageIndex")));
            this.liveVideoResourcesPage.SmallHoverImageIndex = ((int)(resources.GetObject("liveVideoResourcesPage.SmallHoverImageIndex")));
            this.liveVideoResourcesPage.SmallImageIndex = ((int)(resources.GetObject("liveVideoResourcesPage.SmallImageIndex")));
            this.liveVideoResourcesPage.TabIndex = ((int)(resources.GetObject("liveVideoResourcesPage.TabIndex")));
            this.liveVideoResourcesPage.Text = resources.GetString("liveVideoResourcesPage.Text");
            this.toolTip.SetToolTip(this.liveVideoResourcesPage, resources.GetString("liveVideoResourcesPage.ToolTip"));
            this.liveVideoResourcesPage.ToolTipText = resources.GetString("liveVideoResourcesPage.ToolTipText");
            // 
            // liveVideoResourcesListBox
            // 
            this.liveVideoResourcesListBox.AccessibleDescription = resources.GetString("liveVideoResourcesListBox.AccessibleDescription");
            this.liveVideoResourcesListBox.AccessibleName = resources.GetString("liveVideoResourcesListBox.AccessibleName");
            this.liveVideoResourcesListBox.AllowDrop = true;
            this.liveVideoResourcesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("liveVideoResourcesListBox.Anchor")));
            this.liveVideoResourcesListBox.BackColor = System.Drawing.SystemColors.Window;
            this.liveVideoResourcesListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("liveVideoResourcesListBox.BackgroundImage")));
            this.liveVideoResourcesListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("liveVideoResourcesListBox.Dock")));
            this.liveVideoResourcesListBox.Enabled = ((bool)(resources.GetObject("liveVideoResourcesListBox.Enabled")));
            this.liveVideoResourcesListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
            this.liveVideoResourcesListBox.Font = ((System.Drawing.Font)(resources.GetObject("liveVideoResourcesListBox.Font")));
            this.liveVideoResourcesListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("liveVideoResourcesListBox.ImeMode")));
            this.liveVideoResourcesListBox.ItemHeight = 18;
            this.liveVideoResourcesListBox.Location = ((System.Drawing.Point)(resources.GetObject("liveVideoResourcesListBox.Location")));
            this.liveVideoResourcesListBox.Name = "liveVideoResourcesListBox";
            this.liveVideoResourcesListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("liveVideoResourcesListBox.RightToLeft")));
            this.liveVideoResourcesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.liveVideoResourcesListBox.Size = ((System.Drawing.Size)(resources.GetObject("liveVideoResourcesListBox.Size")));
            this.liveVideoResourcesListBox.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.liveVideoResourcesListBox.Styles = ((DataDynamics.SharpUI.Input.UiListBoxStyles)(resources.GetObject("liveVideoResourcesListBox.Styles")));
            this.liveVideoResourcesListBox.TabIndex = ((int)(resources.GetObject("liveVideoResourcesListBox.TabIndex")));
            this.liveVideoResourcesListBox.TabStop = false;
            this.toolTip.SetToolTip(this.liveVideoResourcesListBox, resources.GetString("liveVideoResourcesListBox.ToolTip"));
            this.liveVideoResourcesListBox.Value = -1;
            this.liveVideoResourcesListBox.Visible = ((bool)(resources.GetObject("liveVideoResourcesListBox.Visible")));
            this.liveVideoResourcesListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragOver);
            this.liveVideoResourcesListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragDrop);
            this.liveVideoResourcesListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseUp);
            this.liveVideoResourcesListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
            this.liveVideoResourcesListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnListBoxKeyUp);
            this.liveVideoResourcesListBox.SelectedIndexChanged += new System.EventHandler(this.OnListBoxSelectEventHandler);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = resources.GetString("panel1.AccessibleDescription");
            this.panel1.AccessibleName = resources.GetString("panel1.AccessibleName");
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panel1.Anchor")));
            this.panel1.AutoScroll = ((bool)(resources.GetObject("panel1.AutoScroll")));
            this.panel1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMargin")));
            this.panel1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panel1.AutoScrollMinSize")));
            this.panel1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel1.BackgroundImage")));
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.newLiveVideoLabel);
            this.panel1.Controls.Add(this.newLiveVideoPictureBox);
            this.panel1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panel1.Dock")));
            this.panel1.Enabled = ((bool)(resources.GetObject("panel1.Enabled")));
            this.panel1.Font = ((System.Drawing.Font)(resources.GetObject("panel1.Font")));
            this.panel1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panel1.ImeMode")));
            this.panel1.Location = ((System.Drawing.Point)(resources.GetObject("panel1.Location")));
            this.panel1.Name = "panel1";
            this.panel1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panel1.RightToLeft")));
            this.panel1.Size = ((System.Drawing.Size)(resources.GetObject("panel1.Size")));
            this.panel1.TabIndex = ((int)(resources.GetObject("panel1.TabIndex")));
            this.panel1.Text = resources.GetString("panel1.Text");
            this.toolTip.SetToolTip(this.panel1, resources.GetString("panel1.ToolTip"));
            this.panel1.Visible = ((bool)(resources.GetObject("panel1.Visible")));
            // 
            // newLiveVideoLabel
            // 
            this.newLiveVideoLabel.AccessibleDescription = resources.GetString("newLiveVideoLabel.AccessibleDescription");
            this.newLiveVideoLabel.AccessibleName = resources.GetString("newLiveVideoLabel.AccessibleName");
            this.newLiveVideoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newLiveVideoLabel.Anchor")));
            this.newLiveVideoLabel.AutoSize = ((bool)(resources.GetObject("newLiveVideoLabel.AutoSize")));
            this.newLiveVideoLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newLiveVideoLabel.Dock")));
            this.newLiveVideoLabel.Enabled = ((bool)(resources.GetObject("newLiveVideoLabel.Enabled")));
            this.newLiveVideoLabel.Font = ((System.Drawing.Font)(resources.GetObject("newLiveVideoLabel.Font")));
            this.newLiveVideoLabel.Image = ((System.Drawing.Image)(resources.GetObject("newLiveVideoLabel.Image")));
            this.newLiveVideoLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newLiveVideoLabel.ImageAlign")));
            this.newLiveVideoLabel.ImageIndex = ((int)(resources.GetObject("newLiveVideoLabel.ImageIndex")));
            this.newLiveVideoLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newLiveVideoLabel.ImeMode")));
            this.newLiveVideoLabel.Location = ((System.Drawing.Point)(resources.GetObject("newLiveVideoLabel.Location")));
            this.newLiveVideoLabel.Name = "newLiveVideoLabel";
            this.newLiveVideoLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newLiveVideoLabel.RightToLeft")));
            this.newLiveVideoLabel.Size = ((System.Drawing.Size)(resources.GetObject("newLiveVideoLabel.Size")));
            this.newLiveVideoLabel.TabIndex = ((int)(resources.GetObject("newLiveVideoLabel.TabIndex")));
            this.newLiveVideoLabel.Text = resources.GetString("newLiveVideoLabel.Text");
            this.newLiveVideoLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newLiveVideoLabel.TextAlign")));
            this.toolTip.SetToolTip(this.newLiveVideoLabel, resources.GetString("newLiveVideoLabel.ToolTip"));
            this.newLiveVideoLabel.Visible = ((bool)(resources.GetObject("newLiveVideoLabel.Visible")));
            // 
            // newLiveVideoPictureBox
            // 
            this.newLiveVideoPictureBox.AccessibleDescription = resources.GetString("newLiveVideoPictureBox.AccessibleDescription");
            this.newLiveVideoPictureBox.AccessibleName = resources.GetString("newLiveVideoPictureBox.AccessibleName");
            this.newLiveVideoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newLiveVideoPictureBox.Anchor")));
            this.newLiveVideoPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newLiveVideoPictureBox.BackgroundImage")));
            this.newLiveVideoPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newLiveVideoPictureBox.Dock")));
            this.newLiveVideoPictureBox.Enabled = ((bool)(resources.GetObject("newLiveVideoPictureBox.Enabled")));
            this.newLiveVideoPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newLiveVideoPictureBox.Font")));
            this.newLiveVideoPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newLiveVideoPictureBox.Image")));
            this.newLiveVideoPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newLiveVideoPictureBox.ImeMode")));
            this.newLiveVideoPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newLiveVideoPictureBox.Location")));
            this.newLiveVideoPictureBox.Name = "newLiveVideoPictureBox";
            this.newLiveVideoPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newLiveVideoPictureBox.RightToLeft")));
            this.newLiveVideoPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newLiveVideoPictureBox.Size")));
            this.newLiveVideoPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newLiveVideoPictureBox.SizeMode")));
            this.newLiveVideoPictureBox.TabIndex = ((int)(resources.GetObject("newLiveVideoPictureBox.TabIndex")));
            this.newLiveVideoPictureBox.TabStop = false;
            this.newLiveVideoPictureBox.Text = resources.GetString("newLiveVideoPictureBox.Text");
            this.toolTip.SetToolTip(this.newLiveVideoPictureBox, resources.GetString("newLiveVideoPictureBox.ToolTip"));
            this.newLiveVideoPictureBox.Visible = ((bool)(resources.GetObject("newLiveVideoPictureBox.Visible")));
            this.newLiveVideoPictureBox.DoubleClick += new System.EventHandler(this.OnNewResourceDblClick);
            this.newLiveVideoPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewResourceMouseMove);
            // 
            // externalResourcePage
            // 
            this.externalResourcePage.AccessibleDescription = resources.GetString("externalResourcePage.AccessibleDescription");
            this.externalResourcePage.AccessibleName = resources.GetString("externalResourcePage.AccessibleName");
            this.externalResourcePage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("externalResourcePage.Anchor")));
            this.externalResourcePage.AutoScroll = ((bool)(resources.GetObject("externalResourcePage.AutoScroll")));
            this.externalResourcePage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("externalResourcePage.AutoScrollMargin")));
            this.externalResourcePage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("externalResourcePage.AutoScrollMinSize")));
            this.externalResourcePage.BackColor = ((System.Drawing.Color)(resources.GetObject("externalResourcePage.BackColor")));
            this.externalResourcePage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("externalResourcePage.BackgroundImage")));
            this.externalResourcePage.Controls.Add(this.externalResourcesListBox);
            this.externalResourcePage.Controls.Add(this.newExternalPanel);
            this.externalResourcePage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("externalResourcePage.Dock")));
            this.externalResourcePage.Enabled = ((bool)(resources.GetObject("externalResourcePage.Enabled")));
            this.externalResourcePage.Font = ((System.Drawing.Font)(resources.GetObject("externalResourcePage.Font")));
            this.externalResourcePage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("externalResourcePage.ImeMode")));
            this.externalResourcePage.LargeDisableImageIndex = ((int)(resources.GetObject("externalResourcePage.LargeDisableImageIndex")));
            this.externalResourcePage.LargeHoverImageIndex = ((int)(resources.GetObject("externalResourcePage.LargeHoverImageIndex")));
            this.externalResourcePage.LargeImageIndex = ((int)(resources.GetObject("externalResourcePage.LargeImageIndex")));
            this.externalResourcePage.Location = ((System.Drawing.Point)(resources.GetObject("externalResourcePage.Location")));
            this.externalResourcePage.Name = "externalResourcePage";
            this.externalResourcePage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("externalResourcePage.RightToLeft")));
            this.externalResourcePage.Size = ((System.Drawing.Size)(resources.GetObject("externalResourcePage.Size")));
            this.externalResourcePage.SmallDisableImageIndex = ((int)(resources.GetObject("externalResourcePage.SmallDisableImageIndex")));
            this.externalResourcePage.SmallHoverImageIndex = ((int)(resources.GetObject("externalResourcePage.SmallHoverImageIndex")));
            this.externalResourcePage.SmallImageIndex = ((int)(resources.GetObject("externalResourcePage.SmallImageIndex")));
            this.externalResourcePage.TabIndex = ((int)(resources.GetObject("externalResourcePage.TabIndex")));
            this.externalResourcePage.Text = resources.GetString("externalResourcePage.Text");
            this.toolTip.SetToolTip(this.externalResourcePage, resources.GetString("externalResourcePage.ToolTip"));
            this.externalResourcePage.ToolTipText = resources.GetString("externalResourcePage.ToolTipText");
            // 
            // externalResourcesListBox
            // 
            this.externalResourcesListBox.AccessibleDescription = resources.GetString("externalResourcesListBox.AccessibleDescription");
            this.externalResourcesListBox.AccessibleName = resources.GetString("externalResourcesListBox.AccessibleName");
            this.externalResourcesListBox.AllowDrop = true;
            this.externalResourcesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("externalResourcesListBox.Anchor")));
            this.externalResourcesListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("externalResourcesListBox.BackgroundImage")));
            this.externalResourcesListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("externalResourcesListBox.Dock")));
            this.externalResourcesListBox.Enabled = ((bool)(resources.GetObject("externalResourcesListBox.Enabled")));
            this.externalResourcesListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
            this.externalResourcesListBox.Font = ((System.Drawing.Font)(resources.GetObject("externalResourcesListBox.Font")));
            this.externalResourcesListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("externalResourcesListBox.ImeMode")));
            this.externalResourcesListBox.ItemHeight = 18;
            this.externalResourcesListBox.Location = ((System.Drawing.Point)(resources.GetObject("externalResourcesListBox.Location")));
            this.externalResourcesListBox.Name = "externalResourcesListBox";
            this.externalResourcesListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("externalResourcesListBox.RightToLeft")));
            this.externalResourcesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.externalResourcesListBox.Size = ((System.Drawing.Size)(resources.GetObject("externalResourcesListBox.Size")));
            this.externalResourcesListBox.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.externalResourcesListBox.Styles = ((DataDynamics.SharpUI.Input.UiListBoxStyles)(resources.GetObject("externalResourcesListBox.Styles")));
            this.externalResourcesListBox.TabIndex = ((int)(resources.GetObject("externalResourcesListBox.TabIndex")));
            this.externalResourcesListBox.TabStop = false;
            this.toolTip.SetToolTip(this.externalResourcesListBox, resources.GetString("externalResourcesListBox.ToolTip"));
            this.externalResourcesListBox.Value = -1;
            this.externalResourcesListBox.Visible = ((bool)(resources.GetObject("externalResourcesListBox.Visible")));
            this.externalResourcesListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragOver);
            this.externalResourcesListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragDrop);
            this.externalResourcesListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseUp);
            this.externalResourcesListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
            this.externalResourcesListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnListBoxKeyUp);
            this.externalResourcesListBox.SelectedIndexChanged += new System.EventHandler(this.OnListBoxSelectEventHandler);
            // 
            // newExternalPanel
            // 
            this.newExternalPanel.AccessibleDescription = resources.GetString("newExternalPanel.AccessibleDescription");
            this.newExternalPanel.AccessibleName = resources.GetString("newExternalPanel.AccessibleName");
            this.newExternalPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newExternalPanel.Anchor")));
            this.newExternalPanel.AutoScroll = ((bool)(resources.GetObject("newExternalPanel.AutoScroll")));
            this.newExternalPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("newExternalPanel.AutoScrollMargin")));
            this.newExternalPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("newExternalPanel.AutoScrollMinSize")));
            this.newExternalPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newExternalPanel.BackgroundImage")));
            this.newExternalPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newExternalPanel.Controls.Add(this.newExternalLabel);
            this.newExternalPanel.Controls.Add(this.newExternalPictureBox);
            this.newExternalPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newExternalPanel.Dock")));
            this.newExternalPanel.Enabled = ((bool)(resources.GetObject("newExternalPanel.Enabled")));
            this.newExternalPanel.Font = ((System.Drawing.Font)(resources.GetObject("newExternalPanel.Font")));
            this.newExternalPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newExternalPanel.ImeMode")));
            this.newExternalPanel.Location = ((System.Drawing.Point)(resources.GetObject("newExternalPanel.Location")));
            this.newExternalPanel.Name = "newExternalPanel";
            this.newExternalPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newExternalPanel.RightToLeft")));
            this.newExternalPanel.Size = ((System.Drawing.Size)(resources.GetObject("newExternalPanel.Size")));
            this.newExternalPanel.TabIndex = ((int)(resources.GetObject("newExternalPanel.TabIndex")));
            this.newExternalPanel.Text = resources.GetString("newExternalPanel.Text");
            this.toolTip.SetToolTip(this.newExternalPanel, resources.GetString("newExternalPanel.ToolTip"));
            this.newExternalPanel.Visible = ((bool)(resources.GetObject("newExternalPanel.Visible")));
            // 
            // newExternalLabel
            // 
            this.newExternalLabel.AccessibleDescription = resources.GetString("newExternalLabel.AccessibleDescription");
            this.newExternalLabel.AccessibleName = resources.GetString("newExternalLabel.AccessibleName");
            this.newExternalLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newExternalLabel.Anchor")));
            this.newExternalLabel.AutoSize = ((bool)(resources.GetObject("newExternalLabel.AutoSize")));
            this.newExternalLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newExternalLabel.Dock")));
            this.newExternalLabel.Enabled = ((bool)(resources.GetObject("newExternalLabel.Enabled")));
            this.newExternalLabel.Font = ((System.Drawing.Font)(resources.GetObject("newExternalLabel.Font")));
            this.newExternalLabel.Image = ((System.Drawing.Image)(resources.GetObject("newExternalLabel.Image")));
            this.newExternalLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newExternalLabel.ImageAlign")));
            this.newExternalLabel.ImageIndex = ((int)(resources.GetObject("newExternalLabel.ImageIndex")));
            this.newExternalLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newExternalLabel.ImeMode")));
            this.newExternalLabel.Location = ((System.Drawing.Point)(resources.GetObject("newExternalLabel.Location")));
            this.newExternalLabel.Name = "newExternalLabel";
            this.newExternalLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newExternalLabel.RightToLeft")));
            this.newExternalLabel.Size = ((System.Drawing.Size)(resources.GetObject("newExternalLabel.Size")));
            this.newExternalLabel.TabIndex = ((int)(resources.GetObject("newExternalLabel.TabIndex")));
            this.newExternalLabel.Text = resources.GetString("newExternalLabel.Text");
            this.newExternalLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newExternalLabel.TextAlign")));
            this.toolTip.SetToolTip(this.newExternalLabel, resources.GetString("newExternalLabel.ToolTip"));
            this.newExternalLabel.Visible = ((bool)(resources.GetObject("newExternalLabel.Visible")));
            // 
            // newExternalPictureBox
            // 
            this.newExternalPictureBox.AccessibleDescription = resources.GetString("newExternalPictureBox.AccessibleDescription");
            this.newExternalPictureBox.AccessibleName = resources.GetString("newExternalPictureBox.AccessibleName");
            this.newExternalPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newExternalPictureBox.Anchor")));
            this.newExternalPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newExternalPictureBox.BackgroundImage")));
            this.newExternalPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newExternalPictureBox.Dock")));
            this.newExternalPictureBox.Enabled = ((bool)(resources.GetObject("newExternalPictureBox.Enabled")));
            this.newExternalPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newExternalPictureBox.Font")));
            this.newExternalPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newExternalPictureBox.Image")));
            this.newExternalPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newExternalPictureBox.ImeMode")));
            this.newExternalPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newExternalPictureBox.Location")));
            this.newExternalPictureBox.Name = "newExternalPictureBox";
            this.newExternalPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newExternalPictureBox.RightToLeft")));
            this.newExternalPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newExternalPictureBox.Size")));
            this.newExternalPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newExternalPictureBox.SizeMode")));
            this.newExternalPictureBox.TabIndex = ((int)(resources.GetObject("newExternalPictureBox.TabIndex")));
            this.newExternalPictureBox.TabStop = false;
            this.newExternalPictureBox.Text = resources.GetString("newExternalPictureBox.Text");
            this.toolTip.SetToolTip(this.newExternalPictureBox, resources.GetString("newExternalPictureBox.ToolTip"));
            this.newExternalPictureBox.Visible = ((bool)(resources.GetObject("newExternalPictureBox.Visible")));
            this.newExternalPictureBox.DoubleClick += new System.EventHandler(this.OnNewResourceDblClick);
            this.newExternalPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewResourceMouseMove);
            // 
            // previewPanel
            // 
            this.previewPanel.AccessibleDescription = resources.GetString("previewPanel.AccessibleDescription");
            this.previewPanel.AccessibleName = resources.GetString("previewPanel.AccessibleName");
            this.previewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("previewPanel.Anchor")));
            this.previewPanel.AutoScroll = ((bool)(resources.GetObject("previewPanel.AutoScroll")));
            this.previewPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("previewPanel.AutoScrollMargin")));
            this.previewPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("previewPanel.AutoScrollMinSize")));
            this.previewPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("previewPanel.BackgroundImage")));
            this.previewPanel.Controls.Add(this.previewControl);
            this.previewPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("previewPanel.Dock")));
            this.previewPanel.Enabled = ((bool)(resources.GetObject("previewPanel.Enabled")));
            this.previewPanel.Font = ((System.Drawing.Font)(resources.GetObject("previewPanel.Font")));
            this.previewPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("previewPanel.ImeMode")));
            this.previewPanel.Location = ((System.Drawing.Point)(resources.GetObject("previewPanel.Location")));
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("previewPanel.RightToLeft")));
            this.previewPanel.Size = ((System.Drawing.Size)(resources.GetObject("previewPanel.Size")));
            this.previewPanel.TabIndex = ((int)(resources.GetObject("previewPanel.TabIndex")));
            this.previewPanel.Text = resources.GetString("previewPanel.Text");
            this.toolTip.SetToolTip(this.previewPanel, resources.GetString("previewPanel.ToolTip"));
            this.previewPanel.Visible = ((bool)(resources.GetObject("previewPanel.Visible")));
            // 
            // previewControl
            // 
            this.previewControl.AccessibleDescription = resources.GetString("previewControl.AccessibleDescription");
            this.previewControl.AccessibleName = resources.GetString("previewControl.AccessibleName");
            this.previewControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("previewControl.Anchor")));
            this.previewControl.AutoScroll = ((bool)(resources.GetObject("previewControl.AutoScroll")));
            this.previewControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("previewControl.AutoScrollMargin")));
            this.previewControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("previewControl.AutoScrollMinSize")));
            this.previewControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("previewControl.BackgroundImage")));
            this.previewControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("previewControl.Dock")));
            this.previewControl.Enabled = ((bool)(resources.GetObject("previewControl.Enabled")));
            this.previewControl.Font = ((System.Drawing.Font)(resources.GetObject("previewControl.Font")));
            this.previewControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("previewControl.ImeMode")));
            this.previewControl.Location = ((System.Drawing.Point)(resources.GetObject("previewControl.Location")));
            this.previewControl.Name = "previewControl";
            this.previewControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("previewControl.RightToLeft")));
            this.previewControl.Size = ((System.Drawing.Size)(resources.GetObject("previewControl.Size")));
            this.previewControl.TabIndex = ((int)(resources.GetObject("previewControl.TabIndex")));
            this.previewControl.TabStop = false;
            this.toolTip.SetToolTip(this.previewControl, resources.GetString("previewControl.ToolTip"));
            this.previewControl.Visible = ((bool)(resources.GetObject("previewControl.Visible")));
            this.previewControl.StartTimeSet += new System.EventHandler(this.OnStartTimeSet);
            this.previewControl.EndTimeSet += new System.EventHandler(this.OnEndTimeSet);
            // 
            // propertiesPanel
            // 
            this.propertiesPanel.AccessibleDescription = resources.GetString("propertiesPanel.AccessibleDescription");
            this.propertiesPanel.AccessibleName = resources.GetString("propertiesPanel.AccessibleName");
            this.propertiesPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertiesPanel.Anchor")));
            this.propertiesPanel.AutoScroll = ((bool)(resources.GetObject("propertiesPanel.AutoScroll")));
            this.propertiesPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("propertiesPanel.AutoScrollMargin")));
            this.propertiesPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("propertiesPanel.AutoScrollMinSize")));
            this.propertiesPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertiesPanel.BackgroundImage")));
            this.propertiesPanel.Controls.Add(this.propertyGrid);
            this.propertiesPanel.Controls.Add(this.goToResourcePanel);
            this.propertiesPanel.Controls.Add(this.selectObjLabel);
            this.propertiesPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertiesPanel.Dock")));
            this.propertiesPanel.Enabled = ((bool)(resources.GetObject("propertiesPanel.Enabled")));
            this.propertiesPanel.Font = ((System.Drawing.Font)(resources.GetObject("propertiesPanel.Font")));
            this.propertiesPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertiesPanel.ImeMode")));
            this.propertiesPanel.Location = ((System.Drawing.Point)(resources.GetObject("propertiesPanel.Location")));
            this.propertiesPanel.Name = "propertiesPanel";
            this.propertiesPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertiesPanel.RightToLeft")));
            this.propertiesPanel.Size = ((System.Drawing.Size)(resources.GetObject("propertiesPanel.Size")));
            this.propertiesPanel.TabIndex = ((int)(resources.GetObject("propertiesPanel.TabIndex")));
            this.propertiesPanel.Text = resources.GetString("propertiesPanel.Text");
            this.toolTip.SetToolTip(this.propertiesPanel, resources.GetString("propertiesPanel.ToolTip"));
            this.propertiesPanel.Visible = ((bool)(resources.GetObject("propertiesPanel.Visible")));
            // 
            // propertyGrid
            // 
            this.propertyGrid.AccessibleDescription = resources.GetString("propertyGrid.AccessibleDescription");
            this.propertyGrid.AccessibleName = resources.GetString("propertyGrid.AccessibleName");
            this.propertyGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("propertyGrid.Anchor")));
            this.propertyGrid.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("propertyGrid.BackgroundImage")));
            this.propertyGrid.CommandsVisibleIfAvailable = true;
            this.propertyGrid.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("propertyGrid.Dock")));
            this.propertyGrid.Enabled = ((bool)(resources.GetObject("propertyGrid.Enabled")));
            this.propertyGrid.Font = ((System.Drawing.Font)(resources.GetObject("propertyGrid.Font")));
            this.propertyGrid.HelpVisible = ((bool)(resources.GetObject("propertyGrid.HelpVisible")));
            this.propertyGrid.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("propertyGrid.ImeMode")));
            this.propertyGrid.LargeButtons = false;
            this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
            this.propertyGrid.Location = ((System.Drawing.Point)(resources.GetObject("propertyGrid.Location")));
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGrid.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("propertyGrid.RightToLeft")));
            this.propertyGrid.Size = ((System.Drawing.Size)(resources.GetObject("propertyGrid.Size")));
            this.propertyGrid.TabIndex = ((int)(resources.GetObject("propertyGrid.TabIndex")));
            this.propertyGrid.TabStop = false;
            this.propertyGrid.Text = resources.GetString("propertyGrid.Text");
            this.toolTip.SetToolTip(this.propertyGrid, resources.GetString("propertyGrid.ToolTip"));
            this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
            this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
            this.propertyGrid.Visible = ((bool)(resources.GetObject("propertyGrid.Visible")));
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.OnPropertyGrid_PropertyValueChanged);
            this.propertyGrid.ReturnPressed += new System.EventHandler(this.OnPropertyGrid_ReturnPressed);
            // 
            // goToResourcePanel
            // 
            this.goToResourcePanel.AccessibleDescription = resources.GetString("goToResourcePanel.AccessibleDescription");
            this.goToResourcePanel.AccessibleName = resources.GetString("goToResourcePanel.AccessibleName");
            this.goToResourcePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("goToResourcePanel.Anchor")));
            this.goToResourcePanel.AutoScroll = ((bool)(resources.GetObject("goToResourcePanel.AutoScroll")));
            this.goToResourcePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("goToResourcePanel.AutoScrollMargin")));
        }
    }
}
