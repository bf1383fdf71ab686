using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;

using DataDynamics.Shared;
using DataDynamics.SharpUI.Input;
using DataDynamics.SharpUI.Panels;
using DataDynamics.SharpUI.Toolbars;

using log4net;
using WelveRel.SelraZo.Gui.View.Player;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    /// <summary>
    /// EditorControl is the main user control in the gui.
    /// </summary>
    public partial class EditorControl : System.Windows.Forms.UserControl
    {
        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager( typeof( EditorControl ) );
            this.timelinePanel = new System.Windows.Forms.Panel();
            this.timelineTabView = new DataDynamics.SharpUI.Panels.UiTabView();
            this.chapterImageList = new System.Windows.Forms.ImageList( this.components );
            this.timelineToolbar = new System.Windows.Forms.ToolBar();
            this.toolBarButtonShowProperties = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSeperator1 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonAddChapter = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRemoveChapter = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonSeperator2 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonAddLayer = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonRemoveLayer = new System.Windows.Forms.ToolBarButton();
            this.toolBarSeperator3 = new System.Windows.Forms.ToolBarButton();
            this.toolBarButtonAddTrack = new System.Windows.Forms.ToolBarButton();
            this.buttonImageList = new System.Windows.Forms.ImageList( this.components );
            this.resourcesPanel = new System.Windows.Forms.Panel();
            this.resourcesTabView = new DataDynamics.SharpUI.Panels.UiTabView();
            this.videoResourcesPage = new DataDynamics.SharpUI.Panels.UiTabPage();
            this.videoResourcesListBox = new DataDynamics.SharpUI.Input.UiListBox();
            this.newVideoPanel = new System.Windows.Forms.Panel();
            this.newVideoLabel = new System.Windows.Forms.Label();
            this.newVideoPictureBox = new System.Windows.Forms.PictureBox();
            this.audioResourcesPage = new DataDynamics.SharpUI.Panels.UiTabPage();
            this.audioResourcesListBox = new DataDynamics.SharpUI.Input.UiListBox();
            this.newAudioPanel = new System.Windows.Forms.Panel();
            this.newAudioLabel = new System.Windows.Forms.Label();
            this.newAudioPictureBox = new System.Windows.Forms.PictureBox();
            this.imageResourcesPage = new DataDynamics.SharpUI.Panels.UiTabPage();
            this.imageResourcesListBox = new DataDynamics.SharpUI.Input.UiListBox();
            this.newImagePanel = new System.Windows.Forms.Panel();
            this.newImageLabel = new System.Windows.Forms.Label();
            this.newImagePictureBox = new System.Windows.Forms.PictureBox();
            this.otherResourcesPage = new DataDynamics.SharpUI.Panels.UiTabPage();
            this.newOtherResourcePanel = new System.Windows.Forms.Panel();
            this.newScaleLabel = new System.Windows.Forms.Label();
            this.newScalePictureBox = new System.Windows.Forms.PictureBox();
            this.newCircleLabel = new System.Windows.Forms.Label();
            this.newCirclePictureBox = new System.Windows.Forms.PictureBox();
            this.newGridLabel = new System.Windows.Forms.Label();
            this.newGridPictureBox = new System.Windows.Forms.PictureBox();
            this.newLineSetLabel = new System.Windows.Forms.Label();
            this.newLineSetPictureBox = new System.Windows.Forms.PictureBox();
            this.fontResourcesPage = new DataDynamics.SharpUI.Panels.UiTabPage();
            this.fontResourcesListBox = new DataDynamics.SharpUI.Input.UiListBox();
            this.newFontPanel = new System.Windows.Forms.Panel();
            this.newTextLabel = new System.Windows.Forms.Label();
            this.newTextPictureBox = new System.Windows.Forms.PictureBox();
            this.planetariumResourcesPage = new DataDynamics.SharpUI.Panels.UiTabPage();
            this.planetariumResourcesListBox = new DataDynamics.SharpUI.Input.UiListBox();
            this.newPlanetariumPanel = new System.Windows.Forms.Panel();
            this.newUniviewPictureBox = new System.Windows.Forms.PictureBox();
            this.newUniviewLabel = new System.Windows.Forms.Label();
            this.newPlanetariumLabel = new System.Windows.Forms.Label();
            this.newPlanetariumPictureBox = new System.Windows.Forms.PictureBox();
            this.liveVideoResourcesPage = new DataDynamics.SharpUI.Panels.UiTabPage();
            this.liveVideoResourcesListBox = new DataDynamics.SharpUI.Input.UiListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.newLiveVideoLabel = new System.Windows.Forms.Label();
            this.newLiveVideoPictureBox = new System.Windows.Forms.PictureBox();
            this.externalResourcePage = new DataDynamics.SharpUI.Panels.UiTabPage();
            this.externalResourcesListBox = new DataDynamics.SharpUI.Input.UiListBox();
            this.newExternalPanel = new System.Windows.Forms.Panel();
            this.newExternalLabel = new System.Windows.Forms.Label();
            this.newExternalPictureBox = new System.Windows.Forms.PictureBox();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.previewControl = new WelveRel.SelraZo.Gui.View.TimelineEditor.PreviewControl();
            this.propertiesPanel = new System.Windows.Forms.Panel();
            this.propertyGrid = new WelveRel.SelraZo.Gui.View.PropertyGridEx();
            this.goToResourcePanel = new System.Windows.Forms.Panel();
            this.goToResourceButton = new DataDynamics.SharpUI.Input.UiButton();
            this.selectObjLabel = new System.Windows.Forms.Label();
            this.toolbarManager = new DataDynamics.SharpUI.Toolbars.UiToolbarManager();
            this.resourcesToolWindow = new DataDynamics.SharpUI.Toolbars.ToolWindow();
            this.previewToolWindow = new DataDynamics.SharpUI.Toolbars.ToolWindow();
            this.propertiesToolWindow = new DataDynamics.SharpUI.Toolbars.ToolWindow();
            this.dockTop1 = new DataDynamics.SharpUI.Toolbars.Dock();
            this.dockRight1 = new DataDynamics.SharpUI.Toolbars.Dock();
            this.dockBottom1 = new DataDynamics.SharpUI.Toolbars.Dock();
            this.dockLeft1 = new DataDynamics.SharpUI.Toolbars.Dock();
            this.pane1 = new DataDynamics.SharpUI.Toolbars.Pane();
            this.pane2 = new DataDynamics.SharpUI.Toolbars.Pane();
            this.pane3 = new DataDynamics.SharpUI.Toolbars.Pane();
            this.toolTip = new System.Windows.Forms.ToolTip( this.components );
            this.statusBar = new WelveRel.SelraZo.Gui.View.StatusBar();
            this.playerButtonControl1 = new WelveRel.SelraZo.Gui.View.Player.PlayerButtonControl();
            this.contextMenuResources = new System.Windows.Forms.ContextMenu();
            this.menuItemRemoveResource = new System.Windows.Forms.MenuItem();
            this.contextMenuTabView = new System.Windows.Forms.ContextMenu();
            this.menuItemMoveChapterLeft = new WelveRel.SelraZo.Gui.View.TimelineEditor.MoveChapterMenuItem();
            this.menuItemMoveChapterRight = new WelveRel.SelraZo.Gui.View.TimelineEditor.MoveChapterMenuItem();
            this.menuSeparator = new System.Windows.Forms.MenuItem();
            this.menuItemDuplicateChapter = new WelveRel.SelraZo.Gui.View.TimelineEditor.MoveChapterMenuItem();
            this.menuItem1 = new System.Windows.Forms.MenuItem();
            this.menuItemRemoveChapter = new WelveRel.SelraZo.Gui.View.TimelineEditor.MoveChapterMenuItem();
            this.timelinePanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.timelineTabView ) ).BeginInit();
            this.resourcesPanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.resourcesTabView ) ).BeginInit();
            this.resourcesTabView.SuspendLayout();
            this.videoResourcesPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.videoResourcesListBox ) ).BeginInit();
            this.newVideoPanel.SuspendLayout();
            this.audioResourcesPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.audioResourcesListBox ) ).BeginInit();
            this.newAudioPanel.SuspendLayout();
            this.imageResourcesPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.imageResourcesListBox ) ).BeginInit();
            this.newImagePanel.SuspendLayout();
            this.otherResourcesPage.SuspendLayout();
            this.newOtherResourcePanel.SuspendLayout();
            this.fontResourcesPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.fontResourcesListBox ) ).BeginInit();
            this.newFontPanel.SuspendLayout();
            this.planetariumResourcesPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.planetariumResourcesListBox ) ).BeginInit();
            this.newPlanetariumPanel.SuspendLayout();
            this.liveVideoResourcesPage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.liveVideoResourcesListBox ) ).BeginInit();
            this.panel1.SuspendLayout();
            this.externalResourcePage.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.externalResourcesListBox ) ).BeginInit();
            this.newExternalPanel.SuspendLayout();
            this.previewPanel.SuspendLayout();
            this.propertiesPanel.SuspendLayout();
            this.goToResourcePanel.SuspendLayout();
            ( (System.ComponentModel.ISupportInitialize)( this.goToResourceButton ) ).BeginInit();
            this.SuspendLayout();
            // 
            // timelinePanel
            // 
            this.timelinePanel.AccessibleDescription = resources.GetString( "timelinePanel.AccessibleDescription" );
            this.timelinePanel.AccessibleName = resources.GetString( "timelinePanel.AccessibleName" );
            this.timelinePanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "timelinePanel.Anchor" ) ) );
            this.timelinePanel.AutoScroll = ( (bool)( resources.GetObject( "timelinePanel.AutoScroll" ) ) );
            this.timelinePanel.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "timelinePanel.AutoScrollMargin" ) ) );
            this.timelinePanel.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "timelinePanel.AutoScrollMinSize" ) ) );
            this.timelinePanel.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "timelinePanel.BackgroundImage" ) ) );
            this.timelinePanel.Controls.Add( this.timelineTabView );
            this.timelinePanel.Controls.Add( this.timelineToolbar );
            this.timelinePanel.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "timelinePanel.Dock" ) ) );
            this.timelinePanel.Enabled = ( (bool)( resources.GetObject( "timelinePanel.Enabled" ) ) );
            this.timelinePanel.Font = ( (System.Drawing.Font)( resources.GetObject( "timelinePanel.Font" ) ) );
            this.timelinePanel.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "timelinePanel.ImeMode" ) ) );
            this.timelinePanel.Location = ( (System.Drawing.Point)( resources.GetObject( "timelinePanel.Location" ) ) );
            this.timelinePanel.Name = "timelinePanel";
            this.timelinePanel.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "timelinePanel.RightToLeft" ) ) );
            this.timelinePanel.Size = ( (System.Drawing.Size)( resources.GetObject( "timelinePanel.Size" ) ) );
            this.timelinePanel.TabIndex = ( (int)( resources.GetObject( "timelinePanel.TabIndex" ) ) );
            this.timelinePanel.Text = resources.GetString( "timelinePanel.Text" );
            this.toolTip.SetToolTip( this.timelinePanel, resources.GetString( "timelinePanel.ToolTip" ) );
            this.timelinePanel.Visible = ( (bool)( resources.GetObject( "timelinePanel.Visible" ) ) );
            // 
            // timelineTabView
            // 
            this.timelineTabView.AccessibleDescription = resources.GetString( "timelineTabView.AccessibleDescription" );
            this.timelineTabView.AccessibleName = resources.GetString( "timelineTabView.AccessibleName" );
            this.timelineTabView.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "timelineTabView.Anchor" ) ) );
            this.timelineTabView.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "timelineTabView.Dock" ) ) );
            this.timelineTabView.Enabled = ( (bool)( resources.GetObject( "timelineTabView.Enabled" ) ) );
            this.timelineTabView.FlatStyle = ( (DataDynamics.Shared.UiFlatStyle)( resources.GetObject( "timelineTabView.FlatStyle" ) ) );
            this.timelineTabView.Font = ( (System.Drawing.Font)( resources.GetObject( "timelineTabView.Font" ) ) );
            this.timelineTabView.HideInactiveText = ( (bool)( resources.GetObject( "timelineTabView.HideInactiveText" ) ) );
            this.timelineTabView.HoverSelect = ( (bool)( resources.GetObject( "timelineTabView.HoverSelect" ) ) );
            this.timelineTabView.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "timelineTabView.ImeMode" ) ) );
            this.timelineTabView.LargeIcons = ( (bool)( resources.GetObject( "timelineTabView.LargeIcons" ) ) );
            this.timelineTabView.LargeImageList = ( (System.Windows.Forms.ImageList)( resources.GetObject( "timelineTabView.LargeImageList" ) ) );
            this.timelineTabView.LeftAngle = ( (int)( resources.GetObject( "timelineTabView.LeftAngle" ) ) );
            this.timelineTabView.Location = ( (System.Drawing.Point)( resources.GetObject( "timelineTabView.Location" ) ) );
            this.timelineTabView.MultiLine = ( (bool)( resources.GetObject( "timelineTabView.MultiLine" ) ) );
            this.timelineTabView.MultiLineLayout = ( (bool)( resources.GetObject( "timelineTabView.MultiLineLayout" ) ) );
            this.timelineTabView.Name = "timelineTabView";
            this.timelineTabView.RightAngle = ( (int)( resources.GetObject( "timelineTabView.RightAngle" ) ) );
            this.timelineTabView.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "timelineTabView.RightToLeft" ) ) );
            this.timelineTabView.RotateVertical = ( (bool)( resources.GetObject( "timelineTabView.RotateVertical" ) ) );
            this.timelineTabView.RoundedCorners = ( (DataDynamics.Shared.RoundedCornerFlags)( resources.GetObject( "timelineTabView.RoundedCorners" ) ) );
            this.timelineTabView.SelectedIndex = ( (int)( resources.GetObject( "timelineTabView.SelectedIndex" ) ) );
            this.timelineTabView.ShowTabs = ( (DataDynamics.SharpUI.Panels.ShowTabOptions)( resources.GetObject( "timelineTabView.ShowTabs" ) ) );
            this.timelineTabView.ShowToolTips = ( (bool)( resources.GetObject( "timelineTabView.ShowToolTips" ) ) );
            this.timelineTabView.Size = ( (System.Drawing.Size)( resources.GetObject( "timelineTabView.Size" ) ) );
            this.timelineTabView.SmallImageList = this.chapterImageList;
            this.timelineTabView.StyleManager = null;
            this.timelineTabView.Styles = ( (DataDynamics.SharpUI.Panels.UiTabViewStyle)( resources.GetObject( "timelineTabView.Styles" ) ) );
            this.timelineTabView.TabButtons = ( (DataDynamics.SharpUI.Panels.TabButtons)( resources.GetObject( "timelineTabView.TabButtons" ) ) );
            this.timelineTabView.TabIndex = ( (int)( resources.GetObject( "timelineTabView.TabIndex" ) ) );
            this.timelineTabView.TabPosition = ( (DataDynamics.SharpUI.Panels.TabPosition)( resources.GetObject( "timelineTabView.TabPosition" ) ) );
            this.timelineTabView.TabsAlignment = ( (DataDynamics.SharpUI.Panels.TabsAlignment)( resources.GetObject( "timelineTabView.TabsAlignment" ) ) );
            this.timelineTabView.TabSpacing = ( (int)( resources.GetObject( "timelineTabView.TabSpacing" ) ) );
            this.timelineTabView.TabStop = false;
            this.timelineTabView.TabStyle = ( (DataDynamics.SharpUI.Panels.TabStyle)( resources.GetObject( "timelineTabView.TabStyle" ) ) );
            this.timelineTabView.Text = resources.GetString( "timelineTabView.Text" );
            this.timelineTabView.TextAlign = ( (DataDynamics.SharpUI.Panels.TextAlignType)( resources.GetObject( "timelineTabView.TextAlign" ) ) );
            this.toolTip.SetToolTip( this.timelineTabView, resources.GetString( "timelineTabView.ToolTip" ) );
            this.timelineTabView.Visible = ( (bool)( resources.GetObject( "timelineTabView.Visible" ) ) );
            this.timelineTabView.Click += new System.EventHandler( this.OnChapterTabPageClick );
            this.timelineTabView.MouseUp += new System.Windows.Forms.MouseEventHandler( this.OnTimelineTabViewMouseUp );
            this.timelineTabView.SelectedIndexChanged += new System.EventHandler( this.OnSelectedChapterIndexChanged );
            // 
            // chapterImageList
            // 
            this.chapterImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.chapterImageList.ImageSize = ( (System.Drawing.Size)( resources.GetObject( "chapterImageList.ImageSize" ) ) );
            this.chapterImageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "chapterImageList.ImageStream" ) ) );
            this.chapterImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // timelineToolbar
            // 
            this.timelineToolbar.AccessibleDescription = resources.GetString( "timelineToolbar.AccessibleDescription" );
            this.timelineToolbar.AccessibleName = resources.GetString( "timelineToolbar.AccessibleName" );
            this.timelineToolbar.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "timelineToolbar.Anchor" ) ) );
            this.timelineToolbar.Appearance = ( (System.Windows.Forms.ToolBarAppearance)( resources.GetObject( "timelineToolbar.Appearance" ) ) );
            this.timelineToolbar.AutoSize = ( (bool)( resources.GetObject( "timelineToolbar.AutoSize" ) ) );
            this.timelineToolbar.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "timelineToolbar.BackgroundImage" ) ) );
            this.timelineToolbar.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.timelineToolbar.Buttons.AddRange( new System.Windows.Forms.ToolBarButton[] {
            this.toolBarButtonShowProperties,
            this.toolBarButtonSeperator1,
            this.toolBarButtonAddChapter,
            this.toolBarButtonRemoveChapter,
            this.toolBarButtonSeperator2,
            this.toolBarButtonAddLayer,
            this.toolBarButtonRemoveLayer,
            this.toolBarSeperator3,
            this.toolBarButtonAddTrack} );
            this.timelineToolbar.ButtonSize = ( (System.Drawing.Size)( resources.GetObject( "timelineToolbar.ButtonSize" ) ) );
            this.timelineToolbar.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "timelineToolbar.Dock" ) ) );
            this.timelineToolbar.DropDownArrows = ( (bool)( resources.GetObject( "timelineToolbar.DropDownArrows" ) ) );
            this.timelineToolbar.Enabled = ( (bool)( resources.GetObject( "timelineToolbar.Enabled" ) ) );
            this.timelineToolbar.Font = ( (System.Drawing.Font)( resources.GetObject( "timelineToolbar.Font" ) ) );
            this.timelineToolbar.ImageList = this.buttonImageList;
            this.timelineToolbar.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "timelineToolbar.ImeMode" ) ) );
            this.timelineToolbar.Location = ( (System.Drawing.Point)( resources.GetObject( "timelineToolbar.Location" ) ) );
            this.timelineToolbar.Name = "timelineToolbar";
            this.timelineToolbar.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "timelineToolbar.RightToLeft" ) ) );
            this.timelineToolbar.ShowToolTips = ( (bool)( resources.GetObject( "timelineToolbar.ShowToolTips" ) ) );
            this.timelineToolbar.Size = ( (System.Drawing.Size)( resources.GetObject( "timelineToolbar.Size" ) ) );
            this.timelineToolbar.TabIndex = ( (int)( resources.GetObject( "timelineToolbar.TabIndex" ) ) );
            this.timelineToolbar.TextAlign = ( (System.Windows.Forms.ToolBarTextAlign)( resources.GetObject( "timelineToolbar.TextAlign" ) ) );
            this.toolTip.SetToolTip( this.timelineToolbar, resources.GetString( "timelineToolbar.ToolTip" ) );
            this.timelineToolbar.Visible = ( (bool)( resources.GetObject( "timelineToolbar.Visible" ) ) );
            this.timelineToolbar.Wrappable = ( (bool)( resources.GetObject( "timelineToolbar.Wrappable" ) ) );
            this.timelineToolbar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler( this.OnTimelineToolbarClicked );
            // 
            // toolBarButtonShowProperties
            // 
            this.toolBarButtonShowProperties.Enabled = ( (bool)( resources.GetObject( "toolBarButtonShowProperties.Enabled" ) ) );
            this.toolBarButtonShowProperties.ImageIndex = ( (int)( resources.GetObject( "toolBarButtonShowProperties.ImageIndex" ) ) );
            this.toolBarButtonShowProperties.Text = resources.GetString( "toolBarButtonShowProperties.Text" );
            this.toolBarButtonShowProperties.ToolTipText = resources.GetString( "toolBarButtonShowProperties.ToolTipText" );
            this.toolBarButtonShowProperties.Visible = ( (bool)( resources.GetObject( "toolBarButtonShowProperties.Visible" ) ) );
            // 
            // toolBarButtonSeperator1
            // 
            this.toolBarButtonSeperator1.Enabled = ( (bool)( resources.GetObject( "toolBarButtonSeperator1.Enabled" ) ) );
            this.toolBarButtonSeperator1.ImageIndex = ( (int)( resources.GetObject( "toolBarButtonSeperator1.ImageIndex" ) ) );
            this.toolBarButtonSeperator1.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButtonSeperator1.Text = resources.GetString( "toolBarButtonSeperator1.Text" );
            this.toolBarButtonSeperator1.ToolTipText = resources.GetString( "toolBarButtonSeperator1.ToolTipText" );
            this.toolBarButtonSeperator1.Visible = ( (bool)( resources.GetObject( "toolBarButtonSeperator1.Visible" ) ) );
            // 
            // toolBarButtonAddChapter
            // 
            this.toolBarButtonAddChapter.Enabled = ( (bool)( resources.GetObject( "toolBarButtonAddChapter.Enabled" ) ) );
            this.toolBarButtonAddChapter.ImageIndex = ( (int)( resources.GetObject( "toolBarButtonAddChapter.ImageIndex" ) ) );
            this.toolBarButtonAddChapter.Text = resources.GetString( "toolBarButtonAddChapter.Text" );
            this.toolBarButtonAddChapter.ToolTipText = resources.GetString( "toolBarButtonAddChapter.ToolTipText" );
            this.toolBarButtonAddChapter.Visible = ( (bool)( resources.GetObject( "toolBarButtonAddChapter.Visible" ) ) );
            // 
            // toolBarButtonRemoveChapter
            // 
            this.toolBarButtonRemoveChapter.Enabled = ( (bool)( resources.GetObject( "toolBarButtonRemoveChapter.Enabled" ) ) );
            this.toolBarButtonRemoveChapter.ImageIndex = ( (int)( resources.GetObject( "toolBarButtonRemoveChapter.ImageIndex" ) ) );
            this.toolBarButtonRemoveChapter.Text = resources.GetString( "toolBarButtonRemoveChapter.Text" );
            this.toolBarButtonRemoveChapter.ToolTipText = resources.GetString( "toolBarButtonRemoveChapter.ToolTipText" );
            this.toolBarButtonRemoveChapter.Visible = ( (bool)( resources.GetObject( "toolBarButtonRemoveChapter.Visible" ) ) );
            // 
            // toolBarButtonSeperator2
            // 
            this.toolBarButtonSeperator2.Enabled = ( (bool)( resources.GetObject( "toolBarButtonSeperator2.Enabled" ) ) );
            this.toolBarButtonSeperator2.ImageIndex = ( (int)( resources.GetObject( "toolBarButtonSeperator2.ImageIndex" ) ) );
            this.toolBarButtonSeperator2.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarButtonSeperator2.Text = resources.GetString( "toolBarButtonSeperator2.Text" );
            this.toolBarButtonSeperator2.ToolTipText = resources.GetString( "toolBarButtonSeperator2.ToolTipText" );
            this.toolBarButtonSeperator2.Visible = ( (bool)( resources.GetObject( "toolBarButtonSeperator2.Visible" ) ) );
            // 
            // toolBarButtonAddLayer
            // 
            this.toolBarButtonAddLayer.Enabled = ( (bool)( resources.GetObject( "toolBarButtonAddLayer.Enabled" ) ) );
            this.toolBarButtonAddLayer.ImageIndex = ( (int)( resources.GetObject( "toolBarButtonAddLayer.ImageIndex" ) ) );
            this.toolBarButtonAddLayer.Text = resources.GetString( "toolBarButtonAddLayer.Text" );
            this.toolBarButtonAddLayer.ToolTipText = resources.GetString( "toolBarButtonAddLayer.ToolTipText" );
            this.toolBarButtonAddLayer.Visible = ( (bool)( resources.GetObject( "toolBarButtonAddLayer.Visible" ) ) );
            // 
            // toolBarButtonRemoveLayer
            // 
            this.toolBarButtonRemoveLayer.Enabled = ( (bool)( resources.GetObject( "toolBarButtonRemoveLayer.Enabled" ) ) );
            this.toolBarButtonRemoveLayer.ImageIndex = ( (int)( resources.GetObject( "toolBarButtonRemoveLayer.ImageIndex" ) ) );
            this.toolBarButtonRemoveLayer.Text = resources.GetString( "toolBarButtonRemoveLayer.Text" );
            this.toolBarButtonRemoveLayer.ToolTipText = resources.GetString( "toolBarButtonRemoveLayer.ToolTipText" );
            this.toolBarButtonRemoveLayer.Visible = ( (bool)( resources.GetObject( "toolBarButtonRemoveLayer.Visible" ) ) );
            // 
            // toolBarSeperator3
            // 
            this.toolBarSeperator3.Enabled = ( (bool)( resources.GetObject( "toolBarSeperator3.Enabled" ) ) );
            this.toolBarSeperator3.ImageIndex = ( (int)( resources.GetObject( "toolBarSeperator3.ImageIndex" ) ) );
            this.toolBarSeperator3.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
            this.toolBarSeperator3.Text = resources.GetString( "toolBarSeperator3.Text" );
            this.toolBarSeperator3.ToolTipText = resources.GetString( "toolBarSeperator3.ToolTipText" );
            this.toolBarSeperator3.Visible = ( (bool)( resources.GetObject( "toolBarSeperator3.Visible" ) ) );
            // 
            // toolBarButtonAddTrack
            // 
            this.toolBarButtonAddTrack.Enabled = ( (bool)( resources.GetObject( "toolBarButtonAddTrack.Enabled" ) ) );
            this.toolBarButtonAddTrack.ImageIndex = ( (int)( resources.GetObject( "toolBarButtonAddTrack.ImageIndex" ) ) );
            this.toolBarButtonAddTrack.Text = resources.GetString( "toolBarButtonAddTrack.Text" );
            this.toolBarButtonAddTrack.ToolTipText = resources.GetString( "toolBarButtonAddTrack.ToolTipText" );
            this.toolBarButtonAddTrack.Visible = ( (bool)( resources.GetObject( "toolBarButtonAddTrack.Visible" ) ) );
            // 
            // buttonImageList
            // 
            this.buttonImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.buttonImageList.ImageSize = ( (System.Drawing.Size)( resources.GetObject( "buttonImageList.ImageSize" ) ) );
            this.buttonImageList.ImageStream = ( (System.Windows.Forms.ImageListStreamer)( resources.GetObject( "buttonImageList.ImageStream" ) ) );
            this.buttonImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // resourcesPanel
            // 
            this.resourcesPanel.AccessibleDescription = resources.GetString( "resourcesPanel.AccessibleDescription" );
            this.resourcesPanel.AccessibleName = resources.GetString( "resourcesPanel.AccessibleName" );
            this.resourcesPanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "resourcesPanel.Anchor" ) ) );
            this.resourcesPanel.AutoScroll = ( (bool)( resources.GetObject( "resourcesPanel.AutoScroll" ) ) );
            this.resourcesPanel.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "resourcesPanel.AutoScrollMargin" ) ) );
            this.resourcesPanel.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "resourcesPanel.AutoScrollMinSize" ) ) );
            this.resourcesPanel.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "resourcesPanel.BackgroundImage" ) ) );
            this.resourcesPanel.Controls.Add( this.resourcesTabView );
            this.resourcesPanel.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "resourcesPanel.Dock" ) ) );
            this.resourcesPanel.Enabled = ( (bool)( resources.GetObject( "resourcesPanel.Enabled" ) ) );
            this.resourcesPanel.Font = ( (System.Drawing.Font)( resources.GetObject( "resourcesPanel.Font" ) ) );
            this.resourcesPanel.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "resourcesPanel.ImeMode" ) ) );
            this.resourcesPanel.Location = ( (System.Drawing.Point)( resources.GetObject( "resourcesPanel.Location" ) ) );
            this.resourcesPanel.Name = "resourcesPanel";
            this.resourcesPanel.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "resourcesPanel.RightToLeft" ) ) );
            this.resourcesPanel.Size = ( (System.Drawing.Size)( resources.GetObject( "resourcesPanel.Size" ) ) );
            this.resourcesPanel.TabIndex = ( (int)( resources.GetObject( "resourcesPanel.TabIndex" ) ) );
            this.resourcesPanel.Text = resources.GetString( "resourcesPanel.Text" );
            this.toolTip.SetToolTip( this.resourcesPanel, resources.GetString( "resourcesPanel.ToolTip" ) );
            this.resourcesPanel.Visible = ( (bool)( resources.GetObject( "resourcesPanel.Visible" ) ) );
            // 
            // resourcesTabView
            // 
            this.resourcesTabView.AccessibleDescription = resources.GetString( "resourcesTabView.AccessibleDescription" );
            this.resourcesTabView.AccessibleName = resources.GetString( "resourcesTabView.AccessibleName" );
            this.resourcesTabView.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "resourcesTabView.Anchor" ) ) );
            this.resourcesTabView.Controls.Add( this.videoResourcesPage );
            this.resourcesTabView.Controls.Add( this.audioResourcesPage );
            this.resourcesTabView.Controls.Add( this.imageResourcesPage );
            this.resourcesTabView.Controls.Add( this.otherResourcesPage );
            this.resourcesTabView.Controls.Add( this.fontResourcesPage );
            this.resourcesTabView.Controls.Add( this.planetariumResourcesPage );
            this.resourcesTabView.Controls.Add( this.liveVideoResourcesPage );
            this.resourcesTabView.Controls.Add( this.externalResourcePage );
            this.resourcesTabView.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "resourcesTabView.Dock" ) ) );
            this.resourcesTabView.Enabled = ( (bool)( resources.GetObject( "resourcesTabView.Enabled" ) ) );
            this.resourcesTabView.FlatStyle = ( (DataDynamics.Shared.UiFlatStyle)( resources.GetObject( "resourcesTabView.FlatStyle" ) ) );
            this.resourcesTabView.Font = ( (System.Drawing.Font)( resources.GetObject( "resourcesTabView.Font" ) ) );
            this.resourcesTabView.HideInactiveText = ( (bool)( resources.GetObject( "resourcesTabView.HideInactiveText" ) ) );
            this.resourcesTabView.HoverSelect = ( (bool)( resources.GetObject( "resourcesTabView.HoverSelect" ) ) );
            this.resourcesTabView.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "resourcesTabView.ImeMode" ) ) );
            this.resourcesTabView.LargeIcons = ( (bool)( resources.GetObject( "resourcesTabView.LargeIcons" ) ) );
            this.resourcesTabView.LargeImageList = ( (System.Windows.Forms.ImageList)( resources.GetObject( "resourcesTabView.LargeImageList" ) ) );
            this.resourcesTabView.LeftAngle = ( (int)( resources.GetObject( "resourcesTabView.LeftAngle" ) ) );
            this.resourcesTabView.Location = ( (System.Drawing.Point)( resources.GetObject( "resourcesTabView.Location" ) ) );
            this.resourcesTabView.MultiLine = ( (bool)( resources.GetObject( "resourcesTabView.MultiLine" ) ) );
            this.resourcesTabView.MultiLineLayout = ( (bool)( resources.GetObject( "resourcesTabView.MultiLineLayout" ) ) );
            this.resourcesTabView.Name = "resourcesTabView";
            this.resourcesTabView.RightAngle = ( (int)( resources.GetObject( "resourcesTabView.RightAngle" ) ) );
            this.resourcesTabView.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "resourcesTabView.RightToLeft" ) ) );
            this.resourcesTabView.RotateVertical = ( (bool)( resources.GetObject( "resourcesTabView.RotateVertical" ) ) );
            this.resourcesTabView.RoundedCorners = ( (DataDynamics.Shared.RoundedCornerFlags)( resources.GetObject( "resourcesTabView.RoundedCorners" ) ) );
            this.resourcesTabView.SelectedIndex = ( (int)( resources.GetObject( "resourcesTabView.SelectedIndex" ) ) );
            this.resourcesTabView.ShowTabs = ( (DataDynamics.SharpUI.Panels.ShowTabOptions)( resources.GetObject( "resourcesTabView.ShowTabs" ) ) );
            this.resourcesTabView.ShowToolTips = ( (bool)( resources.GetObject( "resourcesTabView.ShowToolTips" ) ) );
            this.resourcesTabView.Size = ( (System.Drawing.Size)( resources.GetObject( "resourcesTabView.Size" ) ) );
            this.resourcesTabView.SmallImageList = ( (System.Windows.Forms.ImageList)( resources.GetObject( "resourcesTabView.SmallImageList" ) ) );
            this.resourcesTabView.StyleManager = null;
            this.resourcesTabView.Styles = ( (DataDynamics.SharpUI.Panels.UiTabViewStyle)( resources.GetObject( "resourcesTabView.Styles" ) ) );
            this.resourcesTabView.TabButtons = ( (DataDynamics.SharpUI.Panels.TabButtons)( resources.GetObject( "resourcesTabView.TabButtons" ) ) );
            this.resourcesTabView.TabIndex = ( (int)( resources.GetObject( "resourcesTabView.TabIndex" ) ) );
            this.resourcesTabView.TabPages.Add( this.videoResourcesPage );
            this.resourcesTabView.TabPages.Add( this.audioResourcesPage );
            this.resourcesTabView.TabPages.Add( this.imageResourcesPage );
            this.resourcesTabView.TabPages.Add( this.externalResourcePage );
            this.resourcesTabView.TabPages.Add( this.planetariumResourcesPage );
            this.resourcesTabView.TabPages.Add( this.fontResourcesPage );
            this.resourcesTabView.TabPages.Add( this.otherResourcesPage );
            this.resourcesTabView.TabPages.Add( this.liveVideoResourcesPage );
            this.resourcesTabView.TabPosition = ( (DataDynamics.SharpUI.Panels.TabPosition)( resources.GetObject( "resourcesTabView.TabPosition" ) ) );
            this.resourcesTabView.TabsAlignment = ( (DataDynamics.SharpUI.Panels.TabsAlignment)( resources.GetObject( "resourcesTabView.TabsAlignment" ) ) );
            this.resourcesTabView.TabSpacing = ( (int)( resources.GetObject( "resourcesTabView.TabSpacing" ) ) );
            this.resourcesTabView.TabStop = false;
            this.resourcesTabView.TabStyle = ( (DataDynamics.SharpUI.Panels.TabStyle)( resources.GetObject( "resourcesTabView.TabStyle" ) ) );
            this.resourcesTabView.Text = resources.GetString( "resourcesTabView.Text" );
            this.resourcesTabView.TextAlign = ( (DataDynamics.SharpUI.Panels.TextAlignType)( resources.GetObject( "resourcesTabView.TextAlign" ) ) );
            this.toolTip.SetToolTip( this.resourcesTabView, resources.GetString( "resourcesTabView.ToolTip" ) );
            this.resourcesTabView.Visible = ( (bool)( resources.GetObject( "resourcesTabView.Visible" ) ) );
            this.resourcesTabView.SelectedIndexChanged += new System.EventHandler( this.resourcesTabView_SelectedIndexChanged );
            // 
            // videoResourcesPage
            // 
            this.videoResourcesPage.AccessibleDescription = resources.GetString( "videoResourcesPage.AccessibleDescription" );
            this.videoResourcesPage.AccessibleName = resources.GetString( "videoResourcesPage.AccessibleName" );
            this.videoResourcesPage.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "videoResourcesPage.Anchor" ) ) );
            this.videoResourcesPage.AutoScroll = ( (bool)( resources.GetObject( "videoResourcesPage.AutoScroll" ) ) );
            this.videoResourcesPage.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "videoResourcesPage.AutoScrollMargin" ) ) );
            this.videoResourcesPage.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "videoResourcesPage.AutoScrollMinSize" ) ) );
            this.videoResourcesPage.BackColor = ( (System.Drawing.Color)( resources.GetObject( "videoResourcesPage.BackColor" ) ) );
            this.videoResourcesPage.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "videoResourcesPage.BackgroundImage" ) ) );
            this.videoResourcesPage.Controls.Add( this.videoResourcesListBox );
            this.videoResourcesPage.Controls.Add( this.newVideoPanel );
            this.videoResourcesPage.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "videoResourcesPage.Dock" ) ) );
            this.videoResourcesPage.Enabled = ( (bool)( resources.GetObject( "videoResourcesPage.Enabled" ) ) );
            this.videoResourcesPage.Font = ( (System.Drawing.Font)( resources.GetObject( "videoResourcesPage.Font" ) ) );
            this.videoResourcesPage.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "videoResourcesPage.ImeMode" ) ) );
            this.videoResourcesPage.LargeDisableImageIndex = ( (int)( resources.GetObject( "videoResourcesPage.LargeDisableImageIndex" ) ) );
            this.videoResourcesPage.LargeHoverImageIndex = ( (int)( resources.GetObject( "videoResourcesPage.LargeHoverImageIndex" ) ) );
            this.videoResourcesPage.LargeImageIndex = ( (int)( resources.GetObject( "videoResourcesPage.LargeImageIndex" ) ) );
            this.videoResourcesPage.Location = ( (System.Drawing.Point)( resources.GetObject( "videoResourcesPage.Location" ) ) );
            this.videoResourcesPage.Name = "videoResourcesPage";
            this.videoResourcesPage.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "videoResourcesPage.RightToLeft" ) ) );
            this.videoResourcesPage.Size = ( (System.Drawing.Size)( resources.GetObject( "videoResourcesPage.Size" ) ) );
            this.videoResourcesPage.SmallDisableImageIndex = ( (int)( resources.GetObject( "videoResourcesPage.SmallDisableImageIndex" ) ) );
            this.videoResourcesPage.SmallHoverImageIndex = ( (int)( resources.GetObject( "videoResourcesPage.SmallHoverImageIndex" ) ) );
            this.videoResourcesPage.SmallImageIndex = ( (int)( resources.GetObject( "videoResourcesPage.SmallImageIndex" ) ) );
            this.videoResourcesPage.TabIndex = ( (int)( resources.GetObject( "videoResourcesPage.TabIndex" ) ) );
            this.videoResourcesPage.Text = resources.GetString( "videoResourcesPage.Text" );
            this.toolTip.SetToolTip( this.videoResourcesPage, resources.GetString( "videoResourcesPage.ToolTip" ) );
            this.videoResourcesPage.ToolTipText = resources.GetString( "videoResourcesPage.ToolTipText" );
            // 
            // videoResourcesListBox
            // 
            this.videoResourcesListBox.AccessibleDescription = resources.GetString( "videoResourcesListBox.AccessibleDescription" );
            this.videoResourcesListBox.AccessibleName = resources.GetString( "videoResourcesListBox.AccessibleName" );
            this.videoResourcesListBox.AllowDrop = true;
            this.videoResourcesListBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "videoResourcesListBox.Anchor" ) ) );
            this.videoResourcesListBox.BackColor = System.Drawing.SystemColors.Window;
            this.videoResourcesListBox.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "videoResourcesListBox.BackgroundImage" ) ) );
            this.videoResourcesListBox.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "videoResourcesListBox.Dock" ) ) );
            this.videoResourcesListBox.Enabled = ( (bool)( resources.GetObject( "videoResourcesListBox.Enabled" ) ) );
            this.videoResourcesListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
            this.videoResourcesListBox.Font = ( (System.Drawing.Font)( resources.GetObject( "videoResourcesListBox.Font" ) ) );
            this.videoResourcesListBox.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "videoResourcesListBox.ImeMode" ) ) );
            this.videoResourcesListBox.ItemHeight = 18;
            this.videoResourcesListBox.Location = ( (System.Drawing.Point)( resources.GetObject( "videoResourcesListBox.Location" ) ) );
            this.videoResourcesListBox.Name = "videoResourcesListBox";
            this.videoResourcesListBox.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "videoResourcesListBox.RightToLeft" ) ) );
            this.videoResourcesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.videoResourcesListBox.Size = ( (System.Drawing.Size)( resources.GetObject( "videoResourcesListBox.Size" ) ) );
            this.videoResourcesListBox.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.videoResourcesListBox.Styles = ( (DataDynamics.SharpUI.Input.UiListBoxStyles)( resources.GetObject( "videoResourcesListBox.Styles" ) ) );
            this.videoResourcesListBox.TabIndex = ( (int)( resources.GetObject( "videoResourcesListBox.TabIndex" ) ) );
            this.videoResourcesListBox.TabStop = false;
            this.toolTip.SetToolTip( this.videoResourcesListBox, resources.GetString( "videoResourcesListBox.ToolTip" ) );
            this.videoResourcesListBox.Value = -1;
            this.videoResourcesListBox.Visible = ( (bool)( resources.GetObject( "videoResourcesListBox.Visible" ) ) );
            this.videoResourcesListBox.DragOver += new System.Windows.Forms.DragEventHandler( this.OnListBoxDragOver );
            this.videoResourcesListBox.DragDrop += new System.Windows.Forms.DragEventHandler( this.OnListBoxDragDrop );
            this.videoResourcesListBox.MouseUp += new System.Windows.Forms.MouseEventHandler( this.OnListBoxMouseUp );
            this.videoResourcesListBox.MouseMove += new System.Windows.Forms.MouseEventHandler( this.OnListBoxMouseMove );
            this.videoResourcesListBox.KeyUp += new System.Windows.Forms.KeyEventHandler( this.OnListBoxKeyUp );
            this.videoResourcesListBox.SelectedIndexChanged += new System.EventHandler( this.OnListBoxSelectEventHandler );
            // 
            // newVideoPanel
            // 
            this.newVideoPanel.AccessibleDescription = resources.GetString( "newVideoPanel.AccessibleDescription" );
            this.newVideoPanel.AccessibleName = resources.GetString( "newVideoPanel.AccessibleName" );
            this.newVideoPanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "newVideoPanel.Anchor" ) ) );
            this.newVideoPanel.AutoScroll = ( (bool)( resources.GetObject( "newVideoPanel.AutoScroll" ) ) );
            this.newVideoPanel.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "newVideoPanel.AutoScrollMargin" ) ) );
            this.newVideoPanel.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "newVideoPanel.AutoScrollMinSize" ) ) );
            this.newVideoPanel.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "newVideoPanel.BackgroundImage" ) ) );
            this.newVideoPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newVideoPanel.Controls.Add( this.newVideoLabel );
            this.newVideoPanel.Controls.Add( this.newVideoPictureBox );
            this.newVideoPanel.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "newVideoPanel.Dock" ) ) );
            this.newVideoPanel.Enabled = ( (bool)( resources.GetObject( "newVideoPanel.Enabled" ) ) );
            this.newVideoPanel.Font = ( (System.Drawing.Font)( resources.GetObject( "newVideoPanel.Font" ) ) );
            this.newVideoPanel.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "newVideoPanel.ImeMode" ) ) );
            this.newVideoPanel.Location = ( (System.Drawing.Point)( resources.GetObject( "newVideoPanel.Location" ) ) );
            this.newVideoPanel.Name = "newVideoPanel";
            this.newVideoPanel.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "newVideoPanel.RightToLeft" ) ) );
            this.newVideoPanel.Size = ( (System.Drawing.Size)( resources.GetObject( "newVideoPanel.Size" ) ) );
            this.newVideoPanel.TabIndex = ( (int)( resources.GetObject( "newVideoPanel.TabIndex" ) ) );
            this.newVideoPanel.Text = resources.GetString( "newVideoPanel.Text" );
            this.toolTip.SetToolTip( this.newVideoPanel, resources.GetString( "newVideoPanel.ToolTip" ) );
            this.newVideoPanel.Visible = ( (bool)( resources.GetObject( "newVideoPanel.Visible" ) ) );
            // 
            // newVideoLabel
            // 
            this.newVideoLabel.AccessibleDescription = resources.GetString( "newVideoLabel.AccessibleDescription" );
            this.newVideoLabel.AccessibleName = resources.GetString( "newVideoLabel.AccessibleName" );
            this.newVideoLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "newVideoLabel.Anchor" ) ) );
            this.newVideoLabel.AutoSize = ( (bool)( resources.GetObject( "newVideoLabel.AutoSize" ) ) );
            this.newVideoLabel.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "newVideoLabel.Dock" ) ) );
            this.newVideoLabel.Enabled = ( (bool)( resources.GetObject( "newVideoLabel.Enabled" ) ) );
            this.newVideoLabel.Font = ( (System.Drawing.Font)( resources.GetObject( "newVideoLabel.Font" ) ) );
            this.newVideoLabel.Image = ( (System.Drawing.Image)( resources.GetObject( "newVideoLabel.Image" ) ) );
            this.newVideoLabel.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "newVideoLabel.ImageAlign" ) ) );
            this.newVideoLabel.ImageIndex = ( (int)( resources.GetObject( "newVideoLabel.ImageIndex" ) ) );
            this.newVideoLabel.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "newVideoLabel.ImeMode" ) ) );
            this.newVideoLabel.Location = ( (System.Drawing.Point)( resources.GetObject( "newVideoLabel.Location" ) ) );
            this.newVideoLabel.Name = "newVideoLabel";
            this.newVideoLabel.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "newVideoLabel.RightToLeft" ) ) );
            this.newVideoLabel.Size = ( (System.Drawing.Size)( resources.GetObject( "newVideoLabel.Size" ) ) );
            this.newVideoLabel.TabIndex = ( (int)( resources.GetObject( "newVideoLabel.TabIndex" ) ) );
            this.newVideoLabel.Text = resources.GetString( "newVideoLabel.Text" );
            this.newVideoLabel.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "newVideoLabel.TextAlign" ) ) );
            this.toolTip.SetToolTip( this.newVideoLabel, resources.GetString( "newVideoLabel.ToolTip" ) );
            this.newVideoLabel.Visible = ( (bool)( resources.GetObject( "newVideoLabel.Visible" ) ) );
            // 
            // newVideoPictureBox
            // 
            this.newVideoPictureBox.AccessibleDescription = resources.GetString( "newVideoPictureBox.AccessibleDescription" );
            this.newVideoPictureBox.AccessibleName = resources.GetString( "newVideoPictureBox.AccessibleName" );
            this.newVideoPictureBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "newVideoPictureBox.Anchor" ) ) );
            this.newVideoPictureBox.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "newVideoPictureBox.BackgroundImage" ) ) );
            this.newVideoPictureBox.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "newVideoPictureBox.Dock" ) ) );
            this.newVideoPictureBox.Enabled = ( (bool)( resources.GetObject( "newVideoPictureBox.Enabled" ) ) );
            this.newVideoPictureBox.Font = ( (System.Drawing.Font)( resources.GetObject( "newVideoPictureBox.Font" ) ) );
            this.newVideoPictureBox.Image = ( (System.Drawing.Image)( resources.GetObject( "newVideoPictureBox.Image" ) ) );
            this.newVideoPictureBox.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "newVideoPictureBox.ImeMode" ) ) );
            this.newVideoPictureBox.Location = ( (System.Drawing.Point)( resources.GetObject( "newVideoPictureBox.Location" ) ) );
            this.newVideoPictureBox.Name = "newVideoPictureBox";
            this.newVideoPictureBox.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "newVideoPictureBox.RightToLeft" ) ) );
            this.newVideoPictureBox.Size = ( (System.Drawing.Size)( resources.GetObject( "newVideoPictureBox.Size" ) ) );
            this.newVideoPictureBox.SizeMode = ( (System.Windows.Forms.PictureBoxSizeMode)( resources.GetObject( "newVideoPictureBox.SizeMode" ) ) );
            this.newVideoPictureBox.TabIndex = ( (int)( resources.GetObject( "newVideoPictureBox.TabIndex" ) ) );
            this.newVideoPictureBox.TabStop = false;
            this.newVideoPictureBox.Text = resources.GetString( "newVideoPictureBox.Text" );
            this.toolTip.SetToolTip( this.newVideoPictureBox, resources.GetString( "newVideoPictureBox.ToolTip" ) );
            this.newVideoPictureBox.Visible = ( (bool)( resources.GetObject( "newVideoPictureBox.Visible" ) ) );
            this.newVideoPictureBox.DoubleClick += new System.EventHandler( this.OnNewResourceDblClick );
            this.newVideoPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler( this.OnNewResourceMouseMove );
            // 
            // audioResourcesPage
            // 
            this.audioResourcesPage.AccessibleDescription = resources.GetString( "audioResourcesPage.AccessibleDescription" );
            this.audioResourcesPage.AccessibleName = resources.GetString( "audioResourcesPage.AccessibleName" );
            this.audioResourcesPage.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "audioResourcesPage.Anchor" ) ) );
            this.audioResourcesPage.AutoScroll = ( (bool)( resources.GetObject( "audioResourcesPage.AutoScroll" ) ) );
            this.audioResourcesPage.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "audioResourcesPage.AutoScrollMargin" ) ) );
            this.audioResourcesPage.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "audioResourcesPage.AutoScrollMinSize" ) ) );
            this.audioResourcesPage.BackColor = ( (System.Drawing.Color)( resources.GetObject( "audioResourcesPage.BackColor" ) ) );
            this.audioResourcesPage.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "audioResourcesPage.BackgroundImage" ) ) );
            this.audioResourcesPage.Controls.Add( this.audioResourcesListBox );
            this.audioResourcesPage.Controls.Add( this.newAudioPanel );
            this.audioResourcesPage.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "audioResourcesPage.Dock" ) ) );
            this.audioResourcesPage.Enabled = ( (bool)( resources.GetObject( "audioResourcesPage.Enabled" ) ) );
            this.audioResourcesPage.Font = ( (System.Drawing.Font)( resources.GetObject( "audioResourcesPage.Font" ) ) );
            this.audioResourcesPage.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "audioResourcesPage.ImeMode" ) ) );
            this.audioResourcesPage.LargeDisableImageIndex = ( (int)( resources.GetObject( "audioResourcesPage.LargeDisableImageIndex" ) ) );
            this.audioResourcesPage.LargeHoverImageIndex = ( (int)( resources.GetObject( "audioResourcesPage.LargeHoverImageIndex" ) ) );
            this.audioResourcesPage.LargeImageIndex = ( (int)( resources.GetObject( "audioResourcesPage.LargeImageIndex" ) ) );
            this.audioResourcesPage.Location = ( (System.Drawing.Point)( resources.GetObject( "audioResourcesPage.Location" ) ) );
            this.audioResourcesPage.Name = "audioResourcesPage";
            this.audioResourcesPage.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "audioResourcesPage.RightToLeft" ) ) );
            this.audioResourcesPage.Size = ( (System.Drawing.Size)( resources.GetObject( "audioResourcesPage.Size" ) ) );
            this.audioResourcesPage.SmallDisableImageIndex = ( (int)( resources.GetObject( "audioResourcesPage.SmallDisableImageIndex" ) ) );
            this.audioResourcesPage.SmallHoverImageIndex = ( (int)( resources.GetObject( "audioResourcesPage.SmallHoverImageIndex" ) ) );
            this.audioResourcesPage.SmallImageIndex = ( (int)( resources.GetObject( "audioResourcesPage.SmallImageIndex" ) ) );
            this.audioResourcesPage.TabIndex = ( (int)( resources.GetObject( "audioResourcesPage.TabIndex" ) ) );
            this.audioResourcesPage.Text = resources.GetString( "audioResourcesPage.Text" );
            this.toolTip.SetToolTip( this.audioResourcesPage, resources.GetString( "audioResourcesPage.ToolTip" ) );
            this.audioResourcesPage.ToolTipText = resources.GetString( "audioResourcesPage.ToolTipText" );
            // 
            // audioResourcesListBox
            // 
            this.audioResourcesListBox.AccessibleDescription = resources.GetString( "audioResourcesListBox.AccessibleDescription" );
            this.audioResourcesListBox.AccessibleName = resources.GetString( "audioResourcesListBox.AccessibleName" );
            this.audioResourcesListBox.AllowDrop = true;
            this.audioResourcesListBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "audioResourcesListBox.Anchor" ) ) );
            this.audioResourcesListBox.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "audioResourcesListBox.BackgroundImage" ) ) );
            this.audioResourcesListBox.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "audioResourcesListBox.Dock" ) ) );
            this.audioResourcesListBox.Enabled = ( (bool)( resources.GetObject( "audioResourcesListBox.Enabled" ) ) );
            this.audioResourcesListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
            this.audioResourcesListBox.Font = ( (System.Drawing.Font)( resources.GetObject( "audioResourcesListBox.Font" ) ) );
            this.audioResourcesListBox.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "audioResourcesListBox.ImeMode" ) ) );
            this.audioResourcesListBox.ItemHeight = 18;
            this.audioResourcesListBox.Location = ( (System.Drawing.Point)( resources.GetObject( "audioResourcesListBox.Location" ) ) );
            this.audioResourcesListBox.Name = "audioResourcesListBox";
            this.audioResourcesListBox.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "audioResourcesListBox.RightToLeft" ) ) );
            this.audioResourcesListBox.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.audioResourcesListBox.Size = ( (System.Drawing.Size)( resources.GetObject( "audioResourcesListBox.Size" ) ) );
            this.audioResourcesListBox.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.audioResourcesListBox.Styles = ( (DataDynamics.SharpUI.Input.UiListBoxStyles)( resources.GetObject( "audioResourcesListBox.Styles" ) ) );
            this.audioResourcesListBox.TabIndex = ( (int)( resources.GetObject( "audioResourcesListBox.TabIndex" ) ) );
            this.audioResourcesListBox.TabStop = false;
            this.toolTip.SetToolTip( this.audioResourcesListBox, resources.GetString( "audioResourcesListBox.ToolTip" ) );
            this.audioResourcesListBox.Value = -1;
            this.audioResourcesListBox.Visible = ( (bool)( resources.GetObject( "audioResourcesListBox.Visible" ) ) );
            this.audioResourcesListBox.DragOver += new System.Windows.Forms.DragEventHandler( this.OnListBoxDragOver );
            this.audioResourcesListBox.DragDrop += new System.Windows.Forms.DragEventHandler( this.OnListBoxDragDrop );
            this.audioResourcesListBox.MouseUp += new System.Windows.Forms.MouseEventHandler( this.OnListBoxMouseUp );
            this.audioResourcesListBox.MouseMove += new System.Windows.Forms.MouseEventHandler( this.OnListBoxMouseMove );
            this.audioResourcesListBox.KeyUp += new System.Windows.Forms.KeyEventHandler( this.OnListBoxKeyUp );
            this.audioResourcesListBox.SelectedIndexChanged += new System.EventHandler( this.OnListBoxSelectEventHandler );
            // 
            // newAudioPanel
            // 
            this.newAudioPanel.AccessibleDescription = resources.GetString( "newAudioPanel.AccessibleDescription" );
            this.newAudioPanel.AccessibleName = resources.GetString( "newAudioPanel.AccessibleName" );
            this.newAudioPanel.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "newAudioPanel.Anchor" ) ) );
            this.newAudioPanel.AutoScroll = ( (bool)( resources.GetObject( "newAudioPanel.AutoScroll" ) ) );
            this.newAudioPanel.AutoScrollMargin = ( (System.Drawing.Size)( resources.GetObject( "newAudioPanel.AutoScrollMargin" ) ) );
            this.newAudioPanel.AutoScrollMinSize = ( (System.Drawing.Size)( resources.GetObject( "newAudioPanel.AutoScrollMinSize" ) ) );
            this.newAudioPanel.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "newAudioPanel.BackgroundImage" ) ) );
            this.newAudioPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.newAudioPanel.Controls.Add( this.newAudioLabel );
            this.newAudioPanel.Controls.Add( this.newAudioPictureBox );
            this.newAudioPanel.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "newAudioPanel.Dock" ) ) );
            this.newAudioPanel.Enabled = ( (bool)( resources.GetObject( "newAudioPanel.Enabled" ) ) );
            this.newAudioPanel.Font = ( (System.Drawing.Font)( resources.GetObject( "newAudioPanel.Font" ) ) );
            this.newAudioPanel.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "newAudioPanel.ImeMode" ) ) );
            this.newAudioPanel.Location = ( (System.Drawing.Point)( resources.GetObject( "newAudioPanel.Location" ) ) );
            this.newAudioPanel.Name = "newAudioPanel";
            this.newAudioPanel.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "newAudioPanel.RightToLeft" ) ) );
            this.newAudioPanel.Size = ( (System.Drawing.Size)( resources.GetObject( "newAudioPanel.Size" ) ) );
            this.newAudioPanel.TabIndex = ( (int)( resources.GetObject( "newAudioPanel.TabIndex" ) ) );
            this.newAudioPanel.Text = resources.GetString( "newAudioPanel.Text" );
            this.toolTip.SetToolTip( this.newAudioPanel, resources.GetString( "newAudioPanel.ToolTip" ) );
            this.newAudioPanel.Visible = ( (bool)( resources.GetObject( "newAudioPanel.Visible" ) ) );
            this.newAudioPanel.Paint += new System.Windows.Forms.PaintEventHandler( this.newAudioPanel_Paint );
            // 
            // newAudioLabel
            // 
            this.newAudioLabel.AccessibleDescription = resources.GetString( "newAudioLabel.AccessibleDescription" );
            this.newAudioLabel.AccessibleName = resources.GetString( "newAudioLabel.AccessibleName" );
            this.newAudioLabel.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "newAudioLabel.Anchor" ) ) );
            this.newAudioLabel.AutoSize = ( (bool)( resources.GetObject( "newAudioLabel.AutoSize" ) ) );
            this.newAudioLabel.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "newAudioLabel.Dock" ) ) );
            this.newAudioLabel.Enabled = ( (bool)( resources.GetObject( "newAudioLabel.Enabled" ) ) );
            this.newAudioLabel.Font = ( (System.Drawing.Font)( resources.GetObject( "newAudioLabel.Font" ) ) );
            this.newAudioLabel.Image = ( (System.Drawing.Image)( resources.GetObject( "newAudioLabel.Image" ) ) );
            this.newAudioLabel.ImageAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "newAudioLabel.ImageAlign" ) ) );
            this.newAudioLabel.ImageIndex = ( (int)( resources.GetObject( "newAudioLabel.ImageIndex" ) ) );
            this.newAudioLabel.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "newAudioLabel.ImeMode" ) ) );
            this.newAudioLabel.Location = ( (System.Drawing.Point)( resources.GetObject( "newAudioLabel.Location" ) ) );
            this.newAudioLabel.Name = "newAudioLabel";
            this.newAudioLabel.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "newAudioLabel.RightToLeft" ) ) );
            this.newAudioLabel.Size = ( (System.Drawing.Size)( resources.GetObject( "newAudioLabel.Size" ) ) );
            this.newAudioLabel.TabIndex = ( (int)( resources.GetObject( "newAudioLabel.TabIndex" ) ) );
            this.newAudioLabel.Text = resources.GetString( "newAudioLabel.Text" );
            this.newAudioLabel.TextAlign = ( (System.Drawing.ContentAlignment)( resources.GetObject( "newAudioLabel.TextAlign" ) ) );
            this.toolTip.SetToolTip( this.newAudioLabel, resources.GetString( "newAudioLabel.ToolTip" ) );
            this.newAudioLabel.Visible = ( (bool)( resources.GetObject( "newAudioLabel.Visible" ) ) );
            // 
            // newAudioPictureBox
            // 
            this.newAudioPictureBox.AccessibleDescription = resources.GetString( "newAudioPictureBox.AccessibleDescription" );
            this.newAudioPictureBox.AccessibleName = resources.GetString( "newAudioPictureBox.AccessibleName" );
            this.newAudioPictureBox.Anchor = ( (System.Windows.Forms.AnchorStyles)( resources.GetObject( "newAudioPictureBox.Anchor" ) ) );
            this.newAudioPictureBox.BackgroundImage = ( (System.Drawing.Image)( resources.GetObject( "newAudioPictureBox.BackgroundImage" ) ) );
            this.newAudioPictureBox.Dock = ( (System.Windows.Forms.DockStyle)( resources.GetObject( "newAudioPictureBox.Dock" ) ) );
            this.newAudioPictureBox.Enabled = ( (bool)( resources.GetObject( "newAudioPictureBox.Enabled" ) ) );
            this.newAudioPictureBox.Font = ( (System.Drawing.Font)( resources.GetObject( "newAudioPictureBox.Font" ) ) );
            this.newAudioPictureBox.Image = ( (System.Drawing.Image)( resources.GetObject( "newAudioPictureBox.Image" ) ) );
            this.newAudioPictureBox.ImeMode = ( (System.Windows.Forms.ImeMode)( resources.GetObject( "newAudioPictureBox.ImeMode" ) ) );
            this.newAudioPictureBox.Location = ( (System.Drawing.Point)( resources.GetObject( "newAudioPictureBox.Location" ) ) );
            this.newAudioPictureBox.Name = "newAudioPictureBox";
            this.newAudioPictureBox.RightToLeft = ( (System.Windows.Forms.RightToLeft)( resources.GetObject( "newAudioPictureBox.RightToLeft" ) ) );
            this.newAudioPictureBox.Size = ( (System.Drawing.Size)( resources.GetObject( "newAudioPictureBox.Size" ) ) );
            this.InitializeComponentPart2();
            this.InitializeComponentPart3();
            this.InitializeComponentPart4();
        }
        #endregion
    }
}
