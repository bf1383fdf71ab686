namespace WelveRel.SelraZo.Gui.View.TimelineEditor {
	using System;
	using System.Windows.Forms;

	public partial class EditorControl : System.Windows.Forms.UserControl {
		private void InitializeComponentPart4() {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(EditorControl));
            this.goToResourcePanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("goToResourcePanel.AutoScrollMinSize")));
            this.goToResourcePanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("goToResourcePanel.BackgroundImage")));
            this.goToResourcePanel.Controls.Add(this.goToResourceButton);
            this.goToResourcePanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("goToResourcePanel.Dock")));
            this.goToResourcePanel.Enabled = ((bool)(resources.GetObject("goToResourcePanel.Enabled")));
            this.goToResourcePanel.Font = ((System.Drawing.Font)(resources.GetObject("goToResourcePanel.Font")));
            this.goToResourcePanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("goToResourcePanel.ImeMode")));
            this.goToResourcePanel.Location = ((System.Drawing.Point)(resources.GetObject("goToResourcePanel.Location")));
            this.goToResourcePanel.Name = "goToResourcePanel";
            this.goToResourcePanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("goToResourcePanel.RightToLeft")));
            this.goToResourcePanel.Size = ((System.Drawing.Size)(resources.GetObject("goToResourcePanel.Size")));
            this.goToResourcePanel.TabIndex = ((int)(resources.GetObject("goToResourcePanel.TabIndex")));
            this.goToResourcePanel.Text = resources.GetString("goToResourcePanel.Text");
            this.toolTip.SetToolTip(this.goToResourcePanel, resources.GetString("goToResourcePanel.ToolTip"));
            this.goToResourcePanel.Visible = ((bool)(resources.GetObject("goToResourcePanel.Visible")));
            // 
            // goToResourceButton
            // 
            this.goToResourceButton.AccessibleDescription = resources.GetString("goToResourceButton.AccessibleDescription");
            this.goToResourceButton.AccessibleName = resources.GetString("goToResourceButton.AccessibleName");
            this.goToResourceButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("goToResourceButton.Anchor")));
            this.goToResourceButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("goToResourceButton.Dock")));
            this.goToResourceButton.Enabled = ((bool)(resources.GetObject("goToResourceButton.Enabled")));
            this.goToResourceButton.FlatStyle = ((DataDynamics.Shared.UiFlatStyle)(1));
            this.goToResourceButton.Font = ((System.Drawing.Font)(resources.GetObject("goToResourceButton.Font")));
            this.goToResourceButton.Image = ((System.Drawing.Image)(resources.GetObject("goToResourceButton.Image")));
            this.goToResourceButton.ImageAlign = ((DataDynamics.Shared.ImageAlignment)(4));
            this.goToResourceButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("goToResourceButton.ImeMode")));
            this.goToResourceButton.Location = ((System.Drawing.Point)(resources.GetObject("goToResourceButton.Location")));
            this.goToResourceButton.Name = "goToResourceButton";
            this.goToResourceButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("goToResourceButton.RightToLeft")));
            this.goToResourceButton.Size = ((System.Drawing.Size)(resources.GetObject("goToResourceButton.Size")));
            this.goToResourceButton.Styles = ((DataDynamics.SharpUI.Input.UiSimpleControlStyles)(resources.GetObject("goToResourceButton.Styles")));
            this.goToResourceButton.TabIndex = ((int)(resources.GetObject("goToResourceButton.TabIndex")));
            this.goToResourceButton.TabStop = false;
            this.goToResourceButton.Text = resources.GetString("goToResourceButton.Text");
            this.goToResourceButton.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.goToResourceButton, resources.GetString("goToResourceButton.ToolTip"));
            this.goToResourceButton.Visible = ((bool)(resources.GetObject("goToResourceButton.Visible")));
            this.goToResourceButton.Click += new System.EventHandler(this.OnGoToResourceClicked);
            // 
            // selectObjLabel
            // 
            this.selectObjLabel.AccessibleDescription = resources.GetString("selectObjLabel.AccessibleDescription");
            this.selectObjLabel.AccessibleName = resources.GetString("selectObjLabel.AccessibleName");
            this.selectObjLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("selectObjLabel.Anchor")));
            this.selectObjLabel.AutoSize = ((bool)(resources.GetObject("selectObjLabel.AutoSize")));
            this.selectObjLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("selectObjLabel.Dock")));
            this.selectObjLabel.Enabled = ((bool)(resources.GetObject("selectObjLabel.Enabled")));
            this.selectObjLabel.Font = ((System.Drawing.Font)(resources.GetObject("selectObjLabel.Font")));
            this.selectObjLabel.Image = ((System.Drawing.Image)(resources.GetObject("selectObjLabel.Image")));
            this.selectObjLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("selectObjLabel.ImageAlign")));
            this.selectObjLabel.ImageIndex = ((int)(resources.GetObject("selectObjLabel.ImageIndex")));
            this.selectObjLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("selectObjLabel.ImeMode")));
            this.selectObjLabel.Location = ((System.Drawing.Point)(resources.GetObject("selectObjLabel.Location")));
            this.selectObjLabel.Name = "selectObjLabel";
            this.selectObjLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("selectObjLabel.RightToLeft")));
            this.selectObjLabel.Size = ((System.Drawing.Size)(resources.GetObject("selectObjLabel.Size")));
            this.selectObjLabel.TabIndex = ((int)(resources.GetObject("selectObjLabel.TabIndex")));
            this.selectObjLabel.Text = resources.GetString("selectObjLabel.Text");
            this.selectObjLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("selectObjLabel.TextAlign")));
            this.toolTip.SetToolTip(this.selectObjLabel, resources.GetString("selectObjLabel.ToolTip"));
            this.selectObjLabel.Visible = ((bool)(resources.GetObject("selectObjLabel.Visible")));
            // 
            // toolbarManager
            // 
            this.toolbarManager.ActiveToolWindow = this.propertiesToolWindow;
            this.toolbarManager.AdaptiveMenus = ((bool)(resources.GetObject("toolbarManager.AdaptiveMenus")));
            this.toolbarManager.AdaptiveUIThreshold = ((int)(resources.GetObject("toolbarManager.AdaptiveUIThreshold")));
            this.toolbarManager.AllowAutoHide = ((bool)(resources.GetObject("toolbarManager.AllowAutoHide")));
            this.toolbarManager.AllowCustomize = ((bool)(resources.GetObject("toolbarManager.AllowCustomize")));
            this.toolbarManager.AllowExpandCollapse = ((bool)(resources.GetObject("toolbarManager.AllowExpandCollapse")));
            this.toolbarManager.BackColor = ((System.Drawing.Color)(resources.GetObject("toolbarManager.BackColor")));
            this.toolbarManager.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("toolbarManager.BackgroundPicture")));
            this.toolbarManager.CustomizeImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("toolbarManager.CustomizeImages.ImageSize")));
            this.toolbarManager.CustomizeImages.TransparentColor = System.Drawing.Color.Transparent;
            this.toolbarManager.DisplayKeysInTooltips = ((bool)(resources.GetObject("toolbarManager.DisplayKeysInTooltips")));
            this.toolbarManager.DisplayTooltips = ((bool)(resources.GetObject("toolbarManager.DisplayTooltips")));
            this.toolbarManager.EzMdiContainer = ((bool)(resources.GetObject("toolbarManager.EzMdiContainer")));
            this.toolbarManager.EzMdiOptions.OverflowStyle = ((DataDynamics.SharpUI.Toolbars.OverflowStyles)(resources.GetObject("resource.OverflowStyle")));
            this.toolbarManager.EzMdiOptions.Tabs.AllowTabReorder = ((bool)(resources.GetObject("resource.AllowTabReorder")));
            this.toolbarManager.EzMdiOptions.Tabs.IsTabAngled = ((bool)(resources.GetObject("resource.IsTabAngled")));
            this.toolbarManager.EzMdiOptions.Tabs.Position = ((DataDynamics.SharpUI.Toolbars.TabPositions)(resources.GetObject("resource.Position")));
            this.toolbarManager.EzMdiOptions.Tabs.ShowIcons = ((bool)(resources.GetObject("resource.ShowIcons")));
            this.toolbarManager.EzMdiOptions.Tabs.Style = ((DataDynamics.SharpUI.Toolbars.TabStyles)(resources.GetObject("resource.Style")));
            this.toolbarManager.FillDockingRow = ((bool)(resources.GetObject("toolbarManager.FillDockingRow")));
            this.toolbarManager.Font = ((System.Drawing.Font)(resources.GetObject("toolbarManager.Font")));
            this.toolbarManager.ForeColor = ((System.Drawing.Color)(resources.GetObject("toolbarManager.ForeColor")));
            this.toolbarManager.FullMenusDelay = ((int)(resources.GetObject("toolbarManager.FullMenusDelay")));
            this.toolbarManager.HighlightColor = ((System.Drawing.Color)(resources.GetObject("toolbarManager.HighlightColor")));
            this.toolbarManager.LargeIcons = ((bool)(resources.GetObject("toolbarManager.LargeIcons")));
            this.toolbarManager.MenuAnimation = ((DataDynamics.SharpUI.Toolbars.MenuAnimationTypes)(resources.GetObject("toolbarManager.MenuAnimation")));
            this.toolbarManager.MenuFont = ((System.Drawing.Font)(resources.GetObject("toolbarManager.MenuFont")));
            this.toolbarManager.MergeToolbars = ((bool)(resources.GetObject("toolbarManager.MergeToolbars")));
            this.toolbarManager.Parent = this;
            this.toolbarManager.ShowFullMenusAfterDelay = ((bool)(resources.GetObject("toolbarManager.ShowFullMenusAfterDelay")));
            this.toolbarManager.ShowPopupShadow = ((bool)(resources.GetObject("toolbarManager.ShowPopupShadow")));
            this.toolbarManager.SmoothIconColors = ((bool)(resources.GetObject("toolbarManager.SmoothIconColors")));
            this.toolbarManager.ToolbarStyle = ((DataDynamics.SharpUI.Toolbars.ToolbarStyles)(resources.GetObject("toolbarManager.ToolbarStyle")));
            this.toolbarManager.ToolWindowOptions.AlphaDockColor = ((System.Drawing.Color)(resources.GetObject("resource.AlphaDockColor")));
            this.toolbarManager.ToolWindowOptions.AlphaDockOpacity = ((double)(resources.GetObject("resource.AlphaDockOpacity")));
            this.toolbarManager.ToolWindowOptions.EnableAlphaDocking = ((bool)(resources.GetObject("resource.EnableAlphaDocking")));
            this.toolbarManager.ToolWindowOptions.EnableDockStickers = ((bool)(resources.GetObject("resource.EnableDockStickers")));
            this.toolbarManager.ToolWindowOptions.EnableSplitterTracker = ((bool)(resources.GetObject("resource.EnableSplitterTracker")));
            this.toolbarManager.ToolWindowOptions.Tabs.AllowTabReorder = ((bool)(resources.GetObject("resource.AllowTabReorder1")));
            this.toolbarManager.ToolWindowOptions.Tabs.IsTabAngled = ((bool)(resources.GetObject("resource.IsTabAngled1")));
            this.toolbarManager.ToolWindowOptions.Tabs.Position = ((DataDynamics.SharpUI.Toolbars.TabPositions)(resources.GetObject("resource.Position1")));
            this.toolbarManager.ToolWindowOptions.Tabs.ShowIcons = ((bool)(resources.GetObject("resource.ShowIcons1")));
            this.toolbarManager.ToolWindowOptions.Tabs.Style = ((DataDynamics.SharpUI.Toolbars.TabStyles)(resources.GetObject("resource.Style1")));
            this.toolbarManager.ToolWindows.AddRange(new DataDynamics.SharpUI.Toolbars.ToolWindow[] {
																										this.resourcesToolWindow,
																										this.previewToolWindow,
																										this.propertiesToolWindow});
            // 
            // resourcesToolWindow
            // 
            this.resourcesToolWindow.AllowDockBottom = ((bool)(resources.GetObject("resourcesToolWindow.AllowDockBottom")));
            this.resourcesToolWindow.AllowDockLeft = ((bool)(resources.GetObject("resourcesToolWindow.AllowDockLeft")));
            this.resourcesToolWindow.AllowDockRight = ((bool)(resources.GetObject("resourcesToolWindow.AllowDockRight")));
            this.resourcesToolWindow.AllowDockTop = ((bool)(resources.GetObject("resourcesToolWindow.AllowDockTop")));
            this.resourcesToolWindow.AllowFloat = ((bool)(resources.GetObject("resourcesToolWindow.AllowFloat")));
            this.resourcesToolWindow.AllowHide = ((bool)(resources.GetObject("resourcesToolWindow.AllowHide")));
            this.resourcesToolWindow.DockedSize = ((System.Drawing.Size)(resources.GetObject("resourcesToolWindow.DockedSize")));
            this.resourcesToolWindow.Floating = ((bool)(resources.GetObject("resourcesToolWindow.Floating")));
            this.resourcesToolWindow.FloatingSize = ((System.Drawing.Size)(resources.GetObject("resourcesToolWindow.FloatingSize")));
            this.resourcesToolWindow.FloatLocation = ((System.Drawing.Point)(resources.GetObject("resourcesToolWindow.FloatLocation")));
            this.resourcesToolWindow.HostedControl = this.resourcesPanel;
            this.resourcesToolWindow.Image = ((System.Drawing.Image)(resources.GetObject("resourcesToolWindow.Image")));
            this.resourcesToolWindow.Locked = ((bool)(resources.GetObject("resourcesToolWindow.Locked")));
            this.resourcesToolWindow.MinimumSize = ((System.Drawing.Size)(resources.GetObject("resourcesToolWindow.MinimumSize")));
            this.resourcesToolWindow.Name = "resourcesToolWindow";
            this.resourcesToolWindow.Pinned = ((bool)(resources.GetObject("resourcesToolWindow.Pinned")));
            this.resourcesToolWindow.Selected = ((bool)(resources.GetObject("resourcesToolWindow.Selected")));
            this.resourcesToolWindow.Tag = resources.GetObject("resourcesToolWindow.Tag");
            this.resourcesToolWindow.Text = resources.GetString("resourcesToolWindow.Text");
            this.resourcesToolWindow.UiToolbarManager = this.toolbarManager;
            this.resourcesToolWindow.Visible = ((bool)(resources.GetObject("resourcesToolWindow.Visible")));
            this.resourcesToolWindow.LocationChanged += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnResourcesToolWindowLocationChanged);
            this.resourcesToolWindow.Resize += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnToolWindowResized);
            this.resourcesToolWindow.Dock(DataDynamics.SharpUI.Toolbars.DockDirections.Left, new DataDynamics.SharpUI.Toolbars.ToolWindow[] {
																																					this.previewToolWindow,
																																					DataDynamics.SharpUI.Toolbars.ToolWindow.Empty}, new DataDynamics.SharpUI.Toolbars.Edges[] {
																																																												((DataDynamics.SharpUI.Toolbars.Edges)(3)),
																																																												((DataDynamics.SharpUI.Toolbars.Edges)(0))});
            // 
            // previewToolWindow
            // 
            this.previewToolWindow.AllowDockBottom = ((bool)(resources.GetObject("previewToolWindow.AllowDockBottom")));
            this.previewToolWindow.AllowDockLeft = ((bool)(resources.GetObject("previewToolWindow.AllowDockLeft")));
            this.previewToolWindow.AllowDockRight = ((bool)(resources.GetObject("previewToolWindow.AllowDockRight")));
            this.previewToolWindow.AllowDockTop = ((bool)(resources.GetObject("previewToolWindow.AllowDockTop")));
            this.previewToolWindow.AllowFloat = ((bool)(resources.GetObject("previewToolWindow.AllowFloat")));
            this.previewToolWindow.AllowHide = ((bool)(resources.GetObject("previewToolWindow.AllowHide")));
            this.previewToolWindow.DockedSize = ((System.Drawing.Size)(resources.GetObject("previewToolWindow.DockedSize")));
            this.previewToolWindow.Floating = ((bool)(resources.GetObject("previewToolWindow.Floating")));
            this.previewToolWindow.FloatingSize = ((System.Drawing.Size)(resources.GetObject("previewToolWindow.FloatingSize")));
            this.previewToolWindow.FloatLocation = ((System.Drawing.Point)(resources.GetObject("previewToolWindow.FloatLocation")));
            this.previewToolWindow.HostedControl = this.previewPanel;
            this.previewToolWindow.Image = ((System.Drawing.Image)(resources.GetObject("previewToolWindow.Image")));
            this.previewToolWindow.Locked = ((bool)(resources.GetObject("previewToolWindow.Locked")));
            this.previewToolWindow.MinimumSize = ((System.Drawing.Size)(resources.GetObject("previewToolWindow.MinimumSize")));
            this.previewToolWindow.Name = "previewToolWindow";
            this.previewToolWindow.Pinned = ((bool)(resources.GetObject("previewToolWindow.Pinned")));
            this.previewToolWindow.Selected = ((bool)(resources.GetObject("previewToolWindow.Selected")));
            this.previewToolWindow.Tag = resources.GetObject("previewToolWindow.Tag");
            this.previewToolWindow.Text = resources.GetString("previewToolWindow.Text");
            this.previewToolWindow.UiToolbarManager = this.toolbarManager;
            this.previewToolWindow.Visible = ((bool)(resources.GetObject("previewToolWindow.Visible")));
            this.previewToolWindow.LocationChanged += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnPreviewToolWindowLocationChanged);
            this.previewToolWindow.Dock(DataDynamics.SharpUI.Toolbars.DockDirections.Left, new DataDynamics.SharpUI.Toolbars.ToolWindow[] {
																																				this.propertiesToolWindow,
																																				this.resourcesToolWindow,
																																				DataDynamics.SharpUI.Toolbars.ToolWindow.Empty}, new DataDynamics.SharpUI.Toolbars.Edges[] {
																																																												((DataDynamics.SharpUI.Toolbars.Edges)(3)),
																																																												((DataDynamics.SharpUI.Toolbars.Edges)(1)),
																																																												((DataDynamics.SharpUI.Toolbars.Edges)(0))});
            // 
            // propertiesToolWindow
            // 
            this.propertiesToolWindow.AllowDockBottom = ((bool)(resources.GetObject("propertiesToolWindow.AllowDockBottom")));
            this.propertiesToolWindow.AllowDockLeft = ((bool)(resources.GetObject("propertiesToolWindow.AllowDockLeft")));
            this.propertiesToolWindow.AllowDockRight = ((bool)(resources.GetObject("propertiesToolWindow.AllowDockRight")));
            this.propertiesToolWindow.AllowDockTop = ((bool)(resources.GetObject("propertiesToolWindow.AllowDockTop")));
            this.propertiesToolWindow.AllowFloat = ((bool)(resources.GetObject("propertiesToolWindow.AllowFloat")));
            this.propertiesToolWindow.AllowHide = ((bool)(resources.GetObject("propertiesToolWindow.AllowHide")));
            this.propertiesToolWindow.DockedSize = ((System.Drawing.Size)(resources.GetObject("propertiesToolWindow.DockedSize")));
            this.propertiesToolWindow.Floating = ((bool)(resources.GetObject("propertiesToolWindow.Floating")));
            this.propertiesToolWindow.FloatingSize = ((System.Drawing.Size)(resources.GetObject("propertiesToolWindow.FloatingSize")));
            this.propertiesToolWindow.FloatLocation = ((System.Drawing.Point)(resources.GetObject("propertiesToolWindow.FloatLocation")));
            this.propertiesToolWindow.HostedControl = this.propertiesPanel;
            this.propertiesToolWindow.Image = ((System.Drawing.Image)(resources.GetObject("propertiesToolWindow.Image")));
            this.propertiesToolWindow.Locked = ((bool)(resources.GetObject("propertiesToolWindow.Locked")));
            this.propertiesToolWindow.MinimumSize = ((System.Drawing.Size)(resources.GetObject("propertiesToolWindow.MinimumSize")));
            this.propertiesToolWindow.Name = "propertiesToolWindow";
            this.propertiesToolWindow.Pinned = ((bool)(resources.GetObject("propertiesToolWindow.Pinned")));
            this.propertiesToolWindow.Selected = ((bool)(resources.GetObject("propertiesToolWindow.Selected")));
            this.propertiesToolWindow.Tag = resources.GetObject("propertiesToolWindow.Tag");
            this.propertiesToolWindow.Text = resources.GetString("propertiesToolWindow.Text");
            this.propertiesToolWindow.UiToolbarManager = this.toolbarManager;
            this.propertiesToolWindow.Visible = ((bool)(resources.GetObject("propertiesToolWindow.Visible")));
            this.propertiesToolWindow.LocationChanged += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnPropertiesWindowLocationChanged);
            this.propertiesToolWindow.Dock(DataDynamics.SharpUI.Toolbars.DockDirections.Left, new DataDynamics.SharpUI.Toolbars.ToolWindow[] {
																																				  this.previewToolWindow,
																																				  DataDynamics.SharpUI.Toolbars.ToolWindow.Empty}, new DataDynamics.SharpUI.Toolbars.Edges[] {
																																																												  ((DataDynamics.SharpUI.Toolbars.Edges)(1)),
																																																												  ((DataDynamics.SharpUI.Toolbars.Edges)(0))});
            // 
            // dockTop1
            // 
            this.dockTop1.Name = "dockTop1";
            this.dockTop1.UiToolbarManager = this.toolbarManager;
            // 
            // dockRight1
            // 
            this.dockRight1.Name = "dockRight1";
            this.dockRight1.UiToolbarManager = this.toolbarManager;
            // 
            // dockBottom1
            // 
            this.dockBottom1.Name = "dockBottom1";
            this.dockBottom1.UiToolbarManager = this.toolbarManager;
            // 
            // dockLeft1
            // 
            this.dockLeft1.Name = "dockLeft1";
            this.dockLeft1.UiToolbarManager = this.toolbarManager;
            // 
            // pane1
            // 
            this.pane1.Name = "pane1";
            this.pane1.UiToolbarManager = this.toolbarManager;
            // 
            // pane2
            // 
            this.pane2.Name = "pane2";
            this.pane2.UiToolbarManager = this.toolbarManager;
            // 
            // pane3
            // 
            this.pane3.Name = "pane3";
            this.pane3.UiToolbarManager = this.toolbarManager;
            // 
            // statusBar
            // 
            this.statusBar.AccessibleDescription = resources.GetString("statusBar.AccessibleDescription");
            this.statusBar.AccessibleName = resources.GetString("statusBar.AccessibleName");
            this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar.Anchor")));
            this.statusBar.AutoScroll = ((bool)(resources.GetObject("statusBar.AutoScroll")));
            this.statusBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("statusBar.AutoScrollMargin")));
            this.statusBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("statusBar.AutoScrollMinSize")));
            this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar.BackgroundImage")));
            this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar.Dock")));
            this.statusBar.Enabled = ((bool)(resources.GetObject("statusBar.Enabled")));
            this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject("statusBar.Font")));
            this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar.ImeMode")));
            this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject("statusBar.Location")));
            this.statusBar.MarginLeft = 2;
            this.statusBar.MarginRight = 5;
            this.statusBar.Name = "statusBar";
            this.statusBar.PaddingLabels = 2;
            this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar.RightToLeft")));
            this.statusBar.SelectedFontBold = false;
            this.statusBar.SelectedText = "      ";
            this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject("statusBar.Size")));
            this.statusBar.StatusFontBold = false;
            this.statusBar.StatusText = "      ";
            this.statusBar.TabIndex = ((int)(resources.GetObject("statusBar.TabIndex")));
            this.statusBar.TabStop = false;
            this.toolTip.SetToolTip(this.statusBar, resources.GetString("statusBar.ToolTip"));
            this.statusBar.UserTimeFontBold = false;
            this.statusBar.UserTimeText = "      ";
            this.statusBar.Visible = ((bool)(resources.GetObject("statusBar.Visible")));
            // 
            // playerButtonControl1
            // 
            this.playerButtonControl1.AccessibleDescription = resources.GetString("playerButtonControl1.AccessibleDescription");
            this.playerButtonControl1.AccessibleName = resources.GetString("playerButtonControl1.AccessibleName");
            this.playerButtonControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("playerButtonControl1.Anchor")));
            this.playerButtonControl1.AutoScroll = ((bool)(resources.GetObject("playerButtonControl1.AutoScroll")));
            this.playerButtonControl1.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("playerButtonControl1.AutoScrollMargin")));
            this.playerButtonControl1.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("playerButtonControl1.AutoScrollMinSize")));
            this.playerButtonControl1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("playerButtonControl1.BackgroundImage")));
            this.playerButtonControl1.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("playerButtonControl1.Dock")));
            this.playerButtonControl1.Enabled = ((bool)(resources.GetObject("playerButtonControl1.Enabled")));
            this.playerButtonControl1.Font = ((System.Drawing.Font)(resources.GetObject("playerButtonControl1.Font")));
            this.playerButtonControl1.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("playerButtonControl1.ImeMode")));
            this.playerButtonControl1.Location = ((System.Drawing.Point)(resources.GetObject("playerButtonControl1.Location")));
            this.playerButtonControl1.Name = "playerButtonControl1";
            this.playerButtonControl1.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("playerButtonControl1.RightToLeft")));
            this.playerButtonControl1.Size = ((System.Drawing.Size)(resources.GetObject("playerButtonControl1.Size")));
            this.playerButtonControl1.TabIndex = ((int)(resources.GetObject("playerButtonControl1.TabIndex")));
            this.toolTip.SetToolTip(this.playerButtonControl1, resources.GetString("playerButtonControl1.ToolTip"));
            this.playerButtonControl1.Visible = ((bool)(resources.GetObject("playerButtonControl1.Visible")));
            // 
            // contextMenuResources
            // 
            this.contextMenuResources.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								  this.menuItemRemoveResource});
            this.contextMenuResources.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuResources.RightToLeft")));
            this.contextMenuResources.Popup += new System.EventHandler(this.contextMenuResources_Popup);
            // 
            // menuItemRemoveResource
            // 
            this.menuItemRemoveResource.Enabled = ((bool)(resources.GetObject("menuItemRemoveResource.Enabled")));
            this.menuItemRemoveResource.Index = 0;
            this.menuItemRemoveResource.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRemoveResource.Shortcut")));
            this.menuItemRemoveResource.ShowShortcut = ((bool)(resources.GetObject("menuItemRemoveResource.ShowShortcut")));
            this.menuItemRemoveResource.Text = resources.GetString("menuItemRemoveResource.Text");
            this.menuItemRemoveResource.Visible = ((bool)(resources.GetObject("menuItemRemoveResource.Visible")));
            this.menuItemRemoveResource.Click += new System.EventHandler(this.OnMenuItemRemoveResourceClicked);
            // 
            // contextMenuTabView
            // 
            this.contextMenuTabView.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							   this.menuItemMoveChapterLeft,
																							   this.menuItemMoveChapterRight,
																							   this.menuSeparator,
																							   this.menuItemDuplicateChapter,
																							   this.menuItem1,
																							   this.menuItemRemoveChapter});
            this.contextMenuTabView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("contextMenuTabView.RightToLeft")));
            // 
            // menuItemMoveChapterLeft
            // 
            this.menuItemMoveChapterLeft.Chapter = null;
            this.menuItemMoveChapterLeft.Enabled = ((bool)(resources.GetObject("menuItemMoveChapterLeft.Enabled")));
            this.menuItemMoveChapterLeft.Index = 0;
            this.menuItemMoveChapterLeft.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemMoveChapterLeft.Shortcut")));
            this.menuItemMoveChapterLeft.ShowShortcut = ((bool)(resources.GetObject("menuItemMoveChapterLeft.ShowShortcut")));
            this.menuItemMoveChapterLeft.Text = resources.GetString("menuItemMoveChapterLeft.Text");
            this.menuItemMoveChapterLeft.Visible = ((bool)(resources.GetObject("menuItemMoveChapterLeft.Visible")));
            this.menuItemMoveChapterLeft.Click += new System.EventHandler(this.OnContextMenuMoveChapterLeft);
            // 
            // menuItemMoveChapterRight
            // 
            this.menuItemMoveChapterRight.Chapter = null;
            this.menuItemMoveChapterRight.Enabled = ((bool)(resources.GetObject("menuItemMoveChapterRight.Enabled")));
            this.menuItemMoveChapterRight.Index = 1;
            this.menuItemMoveChapterRight.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemMoveChapterRight.Shortcut")));
            this.menuItemMoveChapterRight.ShowShortcut = ((bool)(resources.GetObject("menuItemMoveChapterRight.ShowShortcut")));
            this.menuItemMoveChapterRight.Text = resources.GetString("menuItemMoveChapterRight.Text");
            this.menuItemMoveChapterRight.Visible = ((bool)(resources.GetObject("menuItemMoveChapterRight.Visible")));
            this.menuItemMoveChapterRight.Click += new System.EventHandler(this.OnContextMenuMoveChapterRight);
            // 
            // menuSeparator
            // 
            this.menuSeparator.Enabled = ((bool)(resources.GetObject("menuSeparator.Enabled")));
            this.menuSeparator.Index = 2;
            this.menuSeparator.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuSeparator.Shortcut")));
            this.menuSeparator.ShowShortcut = ((bool)(resources.GetObject("menuSeparator.ShowShortcut")));
            this.menuSeparator.Text = resources.GetString("menuSeparator.Text");
            this.menuSeparator.Visible = ((bool)(resources.GetObject("menuSeparator.Visible")));
            // 
            // menuItemDuplicateChapter
            // 
            this.menuItemDuplicateChapter.Chapter = null;
            this.menuItemDuplicateChapter.Enabled = ((bool)(resources.GetObject("menuItemDuplicateChapter.Enabled")));
            this.menuItemDuplicateChapter.Index = 3;
            this.menuItemDuplicateChapter.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemDuplicateChapter.Shortcut")));
            this.menuItemDuplicateChapter.ShowShortcut = ((bool)(resources.GetObject("menuItemDuplicateChapter.ShowShortcut")));
            this.menuItemDuplicateChapter.Text = resources.GetString("menuItemDuplicateChapter.Text");
            this.menuItemDuplicateChapter.Visible = ((bool)(resources.GetObject("menuItemDuplicateChapter.Visible")));
            this.menuItemDuplicateChapter.Click += new System.EventHandler(this.OnMenuItemDuplicateChapter);
            // 
            // menuItem1
            // 
            this.menuItem1.Enabled = ((bool)(resources.GetObject("menuItem1.Enabled")));
            this.menuItem1.Index = 4;
            this.menuItem1.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItem1.Shortcut")));
            this.menuItem1.ShowShortcut = ((bool)(resources.GetObject("menuItem1.ShowShortcut")));
            this.menuItem1.Text = resources.GetString("menuItem1.Text");
            this.menuItem1.Visible = ((bool)(resources.GetObject("menuItem1.Visible")));
            // 
            // menuItemRemoveChapter
            // 
            this.menuItemRemoveChapter.Chapter = null;
            this.menuItemRemoveChapter.Enabled = ((bool)(resources.GetObject("menuItemRemoveChapter.Enabled")));
            this.menuItemRemoveChapter.Index = 5;
            this.menuItemRemoveChapter.Shortcut = ((System.Windows.Forms.Shortcut)(resources.GetObject("menuItemRemoveChapter.Shortcut")));
            this.menuItemRemoveChapter.ShowShortcut = ((bool)(resources.GetObject("menuItemRemoveChapter.ShowShortcut")));
            this.menuItemRemoveChapter.Text = resources.GetString("menuItemRemoveChapter.Text");
            this.menuItemRemoveChapter.Visible = ((bool)(resources.GetObject("menuItemRemoveChapter.Visible")));
            this.menuItemRemoveChapter.Click += new System.EventHandler(this.OnMenuItemRemoveChapterClicked);
            // 
            // EditorControl
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.pane3);
            this.Controls.Add(this.pane2);
            this.Controls.Add(this.pane1);
            this.Controls.Add(this.timelinePanel);
            this.Controls.Add(this.playerButtonControl1);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.dockRight1);
            this.Controls.Add(this.dockLeft1);
            this.Controls.Add(this.dockTop1);
            this.Controls.Add(this.dockBottom1);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "EditorControl";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
            this.timelinePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.timelineTabView)).EndInit();
            this.resourcesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.resourcesTabView)).EndInit();
            this.resourcesTabView.ResumeLayout(false);
            this.videoResourcesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.videoResourcesListBox)).EndInit();
            this.newVideoPanel.ResumeLayout(false);
            this.audioResourcesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.audioResourcesListBox)).EndInit();
            this.newAudioPanel.ResumeLayout(false);
            this.imageResourcesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.imageResourcesListBox)).EndInit();
            this.newImagePanel.ResumeLayout(false);
            this.otherResourcesPage.ResumeLayout(false);
            this.newOtherResourcePanel.ResumeLayout(false);
            this.fontResourcesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.fontResourcesListBox)).EndInit();
            this.newFontPanel.ResumeLayout(false);
            this.planetariumResourcesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.planetariumResourcesListBox)).EndInit();
            this.newPlanetariumPanel.ResumeLayout(false);
            this.liveVideoResourcesPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.liveVideoResourcesListBox)).EndInit();
            this.panel1.ResumeLayout(false);
            this.externalResourcePage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.externalResourcesListBox)).EndInit();
            this.newExternalPanel.ResumeLayout(false);
            this.previewPanel.ResumeLayout(false);
            this.propertiesPanel.ResumeLayout(false);
            this.goToResourcePanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.goToResourceButton)).EndInit();
            this.ResumeLayout(false);
		}
	}
}
