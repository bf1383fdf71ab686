/*
 * Builds the main window from the form's resources: it nests the editor, player and node-status
 * controls in one panel and routes menu items through commands to handlers.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DataDynamics.Shared;
using DataDynamics.SharpUI.Panels;
using DataDynamics.SharpUI.Toolbars;
using WelveRel.SelraZo.I18n;
using WelveRel.SelraZo.Gui.View.Player;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using WelveRel.SelraZo.Gui;
using System.Drawing.Drawing2D;
using WelveRel.SelraZo.Gui.Model;


namespace WelveRel.SelraZo.Gui.View
{
  public partial class MainForm : System.Windows.Forms.Form
  {
    /// <summary>
    /// Layout stays suspended until every child is added, then resumes.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(MainForm));
      this.mainItemsView = new DataDynamics.SharpUI.Panels.UiItemsView();
      this.largeIcons = new System.Windows.Forms.ImageList(this.components);
      this.showEditorPanel = new System.Windows.Forms.Panel();
      this.editorControl = new WelveRel.SelraZo.Gui.View.TimelineEditor.EditorControl();
      this.playerControl = new WelveRel.SelraZo.Gui.View.Player.PlayerControl();
      this.nodeStatusOverviewControl = new WelveRel.SelraZo.Gui.View.Player.NodeStatusOverviewControl();
      this.mainListBar = new DataDynamics.SharpUI.Panels.UiListBar();
      this.toolbarManager = new DataDynamics.SharpUI.Toolbars.UiToolbarManager();
      this.mainMenubar = new DataDynamics.SharpUI.Toolbars.Menubar();
      this.fileMenuTool = new DataDynamics.SharpUI.Toolbars.PopupTool();
      this.popupMenu1 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
      this.menuItemNewShow = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdNewShow = new DataDynamics.SharpUI.Toolbars.Command();
      this.menuItemLoadShow = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdOpenShow = new DataDynamics.SharpUI.Toolbars.Command();
      this.menuItemLastShows = new DataDynamics.SharpUI.Toolbars.PopupTool();
      this.popupMenu6 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
      this.menuItemLoadMediaFile = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdOpenMediaFile = new DataDynamics.SharpUI.Toolbars.Command();
      this.menuItemSaveShow = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdSaveShow = new DataDynamics.SharpUI.Toolbars.Command();
      this.popupMenu5 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
      this.menuItemSaveShowAs = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdSaveShowAs = new DataDynamics.SharpUI.Toolbars.Command();
      this.menuItemRevertToSaved = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdRevertShowToSaved = new DataDynamics.SharpUI.Toolbars.Command();
      this.menuItemCloseShow = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdCloseShow = new DataDynamics.SharpUI.Toolbars.Command();
      this.popupMenu4 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
      this.menuItemConfiguration = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdConfiguration = new DataDynamics.SharpUI.Toolbars.Command();
      this.menuItemExit = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdExit = new DataDynamics.SharpUI.Toolbars.Command();
      this.popupMenu2 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
      this.editMenuTool = new DataDynamics.SharpUI.Toolbars.PopupTool();
      this.popupMenu7 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
      this.buttonTool1 = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdUndo = new DataDynamics.SharpUI.Toolbars.Command();
      this.buttonTool2 = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdRedo = new DataDynamics.SharpUI.Toolbars.Command();
      this.clusterMenuTool = new DataDynamics.SharpUI.Toolbars.PopupTool();
      this.popupMenu3 = new DataDynamics.SharpUI.Toolbars.PopupMenu();
      this.buttonTool7 = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdStartCluster = new DataDynamics.SharpUI.Toolbars.Command();
      this.buttonTool8 = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdStopCluster = new DataDynamics.SharpUI.Toolbars.Command();
      this.buttonTool3 = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.cmdConsole = new DataDynamics.SharpUI.Toolbars.Command();
      this.playerCmdMenuTool = new DataDynamics.SharpUI.Toolbars.PopupTool();
      this.externalDeviceMenuTool = new DataDynamics.SharpUI.Toolbars.PopupTool();
      this.cmdReconnectCluster = new DataDynamics.SharpUI.Toolbars.Command();
      this.cmdOpenShowFromPlayer = new DataDynamics.SharpUI.Toolbars.Command();
      this.menuItemOpenShowFromPlayer = new DataDynamics.SharpUI.Toolbars.ButtonTool();
      this.dockTop1 = new DataDynamics.SharpUI.Toolbars.Dock();
      this.dockRight1 = new DataDynamics.SharpUI.Toolbars.Dock();
      this.dockBottom1 = new DataDynamics.SharpUI.Toolbars.Dock();
      this.dockLeft1 = new DataDynamics.SharpUI.Toolbars.Dock();
      ((System.ComponentModel.ISupportInitialize)(this.mainItemsView)).BeginInit();
      this.showEditorPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.mainListBar)).BeginInit();
      this.mainListBar.SuspendLayout();
      this.SuspendLayout();
      // 
      // mainItemsView
      // 
      this.mainItemsView.AccessibleDescription = ((string)(resources.GetObject("mainItemsView.AccessibleDescription")));
      this.mainItemsView.AccessibleName = ((string)(resources.GetObject("mainItemsView.AccessibleName")));
      this.mainItemsView.AllowLabelEdit = ((bool)(resources.GetObject("mainItemsView.AllowLabelEdit")));
      this.mainItemsView.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainItemsView.Anchor")));
      this.mainItemsView.AutoScroll = ((bool)(resources.GetObject("mainItemsView.AutoScroll")));
      this.mainItemsView.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mainItemsView.AutoScrollMargin")));
      this.mainItemsView.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mainItemsView.AutoScrollMinSize")));
      this.mainItemsView.BackColor = ((System.Drawing.Color)(resources.GetObject("mainItemsView.BackColor")));
      this.mainItemsView.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainItemsView.Dock")));
      this.mainItemsView.DragDropOptions = ((DataDynamics.SharpUI.Panels.DragOption)(resources.GetObject("mainItemsView.DragDropOptions")));
      this.mainItemsView.DragDropTarget = ((DataDynamics.SharpUI.Panels.VisualDragOption)(resources.GetObject("mainItemsView.DragDropTarget")));
      this.mainItemsView.Enabled = ((bool)(resources.GetObject("mainItemsView.Enabled")));
      this.mainItemsView.FlatStyle = ((DataDynamics.Shared.UiFlatStyle)(resources.GetObject("mainItemsView.FlatStyle")));
      this.mainItemsView.Font = ((System.Drawing.Font)(resources.GetObject("mainItemsView.Font")));
      this.mainItemsView.ImagePosition = ((DataDynamics.SharpUI.Panels.ImagePosition)(resources.GetObject("mainItemsView.ImagePosition")));
      this.mainItemsView.ImageTextSpacing = ((int)(resources.GetObject("mainItemsView.ImageTextSpacing")));
      this.mainItemsView.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainItemsView.ImeMode")));
      this.mainItemsView.ItemAlignment = ((DataDynamics.SharpUI.Panels.AlignType)(resources.GetObject("mainItemsView.ItemAlignment")));
      this.mainItemsView.ItemDisplay = ((DataDynamics.SharpUI.Panels.DisplayStyle)(resources.GetObject("mainItemsView.ItemDisplay")));
      this.mainItemsView.ItemHighlight = ((DataDynamics.SharpUI.Panels.ItemHighlightStyle)(resources.GetObject("mainItemsView.ItemHighlight")));
      DataDynamics.SharpUI.Panels.UiItem uiItem1 = new DataDynamics.SharpUI.Panels.UiItem();
      uiItem1.Description = resources.GetString("uiItem1.Description");
      uiItem1.Enabled = ((bool)(resources.GetObject("uiItem1.Enabled")));
      uiItem1.HoverLargeImageIndex = ((int)(resources.GetObject("uiItem1.HoverLargeImageIndex")));
      uiItem1.HoverSmallImageIndex = ((int)(resources.GetObject("uiItem1.HoverSmallImageIndex")));
      uiItem1.LargeImageIndex = ((int)(resources.GetObject("uiItem1.LargeImageIndex")));
      uiItem1.Selected = ((bool)(resources.GetObject("uiItem1.Selected")));
      uiItem1.SelectedHoverLargeImageIndex = ((int)(resources.GetObject("uiItem1.SelectedHoverLargeImageIndex")));
      uiItem1.SelectedHoverSmallImageIndex = ((int)(resources.GetObject("uiItem1.SelectedHoverSmallImageIndex")));
      uiItem1.SelectedLargeImageIndex = ((int)(resources.GetObject("uiItem1.SelectedLargeImageIndex")));
      uiItem1.SelectedSmallImageIndex = ((int)(resources.GetObject("uiItem1.SelectedSmallImageIndex")));
      uiItem1.SmallImageIndex = ((int)(resources.GetObject("uiItem1.SmallImageIndex")));
      uiItem1.Text = resources.GetString("uiItem1.Text");
      uiItem1.TooltipText = resources.GetString("uiItem1.TooltipText");
      uiItem1.Visible = ((bool)(resources.GetObject("uiItem1.Visible")));
      DataDynamics.SharpUI.Panels.UiItem uiItem2 = new DataDynamics.SharpUI.Panels.UiItem();
      uiItem2.Description = resources.GetString("uiItem2.Description");
      uiItem2.Enabled = ((bool)(resources.GetObject("uiItem2.Enabled")));
      uiItem2.HoverLargeImageIndex = ((int)(resources.GetObject("uiItem2.HoverLargeImageIndex")));
      uiItem2.HoverSmallImageIndex = ((int)(resources.GetObject("uiItem2.HoverSmallImageIndex")));
      uiItem2.LargeImageIndex = ((int)(resources.GetObject("uiItem2.LargeImageIndex")));
      uiItem2.Selected = ((bool)(resources.GetObject("uiItem2.Selected")));
      uiItem2.SelectedHoverLargeImageIndex = ((int)(resources.GetObject("uiItem2.SelectedHoverLargeImageIndex")));
      uiItem2.SelectedHoverSmallImageIndex = ((int)(resources.GetObject("uiItem2.SelectedHoverSmallImageIndex")));
      uiItem2.SelectedLargeImageIndex = ((int)(resources.GetObject("uiItem2.SelectedLargeImageIndex")));
      uiItem2.SelectedSmallImageIndex = ((int)(resources.GetObject("uiItem2.SelectedSmallImageIndex")));
      uiItem2.SmallImageIndex = ((int)(resources.GetObject("uiItem2.SmallImageIndex")));
      uiItem2.Text = resources.GetString("uiItem2.Text");
      uiItem2.TooltipText = resources.GetString("uiItem2.TooltipText");
      uiItem2.Visible = ((bool)(resources.GetObject("uiItem2.Visible")));
      DataDynamics.SharpUI.Panels.UiItem uiItem3 = new DataDynamics.SharpUI.Panels.UiItem();
      uiItem3.Description = resources.GetString("uiItem3.Description");
      uiItem3.Enabled = ((bool)(resources.GetObject("uiItem3.Enabled")));
      uiItem3.HoverLargeImageIndex = ((int)(resources.GetObject("uiItem3.HoverLargeImageIndex")));
      uiItem3.HoverSmallImageIndex = ((int)(resources.GetObject("uiItem3.HoverSmallImageIndex")));
      uiItem3.LargeImageIndex = ((int)(resources.GetObject("uiItem3.LargeImageIndex")));
      uiItem3.Selected = ((bool)(resources.GetObject("uiItem3.Selected")));
      uiItem3.SelectedHoverLargeImageIndex = ((int)(resources.GetObject("uiItem3.SelectedHoverLargeImageIndex")));
      uiItem3.SelectedHoverSmallImageIndex = ((int)(resources.GetObject("uiItem3.SelectedHoverSmallImageIndex")));
      uiItem3.SelectedLargeImageIndex = ((int)(resources.GetObject("uiItem3.SelectedLargeImageIndex")));
      uiItem3.SelectedSmallImageIndex = ((int)(resources.GetObject("uiItem3.SelectedSmallImageIndex")));
      uiItem3.SmallImageIndex = ((int)(resources.GetObject("uiItem3.SmallImageIndex")));
      uiItem3.Text = resources.GetString("uiItem3.Text");
      uiItem3.TooltipText = resources.GetString("uiItem3.TooltipText");
      uiItem3.Visible = ((bool)(resources.GetObject("uiItem3.Visible")));
      DataDynamics.SharpUI.Panels.UiItem uiItem4 = new DataDynamics.SharpUI.Panels.UiItem();
      uiItem4.Description = resources.GetString("uiItem4.Description");
      uiItem4.Enabled = ((bool)(resources.GetObject("uiItem4.Enabled")));
      uiItem4.HoverLargeImageIndex = ((int)(resources.GetObject("uiItem4.HoverLargeImageIndex")));
      uiItem4.HoverSmallImageIndex = ((int)(resources.GetObject("uiItem4.HoverSmallImageIndex")));
      uiItem4.LargeImageIndex = ((int)(resources.GetObject("uiItem4.LargeImageIndex")));
      uiItem4.Selected = ((bool)(resources.GetObject("uiItem4.Selected")));
      uiItem4.SelectedHoverLargeImageIndex = ((int)(resources.GetObject("uiItem4.SelectedHoverLargeImageIndex")));
      uiItem4.SelectedHoverSmallImageIndex = ((int)(resources.GetObject("uiItem4.SelectedHoverSmallImageIndex")));
      uiItem4.SelectedLargeImageIndex = ((int)(resources.GetObject("uiItem4.SelectedLargeImageIndex")));
      uiItem4.SelectedSmallImageIndex = ((int)(resources.GetObject("uiItem4.SelectedSmallImageIndex")));
      uiItem4.SmallImageIndex = ((int)(resources.GetObject("uiItem4.SmallImageIndex")));
      uiItem4.Text = resources.GetString("uiItem4.Text");
      uiItem4.TooltipText = resources.GetString("uiItem4.TooltipText");
      uiItem4.Visible = ((bool)(resources.GetObject("uiItem4.Visible")));
      this.mainItemsView.Items.Add(uiItem1);
      this.mainItemsView.Items.Add(uiItem2);
      this.mainItemsView.Items.Add(uiItem3);
      this.mainItemsView.Items.Add(uiItem4);
      this.mainItemsView.LargeIcons = ((bool)(resources.GetObject("mainItemsView.LargeIcons")));
      this.mainItemsView.LargeImageList = this.largeIcons;
      this.mainItemsView.LayoutFlow = ((DataDynamics.SharpUI.Panels.LayoutType)(resources.GetObject("mainItemsView.LayoutFlow")));
      this.mainItemsView.Location = ((System.Drawing.Point)(resources.GetObject("mainItemsView.Location")));
      this.mainItemsView.Name = "mainItemsView";
      this.mainItemsView.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainItemsView.RightToLeft")));
      this.mainItemsView.ScrollbarAppearance = ((DataDynamics.SharpUI.Panels.ScrollbarStyle)(resources.GetObject("mainItemsView.ScrollbarAppearance")));
      this.mainItemsView.SelectionType = ((DataDynamics.SharpUI.Panels.SelectionType)(resources.GetObject("mainItemsView.SelectionType")));
      this.mainItemsView.ShowToolTips = ((bool)(resources.GetObject("mainItemsView.ShowToolTips")));
      this.mainItemsView.Size = ((System.Drawing.Size)(resources.GetObject("mainItemsView.Size")));
      this.mainItemsView.Spacing = ((System.Drawing.Point)(resources.GetObject("mainItemsView.Spacing")));
      this.mainItemsView.Styles = ((DataDynamics.SharpUI.Panels.UiItemsViewStyle)(resources.GetObject("mainItemsView.Styles")));
      this.mainItemsView.SunkenImageText = ((bool)(resources.GetObject("mainItemsView.SunkenImageText")));
      this.mainItemsView.TabIndex = ((int)(resources.GetObject("mainItemsView.TabIndex")));
      this.mainItemsView.TabStop = false;
      this.mainItemsView.Visible = ((bool)(resources.GetObject("mainItemsView.Visible")));
      this.mainItemsView.WrapText = ((bool)(resources.GetObject("mainItemsView.WrapText")));
      this.mainItemsView.ItemClick += new DataDynamics.SharpUI.Panels.UiItemEventHandler(this.OnMainItemsViewItemClicked);
      // 
      // largeIcons
      // 
      this.largeIcons.ImageSize = ((System.Drawing.Size)(resources.GetObject("largeIcons.ImageSize")));
      this.largeIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("largeIcons.ImageStream")));
      this.largeIcons.TransparentColor = System.Drawing.Color.Yellow;
      // 
      // showEditorPanel
      // 
      this.showEditorPanel.AccessibleDescription = ((string)(resources.GetObject("showEditorPanel.AccessibleDescription")));
      this.showEditorPanel.AccessibleName = ((string)(resources.GetObject("showEditorPanel.AccessibleName")));
      this.showEditorPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("showEditorPanel.Anchor")));
      this.showEditorPanel.AutoScroll = ((bool)(resources.GetObject("showEditorPanel.AutoScroll")));
      this.showEditorPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("showEditorPanel.AutoScrollMargin")));
      this.showEditorPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("showEditorPanel.AutoScrollMinSize")));
      this.showEditorPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("showEditorPanel.BackgroundImage")));
      this.showEditorPanel.Controls.Add(this.editorControl);
      this.showEditorPanel.Controls.Add(this.playerControl);
      this.showEditorPanel.Controls.Add(this.nodeStatusOverviewControl);
      this.showEditorPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("showEditorPanel.Dock")));
      this.showEditorPanel.Enabled = ((bool)(resources.GetObject("showEditorPanel.Enabled")));
      this.showEditorPanel.Font = ((System.Drawing.Font)(resources.GetObject("showEditorPanel.Font")));
      this.showEditorPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("showEditorPanel.ImeMode")));
      this.showEditorPanel.Location = ((System.Drawing.Point)(resources.GetObject("showEditorPanel.Location")));
      this.showEditorPanel.Name = "showEditorPanel";
      this.showEditorPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("showEditorPanel.RightToLeft")));
      this.showEditorPanel.Size = ((System.Drawing.Size)(resources.GetObject("showEditorPanel.Size")));
      this.showEditorPanel.TabIndex = ((int)(resources.GetObject("showEditorPanel.TabIndex")));
      this.showEditorPanel.Text = resources.GetString("showEditorPanel.Text");
      this.showEditorPanel.Visible = ((bool)(resources.GetObject("showEditorPanel.Visible")));
      // 
      // editorControl
      // 
      this.editorControl.AccessibleDescription = ((string)(resources.GetObject("editorControl.AccessibleDescription")));
      this.editorControl.AccessibleName = ((string)(resources.GetObject("editorControl.AccessibleName")));
      this.editorControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("editorControl.Anchor")));
      this.editorControl.AutoScroll = ((bool)(resources.GetObject("editorControl.AutoScroll")));
      this.editorControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("editorControl.AutoScrollMargin")));
      this.editorControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("editorControl.AutoScrollMinSize")));
      this.editorControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("editorControl.BackgroundImage")));
      this.editorControl.Controller = null;
      this.editorControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("editorControl.Dock")));
      this.editorControl.Enabled = ((bool)(resources.GetObject("editorControl.Enabled")));
      this.editorControl.Font = ((System.Drawing.Font)(resources.GetObject("editorControl.Font")));
      this.editorControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("editorControl.ImeMode")));
      this.editorControl.Location = ((System.Drawing.Point)(resources.GetObject("editorControl.Location")));
      this.editorControl.Name = "editorControl";
      this.editorControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("editorControl.RightToLeft")));
      this.editorControl.Size = ((System.Drawing.Size)(resources.GetObject("editorControl.Size")));
      this.editorControl.TabIndex = ((int)(resources.GetObject("editorControl.TabIndex")));
      this.editorControl.Visible = ((bool)(resources.GetObject("editorControl.Visible")));
      // 
      // playerControl
      // 
      this.playerControl.AccessibleDescription = ((string)(resources.GetObject("playerControl.AccessibleDescription")));
      this.playerControl.AccessibleName = ((string)(resources.GetObject("playerControl.AccessibleName")));
      this.playerControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("playerControl.Anchor")));
      this.playerControl.AutoScroll = ((bool)(resources.GetObject("playerControl.AutoScroll")));
      this.playerControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("playerControl.AutoScrollMargin")));
      this.playerControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("playerControl.AutoScrollMinSize")));
      this.playerControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("playerControl.BackgroundImage")));
      this.playerControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("playerControl.Dock")));
      this.playerControl.Enabled = ((bool)(resources.GetObject("playerControl.Enabled")));
      this.playerControl.Font = ((System.Drawing.Font)(resources.GetObject("playerControl.Font")));
      this.playerControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("playerControl.ImeMode")));
      this.playerControl.Location = ((System.Drawing.Point)(resources.GetObject("playerControl.Location")));
      this.playerControl.Name = "playerControl";
      this.playerControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("playerControl.RightToLeft")));
      this.playerControl.Size = ((System.Drawing.Size)(resources.GetObject("playerControl.Size")));
      this.playerControl.TabIndex = ((int)(resources.GetObject("playerControl.TabIndex")));
      this.playerControl.Visible = ((bool)(resources.GetObject("playerControl.Visible")));
      // 
      // nodeStatusOverviewControl
      // 
      this.nodeStatusOverviewControl.AccessibleDescription = ((string)(resources.GetObject("nodeStatusOverviewControl.AccessibleDescription")));
      this.nodeStatusOverviewControl.AccessibleName = ((string)(resources.GetObject("nodeStatusOverviewControl.AccessibleName")));
      this.nodeStatusOverviewControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("nodeStatusOverviewControl.Anchor")));
      this.nodeStatusOverviewControl.AutoScroll = ((bool)(resources.GetObject("nodeStatusOverviewControl.AutoScroll")));
      this.nodeStatusOverviewControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("nodeStatusOverviewControl.AutoScrollMargin")));
      this.nodeStatusOverviewControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("nodeStatusOverviewControl.AutoScrollMinSize")));
      this.nodeStatusOverviewControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("nodeStatusOverviewControl.BackgroundImage")));
      this.nodeStatusOverviewControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("nodeStatusOverviewControl.Dock")));
      this.nodeStatusOverviewControl.DockPadding.All = 5;
      this.nodeStatusOverviewControl.Enabled = ((bool)(resources.GetObject("nodeStatusOverviewControl.Enabled")));
      this.nodeStatusOverviewControl.Font = ((System.Drawing.Font)(resources.GetObject("nodeStatusOverviewControl.Font")));
      this.nodeStatusOverviewControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("nodeStatusOverviewControl.ImeMode")));
      this.nodeStatusOverviewControl.Location = ((System.Drawing.Point)(resources.GetObject("nodeStatusOverviewControl.Location")));
      this.nodeStatusOverviewControl.Name = "nodeStatusOverviewControl";
      this.nodeStatusOverviewControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("nodeStatusOverviewControl.RightToLeft")));
      this.nodeStatusOverviewControl.Size = ((System.Drawing.Size)(resources.GetObject("nodeStatusOverviewControl.Size")));
      this.nodeStatusOverviewControl.TabIndex = ((int)(resources.GetObject("nodeStatusOverviewControl.TabIndex")));
      this.nodeStatusOverviewControl.Visible = ((bool)(resources.GetObject("nodeStatusOverviewControl.Visible")));
      // 
      // mainListBar
      // 
      this.mainListBar.AccessibleDescription = ((string)(resources.GetObject("mainListBar.AccessibleDescription")));
      this.mainListBar.AccessibleName = ((string)(resources.GetObject("mainListBar.AccessibleName")));
      this.mainListBar.AllowLabelEdit = ((bool)(resources.GetObject("mainListBar.AllowLabelEdit")));
      this.mainListBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("mainListBar.Anchor")));
      this.mainListBar.Animation = ((DataDynamics.SharpUI.Panels.AnimationType)(resources.GetObject("mainListBar.Animation")));
      this.mainListBar.AutoScroll = ((bool)(resources.GetObject("mainListBar.AutoScroll")));
      this.mainListBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("mainListBar.AutoScrollMargin")));
      this.mainListBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("mainListBar.AutoScrollMinSize")));
      this.mainListBar.Controls.Add(this.mainItemsView);
      this.mainListBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("mainListBar.Dock")));
      this.mainListBar.Enabled = ((bool)(resources.GetObject("mainListBar.Enabled")));
      this.mainListBar.ExpandOnHover = ((bool)(resources.GetObject("mainListBar.ExpandOnHover")));
      this.mainListBar.FlatStyle = ((DataDynamics.Shared.UiFlatStyle)(resources.GetObject("mainListBar.FlatStyle")));
      this.mainListBar.Font = ((System.Drawing.Font)(resources.GetObject("mainListBar.Font")));
      DataDynamics.SharpUI.Panels.UiListBarGroup uiListBarGroup1 = new DataDynamics.SharpUI.Panels.UiListBarGroup();
      uiListBarGroup1.HostedControl = this.mainItemsView;
      uiListBarGroup1.HoverLargeImageIndex = ((int)(resources.GetObject("uiListBarGroup1.HoverLargeImageIndex")));
      uiListBarGroup1.HoverSmallImageIndex = ((int)(resources.GetObject("uiListBarGroup1.HoverSmallImageIndex")));
      uiListBarGroup1.LargeImageIndex = ((int)(resources.GetObject("uiListBarGroup1.LargeImageIndex")));
      uiListBarGroup1.Selected = ((bool)(resources.GetObject("uiListBarGroup1.Selected")));
      uiListBarGroup1.SelectedLargeImageIndex = ((int)(resources.GetObject("uiListBarGroup1.SelectedLargeImageIndex")));
      uiListBarGroup1.SelectedSmallImageIndex = ((int)(resources.GetObject("uiListBarGroup1.SelectedSmallImageIndex")));
      uiListBarGroup1.SmallImageIndex = ((int)(resources.GetObject("uiListBarGroup1.SmallImageIndex")));
      uiListBarGroup1.Text = resources.GetString("uiListBarGroup1.Text");
      uiListBarGroup1.TooltipText = resources.GetString("uiListBarGroup1.TooltipText");
      uiListBarGroup1.Visible = ((bool)(resources.GetObject("uiListBarGroup1.Visible")));
      this.mainListBar.Groups.Add(uiListBarGroup1);
      this.mainListBar.ImageAlignment = ((DataDynamics.SharpUI.Panels.TextAlignType)(resources.GetObject("mainListBar.ImageAlignment")));
      this.mainListBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("mainListBar.ImeMode")));
      this.mainListBar.LargeIcons = ((bool)(resources.GetObject("mainListBar.LargeIcons")));
      this.mainListBar.LargeImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("mainListBar.LargeImageList")));
      this.mainListBar.Location = ((System.Drawing.Point)(resources.GetObject("mainListBar.Location")));
      this.mainListBar.Name = "mainListBar";
      this.mainListBar.Orientation = ((DataDynamics.SharpUI.Panels.ButtonBarOrientation)(resources.GetObject("mainListBar.Orientation")));
      this.mainListBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("mainListBar.RightToLeft")));
      this.mainListBar.SelectedIndex = ((int)(resources.GetObject("mainListBar.SelectedIndex")));
      this.mainListBar.ShowToolTips = ((bool)(resources.GetObject("mainListBar.ShowToolTips")));
      this.mainListBar.Size = ((System.Drawing.Size)(resources.GetObject("mainListBar.Size")));
      this.mainListBar.SmallImageList = ((System.Windows.Forms.ImageList)(resources.GetObject("mainListBar.SmallImageList")));
      this.mainListBar.Spacing = ((System.Drawing.Point)(resources.GetObject("mainListBar.Spacing")));
      this.mainListBar.Styles = ((DataDynamics.SharpUI.Panels.UiListBarStyle)(resources.GetObject("mainListBar.Styles")));
      this.mainListBar.TabIndex = ((int)(resources.GetObject("mainListBar.TabIndex")));
      this.mainListBar.TabStop = false;
      this.mainListBar.TextAlignment = ((DataDynamics.SharpUI.Panels.AlignType)(resources.GetObject("mainListBar.TextAlignment")));
      this.mainListBar.Visible = ((bool)(resources.GetObject("mainListBar.Visible")));
      this.mainListBar.WrapText = ((bool)(resources.GetObject("mainListBar.WrapText")));
      // 
      // toolbarManager
      // 
      this.toolbarManager.ActiveToolWindow = null;
      this.toolbarManager.AdaptiveMenus = ((bool)(resources.GetObject("toolbarManager.AdaptiveMenus")));
      this.toolbarManager.AdaptiveUIThreshold = ((int)(resources.GetObject("toolbarManager.AdaptiveUIThreshold")));
      this.toolbarManager.AllowAutoHide = ((bool)(resources.GetObject("toolbarManager.AllowAutoHide")));
      this.toolbarManager.AllowCustomize = ((bool)(resources.GetObject("toolbarManager.AllowCustomize")));
      this.toolbarManager.AllowExpandCollapse = ((bool)(resources.GetObject("toolbarManager.AllowExpandCollapse")));
      this.toolbarManager.BackColor = ((System.Drawing.Color)(resources.GetObject("toolbarManager.BackColor")));
      this.toolbarManager.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("toolbarManager.BackgroundPicture")));
      this.toolbarManager.Bands.AddRange(new DataDynamics.SharpUI.Toolbars.Band[] {
                                                                                     this.mainMenubar,
                                                                                     this.popupMenu1,
                                                                                     this.popupMenu2,
                                                                                     this.popupMenu3,
                                                                                     this.popupMenu4,
                                                                                     this.popupMenu5,
                                                                                     this.popupMenu6,
                                                                                     this.popupMenu7});
      this.toolbarManager.Commands.AddRange(new DataDynamics.SharpUI.Toolbars.Command[] {
                                                                                          this.cmdNewShow,
                                                                                          this.cmdOpenShow,
                                                                                          this.cmdSaveShow,
                                                                                          this.cmdSaveShowAs,
                                                                                          this.cmdCloseShow,
                                                                                          this.cmdExit,
                                                                                          this.cmdStartCluster,
                                                                                          this.cmdStopCluster,
                                                                                          this.cmdRevertShowToSaved,
                                                                                          this.cmdUndo,
                                                                                          this.cmdRedo,
                                                                                          this.cmdOpenMediaFile,
                                                                                          this.cmdConsole,
                                                                                          this.cmdConfiguration,
                                                                                          this.cmdReconnectCluster});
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
      // 
      // mainMenubar
      // 
      this.mainMenubar.AllowCustomize = ((bool)(resources.GetObject("mainMenubar.AllowCustomize")));
      this.mainMenubar.AllowDockBottom = ((bool)(resources.GetObject("mainMenubar.AllowDockBottom")));
      this.mainMenubar.AllowDockLeft = ((bool)(resources.GetObject("mainMenubar.AllowDockLeft")));
      this.mainMenubar.AllowDockRight = ((bool)(resources.GetObject("mainMenubar.AllowDockRight")));
      this.mainMenubar.AllowDockTop = ((bool)(resources.GetObject("mainMenubar.AllowDockTop")));
      this.mainMenubar.AllowFloat = ((bool)(resources.GetObject("mainMenubar.AllowFloat")));
      this.mainMenubar.AllowHide = ((bool)(resources.GetObject("mainMenubar.AllowHide")));
      this.mainMenubar.AllowQuickCustomize = ((bool)(resources.GetObject("mainMenubar.AllowQuickCustomize")));
      this.mainMenubar.AllowReset = ((bool)(resources.GetObject("mainMenubar.AllowReset")));
      this.mainMenubar.AutoSize = ((bool)(resources.GetObject("mainMenubar.AutoSize")));
      this.mainMenubar.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("mainMenubar.BackgroundPicture")));
      this.mainMenubar.CaptionAlignment = ((DataDynamics.SharpUI.Toolbars.CaptionAlignments)(resources.GetObject("mainMenubar.CaptionAlignment")));
      this.mainMenubar.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.CaptionStyles)(resources.GetObject("mainMenubar.CaptionStyle")));
      this.mainMenubar.DefaultDockedSize = ((System.Drawing.Size)(resources.GetObject("mainMenubar.DefaultDockedSize")));
      this.mainMenubar.DefaultFloatSize = ((System.Drawing.Size)(resources.GetObject("mainMenubar.DefaultFloatSize")));
      this.mainMenubar.DockingArea = ((DataDynamics.SharpUI.Toolbars.DockAreaTypes)(resources.GetObject("mainMenubar.DockingArea")));
      this.mainMenubar.DockingOffset = ((int)(resources.GetObject("mainMenubar.DockingOffset")));
      this.mainMenubar.DockingRow = ((int)(resources.GetObject("mainMenubar.DockingRow")));
      this.mainMenubar.Enabled = ((bool)(resources.GetObject("mainMenubar.Enabled")));
      this.mainMenubar.FloatLocation = ((System.Drawing.Point)(resources.GetObject("mainMenubar.FloatLocation")));
      this.mainMenubar.GrabHandle = ((DataDynamics.SharpUI.Toolbars.GrabHandleTypes)(resources.GetObject("mainMenubar.GrabHandle")));
      this.mainMenubar.Locked = ((bool)(resources.GetObject("mainMenubar.Locked")));
      this.mainMenubar.ShowToolbarOptions = ((bool)(resources.GetObject("mainMenubar.ShowToolbarOptions")));
      this.mainMenubar.Size = ((System.Drawing.Size)(resources.GetObject("mainMenubar.Size")));
      this.mainMenubar.Stretch = ((bool)(resources.GetObject("mainMenubar.Stretch")));
      this.mainMenubar.Tag = resources.GetObject("mainMenubar.Tag");
      this.mainMenubar.Text = resources.GetString("mainMenubar.Text");
      this.mainMenubar.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
                                                                                  this.fileMenuTool,
                                                                                  this.editMenuTool,
                                                                                  this.clusterMenuTool,
                                                                                  this.playerCmdMenuTool,
                                                                                  this.externalDeviceMenuTool});
      this.mainMenubar.ToolsHPadding = ((int)(resources.GetObject("mainMenubar.ToolsHPadding")));
      this.mainMenubar.ToolsHSpacing = ((int)(resources.GetObject("mainMenubar.ToolsHSpacing")));
      this.mainMenubar.ToolsOverflow = ((DataDynamics.SharpUI.Toolbars.ToolOverflowTypes)(resources.GetObject("mainMenubar.ToolsOverflow")));
      this.mainMenubar.ToolsVPadding = ((int)(resources.GetObject("mainMenubar.ToolsVPadding")));
      this.mainMenubar.ToolsVSpacing = ((int)(resources.GetObject("mainMenubar.ToolsVSpacing")));
      this.mainMenubar.Visible = ((bool)(resources.GetObject("mainMenubar.Visible")));
      this.mainMenubar.Name = "mainMenubar";
      // 
      // fileMenuTool
      // 
      this.fileMenuTool.AdaptiveUICounter = ((int)(resources.GetObject("fileMenuTool.AdaptiveUICounter")));
      this.fileMenuTool.BeginGroup = ((bool)(resources.GetObject("fileMenuTool.BeginGroup")));
      this.fileMenuTool.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("fileMenuTool.CaptionStyle")));
      this.fileMenuTool.Command = ((DataDynamics.SharpUI.Toolbars.Command)(resources.GetObject("fileMenuTool.Command")));
      this.fileMenuTool.DefaultItem = ((bool)(resources.GetObject("fileMenuTool.DefaultItem")));
      this.fileMenuTool.Image = ((System.Drawing.Image)(resources.GetObject("fileMenuTool.Image")));
      this.fileMenuTool.MergeOrder = ((int)(resources.GetObject("fileMenuTool.MergeOrder")));
      this.fileMenuTool.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("fileMenuTool.MergeType")));
      this.fileMenuTool.Name = "fileMenuTool";
      this.fileMenuTool.SubBand = this.popupMenu1;
      this.fileMenuTool.Tag = resources.GetObject("fileMenuTool.Tag");
      this.fileMenuTool.Text = resources.GetString("fileMenuTool.Text");
      this.fileMenuTool.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("fileMenuTool.TextAlign")));
      this.fileMenuTool.Visible = ((bool)(resources.GetObject("fileMenuTool.Visible")));
      // 
      // popupMenu1
      // 
      this.popupMenu1.AllowCustomize = ((bool)(resources.GetObject("popupMenu1.AllowCustomize")));
      this.popupMenu1.AllowQuickCustomize = ((bool)(resources.GetObject("popupMenu1.AllowQuickCustomize")));
      this.popupMenu1.AllowReset = ((bool)(resources.GetObject("popupMenu1.AllowReset")));
      this.popupMenu1.AutoGenerated = true;
      this.popupMenu1.AutoSize = ((bool)(resources.GetObject("popupMenu1.AutoSize")));
      this.popupMenu1.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("popupMenu1.BackgroundPicture")));
      this.popupMenu1.CaptionAlignment = ((DataDynamics.SharpUI.Toolbars.CaptionAlignments)(resources.GetObject("popupMenu1.CaptionAlignment")));
      this.popupMenu1.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.CaptionStyles)(resources.GetObject("popupMenu1.CaptionStyle")));
      this.popupMenu1.Detachable = ((bool)(resources.GetObject("popupMenu1.Detachable")));
      this.popupMenu1.Enabled = ((bool)(resources.GetObject("popupMenu1.Enabled")));
      this.popupMenu1.Size = ((System.Drawing.Size)(resources.GetObject("popupMenu1.Size")));
      this.popupMenu1.Tag = resources.GetObject("popupMenu1.Tag");
      this.popupMenu1.Text = resources.GetString("popupMenu1.Text");
      this.popupMenu1.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
                                                                                this.menuItemNewShow,
                                                                                this.menuItemLoadShow,
                                                                                this.menuItemLastShows,
                                                                                this.menuItemLoadMediaFile,
                                                                                this.menuItemSaveShow,
                                                                                this.menuItemSaveShowAs,
                                                                                this.menuItemRevertToSaved,
                                                                                this.menuItemCloseShow,
                                                                                this.menuItemConfiguration,
                                                                                this.menuItemExit});
      this.popupMenu1.ToolsHPadding = ((int)(resources.GetObject("popupMenu1.ToolsHPadding")));
      this.popupMenu1.ToolsHSpacing = ((int)(resources.GetObject("popupMenu1.ToolsHSpacing")));
      this.popupMenu1.ToolsOverflow = ((DataDynamics.SharpUI.Toolbars.ToolOverflowTypes)(resources.GetObject("popupMenu1.ToolsOverflow")));
      this.popupMenu1.ToolsVPadding = ((int)(resources.GetObject("popupMenu1.ToolsVPadding")));
      this.popupMenu1.ToolsVSpacing = ((int)(resources.GetObject("popupMenu1.ToolsVSpacing")));
      this.popupMenu1.Name = "popupMenu1";
      // 
      // menuItemNewShow
      // 
      this.menuItemNewShow.AdaptiveUICounter = ((int)(resources.GetObject("menuItemNewShow.AdaptiveUICounter")));
      this.menuItemNewShow.BeginGroup = ((bool)(resources.GetObject("menuItemNewShow.BeginGroup")));
      this.menuItemNewShow.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemNewShow.CaptionStyle")));
      this.menuItemNewShow.Command = this.cmdNewShow;
      this.menuItemNewShow.DefaultItem = ((bool)(resources.GetObject("menuItemNewShow.DefaultItem")));
      this.menuItemNewShow.Image = ((System.Drawing.Image)(resources.GetObject("menuItemNewShow.Image")));
      this.menuItemNewShow.MergeOrder = ((int)(resources.GetObject("menuItemNewShow.MergeOrder")));
      this.menuItemNewShow.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemNewShow.MergeType")));
      this.menuItemNewShow.Name = "menuItemNewShow";
      this.menuItemNewShow.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("menuItemNewShow.SubBand")));
      this.menuItemNewShow.Tag = resources.GetObject("menuItemNewShow.Tag");
      this.menuItemNewShow.Text = resources.GetString("menuItemNewShow.Text");
      this.menuItemNewShow.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemNewShow.TextAlign")));
      this.menuItemNewShow.Visible = ((bool)(resources.GetObject("menuItemNewShow.Visible")));
      // 
      // cmdNewShow
      // 
      this.cmdNewShow.AutoCheck = ((bool)(resources.GetObject("cmdNewShow.AutoCheck")));
      this.cmdNewShow.AutoRepeatTime = ((int)(resources.GetObject("cmdNewShow.AutoRepeatTime")));
      this.cmdNewShow.Category = resources.GetString("cmdNewShow.Category");
      this.cmdNewShow.Checked = ((bool)(resources.GetObject("cmdNewShow.Checked")));
      this.cmdNewShow.Description = resources.GetString("cmdNewShow.Description");
      this.cmdNewShow.Enabled = ((bool)(resources.GetObject("cmdNewShow.Enabled")));
      this.cmdNewShow.Group = resources.GetString("cmdNewShow.Group");
      this.cmdNewShow.HelpContextId = ((int)(resources.GetObject("cmdNewShow.HelpContextId")));
      this.cmdNewShow.Image = ((System.Drawing.Image)(resources.GetObject("cmdNewShow.Image")));
      this.cmdNewShow.Name = "cmdNewShow";
      this.cmdNewShow.Priority = ((int)(resources.GetObject("cmdNewShow.Priority")));
      this.cmdNewShow.Text = resources.GetString("cmdNewShow.Text");
      this.cmdNewShow.Tooltip = resources.GetString("cmdNewShow.Tooltip");
      this.cmdNewShow.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdNewShow);
      // 
      // menuItemLoadShow
      // 
      this.menuItemLoadShow.AdaptiveUICounter = ((int)(resources.GetObject("menuItemLoadShow.AdaptiveUICounter")));
      this.menuItemLoadShow.BeginGroup = ((bool)(resources.GetObject("menuItemLoadShow.BeginGroup")));
      this.menuItemLoadShow.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemLoadShow.CaptionStyle")));
      this.menuItemLoadShow.Command = this.cmdOpenShow;
      this.menuItemLoadShow.DefaultItem = ((bool)(resources.GetObject("menuItemLoadShow.DefaultItem")));
      this.menuItemLoadShow.Image = ((System.Drawing.Image)(resources.GetObject("menuItemLoadShow.Image")));
      this.menuItemLoadShow.MergeOrder = ((int)(resources.GetObject("menuItemLoadShow.MergeOrder")));
      this.menuItemLoadShow.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemLoadShow.MergeType")));
      this.menuItemLoadShow.Name = "menuItemLoadShow";
      this.menuItemLoadShow.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("menuItemLoadShow.SubBand")));
      this.menuItemLoadShow.Tag = resources.GetObject("menuItemLoadShow.Tag");
      this.menuItemLoadShow.Text = resources.GetString("menuItemLoadShow.Text");
      this.menuItemLoadShow.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemLoadShow.TextAlign")));
      this.menuItemLoadShow.Visible = ((bool)(resources.GetObject("menuItemLoadShow.Visible")));
      // 
      // cmdOpenShow
      // 
      this.cmdOpenShow.AutoCheck = ((bool)(resources.GetObject("cmdOpenShow.AutoCheck")));
      this.cmdOpenShow.AutoRepeatTime = ((int)(resources.GetObject("cmdOpenShow.AutoRepeatTime")));
      this.cmdOpenShow.Category = resources.GetString("cmdOpenShow.Category");
      this.cmdOpenShow.Checked = ((bool)(resources.GetObject("cmdOpenShow.Checked")));
      this.cmdOpenShow.Description = resources.GetString("cmdOpenShow.Description");
      this.cmdOpenShow.Enabled = ((bool)(resources.GetObject("cmdOpenShow.Enabled")));
      this.cmdOpenShow.Group = resources.GetString("cmdOpenShow.Group");
      this.cmdOpenShow.HelpContextId = ((int)(resources.GetObject("cmdOpenShow.HelpContextId")));
      this.cmdOpenShow.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpenShow.Image")));
      this.cmdOpenShow.Name = "cmdOpenShow";
      this.cmdOpenShow.Priority = ((int)(resources.GetObject("cmdOpenShow.Priority")));
      this.cmdOpenShow.Text = resources.GetString("cmdOpenShow.Text");
      this.cmdOpenShow.Tooltip = resources.GetString("cmdOpenShow.Tooltip");
      this.cmdOpenShow.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdOpenShow);
      // 
      // menuItemLastShows
      // 
      this.menuItemLastShows.AdaptiveUICounter = ((int)(resources.GetObject("menuItemLastShows.AdaptiveUICounter")));
      this.menuItemLastShows.BeginGroup = ((bool)(resources.GetObject("menuItemLastShows.BeginGroup")));
      this.menuItemLastShows.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemLastShows.CaptionStyle")));
      this.menuItemLastShows.Command = ((DataDynamics.SharpUI.Toolbars.Command)(resources.GetObject("menuItemLastShows.Command")));
      this.menuItemLastShows.DefaultItem = ((bool)(resources.GetObject("menuItemLastShows.DefaultItem")));
      this.menuItemLastShows.Image = ((System.Drawing.Image)(resources.GetObject("menuItemLastShows.Image")));
      this.menuItemLastShows.MergeOrder = ((int)(resources.GetObject("menuItemLastShows.MergeOrder")));
      this.menuItemLastShows.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemLastShows.MergeType")));
      this.menuItemLastShows.Name = "menuItemLastShows";
      this.menuItemLastShows.SubBand = this.popupMenu6;
      this.menuItemLastShows.Tag = resources.GetObject("menuItemLastShows.Tag");
      this.menuItemLastShows.Text = resources.GetString("menuItemLastShows.Text");
      this.menuItemLastShows.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemLastShows.TextAlign")));
      this.menuItemLastShows.Visible = ((bool)(resources.GetObject("menuItemLastShows.Visible")));
      // 
      // popupMenu6
      // 
      this.popupMenu6.AllowCustomize = ((bool)(resources.GetObject("popupMenu6.AllowCustomize")));
      this.popupMenu6.AllowQuickCustomize = ((bool)(resources.GetObject("popupMenu6.AllowQuickCustomize")));
      this.popupMenu6.AllowReset = ((bool)(resources.GetObject("popupMenu6.AllowReset")));
      this.popupMenu6.AutoGenerated = true;
      this.popupMenu6.AutoSize = ((bool)(resources.GetObject("popupMenu6.AutoSize")));
      this.popupMenu6.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("popupMenu6.BackgroundPicture")));
      this.popupMenu6.CaptionAlignment = ((DataDynamics.SharpUI.Toolbars.CaptionAlignments)(resources.GetObject("popupMenu6.CaptionAlignment")));
      this.popupMenu6.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.CaptionStyles)(resources.GetObject("popupMenu6.CaptionStyle")));
      this.popupMenu6.Detachable = ((bool)(resources.GetObject("popupMenu6.Detachable")));
      this.popupMenu6.Enabled = ((bool)(resources.GetObject("popupMenu6.Enabled")));
      this.popupMenu6.Size = ((System.Drawing.Size)(resources.GetObject("popupMenu6.Size")));
      this.popupMenu6.Tag = resources.GetObject("popupMenu6.Tag");
      this.popupMenu6.Text = resources.GetString("popupMenu6.Text");
      this.popupMenu6.ToolsHPadding = ((int)(resources.GetObject("popupMenu6.ToolsHPadding")));
      this.popupMenu6.ToolsHSpacing = ((int)(resources.GetObject("popupMenu6.ToolsHSpacing")));
      this.popupMenu6.ToolsOverflow = ((DataDynamics.SharpUI.Toolbars.ToolOverflowTypes)(resources.GetObject("popupMenu6.ToolsOverflow")));
      this.popupMenu6.ToolsVPadding = ((int)(resources.GetObject("popupMenu6.ToolsVPadding")));
      this.popupMenu6.ToolsVSpacing = ((int)(resources.GetObject("popupMenu6.ToolsVSpacing")));
      this.popupMenu6.Name = "popupMenu6";
      // 
      // menuItemLoadMediaFile
      // 
      this.menuItemLoadMediaFile.AdaptiveUICounter = ((int)(resources.GetObject("menuItemLoadMediaFile.AdaptiveUICounter")));
      this.menuItemLoadMediaFile.BeginGroup = ((bool)(resources.GetObject("menuItemLoadMediaFile.BeginGroup")));
      this.menuItemLoadMediaFile.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemLoadMediaFile.CaptionStyle")));
      this.menuItemLoadMediaFile.Command = this.cmdOpenMediaFile;
      this.menuItemLoadMediaFile.DefaultItem = ((bool)(resources.GetObject("menuItemLoadMediaFile.DefaultItem")));
      this.menuItemLoadMediaFile.Image = ((System.Drawing.Image)(resources.GetObject("menuItemLoadMediaFile.Image")));
      this.menuItemLoadMediaFile.MergeOrder = ((int)(resources.GetObject("menuItemLoadMediaFile.MergeOrder")));
      this.menuItemLoadMediaFile.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemLoadMediaFile.MergeType")));
      this.menuItemLoadMediaFile.Name = "menuItemLoadMediaFile";
      this.menuItemLoadMediaFile.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("menuItemLoadMediaFile.SubBand")));
      this.menuItemLoadMediaFile.Tag = resources.GetObject("menuItemLoadMediaFile.Tag");
      this.menuItemLoadMediaFile.Text = resources.GetString("menuItemLoadMediaFile.Text");
      this.menuItemLoadMediaFile.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemLoadMediaFile.TextAlign")));
      this.menuItemLoadMediaFile.Visible = ((bool)(resources.GetObject("menuItemLoadMediaFile.Visible")));
      // 
      // cmdOpenMediaFile
      // 
      this.cmdOpenMediaFile.AutoCheck = ((bool)(resources.GetObject("cmdOpenMediaFile.AutoCheck")));
      this.cmdOpenMediaFile.AutoRepeatTime = ((int)(resources.GetObject("cmdOpenMediaFile.AutoRepeatTime")));
      this.cmdOpenMediaFile.Category = resources.GetString("cmdOpenMediaFile.Category");
      this.cmdOpenMediaFile.Checked = ((bool)(resources.GetObject("cmdOpenMediaFile.Checked")));
      this.cmdOpenMediaFile.Description = resources.GetString("cmdOpenMediaFile.Description");
      this.cmdOpenMediaFile.Enabled = ((bool)(resources.GetObject("cmdOpenMediaFile.Enabled")));
      this.cmdOpenMediaFile.Group = resources.GetString("cmdOpenMediaFile.Group");
      this.cmdOpenMediaFile.HelpContextId = ((int)(resources.GetObject("cmdOpenMediaFile.HelpContextId")));
      this.cmdOpenMediaFile.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpenMediaFile.Image")));
      this.cmdOpenMediaFile.Name = "cmdOpenMediaFile";
      this.cmdOpenMediaFile.Priority = ((int)(resources.GetObject("cmdOpenMediaFile.Priority")));
      this.cmdOpenMediaFile.Text = resources.GetString("cmdOpenMediaFile.Text");
      this.cmdOpenMediaFile.Tooltip = resources.GetString("cmdOpenMediaFile.Tooltip");
      this.cmdOpenMediaFile.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdOpenMediaFile);
      // 
      // menuItemSaveShow
      // 
      this.menuItemSaveShow.AdaptiveUICounter = ((int)(resources.GetObject("menuItemSaveShow.AdaptiveUICounter")));
      this.menuItemSaveShow.BeginGroup = ((bool)(resources.GetObject("menuItemSaveShow.BeginGroup")));
      this.menuItemSaveShow.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemSaveShow.CaptionStyle")));
      this.menuItemSaveShow.Command = this.cmdSaveShow;
      this.menuItemSaveShow.DefaultItem = ((bool)(resources.GetObject("menuItemSaveShow.DefaultItem")));
      this.menuItemSaveShow.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSaveShow.Image")));
      this.menuItemSaveShow.MergeOrder = ((int)(resources.GetObject("menuItemSaveShow.MergeOrder")));
      this.menuItemSaveShow.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemSaveShow.MergeType")));
      this.menuItemSaveShow.Name = "menuItemSaveShow";
      this.menuItemSaveShow.SubBand = this.popupMenu5;
      this.menuItemSaveShow.Tag = resources.GetObject("menuItemSaveShow.Tag");
      this.menuItemSaveShow.Text = resources.GetString("menuItemSaveShow.Text");
      this.menuItemSaveShow.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemSaveShow.TextAlign")));
      this.menuItemSaveShow.Visible = ((bool)(resources.GetObject("menuItemSaveShow.Visible")));
      // 
      // cmdSaveShow
      // 
      this.cmdSaveShow.AutoCheck = ((bool)(resources.GetObject("cmdSaveShow.AutoCheck")));
      this.cmdSaveShow.AutoRepeatTime = ((int)(resources.GetObject("cmdSaveShow.AutoRepeatTime")));
      this.cmdSaveShow.Category = resources.GetString("cmdSaveShow.Category");
      this.cmdSaveShow.Checked = ((bool)(resources.GetObject("cmdSaveShow.Checked")));
      this.cmdSaveShow.Description = resources.GetString("cmdSaveShow.Description");
      this.cmdSaveShow.Enabled = ((bool)(resources.GetObject("cmdSaveShow.Enabled")));
      this.cmdSaveShow.Group = resources.GetString("cmdSaveShow.Group");
      this.cmdSaveShow.HelpContextId = ((int)(resources.GetObject("cmdSaveShow.HelpContextId")));
      this.cmdSaveShow.Image = ((System.Drawing.Image)(resources.GetObject("cmdSaveShow.Image")));
      this.cmdSaveShow.Name = "cmdSaveShow";
      this.cmdSaveShow.Priority = ((int)(resources.GetObject("cmdSaveShow.Priority")));
      this.cmdSaveShow.Text = resources.GetString("cmdSaveShow.Text");
      this.cmdSaveShow.Tooltip = resources.GetString("cmdSaveShow.Tooltip");
      this.cmdSaveShow.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdSaveShow);
      // 
      // popupMenu5
      // 
      this.popupMenu5.AllowCustomize = ((bool)(resources.GetObject("popupMenu5.AllowCustomize")));
      this.popupMenu5.AllowQuickCustomize = ((bool)(resources.GetObject("popupMenu5.AllowQuickCustomize")));
      this.popupMenu5.AllowReset = ((bool)(resources.GetObject("popupMenu5.AllowReset")));
      this.popupMenu5.AutoGenerated = true;
      this.popupMenu5.AutoSize = ((bool)(resources.GetObject("popupMenu5.AutoSize")));
      this.popupMenu5.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("popupMenu5.BackgroundPicture")));
      this.popupMenu5.CaptionAlignment = ((DataDynamics.SharpUI.Toolbars.CaptionAlignments)(resources.GetObject("popupMenu5.CaptionAlignment")));
      this.popupMenu5.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.CaptionStyles)(resources.GetObject("popupMenu5.CaptionStyle")));
      this.popupMenu5.Detachable = ((bool)(resources.GetObject("popupMenu5.Detachable")));
      this.popupMenu5.Enabled = ((bool)(resources.GetObject("popupMenu5.Enabled")));
      this.popupMenu5.Size = ((System.Drawing.Size)(resources.GetObject("popupMenu5.Size")));
      this.popupMenu5.Tag = resources.GetObject("popupMenu5.Tag");
      this.popupMenu5.Text = resources.GetString("popupMenu5.Text");
      this.popupMenu5.ToolsHPadding = ((int)(resources.GetObject("popupMenu5.ToolsHPadding")));
      this.popupMenu5.ToolsHSpacing = ((int)(resources.GetObject("popupMenu5.ToolsHSpacing")));
      this.popupMenu5.ToolsOverflow = ((DataDynamics.SharpUI.Toolbars.ToolOverflowTypes)(resources.GetObject("popupMenu5.ToolsOverflow")));
      this.popupMenu5.ToolsVPadding = ((int)(resources.GetObject("popupMenu5.ToolsVPadding")));
      this.popupMenu5.ToolsVSpacing = ((int)(resources.GetObject("popupMenu5.ToolsVSpacing")));
      this.popupMenu5.Name = "popupMenu5";
      // 
      // menuItemSaveShowAs
      // 
      this.menuItemSaveShowAs.AdaptiveUICounter = ((int)(resources.GetObject("menuItemSaveShowAs.AdaptiveUICounter")));
      this.menuItemSaveShowAs.BeginGroup = ((bool)(resources.GetObject("menuItemSaveShowAs.BeginGroup")));
      this.menuItemSaveShowAs.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemSaveShowAs.CaptionStyle")));
      this.menuItemSaveShowAs.Command = this.cmdSaveShowAs;
      this.menuItemSaveShowAs.DefaultItem = ((bool)(resources.GetObject("menuItemSaveShowAs.DefaultItem")));
      this.menuItemSaveShowAs.Image = ((System.Drawing.Image)(resources.GetObject("menuItemSaveShowAs.Image")));
      this.menuItemSaveShowAs.MergeOrder = ((int)(resources.GetObject("menuItemSaveShowAs.MergeOrder")));
      this.menuItemSaveShowAs.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemSaveShowAs.MergeType")));
      this.menuItemSaveShowAs.Name = "menuItemSaveShowAs";
      this.menuItemSaveShowAs.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("menuItemSaveShowAs.SubBand")));
      this.menuItemSaveShowAs.Tag = resources.GetObject("menuItemSaveShowAs.Tag");
      this.menuItemSaveShowAs.Text = resources.GetString("menuItemSaveShowAs.Text");
      this.menuItemSaveShowAs.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemSaveShowAs.TextAlign")));
      this.menuItemSaveShowAs.Visible = ((bool)(resources.GetObject("menuItemSaveShowAs.Visible")));
      // 
      // cmdSaveShowAs
      // 
      this.cmdSaveShowAs.AutoCheck = ((bool)(resources.GetObject("cmdSaveShowAs.AutoCheck")));
      this.cmdSaveShowAs.AutoRepeatTime = ((int)(resources.GetObject("cmdSaveShowAs.AutoRepeatTime")));
      this.cmdSaveShowAs.Category = resources.GetString("cmdSaveShowAs.Category");
      this.cmdSaveShowAs.Checked = ((bool)(resources.GetObject("cmdSaveShowAs.Checked")));
      this.cmdSaveShowAs.Description = resources.GetString("cmdSaveShowAs.Description");
      this.cmdSaveShowAs.Enabled = ((bool)(resources.GetObject("cmdSaveShowAs.Enabled")));
      this.cmdSaveShowAs.Group = resources.GetString("cmdSaveShowAs.Group");
      this.cmdSaveShowAs.HelpContextId = ((int)(resources.GetObject("cmdSaveShowAs.HelpContextId")));
      this.cmdSaveShowAs.Image = ((System.Drawing.Image)(resources.GetObject("cmdSaveShowAs.Image")));
      this.cmdSaveShowAs.Name = "cmdSaveShowAs";
      this.cmdSaveShowAs.Priority = ((int)(resources.GetObject("cmdSaveShowAs.Priority")));
      DataDynamics.SharpUI.Toolbars.ShortcutKey shortcutKey1 = new DataDynamics.SharpUI.Toolbars.ShortcutKey();
      shortcutKey1.Alt = ((bool)(resources.GetObject("shortcutKey1.Alt")));
      shortcutKey1.Control = ((bool)(resources.GetObject("shortcutKey1.Control")));
      shortcutKey1.KeyStrokes = resources.GetString("shortcutKey1.KeyStrokes");
      shortcutKey1.Shift = ((bool)(resources.GetObject("shortcutKey1.Shift")));
      shortcutKey1.Text = resources.GetString("shortcutKey1.Text");
      this.cmdSaveShowAs.Shortcuts.Add(shortcutKey1);
      this.cmdSaveShowAs.Text = resources.GetString("cmdSaveShowAs.Text");
      this.cmdSaveShowAs.Tooltip = resources.GetString("cmdSaveShowAs.Tooltip");
      this.cmdSaveShowAs.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdSaveShowAs);
      // 
      // menuItemRevertToSaved
      // 
      this.menuItemRevertToSaved.AdaptiveUICounter = ((int)(resources.GetObject("menuItemRevertToSaved.AdaptiveUICounter")));
      this.menuItemRevertToSaved.BeginGroup = ((bool)(resources.GetObject("menuItemRevertToSaved.BeginGroup")));
      this.menuItemRevertToSaved.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemRevertToSaved.CaptionStyle")));
      this.menuItemRevertToSaved.Command = this.cmdRevertShowToSaved;
      this.menuItemRevertToSaved.DefaultItem = ((bool)(resources.GetObject("menuItemRevertToSaved.DefaultItem")));
      this.menuItemRevertToSaved.Image = ((System.Drawing.Image)(resources.GetObject("menuItemRevertToSaved.Image")));
      this.menuItemRevertToSaved.MergeOrder = ((int)(resources.GetObject("menuItemRevertToSaved.MergeOrder")));
      this.menuItemRevertToSaved.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemRevertToSaved.MergeType")));
      this.menuItemRevertToSaved.Name = "menuItemRevertToSaved";
      this.menuItemRevertToSaved.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("menuItemRevertToSaved.SubBand")));
      this.menuItemRevertToSaved.Tag = resources.GetObject("menuItemRevertToSaved.Tag");
      this.menuItemRevertToSaved.Text = resources.GetString("menuItemRevertToSaved.Text");
      this.menuItemRevertToSaved.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemRevertToSaved.TextAlign")));
      this.menuItemRevertToSaved.Visible = ((bool)(resources.GetObject("menuItemRevertToSaved.Visible")));
      // 
      // cmdRevertShowToSaved
      // 
      this.cmdRevertShowToSaved.AutoCheck = ((bool)(resources.GetObject("cmdRevertShowToSaved.AutoCheck")));
      this.cmdRevertShowToSaved.AutoRepeatTime = ((int)(resources.GetObject("cmdRevertShowToSaved.AutoRepeatTime")));
      this.cmdRevertShowToSaved.Category = resources.GetString("cmdRevertShowToSaved.Category");
      this.cmdRevertShowToSaved.Checked = ((bool)(resources.GetObject("cmdRevertShowToSaved.Checked")));
      this.cmdRevertShowToSaved.Description = resources.GetString("cmdRevertShowToSaved.Description");
      this.cmdRevertShowToSaved.Enabled = ((bool)(resources.GetObject("cmdRevertShowToSaved.Enabled")));
      this.cmdRevertShowToSaved.Group = resources.GetString("cmdRevertShowToSaved.Group");
      this.cmdRevertShowToSaved.HelpContextId = ((int)(resources.GetObject("cmdRevertShowToSaved.HelpContextId")));
      this.cmdRevertShowToSaved.Image = ((System.Drawing.Image)(resources.GetObject("cmdRevertShowToSaved.Image")));
      this.cmdRevertShowToSaved.Name = "cmdRevertShowToSaved";
      this.cmdRevertShowToSaved.Priority = ((int)(resources.GetObject("cmdRevertShowToSaved.Priority")));
      this.cmdRevertShowToSaved.Text = resources.GetString("cmdRevertShowToSaved.Text");
      this.cmdRevertShowToSaved.Tooltip = resources.GetString("cmdRevertShowToSaved.Tooltip");
      this.cmdRevertShowToSaved.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdRevertToSaved);
      // 
      // menuItemCloseShow
      // 
      this.menuItemCloseShow.AdaptiveUICounter = ((int)(resources.GetObject("menuItemCloseShow.AdaptiveUICounter")));
      this.menuItemCloseShow.BeginGroup = ((bool)(resources.GetObject("menuItemCloseShow.BeginGroup")));
      this.menuItemCloseShow.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemCloseShow.CaptionStyle")));
      this.menuItemCloseShow.Command = this.cmdCloseShow;
      this.menuItemCloseShow.DefaultItem = ((bool)(resources.GetObject("menuItemCloseShow.DefaultItem")));
      this.menuItemCloseShow.Image = ((System.Drawing.Image)(resources.GetObject("menuItemCloseShow.Image")));
      this.menuItemCloseShow.MergeOrder = ((int)(resources.GetObject("menuItemCloseShow.MergeOrder")));
      this.menuItemCloseShow.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemCloseShow.MergeType")));
      this.menuItemCloseShow.Name = "menuItemCloseShow";
      this.menuItemCloseShow.SubBand = this.popupMenu4;
      this.menuItemCloseShow.Tag = resources.GetObject("menuItemCloseShow.Tag");
      this.menuItemCloseShow.Text = resources.GetString("menuItemCloseShow.Text");
      this.menuItemCloseShow.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemCloseShow.TextAlign")));
      this.menuItemCloseShow.Visible = ((bool)(resources.GetObject("menuItemCloseShow.Visible")));
      // 
      // cmdCloseShow
      // 
      this.cmdCloseShow.AutoCheck = ((bool)(resources.GetObject("cmdCloseShow.AutoCheck")));
      this.cmdCloseShow.AutoRepeatTime = ((int)(resources.GetObject("cmdCloseShow.AutoRepeatTime")));
      this.cmdCloseShow.Category = resources.GetString("cmdCloseShow.Category");
      this.cmdCloseShow.Checked = ((bool)(resources.GetObject("cmdCloseShow.Checked")));
      this.cmdCloseShow.Description = resources.GetString("cmdCloseShow.Description");
      this.cmdCloseShow.Enabled = ((bool)(resources.GetObject("cmdCloseShow.Enabled")));
      this.cmdCloseShow.Group = resources.GetString("cmdCloseShow.Group");
      this.cmdCloseShow.HelpContextId = ((int)(resources.GetObject("cmdCloseShow.HelpContextId")));
      this.cmdCloseShow.Image = ((System.Drawing.Image)(resources.GetObject("cmdCloseShow.Image")));
      this.cmdCloseShow.Name = "cmdCloseShow";
      this.cmdCloseShow.Priority = ((int)(resources.GetObject("cmdCloseShow.Priority")));
      this.cmdCloseShow.Text = resources.GetString("cmdCloseShow.Text");
      this.cmdCloseShow.Tooltip = resources.GetString("cmdCloseShow.Tooltip");
      this.cmdCloseShow.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdCloseShow);
      // 
      // popupMenu4
      // 
      this.popupMenu4.AllowCustomize = ((bool)(resources.GetObject("popupMenu4.AllowCustomize")));
      this.popupMenu4.AllowQuickCustomize = ((bool)(resources.GetObject("popupMenu4.AllowQuickCustomize")));
      this.popupMenu4.AllowReset = ((bool)(resources.GetObject("popupMenu4.AllowReset")));
      this.popupMenu4.AutoGenerated = true;
      this.popupMenu4.AutoSize = ((bool)(resources.GetObject("popupMenu4.AutoSize")));
      this.popupMenu4.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("popupMenu4.BackgroundPicture")));
      this.popupMenu4.CaptionAlignment = ((DataDynamics.SharpUI.Toolbars.CaptionAlignments)(resources.GetObject("popupMenu4.CaptionAlignment")));
      this.popupMenu4.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.CaptionStyles)(resources.GetObject("popupMenu4.CaptionStyle")));
      this.popupMenu4.Detachable = ((bool)(resources.GetObject("popupMenu4.Detachable")));
      this.popupMenu4.Enabled = ((bool)(resources.GetObject("popupMenu4.Enabled")));
      this.popupMenu4.Size = ((System.Drawing.Size)(resources.GetObject("popupMenu4.Size")));
      this.popupMenu4.Tag = resources.GetObject("popupMenu4.Tag");
      this.popupMenu4.Text = resources.GetString("popupMenu4.Text");
      this.popupMenu4.ToolsHPadding = ((int)(resources.GetObject("popupMenu4.ToolsHPadding")));
      this.popupMenu4.ToolsHSpacing = ((int)(resources.GetObject("popupMenu4.ToolsHSpacing")));
      this.popupMenu4.ToolsOverflow = ((DataDynamics.SharpUI.Toolbars.ToolOverflowTypes)(resources.GetObject("popupMenu4.ToolsOverflow")));
      this.popupMenu4.ToolsVPadding = ((int)(resources.GetObject("popupMenu4.ToolsVPadding")));
      this.popupMenu4.ToolsVSpacing = ((int)(resources.GetObject("popupMenu4.ToolsVSpacing")));
      this.popupMenu4.Name = "popupMenu4";
      // 
      // menuItemConfiguration
      // 
      this.menuItemConfiguration.AdaptiveUICounter = ((int)(resources.GetObject("menuItemConfiguration.AdaptiveUICounter")));
      this.menuItemConfiguration.BeginGroup = ((bool)(resources.GetObject("menuItemConfiguration.BeginGroup")));
      this.menuItemConfiguration.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemConfiguration.CaptionStyle")));
      this.menuItemConfiguration.Command = this.cmdConfiguration;
      this.menuItemConfiguration.DefaultItem = ((bool)(resources.GetObject("menuItemConfiguration.DefaultItem")));
      this.menuItemConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("menuItemConfiguration.Image")));
      this.menuItemConfiguration.MergeOrder = ((int)(resources.GetObject("menuItemConfiguration.MergeOrder")));
      this.menuItemConfiguration.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemConfiguration.MergeType")));
      this.menuItemConfiguration.Name = "menuItemConfiguration";
      this.menuItemConfiguration.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("menuItemConfiguration.SubBand")));
      this.menuItemConfiguration.Tag = resources.GetObject("menuItemConfiguration.Tag");
      this.menuItemConfiguration.Text = resources.GetString("menuItemConfiguration.Text");
      this.menuItemConfiguration.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemConfiguration.TextAlign")));
      this.menuItemConfiguration.Visible = ((bool)(resources.GetObject("menuItemConfiguration.Visible")));
      // 
      // cmdConfiguration
      // 
      this.cmdConfiguration.AutoCheck = ((bool)(resources.GetObject("cmdConfiguration.AutoCheck")));
      this.cmdConfiguration.AutoRepeatTime = ((int)(resources.GetObject("cmdConfiguration.AutoRepeatTime")));
      this.cmdConfiguration.Category = resources.GetString("cmdConfiguration.Category");
      this.cmdConfiguration.Checked = ((bool)(resources.GetObject("cmdConfiguration.Checked")));
      this.cmdConfiguration.Description = resources.GetString("cmdConfiguration.Description");
      this.cmdConfiguration.Enabled = ((bool)(resources.GetObject("cmdConfiguration.Enabled")));
      this.cmdConfiguration.Group = resources.GetString("cmdConfiguration.Group");
      this.cmdConfiguration.HelpContextId = ((int)(resources.GetObject("cmdConfiguration.HelpContextId")));
      this.cmdConfiguration.Image = ((System.Drawing.Image)(resources.GetObject("cmdConfiguration.Image")));
      this.cmdConfiguration.Name = "cmdConfiguration";
      this.cmdConfiguration.Priority = ((int)(resources.GetObject("cmdConfiguration.Priority")));
      this.cmdConfiguration.Text = resources.GetString("cmdConfiguration.Text");
      this.cmdConfiguration.Tooltip = resources.GetString("cmdConfiguration.Tooltip");
      this.cmdConfiguration.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdConfiguration);
      // 
      // menuItemExit
      // 
      this.menuItemExit.AdaptiveUICounter = ((int)(resources.GetObject("menuItemExit.AdaptiveUICounter")));
      this.menuItemExit.BeginGroup = ((bool)(resources.GetObject("menuItemExit.BeginGroup")));
      this.menuItemExit.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemExit.CaptionStyle")));
      this.menuItemExit.Command = this.cmdExit;
      this.menuItemExit.DefaultItem = ((bool)(resources.GetObject("menuItemExit.DefaultItem")));
      this.menuItemExit.Image = ((System.Drawing.Image)(resources.GetObject("menuItemExit.Image")));
      this.menuItemExit.MergeOrder = ((int)(resources.GetObject("menuItemExit.MergeOrder")));
      this.menuItemExit.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemExit.MergeType")));
      this.menuItemExit.Name = "menuItemExit";
      this.menuItemExit.SubBand = this.popupMenu2;
      this.menuItemExit.Tag = resources.GetObject("menuItemExit.Tag");
      this.menuItemExit.Text = resources.GetString("menuItemExit.Text");
      this.menuItemExit.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemExit.TextAlign")));
      this.menuItemExit.Visible = ((bool)(resources.GetObject("menuItemExit.Visible")));
      // 
      // cmdExit
      // 
      this.cmdExit.AutoCheck = ((bool)(resources.GetObject("cmdExit.AutoCheck")));
      this.cmdExit.AutoRepeatTime = ((int)(resources.GetObject("cmdExit.AutoRepeatTime")));
      this.cmdExit.Category = resources.GetString("cmdExit.Category");
      this.cmdExit.Checked = ((bool)(resources.GetObject("cmdExit.Checked")));
      this.cmdExit.Description = resources.GetString("cmdExit.Description");
      this.cmdExit.Enabled = ((bool)(resources.GetObject("cmdExit.Enabled")));
      this.cmdExit.Group = resources.GetString("cmdExit.Group");
      this.cmdExit.HelpContextId = ((int)(resources.GetObject("cmdExit.HelpContextId")));
      this.cmdExit.Image = ((System.Drawing.Image)(resources.GetObject("cmdExit.Image")));
      this.cmdExit.Name = "cmdExit";
      this.cmdExit.Priority = ((int)(resources.GetObject("cmdExit.Priority")));
      this.cmdExit.Text = resources.GetString("cmdExit.Text");
      this.cmdExit.Tooltip = resources.GetString("cmdExit.Tooltip");
      this.cmdExit.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdExit);
      // 
      // popupMenu2
      // 
      this.popupMenu2.AllowCustomize = ((bool)(resources.GetObject("popupMenu2.AllowCustomize")));
      this.popupMenu2.AllowQuickCustomize = ((bool)(resources.GetObject("popupMenu2.AllowQuickCustomize")));
      this.popupMenu2.AllowReset = ((bool)(resources.GetObject("popupMenu2.AllowReset")));
      this.popupMenu2.AutoGenerated = true;
      this.popupMenu2.AutoSize = ((bool)(resources.GetObject("popupMenu2.AutoSize")));
      this.popupMenu2.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("popupMenu2.BackgroundPicture")));
      this.popupMenu2.CaptionAlignment = ((DataDynamics.SharpUI.Toolbars.CaptionAlignments)(resources.GetObject("popupMenu2.CaptionAlignment")));
      this.popupMenu2.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.CaptionStyles)(resources.GetObject("popupMenu2.CaptionStyle")));
      this.popupMenu2.Detachable = ((bool)(resources.GetObject("popupMenu2.Detachable")));
      this.popupMenu2.Enabled = ((bool)(resources.GetObject("popupMenu2.Enabled")));
      this.popupMenu2.Size = ((System.Drawing.Size)(resources.GetObject("popupMenu2.Size")));
      this.popupMenu2.Tag = resources.GetObject("popupMenu2.Tag");
      this.popupMenu2.Text = resources.GetString("popupMenu2.Text");
      this.popupMenu2.ToolsHPadding = ((int)(resources.GetObject("popupMenu2.ToolsHPadding")));
      this.popupMenu2.ToolsHSpacing = ((int)(resources.GetObject("popupMenu2.ToolsHSpacing")));
      this.popupMenu2.ToolsOverflow = ((DataDynamics.SharpUI.Toolbars.ToolOverflowTypes)(resources.GetObject("popupMenu2.ToolsOverflow")));
      this.popupMenu2.ToolsVPadding = ((int)(resources.GetObject("popupMenu2.ToolsVPadding")));
      this.popupMenu2.ToolsVSpacing = ((int)(resources.GetObject("popupMenu2.ToolsVSpacing")));
      this.popupMenu2.Name = "popupMenu2";
      // 
      // editMenuTool
      // 
      this.editMenuTool.AdaptiveUICounter = ((int)(resources.GetObject("editMenuTool.AdaptiveUICounter")));
      this.editMenuTool.BeginGroup = ((bool)(resources.GetObject("editMenuTool.BeginGroup")));
      this.editMenuTool.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("editMenuTool.CaptionStyle")));
      this.editMenuTool.Command = ((DataDynamics.SharpUI.Toolbars.Command)(resources.GetObject("editMenuTool.Command")));
      this.editMenuTool.DefaultItem = ((bool)(resources.GetObject("editMenuTool.DefaultItem")));
      this.editMenuTool.Image = ((System.Drawing.Image)(resources.GetObject("editMenuTool.Image")));
      this.editMenuTool.MergeOrder = ((int)(resources.GetObject("editMenuTool.MergeOrder")));
      this.editMenuTool.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("editMenuTool.MergeType")));
      this.editMenuTool.Name = "editMenuTool";
      this.editMenuTool.SubBand = this.popupMenu7;
      this.editMenuTool.Tag = resources.GetObject("editMenuTool.Tag");
      this.editMenuTool.Text = resources.GetString("editMenuTool.Text");
      this.editMenuTool.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("editMenuTool.TextAlign")));
      this.editMenuTool.Visible = ((bool)(resources.GetObject("editMenuTool.Visible")));
      // 
      // popupMenu7
      // 
      this.popupMenu7.AllowCustomize = ((bool)(resources.GetObject("popupMenu7.AllowCustomize")));
      this.popupMenu7.AllowQuickCustomize = ((bool)(resources.GetObject("popupMenu7.AllowQuickCustomize")));
      this.popupMenu7.AllowReset = ((bool)(resources.GetObject("popupMenu7.AllowReset")));
      this.popupMenu7.AutoGenerated = true;
      this.popupMenu7.AutoSize = ((bool)(resources.GetObject("popupMenu7.AutoSize")));
      this.popupMenu7.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("popupMenu7.BackgroundPicture")));
      this.popupMenu7.CaptionAlignment = ((DataDynamics.SharpUI.Toolbars.CaptionAlignments)(resources.GetObject("popupMenu7.CaptionAlignment")));
      this.popupMenu7.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.CaptionStyles)(resources.GetObject("popupMenu7.CaptionStyle")));
      this.popupMenu7.Detachable = ((bool)(resources.GetObject("popupMenu7.Detachable")));
      this.popupMenu7.Enabled = ((bool)(resources.GetObject("popupMenu7.Enabled")));
      this.popupMenu7.Size = ((System.Drawing.Size)(resources.GetObject("popupMenu7.Size")));
      this.popupMenu7.Tag = resources.GetObject("popupMenu7.Tag");
      this.popupMenu7.Text = resources.GetString("popupMenu7.Text");
      this.popupMenu7.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
                                                                                this.buttonTool1,
                                                                                this.buttonTool2});
      this.popupMenu7.ToolsHPadding = ((int)(resources.GetObject("popupMenu7.ToolsHPadding")));
      this.popupMenu7.ToolsHSpacing = ((int)(resources.GetObject("popupMenu7.ToolsHSpacing")));
      this.popupMenu7.ToolsOverflow = ((DataDynamics.SharpUI.Toolbars.ToolOverflowTypes)(resources.GetObject("popupMenu7.ToolsOverflow")));
      this.popupMenu7.ToolsVPadding = ((int)(resources.GetObject("popupMenu7.ToolsVPadding")));
      this.popupMenu7.ToolsVSpacing = ((int)(resources.GetObject("popupMenu7.ToolsVSpacing")));
      this.popupMenu7.Name = "popupMenu7";
      // 
      // buttonTool1
      // 
      this.buttonTool1.AdaptiveUICounter = ((int)(resources.GetObject("buttonTool1.AdaptiveUICounter")));
      this.buttonTool1.BeginGroup = ((bool)(resources.GetObject("buttonTool1.BeginGroup")));
      this.buttonTool1.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("buttonTool1.CaptionStyle")));
      this.buttonTool1.Command = this.cmdUndo;
      this.buttonTool1.DefaultItem = ((bool)(resources.GetObject("buttonTool1.DefaultItem")));
      this.buttonTool1.Image = ((System.Drawing.Image)(resources.GetObject("buttonTool1.Image")));
      this.buttonTool1.MergeOrder = ((int)(resources.GetObject("buttonTool1.MergeOrder")));
      this.buttonTool1.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("buttonTool1.MergeType")));
      this.buttonTool1.Name = "buttonTool1";
      this.buttonTool1.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("buttonTool1.SubBand")));
      this.buttonTool1.Tag = resources.GetObject("buttonTool1.Tag");
      this.buttonTool1.Text = resources.GetString("buttonTool1.Text");
      this.buttonTool1.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("buttonTool1.TextAlign")));
      this.buttonTool1.Visible = ((bool)(resources.GetObject("buttonTool1.Visible")));
      // 
      // cmdUndo
      // 
      this.cmdUndo.AutoCheck = ((bool)(resources.GetObject("cmdUndo.AutoCheck")));
      this.cmdUndo.AutoRepeatTime = ((int)(resources.GetObject("cmdUndo.AutoRepeatTime")));
      this.cmdUndo.Category = resources.GetString("cmdUndo.Category");
      this.cmdUndo.Checked = ((bool)(resources.GetObject("cmdUndo.Checked")));
      this.cmdUndo.Description = resources.GetString("cmdUndo.Description");
      this.cmdUndo.Enabled = ((bool)(resources.GetObject("cmdUndo.Enabled")));
      this.cmdUndo.Group = resources.GetString("cmdUndo.Group");
      this.cmdUndo.HelpContextId = ((int)(resources.GetObject("cmdUndo.HelpContextId")));
      this.cmdUndo.Image = ((System.Drawing.Image)(resources.GetObject("cmdUndo.Image")));
      this.cmdUndo.Name = "cmdUndo";
      this.cmdUndo.Priority = ((int)(resources.GetObject("cmdUndo.Priority")));
      this.cmdUndo.Text = resources.GetString("cmdUndo.Text");
      this.cmdUndo.Tooltip = resources.GetString("cmdUndo.Tooltip");
      this.cmdUndo.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdUndo);
      // 
      // buttonTool2
      // 
      this.buttonTool2.AdaptiveUICounter = ((int)(resources.GetObject("buttonTool2.AdaptiveUICounter")));
      this.buttonTool2.BeginGroup = ((bool)(resources.GetObject("buttonTool2.BeginGroup")));
      this.buttonTool2.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("buttonTool2.CaptionStyle")));
      this.buttonTool2.Command = this.cmdRedo;
      this.buttonTool2.DefaultItem = ((bool)(resources.GetObject("buttonTool2.DefaultItem")));
      this.buttonTool2.Image = ((System.Drawing.Image)(resources.GetObject("buttonTool2.Image")));
      this.buttonTool2.MergeOrder = ((int)(resources.GetObject("buttonTool2.MergeOrder")));
      this.buttonTool2.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("buttonTool2.MergeType")));
      this.buttonTool2.Name = "buttonTool2";
      this.buttonTool2.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("buttonTool2.SubBand")));
      this.buttonTool2.Tag = resources.GetObject("buttonTool2.Tag");
      this.buttonTool2.Text = resources.GetString("buttonTool2.Text");
      this.buttonTool2.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("buttonTool2.TextAlign")));
      this.buttonTool2.Visible = ((bool)(resources.GetObject("buttonTool2.Visible")));
      // 
      // cmdRedo
      // 
      this.cmdRedo.AutoCheck = ((bool)(resources.GetObject("cmdRedo.AutoCheck")));
      this.cmdRedo.AutoRepeatTime = ((int)(resources.GetObject("cmdRedo.AutoRepeatTime")));
      this.cmdRedo.Category = resources.GetString("cmdRedo.Category");
      this.cmdRedo.Checked = ((bool)(resources.GetObject("cmdRedo.Checked")));
      this.cmdRedo.Description = resources.GetString("cmdRedo.Description");
      this.cmdRedo.Enabled = ((bool)(resources.GetObject("cmdRedo.Enabled")));
      this.cmdRedo.Group = resources.GetString("cmdRedo.Group");
      this.cmdRedo.HelpContextId = ((int)(resources.GetObject("cmdRedo.HelpContextId")));
      this.cmdRedo.Image = ((System.Drawing.Image)(resources.GetObject("cmdRedo.Image")));
      this.cmdRedo.Name = "cmdRedo";
      this.cmdRedo.Priority = ((int)(resources.GetObject("cmdRedo.Priority")));
      this.cmdRedo.Text = resources.GetString("cmdRedo.Text");
      this.cmdRedo.Tooltip = resources.GetString("cmdRedo.Tooltip");
      this.cmdRedo.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdRedo);
      // 
      // clusterMenuTool
      // 
      this.clusterMenuTool.AdaptiveUICounter = ((int)(resources.GetObject("clusterMenuTool.AdaptiveUICounter")));
      this.clusterMenuTool.BeginGroup = ((bool)(resources.GetObject("clusterMenuTool.BeginGroup")));
      this.clusterMenuTool.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("clusterMenuTool.CaptionStyle")));
      this.clusterMenuTool.Command = ((DataDynamics.SharpUI.Toolbars.Command)(resources.GetObject("clusterMenuTool.Command")));
      this.clusterMenuTool.DefaultItem = ((bool)(resources.GetObject("clusterMenuTool.DefaultItem")));
      this.clusterMenuTool.Image = ((System.Drawing.Image)(resources.GetObject("clusterMenuTool.Image")));
      this.clusterMenuTool.MergeOrder = ((int)(resources.GetObject("clusterMenuTool.MergeOrder")));
      this.clusterMenuTool.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("clusterMenuTool.MergeType")));
      this.clusterMenuTool.Name = "clusterMenuTool";
      this.clusterMenuTool.SubBand = this.popupMenu3;
      this.clusterMenuTool.Tag = resources.GetObject("clusterMenuTool.Tag");
      this.clusterMenuTool.Text = resources.GetString("clusterMenuTool.Text");
      this.clusterMenuTool.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("clusterMenuTool.TextAlign")));
      this.clusterMenuTool.Visible = ((bool)(resources.GetObject("clusterMenuTool.Visible")));
      // 
      // popupMenu3
      // 
      this.popupMenu3.AllowCustomize = ((bool)(resources.GetObject("popupMenu3.AllowCustomize")));
      this.popupMenu3.AllowQuickCustomize = ((bool)(resources.GetObject("popupMenu3.AllowQuickCustomize")));
      this.popupMenu3.AllowReset = ((bool)(resources.GetObject("popupMenu3.AllowReset")));
      this.popupMenu3.AutoGenerated = true;
      this.popupMenu3.AutoSize = ((bool)(resources.GetObject("popupMenu3.AutoSize")));
      this.popupMenu3.BackgroundPicture = ((System.Drawing.Image)(resources.GetObject("popupMenu3.BackgroundPicture")));
      this.popupMenu3.CaptionAlignment = ((DataDynamics.SharpUI.Toolbars.CaptionAlignments)(resources.GetObject("popupMenu3.CaptionAlignment")));
      this.popupMenu3.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.CaptionStyles)(resources.GetObject("popupMenu3.CaptionStyle")));
      this.popupMenu3.Detachable = ((bool)(resources.GetObject("popupMenu3.Detachable")));
      this.popupMenu3.Enabled = ((bool)(resources.GetObject("popupMenu3.Enabled")));
      this.popupMenu3.Size = ((System.Drawing.Size)(resources.GetObject("popupMenu3.Size")));
      this.popupMenu3.Tag = resources.GetObject("popupMenu3.Tag");
      this.popupMenu3.Text = resources.GetString("popupMenu3.Text");
      this.popupMenu3.Tools.AddRange(new DataDynamics.SharpUI.Toolbars.Tool[] {
                                                                                this.buttonTool7,
                                                                                this.buttonTool8,
                                                                                this.buttonTool3});
      this.popupMenu3.ToolsHPadding = ((int)(resources.GetObject("popupMenu3.ToolsHPadding")));
      this.popupMenu3.ToolsHSpacing = ((int)(resources.GetObject("popupMenu3.ToolsHSpacing")));
      this.popupMenu3.ToolsOverflow = ((DataDynamics.SharpUI.Toolbars.ToolOverflowTypes)(resources.GetObject("popupMenu3.ToolsOverflow")));
      this.popupMenu3.ToolsVPadding = ((int)(resources.GetObject("popupMenu3.ToolsVPadding")));
      this.popupMenu3.ToolsVSpacing = ((int)(resources.GetObject("popupMenu3.ToolsVSpacing")));
      this.popupMenu3.Name = "popupMenu3";
      // 
      // buttonTool7
      // 
      this.buttonTool7.AdaptiveUICounter = ((int)(resources.GetObject("buttonTool7.AdaptiveUICounter")));
      this.buttonTool7.BeginGroup = ((bool)(resources.GetObject("buttonTool7.BeginGroup")));
      this.buttonTool7.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("buttonTool7.CaptionStyle")));
      this.buttonTool7.Command = this.cmdStartCluster;
      this.buttonTool7.DefaultItem = ((bool)(resources.GetObject("buttonTool7.DefaultItem")));
      this.buttonTool7.Image = ((System.Drawing.Image)(resources.GetObject("buttonTool7.Image")));
      this.buttonTool7.MergeOrder = ((int)(resources.GetObject("buttonTool7.MergeOrder")));
      this.buttonTool7.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("buttonTool7.MergeType")));
      this.buttonTool7.Name = "buttonTool7";
      this.buttonTool7.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("buttonTool7.SubBand")));
      this.buttonTool7.Tag = resources.GetObject("buttonTool7.Tag");
      this.buttonTool7.Text = resources.GetString("buttonTool7.Text");
      this.buttonTool7.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("buttonTool7.TextAlign")));
      this.buttonTool7.Visible = ((bool)(resources.GetObject("buttonTool7.Visible")));
      // 
      // cmdStartCluster
      // 
      this.cmdStartCluster.AutoCheck = ((bool)(resources.GetObject("cmdStartCluster.AutoCheck")));
      this.cmdStartCluster.AutoRepeatTime = ((int)(resources.GetObject("cmdStartCluster.AutoRepeatTime")));
      this.cmdStartCluster.Category = resources.GetString("cmdStartCluster.Category");
      this.cmdStartCluster.Checked = ((bool)(resources.GetObject("cmdStartCluster.Checked")));
      this.cmdStartCluster.Description = resources.GetString("cmdStartCluster.Description");
      this.cmdStartCluster.Enabled = ((bool)(resources.GetObject("cmdStartCluster.Enabled")));
      this.cmdStartCluster.Group = resources.GetString("cmdStartCluster.Group");
      this.cmdStartCluster.HelpContextId = ((int)(resources.GetObject("cmdStartCluster.HelpContextId")));
      this.cmdStartCluster.Image = ((System.Drawing.Image)(resources.GetObject("cmdStartCluster.Image")));
      this.cmdStartCluster.Name = "cmdStartCluster";
      this.cmdStartCluster.Priority = ((int)(resources.GetObject("cmdStartCluster.Priority")));
      this.cmdStartCluster.Text = resources.GetString("cmdStartCluster.Text");
      this.cmdStartCluster.Tooltip = resources.GetString("cmdStartCluster.Tooltip");
      this.cmdStartCluster.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdStartCluster);
      // 
      // buttonTool8
      // 
      this.buttonTool8.AdaptiveUICounter = ((int)(resources.GetObject("buttonTool8.AdaptiveUICounter")));
      this.buttonTool8.BeginGroup = ((bool)(resources.GetObject("buttonTool8.BeginGroup")));
      this.buttonTool8.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("buttonTool8.CaptionStyle")));
      this.buttonTool8.Command = this.cmdStopCluster;
      this.buttonTool8.DefaultItem = ((bool)(resources.GetObject("buttonTool8.DefaultItem")));
      this.buttonTool8.Image = ((System.Drawing.Image)(resources.GetObject("buttonTool8.Image")));
      this.buttonTool8.MergeOrder = ((int)(resources.GetObject("buttonTool8.MergeOrder")));
      this.buttonTool8.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("buttonTool8.MergeType")));
      this.buttonTool8.Name = "buttonTool8";
      this.buttonTool8.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("buttonTool8.SubBand")));
      this.buttonTool8.Tag = resources.GetObject("buttonTool8.Tag");
      this.buttonTool8.Text = resources.GetString("buttonTool8.Text");
      this.buttonTool8.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("buttonTool8.TextAlign")));
      this.buttonTool8.Visible = ((bool)(resources.GetObject("buttonTool8.Visible")));
      // 
      // cmdStopCluster
      // 
      this.cmdStopCluster.AutoCheck = ((bool)(resources.GetObject("cmdStopCluster.AutoCheck")));
      this.cmdStopCluster.AutoRepeatTime = ((int)(resources.GetObject("cmdStopCluster.AutoRepeatTime")));
      this.cmdStopCluster.Category = resources.GetString("cmdStopCluster.Category");
      this.cmdStopCluster.Checked = ((bool)(resources.GetObject("cmdStopCluster.Checked")));
      this.cmdStopCluster.Description = resources.GetString("cmdStopCluster.Description");
      this.cmdStopCluster.Enabled = ((bool)(resources.GetObject("cmdStopCluster.Enabled")));
      this.cmdStopCluster.Group = resources.GetString("cmdStopCluster.Group");
      this.cmdStopCluster.HelpContextId = ((int)(resources.GetObject("cmdStopCluster.HelpContextId")));
      this.cmdStopCluster.Image = ((System.Drawing.Image)(resources.GetObject("cmdStopCluster.Image")));
      this.cmdStopCluster.Name = "cmdStopCluster";
      this.cmdStopCluster.Priority = ((int)(resources.GetObject("cmdStopCluster.Priority")));
      this.cmdStopCluster.Text = resources.GetString("cmdStopCluster.Text");
      this.cmdStopCluster.Tooltip = resources.GetString("cmdStopCluster.Tooltip");
      this.cmdStopCluster.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdStopCluster);
      // 
      // buttonTool3
      // 
      this.buttonTool3.AdaptiveUICounter = ((int)(resources.GetObject("buttonTool3.AdaptiveUICounter")));
      this.buttonTool3.BeginGroup = ((bool)(resources.GetObject("buttonTool3.BeginGroup")));
      this.buttonTool3.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("buttonTool3.CaptionStyle")));
      this.buttonTool3.Command = this.cmdConsole;
      this.buttonTool3.DefaultItem = ((bool)(resources.GetObject("buttonTool3.DefaultItem")));
      this.buttonTool3.Image = ((System.Drawing.Image)(resources.GetObject("buttonTool3.Image")));
      this.buttonTool3.MergeOrder = ((int)(resources.GetObject("buttonTool3.MergeOrder")));
      this.buttonTool3.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("buttonTool3.MergeType")));
      this.buttonTool3.Name = "buttonTool3";
      this.buttonTool3.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("buttonTool3.SubBand")));
      this.buttonTool3.Tag = resources.GetObject("buttonTool3.Tag");
      this.buttonTool3.Text = resources.GetString("buttonTool3.Text");
      this.buttonTool3.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("buttonTool3.TextAlign")));
      this.buttonTool3.Visible = ((bool)(resources.GetObject("buttonTool3.Visible")));
      // 
      // cmdConsole
      // 
      this.cmdConsole.AutoCheck = ((bool)(resources.GetObject("cmdConsole.AutoCheck")));
      this.cmdConsole.AutoRepeatTime = ((int)(resources.GetObject("cmdConsole.AutoRepeatTime")));
      this.cmdConsole.Category = resources.GetString("cmdConsole.Category");
      this.cmdConsole.Checked = ((bool)(resources.GetObject("cmdConsole.Checked")));
      this.cmdConsole.Description = resources.GetString("cmdConsole.Description");
      this.cmdConsole.Enabled = ((bool)(resources.GetObject("cmdConsole.Enabled")));
      this.cmdConsole.Group = resources.GetString("cmdConsole.Group");
      this.cmdConsole.HelpContextId = ((int)(resources.GetObject("cmdConsole.HelpContextId")));
      this.cmdConsole.Image = ((System.Drawing.Image)(resources.GetObject("cmdConsole.Image")));
      this.cmdConsole.Name = "cmdConsole";
      this.cmdConsole.Priority = ((int)(resources.GetObject("cmdConsole.Priority")));
      this.cmdConsole.Text = resources.GetString("cmdConsole.Text");
      this.cmdConsole.Tooltip = resources.GetString("cmdConsole.Tooltip");
      this.cmdConsole.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdConsole);
      // 
      // playerCmdMenuTool
      // 
      this.playerCmdMenuTool.AdaptiveUICounter = ((int)(resources.GetObject("playerCmdMenuTool.AdaptiveUICounter")));
      this.playerCmdMenuTool.BeginGroup = ((bool)(resources.GetObject("playerCmdMenuTool.BeginGroup")));
      this.playerCmdMenuTool.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("playerCmdMenuTool.CaptionStyle")));
      this.playerCmdMenuTool.Command = ((DataDynamics.SharpUI.Toolbars.Command)(resources.GetObject("playerCmdMenuTool.Command")));
      this.playerCmdMenuTool.DefaultItem = ((bool)(resources.GetObject("playerCmdMenuTool.DefaultItem")));
      this.playerCmdMenuTool.Image = ((System.Drawing.Image)(resources.GetObject("playerCmdMenuTool.Image")));
      this.playerCmdMenuTool.MergeOrder = ((int)(resources.GetObject("playerCmdMenuTool.MergeOrder")));
      this.playerCmdMenuTool.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("playerCmdMenuTool.MergeType")));
      this.playerCmdMenuTool.Name = "playerCmdMenuTool";
      this.playerCmdMenuTool.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("playerCmdMenuTool.SubBand")));
      this.playerCmdMenuTool.Tag = resources.GetObject("playerCmdMenuTool.Tag");
      this.playerCmdMenuTool.Text = resources.GetString("playerCmdMenuTool.Text");
      this.playerCmdMenuTool.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("playerCmdMenuTool.TextAlign")));
      this.playerCmdMenuTool.Visible = ((bool)(resources.GetObject("playerCmdMenuTool.Visible")));
      // 
      // externalDeviceMenuTool
      // 
      this.externalDeviceMenuTool.AdaptiveUICounter = ((int)(resources.GetObject("externalDeviceMenuTool.AdaptiveUICounter")));
      this.externalDeviceMenuTool.BeginGroup = ((bool)(resources.GetObject("externalDeviceMenuTool.BeginGroup")));
      this.externalDeviceMenuTool.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("externalDeviceMenuTool.CaptionStyle")));
      this.externalDeviceMenuTool.Command = ((DataDynamics.SharpUI.Toolbars.Command)(resources.GetObject("externalDeviceMenuTool.Command")));
      this.externalDeviceMenuTool.DefaultItem = ((bool)(resources.GetObject("externalDeviceMenuTool.DefaultItem")));
      this.externalDeviceMenuTool.Image = ((System.Drawing.Image)(resources.GetObject("externalDeviceMenuTool.Image")));
      this.externalDeviceMenuTool.MergeOrder = ((int)(resources.GetObject("externalDeviceMenuTool.MergeOrder")));
      this.externalDeviceMenuTool.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("externalDeviceMenuTool.MergeType")));
      this.externalDeviceMenuTool.Name = "externalDeviceMenuTool";
      this.externalDeviceMenuTool.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("externalDeviceMenuTool.SubBand")));
      this.externalDeviceMenuTool.Tag = resources.GetObject("externalDeviceMenuTool.Tag");
      this.externalDeviceMenuTool.Text = resources.GetString("externalDeviceMenuTool.Text");
      this.externalDeviceMenuTool.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("externalDeviceMenuTool.TextAlign")));
      this.externalDeviceMenuTool.Visible = ((bool)(resources.GetObject("externalDeviceMenuTool.Visible")));
      // 
      // cmdReconnectCluster
      // 
      this.cmdReconnectCluster.AutoCheck = ((bool)(resources.GetObject("cmdReconnectCluster.AutoCheck")));
      this.cmdReconnectCluster.AutoRepeatTime = ((int)(resources.GetObject("cmdReconnectCluster.AutoRepeatTime")));
      this.cmdReconnectCluster.Category = resources.GetString("cmdReconnectCluster.Category");
      this.cmdReconnectCluster.Checked = ((bool)(resources.GetObject("cmdReconnectCluster.Checked")));
      this.cmdReconnectCluster.Description = resources.GetString("cmdReconnectCluster.Description");
      this.cmdReconnectCluster.Enabled = ((bool)(resources.GetObject("cmdReconnectCluster.Enabled")));
      this.cmdReconnectCluster.Group = resources.GetString("cmdReconnectCluster.Group");
      this.cmdReconnectCluster.HelpContextId = ((int)(resources.GetObject("cmdReconnectCluster.HelpContextId")));
      this.cmdReconnectCluster.Image = ((System.Drawing.Image)(resources.GetObject("cmdReconnectCluster.Image")));
      this.cmdReconnectCluster.Name = "cmdReconnectCluster";
      this.cmdReconnectCluster.Priority = ((int)(resources.GetObject("cmdReconnectCluster.Priority")));
      this.cmdReconnectCluster.Text = resources.GetString("cmdReconnectCluster.Text");
      this.cmdReconnectCluster.Tooltip = resources.GetString("cmdReconnectCluster.Tooltip");
      this.cmdReconnectCluster.Executed += new DataDynamics.SharpUI.Toolbars.ToolbarManagerEventHandler(this.OnCmdReconnectCluster);
      // 
      // cmdOpenShowFromPlayer
      // 
      this.cmdOpenShowFromPlayer.AutoCheck = ((bool)(resources.GetObject("cmdOpenShowFromPlayer.AutoCheck")));
      this.cmdOpenShowFromPlayer.AutoRepeatTime = ((int)(resources.GetObject("cmdOpenShowFromPlayer.AutoRepeatTime")));
      this.cmdOpenShowFromPlayer.Category = resources.GetString("cmdOpenShowFromPlayer.Category");
      this.cmdOpenShowFromPlayer.Checked = ((bool)(resources.GetObject("cmdOpenShowFromPlayer.Checked")));
      this.cmdOpenShowFromPlayer.Description = resources.GetString("cmdOpenShowFromPlayer.Description");
      this.cmdOpenShowFromPlayer.Enabled = ((bool)(resources.GetObject("cmdOpenShowFromPlayer.Enabled")));
      this.cmdOpenShowFromPlayer.Group = resources.GetString("cmdOpenShowFromPlayer.Group");
      this.cmdOpenShowFromPlayer.HelpContextId = ((int)(resources.GetObject("cmdOpenShowFromPlayer.HelpContextId")));
      this.cmdOpenShowFromPlayer.Image = ((System.Drawing.Image)(resources.GetObject("cmdOpenShowFromPlayer.Image")));
      this.cmdOpenShowFromPlayer.Name = "cmdOpenShowFromPlayer";
      this.cmdOpenShowFromPlayer.Priority = ((int)(resources.GetObject("cmdOpenShowFromPlayer.Priority")));
      this.cmdOpenShowFromPlayer.Text = resources.GetString("cmdOpenShowFromPlayer.Text");
      this.cmdOpenShowFromPlayer.Tooltip = resources.GetString("cmdOpenShowFromPlayer.Tooltip");
      // 
      // menuItemOpenShowFromPlayer
      // 
      this.menuItemOpenShowFromPlayer.AdaptiveUICounter = ((int)(resources.GetObject("menuItemOpenShowFromPlayer.AdaptiveUICounter")));
      this.menuItemOpenShowFromPlayer.BeginGroup = ((bool)(resources.GetObject("menuItemOpenShowFromPlayer.BeginGroup")));
      this.menuItemOpenShowFromPlayer.CaptionStyle = ((DataDynamics.SharpUI.Toolbars.ToolCaptionStyles)(resources.GetObject("menuItemOpenShowFromPlayer.CaptionStyle")));
      this.menuItemOpenShowFromPlayer.Command = ((DataDynamics.SharpUI.Toolbars.Command)(resources.GetObject("menuItemOpenShowFromPlayer.Command")));
      this.menuItemOpenShowFromPlayer.DefaultItem = ((bool)(resources.GetObject("menuItemOpenShowFromPlayer.DefaultItem")));
      this.menuItemOpenShowFromPlayer.Image = ((System.Drawing.Image)(resources.GetObject("menuItemOpenShowFromPlayer.Image")));
      this.menuItemOpenShowFromPlayer.MergeOrder = ((int)(resources.GetObject("menuItemOpenShowFromPlayer.MergeOrder")));
      this.menuItemOpenShowFromPlayer.MergeType = ((DataDynamics.SharpUI.Toolbars.MergeTypes)(resources.GetObject("menuItemOpenShowFromPlayer.MergeType")));
      this.menuItemOpenShowFromPlayer.Name = "menuItemOpenShowFromPlayer";
      this.menuItemOpenShowFromPlayer.SubBand = ((DataDynamics.SharpUI.Toolbars.PopupBand)(resources.GetObject("menuItemOpenShowFromPlayer.SubBand")));
      this.menuItemOpenShowFromPlayer.Tag = resources.GetObject("menuItemOpenShowFromPlayer.Tag");
      this.menuItemOpenShowFromPlayer.Text = resources.GetString("menuItemOpenShowFromPlayer.Text");
      this.menuItemOpenShowFromPlayer.TextAlign = ((DataDynamics.SharpUI.Toolbars.ToolAlignTypes)(resources.GetObject("menuItemOpenShowFromPlayer.TextAlign")));
      this.menuItemOpenShowFromPlayer.Visible = ((bool)(resources.GetObject("menuItemOpenShowFromPlayer.Visible")));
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
      // MainForm
      // 
      this.AccessibleDescription = ((string)(resources.GetObject("$this.AccessibleDescription")));
      this.AccessibleName = ((string)(resources.GetObject("$this.AccessibleName")));
      this.AllowDrop = true;
      this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
      this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
      this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
      this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
      this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
      this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
      this.Controls.Add(this.showEditorPanel);
      this.Controls.Add(this.mainListBar);
      this.Controls.Add(this.dockRight1);
      this.Controls.Add(this.dockLeft1);
      this.Controls.Add(this.dockTop1);
      this.Controls.Add(this.dockBottom1);
      this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
      this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
      this.KeyPreview = true;
      this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
      this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
      this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
      this.Name = "MainForm";
      this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
      this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
      this.Text = resources.GetString("$this.Text");
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.MainForm_KeyUp);
      ((System.ComponentModel.ISupportInitialize)(this.mainItemsView)).EndInit();
      this.showEditorPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.mainListBar)).EndInit();
      this.mainListBar.ResumeLayout(false);
      this.ResumeLayout(false);

    }
  }
}
