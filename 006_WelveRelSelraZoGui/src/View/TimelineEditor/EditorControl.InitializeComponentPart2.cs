/*
 * Continues designer setup for the resource tab pages, reading each property from the
 * EditorControl resource set, nesting list boxes and panels, and wiring handlers that several
 * controls share.
 */
using System;
using System.Resources;
using log4net;
using WelveRel.SelraZo.I18n;
using System.Drawing;
using Rectangle=System.Drawing.Rectangle;
using System.Windows.Forms;
using DataDynamics.SharpUI.Input;
using WelveRel.SelraZo.Communication;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;
using WelveRel.SelraZo.Gui.Model;

/// This namespace is part of the view.
namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Manages the structure of a timeline.
	/// </summary>
	public partial class EditorControl : System.Windows.Forms.UserControl {
		/// <summary>
		/// Each control field must already be constructed before this runs. A missing resource key
		/// makes GetObject return null, and unboxing that null to a value type such as Int32
		/// throws.
		/// </summary>
		private void InitializeComponentPart2() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditorControl));
			// 
			// newAudioLabel
			// 
			this.newAudioLabel.TabIndex = ((System.Int32)(resources.GetObject("newAudioLabel.TabIndex")));
			this.newAudioLabel.Text = resources.GetString("newAudioLabel.Text");
			this.newAudioLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newAudioLabel.TextAlign")));
			this.toolTip.SetToolTip(this.newAudioLabel, resources.GetString("newAudioLabel.ToolTip"));
			this.newAudioLabel.Visible = ((System.Boolean)(resources.GetObject("newAudioLabel.Visible")));
			// 
			// newAudioPictureBox
			// 
			this.newAudioPictureBox.AccessibleDescription = resources.GetString("newAudioPictureBox.AccessibleDescription");
			this.newAudioPictureBox.AccessibleName = resources.GetString("newAudioPictureBox.AccessibleName");
			this.newAudioPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newAudioPictureBox.Anchor")));
			this.newAudioPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newAudioPictureBox.BackgroundImage")));
			this.newAudioPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newAudioPictureBox.Dock")));
			this.newAudioPictureBox.Enabled = ((System.Boolean)(resources.GetObject("newAudioPictureBox.Enabled")));
			this.newAudioPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newAudioPictureBox.Font")));
			this.newAudioPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newAudioPictureBox.Image")));
			this.newAudioPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newAudioPictureBox.ImeMode")));
			this.newAudioPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newAudioPictureBox.Location")));
			this.newAudioPictureBox.Name = "newAudioPictureBox";
			this.newAudioPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newAudioPictureBox.RightToLeft")));
			this.newAudioPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newAudioPictureBox.Size")));
			this.newAudioPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newAudioPictureBox.SizeMode")));
			this.newAudioPictureBox.TabIndex = ((System.Int32)(resources.GetObject("newAudioPictureBox.TabIndex")));
			this.newAudioPictureBox.TabStop = false;
			this.newAudioPictureBox.Text = resources.GetString("newAudioPictureBox.Text");
			this.toolTip.SetToolTip(this.newAudioPictureBox, resources.GetString("newAudioPictureBox.ToolTip"));
			this.newAudioPictureBox.Visible = ((System.Boolean)(resources.GetObject("newAudioPictureBox.Visible")));
			this.newAudioPictureBox.DoubleClick += new System.EventHandler(this.OnNewResourceDblClick);
			this.newAudioPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewResourceMouseMove);
			// 
			// imageResourcesPage
			// 
			this.imageResourcesPage.AccessibleDescription = resources.GetString("imageResourcesPage.AccessibleDescription");
			this.imageResourcesPage.AccessibleName = resources.GetString("imageResourcesPage.AccessibleName");
			this.imageResourcesPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("imageResourcesPage.Anchor")));
			this.imageResourcesPage.AutoScroll = ((System.Boolean)(resources.GetObject("imageResourcesPage.AutoScroll")));
			this.imageResourcesPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("imageResourcesPage.AutoScrollMargin")));
			this.imageResourcesPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("imageResourcesPage.AutoScrollMinSize")));
			this.imageResourcesPage.BackColor = ((System.Drawing.Color)(resources.GetObject("imageResourcesPage.BackColor")));
			this.imageResourcesPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageResourcesPage.BackgroundImage")));
			this.imageResourcesPage.Controls.Add(this.imageResourcesListBox);
			this.imageResourcesPage.Controls.Add(this.newImagePanel);
			this.imageResourcesPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("imageResourcesPage.Dock")));
			this.imageResourcesPage.Enabled = ((System.Boolean)(resources.GetObject("imageResourcesPage.Enabled")));
			this.imageResourcesPage.Font = ((System.Drawing.Font)(resources.GetObject("imageResourcesPage.Font")));
			this.imageResourcesPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("imageResourcesPage.ImeMode")));
			this.imageResourcesPage.LargeDisableImageIndex = ((System.Int32)(resources.GetObject("imageResourcesPage.LargeDisableImageIndex")));
			this.imageResourcesPage.LargeHoverImageIndex = ((System.Int32)(resources.GetObject("imageResourcesPage.LargeHoverImageIndex")));
			this.imageResourcesPage.LargeImageIndex = ((System.Int32)(resources.GetObject("imageResourcesPage.LargeImageIndex")));
			this.imageResourcesPage.Location = ((System.Drawing.Point)(resources.GetObject("imageResourcesPage.Location")));
			this.imageResourcesPage.Name = "imageResourcesPage";
			this.imageResourcesPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("imageResourcesPage.RightToLeft")));
			this.imageResourcesPage.Size = ((System.Drawing.Size)(resources.GetObject("imageResourcesPage.Size")));
			this.imageResourcesPage.SmallDisableImageIndex = ((System.Int32)(resources.GetObject("imageResourcesPage.SmallDisableImageIndex")));
			this.imageResourcesPage.SmallHoverImageIndex = ((System.Int32)(resources.GetObject("imageResourcesPage.SmallHoverImageIndex")));
			this.imageResourcesPage.SmallImageIndex = ((System.Int32)(resources.GetObject("imageResourcesPage.SmallImageIndex")));
			this.imageResourcesPage.TabIndex = ((System.Int32)(resources.GetObject("imageResourcesPage.TabIndex")));
			this.imageResourcesPage.Text = resources.GetString("imageResourcesPage.Text");
			this.toolTip.SetToolTip(this.imageResourcesPage, resources.GetString("imageResourcesPage.ToolTip"));
			this.imageResourcesPage.ToolTipText = resources.GetString("imageResourcesPage.ToolTipText");
			// 
			// imageResourcesListBox
			// 
			this.imageResourcesListBox.AccessibleDescription = resources.GetString("imageResourcesListBox.AccessibleDescription");
			this.imageResourcesListBox.AccessibleName = resources.GetString("imageResourcesListBox.AccessibleName");
			this.imageResourcesListBox.AllowDrop = true;
			this.imageResourcesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("imageResourcesListBox.Anchor")));
			this.imageResourcesListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("imageResourcesListBox.BackgroundImage")));
			this.imageResourcesListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("imageResourcesListBox.Dock")));
			this.imageResourcesListBox.Enabled = ((System.Boolean)(resources.GetObject("imageResourcesListBox.Enabled")));
			this.imageResourcesListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Simplified;
			this.imageResourcesListBox.Font = ((System.Drawing.Font)(resources.GetObject("imageResourcesListBox.Font")));
			this.imageResourcesListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("imageResourcesListBox.ImeMode")));
			this.imageResourcesListBox.ItemHeight = 18;
			this.imageResourcesListBox.Location = ((System.Drawing.Point)(resources.GetObject("imageResourcesListBox.Location")));
			this.imageResourcesListBox.Name = "imageResourcesListBox";
			this.imageResourcesListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("imageResourcesListBox.RightToLeft")));
			this.imageResourcesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.imageResourcesListBox.Size = ((System.Drawing.Size)(resources.GetObject("imageResourcesListBox.Size")));
			this.imageResourcesListBox.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.imageResourcesListBox.Styles = ((DataDynamics.SharpUI.Input.UiListBoxStyles)(resources.GetObject("imageResourcesListBox.Styles")));
			this.imageResourcesListBox.TabIndex = ((System.Int32)(resources.GetObject("imageResourcesListBox.TabIndex")));
			this.imageResourcesListBox.TabStop = false;
			this.toolTip.SetToolTip(this.imageResourcesListBox, resources.GetString("imageResourcesListBox.ToolTip"));
			this.imageResourcesListBox.Value = -1;
			this.imageResourcesListBox.Visible = ((System.Boolean)(resources.GetObject("imageResourcesListBox.Visible")));
			this.imageResourcesListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragOver);
			this.imageResourcesListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragDrop);
			this.imageResourcesListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseUp);
			this.imageResourcesListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
			this.imageResourcesListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnListBoxKeyUp);
			this.imageResourcesListBox.SelectedIndexChanged += new EventHandler(this.OnListBoxSelectEventHandler);
			// 
			// newImagePanel
			// 
			this.newImagePanel.AccessibleDescription = resources.GetString("newImagePanel.AccessibleDescription");
			this.newImagePanel.AccessibleName = resources.GetString("newImagePanel.AccessibleName");
			this.newImagePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newImagePanel.Anchor")));
			this.newImagePanel.AutoScroll = ((System.Boolean)(resources.GetObject("newImagePanel.AutoScroll")));
			this.newImagePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("newImagePanel.AutoScrollMargin")));
			this.newImagePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("newImagePanel.AutoScrollMinSize")));
			this.newImagePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newImagePanel.BackgroundImage")));
			this.newImagePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.newImagePanel.Controls.Add(this.newImageLabel);
			this.newImagePanel.Controls.Add(this.newImagePictureBox);
			this.newImagePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newImagePanel.Dock")));
			this.newImagePanel.Enabled = ((System.Boolean)(resources.GetObject("newImagePanel.Enabled")));
			this.newImagePanel.Font = ((System.Drawing.Font)(resources.GetObject("newImagePanel.Font")));
			this.newImagePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newImagePanel.ImeMode")));
			this.newImagePanel.Location = ((System.Drawing.Point)(resources.GetObject("newImagePanel.Location")));
			this.newImagePanel.Name = "newImagePanel";
			this.newImagePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newImagePanel.RightToLeft")));
			this.newImagePanel.Size = ((System.Drawing.Size)(resources.GetObject("newImagePanel.Size")));
			this.newImagePanel.TabIndex = ((System.Int32)(resources.GetObject("newImagePanel.TabIndex")));
			this.newImagePanel.Text = resources.GetString("newImagePanel.Text");
			this.toolTip.SetToolTip(this.newImagePanel, resources.GetString("newImagePanel.ToolTip"));
			this.newImagePanel.Visible = ((System.Boolean)(resources.GetObject("newImagePanel.Visible")));
			// 
			// newImageLabel
			// 
			this.newImageLabel.AccessibleDescription = resources.GetString("newImageLabel.AccessibleDescription");
			this.newImageLabel.AccessibleName = resources.GetString("newImageLabel.AccessibleName");
			this.newImageLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newImageLabel.Anchor")));
			this.newImageLabel.AutoSize = ((System.Boolean)(resources.GetObject("newImageLabel.AutoSize")));
			this.newImageLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newImageLabel.Dock")));
			this.newImageLabel.Enabled = ((System.Boolean)(resources.GetObject("newImageLabel.Enabled")));
			this.newImageLabel.Font = ((System.Drawing.Font)(resources.GetObject("newImageLabel.Font")));
			this.newImageLabel.Image = ((System.Drawing.Image)(resources.GetObject("newImageLabel.Image")));
			this.newImageLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newImageLabel.ImageAlign")));
			this.newImageLabel.ImageIndex = ((System.Int32)(resources.GetObject("newImageLabel.ImageIndex")));
			this.newImageLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newImageLabel.ImeMode")));
			this.newImageLabel.Location = ((System.Drawing.Point)(resources.GetObject("newImageLabel.Location")));
			this.newImageLabel.Name = "newImageLabel";
			this.newImageLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newImageLabel.RightToLeft")));
			this.newImageLabel.Size = ((System.Drawing.Size)(resources.GetObject("newImageLabel.Size")));
			this.newImageLabel.TabIndex = ((System.Int32)(resources.GetObject("newImageLabel.TabIndex")));
			this.newImageLabel.Text = resources.GetString("newImageLabel.Text");
			this.newImageLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newImageLabel.TextAlign")));
			this.toolTip.SetToolTip(this.newImageLabel, resources.GetString("newImageLabel.ToolTip"));
			this.newImageLabel.Visible = ((System.Boolean)(resources.GetObject("newImageLabel.Visible")));
			// 
			// newImagePictureBox
			// 
			this.newImagePictureBox.AccessibleDescription = resources.GetString("newImagePictureBox.AccessibleDescription");
			this.newImagePictureBox.AccessibleName = resources.GetString("newImagePictureBox.AccessibleName");
			this.newImagePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newImagePictureBox.Anchor")));
			this.newImagePictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newImagePictureBox.BackgroundImage")));
			this.newImagePictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newImagePictureBox.Dock")));
			this.newImagePictureBox.Enabled = ((System.Boolean)(resources.GetObject("newImagePictureBox.Enabled")));
			this.newImagePictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newImagePictureBox.Font")));
			this.newImagePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newImagePictureBox.Image")));
			this.newImagePictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newImagePictureBox.ImeMode")));
			this.newImagePictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newImagePictureBox.Location")));
			this.newImagePictureBox.Name = "newImagePictureBox";
			this.newImagePictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newImagePictureBox.RightToLeft")));
			this.newImagePictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newImagePictureBox.Size")));
			this.newImagePictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newImagePictureBox.SizeMode")));
			this.newImagePictureBox.TabIndex = ((System.Int32)(resources.GetObject("newImagePictureBox.TabIndex")));
			this.newImagePictureBox.TabStop = false;
			this.newImagePictureBox.Text = resources.GetString("newImagePictureBox.Text");
			this.toolTip.SetToolTip(this.newImagePictureBox, resources.GetString("newImagePictureBox.ToolTip"));
			this.newImagePictureBox.Visible = ((System.Boolean)(resources.GetObject("newImagePictureBox.Visible")));
			this.newImagePictureBox.DoubleClick += new System.EventHandler(this.OnNewResourceDblClick);
			this.newImagePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewResourceMouseMove);
			// 
			// otherResourcesPage
			// 
			this.otherResourcesPage.AccessibleDescription = resources.GetString("otherResourcesPage.AccessibleDescription");
			this.otherResourcesPage.AccessibleName = resources.GetString("otherResourcesPage.AccessibleName");
			this.otherResourcesPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("otherResourcesPage.Anchor")));
			this.otherResourcesPage.AutoScroll = ((System.Boolean)(resources.GetObject("otherResourcesPage.AutoScroll")));
			this.otherResourcesPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("otherResourcesPage.AutoScrollMargin")));
			this.otherResourcesPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("otherResourcesPage.AutoScrollMinSize")));
			this.otherResourcesPage.BackColor = ((System.Drawing.Color)(resources.GetObject("otherResourcesPage.BackColor")));
			this.otherResourcesPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("otherResourcesPage.BackgroundImage")));
			this.otherResourcesPage.Controls.Add(this.newOtherResourcePanel);
			this.otherResourcesPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("otherResourcesPage.Dock")));
			this.otherResourcesPage.Enabled = ((System.Boolean)(resources.GetObject("otherResourcesPage.Enabled")));
			this.otherResourcesPage.Font = ((System.Drawing.Font)(resources.GetObject("otherResourcesPage.Font")));
			this.otherResourcesPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("otherResourcesPage.ImeMode")));
			this.otherResourcesPage.LargeDisableImageIndex = ((System.Int32)(resources.GetObject("otherResourcesPage.LargeDisableImageIndex")));
			this.otherResourcesPage.LargeHoverImageIndex = ((System.Int32)(resources.GetObject("otherResourcesPage.LargeHoverImageIndex")));
			this.otherResourcesPage.LargeImageIndex = ((System.Int32)(resources.GetObject("otherResourcesPage.LargeImageIndex")));
			this.otherResourcesPage.Location = ((System.Drawing.Point)(resources.GetObject("otherResourcesPage.Location")));
			this.otherResourcesPage.Name = "otherResourcesPage";
			this.otherResourcesPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("otherResourcesPage.RightToLeft")));
			this.otherResourcesPage.Size = ((System.Drawing.Size)(resources.GetObject("otherResourcesPage.Size")));
			this.otherResourcesPage.SmallDisableImageIndex = ((System.Int32)(resources.GetObject("otherResourcesPage.SmallDisableImageIndex")));
			this.otherResourcesPage.SmallHoverImageIndex = ((System.Int32)(resources.GetObject("otherResourcesPage.SmallHoverImageIndex")));
			this.otherResourcesPage.SmallImageIndex = ((System.Int32)(resources.GetObject("otherResourcesPage.SmallImageIndex")));
			this.otherResourcesPage.TabIndex = ((System.Int32)(resources.GetObject("otherResourcesPage.TabIndex")));
			this.otherResourcesPage.Text = resources.GetString("otherResourcesPage.Text");
			this.toolTip.SetToolTip(this.otherResourcesPage, resources.GetString("otherResourcesPage.ToolTip"));
			this.otherResourcesPage.ToolTipText = resources.GetString("otherResourcesPage.ToolTipText");
			// 
			// newOtherResourcePanel
			// 
			this.newOtherResourcePanel.AccessibleDescription = resources.GetString("newOtherResourcePanel.AccessibleDescription");
			this.newOtherResourcePanel.AccessibleName = resources.GetString("newOtherResourcePanel.AccessibleName");
			this.newOtherResourcePanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newOtherResourcePanel.Anchor")));
			this.newOtherResourcePanel.AutoScroll = ((System.Boolean)(resources.GetObject("newOtherResourcePanel.AutoScroll")));
			this.newOtherResourcePanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("newOtherResourcePanel.AutoScrollMargin")));
			this.newOtherResourcePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("newOtherResourcePanel.AutoScrollMinSize")));
			this.newOtherResourcePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newOtherResourcePanel.BackgroundImage")));
			this.newOtherResourcePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.newOtherResourcePanel.Controls.Add(this.newScaleLabel);
			this.newOtherResourcePanel.Controls.Add(this.newScalePictureBox);
			this.newOtherResourcePanel.Controls.Add(this.newCircleLabel);
			this.newOtherResourcePanel.Controls.Add(this.newCirclePictureBox);
			this.newOtherResourcePanel.Controls.Add(this.newGridLabel);
			this.newOtherResourcePanel.Controls.Add(this.newGridPictureBox);
			this.newOtherResourcePanel.Controls.Add(this.newLineSetLabel);
			this.newOtherResourcePanel.Controls.Add(this.newLineSetPictureBox);
			this.newOtherResourcePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newOtherResourcePanel.Dock")));
			this.newOtherResourcePanel.Enabled = ((System.Boolean)(resources.GetObject("newOtherResourcePanel.Enabled")));
			this.newOtherResourcePanel.Font = ((System.Drawing.Font)(resources.GetObject("newOtherResourcePanel.Font")));
			this.newOtherResourcePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newOtherResourcePanel.ImeMode")));
			this.newOtherResourcePanel.Location = ((System.Drawing.Point)(resources.GetObject("newOtherResourcePanel.Location")));
			this.newOtherResourcePanel.Name = "newOtherResourcePanel";
			this.newOtherResourcePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newOtherResourcePanel.RightToLeft")));
			this.newOtherResourcePanel.Size = ((System.Drawing.Size)(resources.GetObject("newOtherResourcePanel.Size")));
			this.newOtherResourcePanel.TabIndex = ((System.Int32)(resources.GetObject("newOtherResourcePanel.TabIndex")));
			this.newOtherResourcePanel.Text = resources.GetString("newOtherResourcePanel.Text");
			this.toolTip.SetToolTip(this.newOtherResourcePanel, resources.GetString("newOtherResourcePanel.ToolTip"));
			this.newOtherResourcePanel.Visible = ((System.Boolean)(resources.GetObject("newOtherResourcePanel.Visible")));
			// 
			// newScaleLabel
			// 
			this.newScaleLabel.AccessibleDescription = resources.GetString("newScaleLabel.AccessibleDescription");
			this.newScaleLabel.AccessibleName = resources.GetString("newScaleLabel.AccessibleName");
			this.newScaleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newScaleLabel.Anchor")));
			this.newScaleLabel.AutoSize = ((System.Boolean)(resources.GetObject("newScaleLabel.AutoSize")));
			this.newScaleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newScaleLabel.Dock")));
			this.newScaleLabel.Enabled = ((System.Boolean)(resources.GetObject("newScaleLabel.Enabled")));
			this.newScaleLabel.Font = ((System.Drawing.Font)(resources.GetObject("newScaleLabel.Font")));
			this.newScaleLabel.Image = ((System.Drawing.Image)(resources.GetObject("newScaleLabel.Image")));
			this.newScaleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newScaleLabel.ImageAlign")));
			this.newScaleLabel.ImageIndex = ((System.Int32)(resources.GetObject("newScaleLabel.ImageIndex")));
			this.newScaleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newScaleLabel.ImeMode")));
			this.newScaleLabel.Location = ((System.Drawing.Point)(resources.GetObject("newScaleLabel.Location")));
			this.newScaleLabel.Name = "newScaleLabel";
			this.newScaleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newScaleLabel.RightToLeft")));
			this.newScaleLabel.Size = ((System.Drawing.Size)(resources.GetObject("newScaleLabel.Size")));
			this.newScaleLabel.TabIndex = ((System.Int32)(resources.GetObject("newScaleLabel.TabIndex")));
			this.newScaleLabel.Text = resources.GetString("newScaleLabel.Text");
			this.newScaleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newScaleLabel.TextAlign")));
			this.toolTip.SetToolTip(this.newScaleLabel, resources.GetString("newScaleLabel.ToolTip"));
			this.newScaleLabel.Visible = ((System.Boolean)(resources.GetObject("newScaleLabel.Visible")));
			// 
			// newScalePictureBox
			// 
			this.newScalePictureBox.AccessibleDescription = resources.GetString("newScalePictureBox.AccessibleDescription");
			this.newScalePictureBox.AccessibleName = resources.GetString("newScalePictureBox.AccessibleName");
			this.newScalePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newScalePictureBox.Anchor")));
			this.newScalePictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newScalePictureBox.BackgroundImage")));
			this.newScalePictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newScalePictureBox.Dock")));
			this.newScalePictureBox.Enabled = ((System.Boolean)(resources.GetObject("newScalePictureBox.Enabled")));
			this.newScalePictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newScalePictureBox.Font")));
			this.newScalePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newScalePictureBox.Image")));
			this.newScalePictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newScalePictureBox.ImeMode")));
			this.newScalePictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newScalePictureBox.Location")));
			this.newScalePictureBox.Name = "newScalePictureBox";
			this.newScalePictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newScalePictureBox.RightToLeft")));
			this.newScalePictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newScalePictureBox.Size")));
			this.newScalePictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newScalePictureBox.SizeMode")));
			this.newScalePictureBox.TabIndex = ((System.Int32)(resources.GetObject("newScalePictureBox.TabIndex")));
			this.newScalePictureBox.TabStop = false;
			this.newScalePictureBox.Text = resources.GetString("newScalePictureBox.Text");
			this.toolTip.SetToolTip(this.newScalePictureBox, resources.GetString("newScalePictureBox.ToolTip"));
			this.newScalePictureBox.Visible = ((System.Boolean)(resources.GetObject("newScalePictureBox.Visible")));
			this.newScalePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewMediaObjectMouseMove);
			// 
			// newCircleLabel
			// 
			this.newCircleLabel.AccessibleDescription = resources.GetString("newCircleLabel.AccessibleDescription");
			this.newCircleLabel.AccessibleName = resources.GetString("newCircleLabel.AccessibleName");
			this.newCircleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newCircleLabel.Anchor")));
			this.newCircleLabel.AutoSize = ((System.Boolean)(resources.GetObject("newCircleLabel.AutoSize")));
			this.newCircleLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newCircleLabel.Dock")));
			this.newCircleLabel.Enabled = ((System.Boolean)(resources.GetObject("newCircleLabel.Enabled")));
			this.newCircleLabel.Font = ((System.Drawing.Font)(resources.GetObject("newCircleLabel.Font")));
			this.newCircleLabel.Image = ((System.Drawing.Image)(resources.GetObject("newCircleLabel.Image")));
			this.newCircleLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newCircleLabel.ImageAlign")));
			this.newCircleLabel.ImageIndex = ((System.Int32)(resources.GetObject("newCircleLabel.ImageIndex")));
			this.newCircleLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newCircleLabel.ImeMode")));
			this.newCircleLabel.Location = ((System.Drawing.Point)(resources.GetObject("newCircleLabel.Location")));
			this.newCircleLabel.Name = "newCircleLabel";
			this.newCircleLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newCircleLabel.RightToLeft")));
			this.newCircleLabel.Size = ((System.Drawing.Size)(resources.GetObject("newCircleLabel.Size")));
			this.newCircleLabel.TabIndex = ((System.Int32)(resources.GetObject("newCircleLabel.TabIndex")));
			this.newCircleLabel.Text = resources.GetString("newCircleLabel.Text");
			this.newCircleLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newCircleLabel.TextAlign")));
			this.toolTip.SetToolTip(this.newCircleLabel, resources.GetString("newCircleLabel.ToolTip"));
			this.newCircleLabel.Visible = ((System.Boolean)(resources.GetObject("newCircleLabel.Visible")));
			// 
			// newCirclePictureBox
			// 
			this.newCirclePictureBox.AccessibleDescription = resources.GetString("newCirclePictureBox.AccessibleDescription");
			this.newCirclePictureBox.AccessibleName = resources.GetString("newCirclePictureBox.AccessibleName");
			this.newCirclePictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newCirclePictureBox.Anchor")));
			this.newCirclePictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newCirclePictureBox.BackgroundImage")));
			this.newCirclePictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newCirclePictureBox.Dock")));
			this.newCirclePictureBox.Enabled = ((System.Boolean)(resources.GetObject("newCirclePictureBox.Enabled")));
			this.newCirclePictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newCirclePictureBox.Font")));
			this.newCirclePictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newCirclePictureBox.Image")));
			this.newCirclePictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newCirclePictureBox.ImeMode")));
			this.newCirclePictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newCirclePictureBox.Location")));
			this.newCirclePictureBox.Name = "newCirclePictureBox";
			this.newCirclePictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newCirclePictureBox.RightToLeft")));
			this.newCirclePictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newCirclePictureBox.Size")));
			this.newCirclePictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newCirclePictureBox.SizeMode")));
			this.newCirclePictureBox.TabIndex = ((System.Int32)(resources.GetObject("newCirclePictureBox.TabIndex")));
			this.newCirclePictureBox.TabStop = false;
			this.newCirclePictureBox.Text = resources.GetString("newCirclePictureBox.Text");
			this.toolTip.SetToolTip(this.newCirclePictureBox, resources.GetString("newCirclePictureBox.ToolTip"));
			this.newCirclePictureBox.Visible = ((System.Boolean)(resources.GetObject("newCirclePictureBox.Visible")));
			this.newCirclePictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewMediaObjectMouseMove);
			// 
			// newGridLabel
			// 
			this.newGridLabel.AccessibleDescription = resources.GetString("newGridLabel.AccessibleDescription");
			this.newGridLabel.AccessibleName = resources.GetString("newGridLabel.AccessibleName");
			this.newGridLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newGridLabel.Anchor")));
			this.newGridLabel.AutoSize = ((System.Boolean)(resources.GetObject("newGridLabel.AutoSize")));
			this.newGridLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newGridLabel.Dock")));
			this.newGridLabel.Enabled = ((System.Boolean)(resources.GetObject("newGridLabel.Enabled")));
			this.newGridLabel.Font = ((System.Drawing.Font)(resources.GetObject("newGridLabel.Font")));
			this.newGridLabel.Image = ((System.Drawing.Image)(resources.GetObject("newGridLabel.Image")));
			this.newGridLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newGridLabel.ImageAlign")));
			this.newGridLabel.ImageIndex = ((System.Int32)(resources.GetObject("newGridLabel.ImageIndex")));
			this.newGridLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newGridLabel.ImeMode")));
			this.newGridLabel.Location = ((System.Drawing.Point)(resources.GetObject("newGridLabel.Location")));
			this.newGridLabel.Name = "newGridLabel";
			this.newGridLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newGridLabel.RightToLeft")));
			this.newGridLabel.Size = ((System.Drawing.Size)(resources.GetObject("newGridLabel.Size")));
			this.newGridLabel.TabIndex = ((System.Int32)(resources.GetObject("newGridLabel.TabIndex")));
			this.newGridLabel.Text = resources.GetString("newGridLabel.Text");
			this.newGridLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newGridLabel.TextAlign")));
			this.toolTip.SetToolTip(this.newGridLabel, resources.GetString("newGridLabel.ToolTip"));
			this.newGridLabel.Visible = ((System.Boolean)(resources.GetObject("newGridLabel.Visible")));
			// 
			// newGridPictureBox
			// 
			this.newGridPictureBox.AccessibleDescription = resources.GetString("newGridPictureBox.AccessibleDescription");
			this.newGridPictureBox.AccessibleName = resources.GetString("newGridPictureBox.AccessibleName");
			this.newGridPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newGridPictureBox.Anchor")));
			this.newGridPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newGridPictureBox.BackgroundImage")));
			this.newGridPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newGridPictureBox.Dock")));
			this.newGridPictureBox.Enabled = ((System.Boolean)(resources.GetObject("newGridPictureBox.Enabled")));
			this.newGridPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newGridPictureBox.Font")));
			this.newGridPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newGridPictureBox.Image")));
			this.newGridPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newGridPictureBox.ImeMode")));
			this.newGridPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newGridPictureBox.Location")));
			this.newGridPictureBox.Name = "newGridPictureBox";
			this.newGridPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newGridPictureBox.RightToLeft")));
			this.newGridPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newGridPictureBox.Size")));
			this.newGridPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newGridPictureBox.SizeMode")));
			this.newGridPictureBox.TabIndex = ((System.Int32)(resources.GetObject("newGridPictureBox.TabIndex")));
			this.newGridPictureBox.TabStop = false;
			this.newGridPictureBox.Text = resources.GetString("newGridPictureBox.Text");
			this.toolTip.SetToolTip(this.newGridPictureBox, resources.GetString("newGridPictureBox.ToolTip"));
			this.newGridPictureBox.Visible = ((System.Boolean)(resources.GetObject("newGridPictureBox.Visible")));
			this.newGridPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewMediaObjectMouseMove);
			// 
			// newLineSetLabel
			// 
			this.newLineSetLabel.AccessibleDescription = resources.GetString("newLineSetLabel.AccessibleDescription");
			this.newLineSetLabel.AccessibleName = resources.GetString("newLineSetLabel.AccessibleName");
			this.newLineSetLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newLineSetLabel.Anchor")));
			this.newLineSetLabel.AutoSize = ((System.Boolean)(resources.GetObject("newLineSetLabel.AutoSize")));
			this.newLineSetLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newLineSetLabel.Dock")));
			this.newLineSetLabel.Enabled = ((System.Boolean)(resources.GetObject("newLineSetLabel.Enabled")));
			this.newLineSetLabel.Font = ((System.Drawing.Font)(resources.GetObject("newLineSetLabel.Font")));
			this.newLineSetLabel.Image = ((System.Drawing.Image)(resources.GetObject("newLineSetLabel.Image")));
			this.newLineSetLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newLineSetLabel.ImageAlign")));
			this.newLineSetLabel.ImageIndex = ((System.Int32)(resources.GetObject("newLineSetLabel.ImageIndex")));
			this.newLineSetLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newLineSetLabel.ImeMode")));
			this.newLineSetLabel.Location = ((System.Drawing.Point)(resources.GetObject("newLineSetLabel.Location")));
			this.newLineSetLabel.Name = "newLineSetLabel";
			this.newLineSetLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newLineSetLabel.RightToLeft")));
			this.newLineSetLabel.Size = ((System.Drawing.Size)(resources.GetObject("newLineSetLabel.Size")));
			this.newLineSetLabel.TabIndex = ((System.Int32)(resources.GetObject("newLineSetLabel.TabIndex")));
			this.newLineSetLabel.Text = resources.GetString("newLineSetLabel.Text");
			this.newLineSetLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newLineSetLabel.TextAlign")));
			this.toolTip.SetToolTip(this.newLineSetLabel, resources.GetString("newLineSetLabel.ToolTip"));
			this.newLineSetLabel.Visible = ((System.Boolean)(resources.GetObject("newLineSetLabel.Visible")));
			// 
			// newLineSetPictureBox
			// 
			this.newLineSetPictureBox.AccessibleDescription = resources.GetString("newLineSetPictureBox.AccessibleDescription");
			this.newLineSetPictureBox.AccessibleName = resources.GetString("newLineSetPictureBox.AccessibleName");
			this.newLineSetPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newLineSetPictureBox.Anchor")));
			this.newLineSetPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newLineSetPictureBox.BackgroundImage")));
			this.newLineSetPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newLineSetPictureBox.Dock")));
			this.newLineSetPictureBox.Enabled = ((System.Boolean)(resources.GetObject("newLineSetPictureBox.Enabled")));
			this.newLineSetPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newLineSetPictureBox.Font")));
			this.newLineSetPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newLineSetPictureBox.Image")));
			this.newLineSetPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newLineSetPictureBox.ImeMode")));
			this.newLineSetPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newLineSetPictureBox.Location")));
			this.newLineSetPictureBox.Name = "newLineSetPictureBox";
			this.newLineSetPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newLineSetPictureBox.RightToLeft")));
			this.newLineSetPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newLineSetPictureBox.Size")));
			this.newLineSetPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newLineSetPictureBox.SizeMode")));
			this.newLineSetPictureBox.TabIndex = ((System.Int32)(resources.GetObject("newLineSetPictureBox.TabIndex")));
			this.newLineSetPictureBox.TabStop = false;
			this.newLineSetPictureBox.Text = resources.GetString("newLineSetPictureBox.Text");
			this.toolTip.SetToolTip(this.newLineSetPictureBox, resources.GetString("newLineSetPictureBox.ToolTip"));
			this.newLineSetPictureBox.Visible = ((System.Boolean)(resources.GetObject("newLineSetPictureBox.Visible")));
			this.newLineSetPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewMediaObjectMouseMove);
			// 
			// fontResourcesPage
			// 
			this.fontResourcesPage.AccessibleDescription = resources.GetString("fontResourcesPage.AccessibleDescription");
			this.fontResourcesPage.AccessibleName = resources.GetString("fontResourcesPage.AccessibleName");
			this.fontResourcesPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fontResourcesPage.Anchor")));
			this.fontResourcesPage.AutoScroll = ((System.Boolean)(resources.GetObject("fontResourcesPage.AutoScroll")));
			this.fontResourcesPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("fontResourcesPage.AutoScrollMargin")));
			this.fontResourcesPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("fontResourcesPage.AutoScrollMinSize")));
			this.fontResourcesPage.BackColor = ((System.Drawing.Color)(resources.GetObject("fontResourcesPage.BackColor")));
			this.fontResourcesPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fontResourcesPage.BackgroundImage")));
			this.fontResourcesPage.Controls.Add(this.fontResourcesListBox);
			this.fontResourcesPage.Controls.Add(this.newFontPanel);
			this.fontResourcesPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fontResourcesPage.Dock")));
			this.fontResourcesPage.Enabled = ((System.Boolean)(resources.GetObject("fontResourcesPage.Enabled")));
			this.fontResourcesPage.Font = ((System.Drawing.Font)(resources.GetObject("fontResourcesPage.Font")));
			this.fontResourcesPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fontResourcesPage.ImeMode")));
			this.fontResourcesPage.LargeDisableImageIndex = ((System.Int32)(resources.GetObject("fontResourcesPage.LargeDisableImageIndex")));
			this.fontResourcesPage.LargeHoverImageIndex = ((System.Int32)(resources.GetObject("fontResourcesPage.LargeHoverImageIndex")));
			this.fontResourcesPage.LargeImageIndex = ((System.Int32)(resources.GetObject("fontResourcesPage.LargeImageIndex")));
			this.fontResourcesPage.Location = ((System.Drawing.Point)(resources.GetObject("fontResourcesPage.Location")));
			this.fontResourcesPage.Name = "fontResourcesPage";
			this.fontResourcesPage.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fontResourcesPage.RightToLeft")));
			this.fontResourcesPage.Size = ((System.Drawing.Size)(resources.GetObject("fontResourcesPage.Size")));
			this.fontResourcesPage.SmallDisableImageIndex = ((System.Int32)(resources.GetObject("fontResourcesPage.SmallDisableImageIndex")));
			this.fontResourcesPage.SmallHoverImageIndex = ((System.Int32)(resources.GetObject("fontResourcesPage.SmallHoverImageIndex")));
			this.fontResourcesPage.SmallImageIndex = ((System.Int32)(resources.GetObject("fontResourcesPage.SmallImageIndex")));
			this.fontResourcesPage.TabIndex = ((System.Int32)(resources.GetObject("fontResourcesPage.TabIndex")));
			this.fontResourcesPage.Text = resources.GetString("fontResourcesPage.Text");
			this.toolTip.SetToolTip(this.fontResourcesPage, resources.GetString("fontResourcesPage.ToolTip"));
			this.fontResourcesPage.ToolTipText = resources.GetString("fontResourcesPage.ToolTipText");
			// 
			// fontResourcesListBox
			// 
			this.fontResourcesListBox.AccessibleDescription = resources.GetString("fontResourcesListBox.AccessibleDescription");
			this.fontResourcesListBox.AccessibleName = resources.GetString("fontResourcesListBox.AccessibleName");
			this.fontResourcesListBox.AllowDrop = true;
			this.fontResourcesListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("fontResourcesListBox.Anchor")));
			this.fontResourcesListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("fontResourcesListBox.BackgroundImage")));
			this.fontResourcesListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("fontResourcesListBox.Dock")));
			this.fontResourcesListBox.Enabled = ((System.Boolean)(resources.GetObject("fontResourcesListBox.Enabled")));
			this.fontResourcesListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Simplified;
			this.fontResourcesListBox.Font = ((System.Drawing.Font)(resources.GetObject("fontResourcesListBox.Font")));
			this.fontResourcesListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("fontResourcesListBox.ImeMode")));
			this.fontResourcesListBox.ItemHeight = 18;
			this.fontResourcesListBox.Location = ((System.Drawing.Point)(resources.GetObject("fontResourcesListBox.Location")));
			this.fontResourcesListBox.Name = "fontResourcesListBox";
			this.fontResourcesListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("fontResourcesListBox.RightToLeft")));
			this.fontResourcesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.fontResourcesListBox.Size = ((System.Drawing.Size)(resources.GetObject("fontResourcesListBox.Size")));
			this.fontResourcesListBox.SortOrder = System.Windows.Forms.SortOrder.Ascending;
			this.fontResourcesListBox.Styles = ((DataDynamics.SharpUI.Input.UiListBoxStyles)(resources.GetObject("fontResourcesListBox.Styles")));
			this.fontResourcesListBox.TabIndex = ((System.Int32)(resources.GetObject("fontResourcesListBox.TabIndex")));
			this.fontResourcesListBox.TabStop = false;
			this.toolTip.SetToolTip(this.fontResourcesListBox, resources.GetString("fontResourcesListBox.ToolTip"));
			this.fontResourcesListBox.Value = -1;
			this.fontResourcesListBox.Visible = ((System.Boolean)(resources.GetObject("fontResourcesListBox.Visible")));
			this.fontResourcesListBox.DragOver += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragOver);
			this.fontResourcesListBox.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnListBoxDragDrop);
			this.fontResourcesListBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseUp);
			this.fontResourcesListBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnListBoxMouseMove);
			this.fontResourcesListBox.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnListBoxKeyUp);
			this.fontResourcesListBox.SelectedIndexChanged += new EventHandler(this.OnListBoxSelectEventHandler);
			// 
			// newFontPanel
			// 
			this.newFontPanel.AccessibleDescription = resources.GetString("newFontPanel.AccessibleDescription");
			this.newFontPanel.AccessibleName = resources.GetString("newFontPanel.AccessibleName");
			this.newFontPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newFontPanel.Anchor")));
			this.newFontPanel.AutoScroll = ((System.Boolean)(resources.GetObject("newFontPanel.AutoScroll")));
			this.newFontPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("newFontPanel.AutoScrollMargin")));
			this.newFontPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("newFontPanel.AutoScrollMinSize")));
			this.newFontPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newFontPanel.BackgroundImage")));
			this.newFontPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.newFontPanel.Controls.Add(this.newTextLabel);
			this.newFontPanel.Controls.Add(this.newTextPictureBox);
			this.newFontPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newFontPanel.Dock")));
			this.newFontPanel.Enabled = ((System.Boolean)(resources.GetObject("newFontPanel.Enabled")));
			this.newFontPanel.Font = ((System.Drawing.Font)(resources.GetObject("newFontPanel.Font")));
			this.newFontPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newFontPanel.ImeMode")));
			this.newFontPanel.Location = ((System.Drawing.Point)(resources.GetObject("newFontPanel.Location")));
			this.newFontPanel.Name = "newFontPanel";
			this.newFontPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newFontPanel.RightToLeft")));
			this.newFontPanel.Size = ((System.Drawing.Size)(resources.GetObject("newFontPanel.Size")));
			this.newFontPanel.TabIndex = ((System.Int32)(resources.GetObject("newFontPanel.TabIndex")));
			this.newFontPanel.Text = resources.GetString("newFontPanel.Text");
			this.toolTip.SetToolTip(this.newFontPanel, resources.GetString("newFontPanel.ToolTip"));
			this.newFontPanel.Visible = ((System.Boolean)(resources.GetObject("newFontPanel.Visible")));
			// 
			// newTextLabel
			// 
			this.newTextLabel.AccessibleDescription = resources.GetString("newTextLabel.AccessibleDescription");
			this.newTextLabel.AccessibleName = resources.GetString("newTextLabel.AccessibleName");
			this.newTextLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newTextLabel.Anchor")));
			this.newTextLabel.AutoSize = ((System.Boolean)(resources.GetObject("newTextLabel.AutoSize")));
			this.newTextLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newTextLabel.Dock")));
			this.newTextLabel.Enabled = ((System.Boolean)(resources.GetObject("newTextLabel.Enabled")));
			this.newTextLabel.Font = ((System.Drawing.Font)(resources.GetObject("newTextLabel.Font")));
			this.newTextLabel.Image = ((System.Drawing.Image)(resources.GetObject("newTextLabel.Image")));
			this.newTextLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newTextLabel.ImageAlign")));
			this.newTextLabel.ImageIndex = ((System.Int32)(resources.GetObject("newTextLabel.ImageIndex")));
			this.newTextLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newTextLabel.ImeMode")));
			this.newTextLabel.Location = ((System.Drawing.Point)(resources.GetObject("newTextLabel.Location")));
			this.newTextLabel.Name = "newTextLabel";
			this.newTextLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newTextLabel.RightToLeft")));
			this.newTextLabel.Size = ((System.Drawing.Size)(resources.GetObject("newTextLabel.Size")));
			this.newTextLabel.TabIndex = ((System.Int32)(resources.GetObject("newTextLabel.TabIndex")));
			this.newTextLabel.Text = resources.GetString("newTextLabel.Text");
			this.newTextLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("newTextLabel.TextAlign")));
			this.toolTip.SetToolTip(this.newTextLabel, resources.GetString("newTextLabel.ToolTip"));
			this.newTextLabel.Visible = ((System.Boolean)(resources.GetObject("newTextLabel.Visible")));
			// 
			// newTextPictureBox
			// 
			this.newTextPictureBox.AccessibleDescription = resources.GetString("newTextPictureBox.AccessibleDescription");
			this.newTextPictureBox.AccessibleName = resources.GetString("newTextPictureBox.AccessibleName");
			this.newTextPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("newTextPictureBox.Anchor")));
			this.newTextPictureBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("newTextPictureBox.BackgroundImage")));
			this.newTextPictureBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("newTextPictureBox.Dock")));
			this.newTextPictureBox.Enabled = ((System.Boolean)(resources.GetObject("newTextPictureBox.Enabled")));
			this.newTextPictureBox.Font = ((System.Drawing.Font)(resources.GetObject("newTextPictureBox.Font")));
			this.newTextPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("newTextPictureBox.Image")));
			this.newTextPictureBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("newTextPictureBox.ImeMode")));
			this.newTextPictureBox.Location = ((System.Drawing.Point)(resources.GetObject("newTextPictureBox.Location")));
			this.newTextPictureBox.Name = "newTextPictureBox";
			this.newTextPictureBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("newTextPictureBox.RightToLeft")));
			this.newTextPictureBox.Size = ((System.Drawing.Size)(resources.GetObject("newTextPictureBox.Size")));
			this.newTextPictureBox.SizeMode = ((System.Windows.Forms.PictureBoxSizeMode)(resources.GetObject("newTextPictureBox.SizeMode")));
			this.newTextPictureBox.TabIndex = ((System.Int32)(resources.GetObject("newTextPictureBox.TabIndex")));
			this.newTextPictureBox.TabStop = false;
			this.newTextPictureBox.Text = resources.GetString("newTextPictureBox.Text");
			this.toolTip.SetToolTip(this.newTextPictureBox, resources.GetString("newTextPictureBox.ToolTip"));
			this.newTextPictureBox.Visible = ((System.Boolean)(resources.GetObject("newTextPictureBox.Visible")));
			this.newTextPictureBox.DoubleClick += new System.EventHandler(this.OnNewResourceDblClick);
			this.newTextPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnNewResourceMouseMove);
			// 
			// planetariumResourcesPage
			// 
			this.planetariumResourcesPage.AccessibleDescription = resources.GetString("planetariumResourcesPage.AccessibleDescription");
			this.planetariumResourcesPage.AccessibleName = resources.GetString("planetariumResourcesPage.AccessibleName");
			this.planetariumResourcesPage.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("planetariumResourcesPage.Anchor")));
			this.planetariumResourcesPage.AutoScroll = ((System.Boolean)(resources.GetObject("planetariumResourcesPage.AutoScroll")));
			this.planetariumResourcesPage.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("planetariumResourcesPage.AutoScrollMargin")));
			this.planetariumResourcesPage.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("planetariumResourcesPage.AutoScrollMinSize")));
			this.planetariumResourcesPage.BackColor = ((System.Drawing.Color)(resources.GetObject("planetariumResourcesPage.BackColor")));
			this.planetariumResourcesPage.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("planetariumResourcesPage.BackgroundImage")));
			this.planetariumResourcesPage.Controls.Add(this.planetariumResourcesListBox);
			this.planetariumResourcesPage.Controls.Add(this.newPlanetariumPanel);
			this.planetariumResourcesPage.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("planetariumResourcesPage.Dock")));
			this.planetariumResourcesPage.Enabled = ((System.Boolean)(resources.GetObject("planetariumResourcesPage.Enabled")));
			this.planetariumResourcesPage.Font = ((System.Drawing.Font)(resources.GetObject("planetariumResourcesPage.Font")));
			this.planetariumResourcesPage.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("planetariumResourcesPage.ImeMode")));
			this.planetariumResourcesPage.LargeDisableImageIndex = ((System.Int32)(resources.GetObject("planetariumResourcesPage.LargeDisableImageIndex")));
		}
	}
}
