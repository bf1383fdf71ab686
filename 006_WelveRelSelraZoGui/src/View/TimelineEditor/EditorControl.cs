/*
 * Hosts the timeline editor: one resource list box per resource kind, a property grid, a preview,
 * a player button bar, a chapter tab view and a toolbar, arranged in docked tool windows. Setting
 * Controller subscribes the control to the EditorController and its MainController, and those
 * events drive how the view is refreshed. UpdateResourcesView rebuilds every list from the current
 * show's ResourceList, and each list item carries its Resource so selection, Delete and drag
 * handlers can read it back. Every toolbar action, drag and double-click that changes the model
 * turns undo linking on and remembers the undo count. On an exception it turns linking off and
 * calls Undo once if the count grew.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using System.ComponentModel;
using DataDynamics.SharpUI.Input;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
  /// <summary>
  /// Implements the panel with the timeline editor.
  /// </summary>
  public partial class EditorControl : System.Windows.Forms.UserControl
  {
    #region ui components
    private System.Windows.Forms.Panel timelinePanel;
    private System.Windows.Forms.Panel resourcesPanel;
    private System.Windows.Forms.Panel previewPanel;
    private System.Windows.Forms.Panel propertiesPanel;
    private PropertyGridEx propertyGrid;
    private DataDynamics.SharpUI.Panels.UiTabView resourcesTabView;
    private DataDynamics.SharpUI.Panels.UiTabPage videoResourcesPage;
    private DataDynamics.SharpUI.Input.UiListBox videoResourcesListBox;
    private System.Windows.Forms.Panel newVideoPanel;
    private System.Windows.Forms.Label newVideoLabel;
    private System.Windows.Forms.PictureBox newVideoPictureBox;
    private DataDynamics.SharpUI.Panels.UiTabPage audioResourcesPage;
    private System.Windows.Forms.Panel newAudioPanel;
    private System.Windows.Forms.Label newAudioLabel;
    private System.Windows.Forms.PictureBox newAudioPictureBox;
    private DataDynamics.SharpUI.Input.UiListBox audioResourcesListBox;
    private DataDynamics.SharpUI.Panels.UiTabPage imageResourcesPage;
    private DataDynamics.SharpUI.Input.UiListBox imageResourcesListBox;
    private System.Windows.Forms.Panel newImagePanel;
    private System.Windows.Forms.Label newImageLabel;
    private System.Windows.Forms.PictureBox newImagePictureBox;
    private System.Windows.Forms.PictureBox newTextPictureBox;
    private System.Windows.Forms.Label newTextLabel;
    private System.Windows.Forms.Panel newFontPanel;
    private DataDynamics.SharpUI.Panels.UiTabPage otherResourcesPage;
    private System.Windows.Forms.Panel newOtherResourcePanel;
    private DataDynamics.SharpUI.Panels.UiTabView timelineTabView;
    private System.Windows.Forms.ToolBar timelineToolbar;
    private System.Windows.Forms.ToolBarButton toolBarButtonAddChapter;
    private System.Windows.Forms.ToolBarButton toolBarButtonRemoveChapter;
    private System.Windows.Forms.ToolBarButton toolBarButtonAddLayer;
    private System.Windows.Forms.ToolBarButton toolBarButtonRemoveLayer;
    private System.Windows.Forms.ToolBarButton toolBarButtonSeperator1;
    private System.Windows.Forms.ToolBarButton toolBarButtonSeperator2;
    private System.Windows.Forms.ToolBarButton toolBarButtonShowProperties;
    private System.Windows.Forms.ImageList buttonImageList;
    private System.ComponentModel.IContainer components;
    private DataDynamics.SharpUI.Toolbars.UiToolbarManager toolbarManager;
    private DataDynamics.SharpUI.Toolbars.Dock dockTop1;
    private DataDynamics.SharpUI.Toolbars.Dock dockRight1;
    private DataDynamics.SharpUI.Toolbars.Dock dockBottom1;
    private DataDynamics.SharpUI.Toolbars.Dock dockLeft1;
    private DataDynamics.SharpUI.Toolbars.ToolWindow resourcesToolWindow;
    private DataDynamics.SharpUI.Toolbars.ToolWindow previewToolWindow;
    private DataDynamics.SharpUI.Toolbars.ToolWindow propertiesToolWindow;
    private DataDynamics.SharpUI.Toolbars.Pane pane1;
    private DataDynamics.SharpUI.Toolbars.Pane pane2;
    private DataDynamics.SharpUI.Toolbars.Pane pane3;
    private PreviewControl previewControl;
    private System.Windows.Forms.Label selectObjLabel;
    private DataDynamics.SharpUI.Input.UiButton goToResourceButton;
    private System.Windows.Forms.Panel goToResourcePanel;
    private System.Windows.Forms.ToolTip toolTip;
    private System.Windows.Forms.ToolBarButton toolBarButtonAddTrack;
    private System.Windows.Forms.ToolBarButton toolBarSeperator3;
    private System.Windows.Forms.ImageList chapterImageList;
    private DataDynamics.SharpUI.Panels.UiTabPage fontResourcesPage;
    private DataDynamics.SharpUI.Input.UiListBox fontResourcesListBox;
    private DataDynamics.SharpUI.Panels.UiTabPage planetariumResourcesPage;
    private DataDynamics.SharpUI.Input.UiListBox planetariumResourcesListBox;
    private System.Windows.Forms.Panel newPlanetariumPanel;
    private System.Windows.Forms.Label newPlanetariumLabel;
    private System.Windows.Forms.PictureBox newPlanetariumPictureBox;
    private System.Windows.Forms.Label newScaleLabel;
    private System.Windows.Forms.PictureBox newScalePictureBox;
    private System.Windows.Forms.Label newCircleLabel;
    private System.Windows.Forms.PictureBox newCirclePictureBox;
    private System.Windows.Forms.Label newGridLabel;
    private System.Windows.Forms.PictureBox newGridPictureBox;
    private System.Windows.Forms.ContextMenu contextMenuResources;
    private System.Windows.Forms.MenuItem menuItemRemoveResource;
    private StatusBar statusBar;
    /// <summary>
    /// Gets the MainController's PlayerController whenever a non-null Controller is set.
    /// </summary>
    private WelveRel.SelraZo.Gui.View.Player.PlayerButtonControl playerButtonControl1;
    private System.Windows.Forms.Label newLiveVideoLabel;
    private System.Windows.Forms.PictureBox newLiveVideoPictureBox;
    private DataDynamics.SharpUI.Panels.UiTabPage liveVideoResourcesPage;
    private DataDynamics.SharpUI.Input.UiListBox liveVideoResourcesListBox;
    private System.Windows.Forms.Panel panel1;
    private ContextMenu contextMenuTabView;
    private MoveChapterMenuItem menuItemMoveChapterRight;
    private MoveChapterMenuItem menuItemMoveChapterLeft;
    private MoveChapterMenuItem menuItemDuplicateChapter;
    private MoveChapterMenuItem menuItemRemoveChapter;
    /// <summary>
    /// Built in the constructor from chapterImageList and the three names in cIconList, so its
    /// indexes follow the INDEX_CHAPTER_ICON_* constants below.
    /// </summary>
    private IndexedImageList _indexedChapterIcons;
    private MenuItem menuSeparator;
    private DataDynamics.SharpUI.Panels.UiTabPage externalResourcePage;
    private DataDynamics.SharpUI.Input.UiListBox externalResourcesListBox;
    private System.Windows.Forms.Panel newExternalPanel;
    private System.Windows.Forms.Label newExternalLabel;
		private System.Windows.Forms.PictureBox newExternalPictureBox;
		private MenuItem menuItem1;
		private Label newLineSetLabel;
		private PictureBox newLineSetPictureBox;
		private Label newUniviewLabel;
		private PictureBox newUniviewPictureBox;
    #endregion

    /// <summary>
    /// Positions in the cIconList filled by the constructor: 0 is the no-repeat icon, 1 finite
    /// repeat, 2 infinite repeat. Reordering those Add calls without changing these values would
    /// show the wrong icon.
    /// </summary>
    private const int INDEX_CHAPTER_ICON_NOT_REPEATED = 0;
    private const int INDEX_CHAPTER_ICON_REPEAT_FINITELY = 1;
    private const int INDEX_CHAPTER_ICON_REPEAT_INFINITELY = 2;

    /// <summary>
    /// Null until Controller is set. CurrentShow and most handlers below dereference it without a
    /// check, so a controller must be in place before the user can interact.
    /// </summary>
    private EditorController _editorController = null;
    private log4net.ILog _log = log4net.LogManager.GetLogger(typeof(EditorControl));
    /// <summary>
    /// Name of the picture box the latest new-resource drag started from. It is written in
    /// OnNewResourceMouseMove and is not reset when the drag ends.
    /// </summary>
    private string draggedPictureBoxName = null;

    /// <summary>
    /// Initializes the form.
    /// </summary>
    public EditorControl()
    {      
      //
      // Required for Windows Form Designer support
      //
      InitializeComponent();
      
      //
      // Initializes the tooltips of the resources and their new buttons
      //
      toolTip.SetToolTip(newImagePictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newImage"));
			toolTip.SetToolTip(newVideoPictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newVideo"));
			toolTip.SetToolTip(newAudioPictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newAudio"));
			toolTip.SetToolTip(newTextPictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newText"));
			toolTip.SetToolTip(newPlanetariumPictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newPlanetarium"));
			toolTip.SetToolTip(newUniviewPictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newUniview"));
			toolTip.SetToolTip(newExternalPictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newExternalConfig"));
			toolTip.SetToolTip(newGridPictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newGrid"));
			toolTip.SetToolTip(newCirclePictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newCircle"));
			toolTip.SetToolTip(newScalePictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newScale"));
			toolTip.SetToolTip(newLineSetPictureBox, App.I18nHelper.GetString("editorcontrol.toolTip.newLineSet"));

			// create the indexedImageList for the chapters
      IList cIconList = new ArrayList(3);
      // The order of these three Add calls defines the icon indexes used with the
      // INDEX_CHAPTER_ICON_* constants.
      cIconList.Add("chapterNoRepeat.Image");
      cIconList.Add("chapterRepeatFinitely.Image");
      cIconList.Add("chapterRepeatInfinitely.Image");

      // The second argument is the prefix passed to the image list together with each name in
      // cIconList.
      this._indexedChapterIcons = 
        new IndexedImageList(
          chapterImageList, "src.WelveRel.SelraZo.Gui.View.TimelineEditor.images" ,cIconList);

      // Assing system color specific colors:
      this._indexedChapterIcons.SetMapping(INDEX_CHAPTER_ICON_NOT_REPEATED, "ControlText");
      
      // Remaps the icon colors whenever system colors change. The handler is also called directly
      // right after, so the ControlText mapping applies at once rather than after the first color
      // change.
      this.SystemColorsChanged += 
        new System.EventHandler(_indexedChapterIcons.OnSystemColorsChanged);
      
      // initiate the mapping by manually calling the event handler
      this._indexedChapterIcons.OnSystemColorsChanged(this, new EventArgs());
            
      // register for PropertyValueChanged events in the PropertyGrid
      this.propertyGrid.PropertyValueChanged += 
        new PropertyValueChangedEventHandler(OnPropertyGrid_PropertyValueChanged);
    }

    /// <summary>
    /// Gets and sets the current editor controller.
    /// </summary>
    /// <remarks>
    /// The controller must be set before this panel can be initialized.
    /// </remarks>
    public EditorController Controller
    {
      set
      {
        // Assigning the controller that is already set does nothing, not even a view refresh.
        // Assigning null only disconnects the old controller.
        if (_editorController != value)
        {
          // disconnect old controller
          if (_editorController != null)
          {
            // disconnect control from old controller
            _editorController.MainController.NewShowCreated -= new Control.Controller.NewShowDelegate(OnNewShow);
            // Removal works with fresh delegate instances because C# delegate equality compares
            // target and method, so these lines detach the handlers added below.
            _editorController.MainController.ShowLoaded -= new Control.Controller.ShowLoadedDelegate(OnShowLoaded);
            _editorController.MainController.RevertedToSavedShow -= new Control.Controller.RevertedToSavedShowDelegate(OnRevertedToSavedShow);
            _editorController.MainController.ShowClosed -= new Control.Controller.ShowClosedDelegate(OnShowClosed);
            _editorController.MainController.ResourceAdded -= new ResourceList.ResourceAddedDelegate(OnResourceAdded);
            _editorController.MainController.ResourceRemoved -= new ResourceList.ResourceRemovedDelegate(OnResourceRemoved);
            _editorController.MainController.ResourceReplaced -= new ResourceList.ResourceReplacedDelegate(OnResourceReplaced);
            _editorController.ShowObjectSelected -= new EditorController.ShowObjectSelectionDelegate(OnShowObjectSelected);
            // Deselection is routed to the same OnShowObjectSelected handler as selection, so that
            // handler must cope with both events.
            _editorController.ShowObjectDeselected -= new EditorController.ShowObjectSelectionDelegate(OnShowObjectSelected);
            _editorController.MainController.MediaObjectTimeChanged -= new MediaObject.TimeChangedDelegate(OnMediaObjectTimeChanged);
            _editorController.MainController.ShowObjectPropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(OnShowObjectPropertyChanged);
          }

          // Stored between disconnect and connect, so handlers are only ever attached to the
          // controller held in this field.
          _editorController = value;

          // connect to new controller
          if (_editorController != null)
          {
            //
            // initiate player button panel
            //
            playerButtonControl1.Controller = _editorController.MainController.PlayerController;

            // connect control with new controller hooks
            _editorController.MainController.NewShowCreated += new Control.Controller.NewShowDelegate(OnNewShow);
            // This list mirrors the removal list above entry for entry. A handler added here
            // without a matching removal would stay attached to a replaced controller and keep
            // updating this control.
            _editorController.MainController.ShowLoaded += new Control.Controller.ShowLoadedDelegate(OnShowLoaded);
            _editorController.MainController.RevertedToSavedShow += new Control.Controller.RevertedToSavedShowDelegate(OnRevertedToSavedShow);
            _editorController.MainController.ShowClosed += new Control.Controller.ShowClosedDelegate(OnShowClosed);
            _editorController.MainController.ResourceAdded += new ResourceList.ResourceAddedDelegate(OnResourceAdded);
            _editorController.MainController.ResourceRemoved += new ResourceList.ResourceRemovedDelegate(OnResourceRemoved);
            _editorController.MainController.ResourceReplaced += new ResourceList.ResourceReplacedDelegate(OnResourceReplaced);
            _editorController.ShowObjectSelected += new EditorController.ShowObjectSelectionDelegate(OnShowObjectSelected);
            _editorController.ShowObjectDeselected += new EditorController.ShowObjectSelectionDelegate(OnShowObjectSelected);
            _editorController.MainController.MediaObjectTimeChanged += new MediaObject.TimeChangedDelegate(OnMediaObjectTimeChanged);
            _editorController.MainController.ShowObjectPropertyChanged += new ShowObjectBase.PropertyChangedDelegate(OnShowObjectPropertyChanged);
          }

          if ((_editorController != null) && (_editorController.Show != null))
          {
            // When the new controller already has a show, OnNewShow is replayed with null as its
            // second argument so the view fills at once instead of waiting for the next show
            // event.
            OnNewShow(_editorController.MainController, null, _editorController.Show);
          }
        }
      }
      get
      {
        return _editorController;
      }
    }

    /// <summary>
    /// Gets the current show of the editor controller.
    /// </summary>
    private Show CurrentShow
    {
      // Throws NullReferenceException when no controller is set, and returns null when the
      // controller has no show.
      get { return _editorController.Show; }
    }

    /// <summary>
    /// Gets and sets the layout information of the control.
    /// </summary>
    public IList LayoutInfo
    {
      set 
      {
        // The getter uses the same "EditorControl." prefix, so a layout read from LayoutInfo can
        // be written back unchanged.
        SerializationHelper.LayoutInfoToToolLayout(value, toolbarManager, "EditorControl.");
      }
      get 
      {
        return SerializationHelper.ToolLayoutToLayoutInfo(toolbarManager, "EditorControl.");
      }
    }

    /// <summary>
    /// Returns the player button control of this panel.
    /// </summary>
    public WelveRel.SelraZo.Gui.View.Player.PlayerButtonControl PlayerButtonControl
    {
      get 
      { 
        return playerButtonControl1; 
      }
    }

    /// <summary>
    /// Returns the timeline tab view.
    /// </summary>
		public DataDynamics.SharpUI.Panels.UiTabView TimelineTabView
		{
			get {	return timelineTabView;	}
		}

		/// <summary>
		/// Sets the text in the editors status bar.
		/// </summary>
		/// <param name="text">Text to set.</param>
    public void SetStatusBarText(string text)
    {
      statusBar.StatusText = text;
    }

    /// <summary>
    /// Updates the view of the resource tree.
    /// </summary>
    public void UpdateResourcesView()
    {
      // first of all, clear the resource tree view
      this.imageResourcesListBox.Items.Clear();
      this.videoResourcesListBox.Items.Clear();
      this.liveVideoResourcesListBox.Items.Clear();
      this.audioResourcesListBox.Items.Clear();
      this.fontResourcesListBox.Items.Clear();
	  this.planetariumResourcesListBox.Items.Clear();
	  this.externalResourcesListBox.Items.Clear();

      // The seven lists above are cleared first, so calling this twice never duplicates items.
      // With no show loaded they stay empty. Resources are added in ResourceList index order, 0 to
      // NumResources() - 1.
      Show show = _editorController.Show;
      if (show != null)
      {
        for (int i = 0; i < show.ResourceList.NumResources(); i++)
        {
          Resource res = show.ResourceList.GetResource(i);

          // create new item
          UiListItem item = new UiListItem(res.ToString(), res);
          // The item shows res.ToString() and keeps res as ItemData. The selection, Delete and
          // drag handlers of these list boxes cast ItemData back to Resource.
          GetListBoxForResource(res).Items.Add(item);
        }
      }
    }

    /// <summary>
    /// Updates the property view.
    /// </summary>
    public void UpdatePropertiesView()
    {
      // Reassigning the same object makes the grid rebuild its rows, so values changed outside the
      // grid become visible.
      propertyGrid.SelectedObject = propertyGrid.SelectedObject;
    }

    /// <summary>
    /// Returns the selected font resource.
    /// </summary>
    /// <returns></returns>
    public WelveRel.SelraZo.Gui.Model.FontResource GetSelectedFontResource()
    {
      // Returns null when no font item is selected, and also when the item's data is not a
      // FontResource, because of the as-cast.
      if (this.fontResourcesListBox.SelectedItem != null)
        return (this.fontResourcesListBox.SelectedItem.ItemData as WelveRel.SelraZo.Gui.Model.FontResource);
      return null;
    }

    #region resources methods
    /// <summary>
    /// Triggered when a listboxes and item information changes. It is used deleting listbox items.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="evtArgs"></param>
    private void OnListBoxKeyUp(object sender, KeyEventArgs evtArgs)
    {
      // Only the Delete key acts. The selected resource is first selected through the editor
      // controller, so DeleteSelectedObjects removes it on the same path used for other selected
      // objects.
      if (evtArgs.KeyCode == Keys.Delete)
      {
        UiListBox box = sender as UiListBox;
        if (box.SelectedItem != null)
        {
          Resource res = box.SelectedItem.ItemData as Resource;
          _editorController.SelectObject(res, true);
          _editorController.DeleteSelectedObjects();
        }
      }
    }
    #endregion

    /// <summary>
    /// Only visible list boxes are touched. Update repaints their pending invalidated areas right
    /// away after the tool window is resized.
    /// </summary>
    private void OnToolWindowResized(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
    {
      if (imageResourcesListBox.Visible)
      {
        imageResourcesListBox.Update();
      }
      if (videoResourcesListBox.Visible)
      {
        videoResourcesListBox.Update();
      }
      if (liveVideoResourcesListBox.Visible)
      {
        liveVideoResourcesListBox.Update();
      }
      if (audioResourcesListBox.Visible)
      {
        audioResourcesListBox.Update();
      }
      if (fontResourcesListBox.Visible)
      {
        fontResourcesListBox.Update();
      }
      if (planetariumResourcesListBox.Visible)
      {
        planetariumResourcesListBox.Update();
      }
	  if (externalResourcesListBox.Visible)
      {
        externalResourcesListBox.Update();
      }
    }

    /// <summary>
    /// Of the three tool windows only the resources window is resized, although all three location
    /// handlers call this method.
    /// </summary>
    private void ResizeToolWindows()
    {
      int left, height;

      // resource window
      Size size = resourcesToolWindow.DockedSize;
      left = size.Width;
      // Keeps the docked width and sets the height to half this control's height. For example, an
      // 800 px tall control with a 250 px wide window gives 250 x 400.
      height = Height / 2;
      resourcesToolWindow.DockedSize = new Size(left, height);
    }

    private void OnResourcesToolWindowLocationChanged(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
    {
      ResizeToolWindows();
    }

    private void OnPreviewToolWindowLocationChanged(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
    {
      ResizeToolWindows();
    }

    private void OnPropertiesWindowLocationChanged(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
    {
      ResizeToolWindows();
    }

    /// <summary>
    /// Floating tool windows sit in their own containers, so their visibility is copied from this
    /// control. Docked ones follow it anyway. The base call then raises VisibleChanged.
    /// </summary>
    protected override void OnVisibleChanged(EventArgs e)
    {
      if (resourcesToolWindow.Floating)
      {
        resourcesToolWindow.ToolWindowContainer.Visible = Visible;
      }
      if (previewToolWindow.Floating)
      {
        previewToolWindow.ToolWindowContainer.Visible = Visible;
      }
      if (propertiesToolWindow.Floating)
      {
        propertiesToolWindow.ToolWindowContainer.Visible = Visible;
      }

      base.OnVisibleChanged (e);
    }

    #region private event handlers
    /// <summary>
    /// Triggered when a chapter control tool bar button is clicked.
    /// </summary>
    private void OnTimelineToolbarClicked(object sender, ToolBarButtonClickEventArgs e)
    {
      // The buttons are told apart by reference. Each add or remove branch below uses the same
      // undo pattern: remember the undo count, turn linking on, make the changes, turn linking
      // off.
      if (e.Button == this.toolBarButtonShowProperties)
      {
        // if the global tool bar button is pressed, select the show itself
        _editorController.SelectObject(CurrentShow, true);
      }
      else if (e.Button == this.toolBarButtonAddChapter)
      {
        // add new chapter
        if (CurrentShow != null)
        {
          // remember undo position
          int undoCounter = _editorController.MainController.NumUndoChangesAvailable;

          try
          {
            // Example: with 5 undo steps before the click, if adding the chapter records a step
            // and a later call throws, the count is 6 > 5 and the catch calls Undo once. If
            // nothing was recorded, the count stays 5 and nothing is undone.
            _editorController.MainController.SetUndoLinking(true);

            Chapter chapter = new Chapter();
            CurrentShow.AddChapter(chapter);

						// create layer and track if non exist
						if (CurrentShow.LayerList.NumLayers() <= 0)
						{
							// The first chapter of a show without layers also gets a new layer and
							// a track bound to it. Once any layer exists, a new chapter gets no
							// tracks here.
							Layer layer = new Layer();
							CurrentShow.LayerList.AddLayer(layer);
							Track track = new Track();
							track.Layer = layer;
							chapter.AddTrack(track);
						}

            // Selecting the new chapter is inside the undo-linked block, so a failure here also
            // triggers the Undo in the catch.
            _editorController.SelectObject(chapter, true);

            // Linking is turned off only on success here. The catch turns it off itself before
            // undoing, so linking never stays on after this branch.
            _editorController.MainController.SetUndoLinking(false);
          }
          catch (Exception ex)
          {
            // undo changes
            _editorController.MainController.SetUndoLinking(false);
            //  undo any new changes
            if (undoCounter < _editorController.MainController.NumUndoChangesAvailable)
            {
              _editorController.MainController.Undo();
            }

            _log.Error("Error while adding a new chapter", ex);
            // A message box appears only for exceptions with a non-empty message. Otherwise the
            // error is only logged.
            if ((ex.Message != null) && (ex.Message != string.Empty))
            {
              // The localized prefix falls back to the given English text when the key is
              // undefined. The exception message is appended after a blank line.
              string msg = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error while adding a new chapter:");
              string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
              msg += "\r\n\r\n" + ex.Message;

              MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
      else if (e.Button == this.toolBarButtonRemoveChapter)
      {
        // remove selected chapter
        RemoveChapter();
      }
      else if (e.Button == this.toolBarButtonAddLayer)
      {
        // add new layer
        if (CurrentShow != null)
        {
          // remember undo position
          int undoCounter = _editorController.MainController.NumUndoChangesAvailable;

          try
          {
            _editorController.MainController.SetUndoLinking(true);

						// create new layer
						Layer layer = new Layer();
						// The layer is always added to the show. A track for it is created only
						// when a chapter tab is selected. With no selected chapter, the new layer
						// has no track in any chapter.
						CurrentShow.LayerList.AddLayer(layer);

            // create new track in selected chapter
            ChapterEditControl chapterControl = GetSelectedChapterControl();
            if (chapterControl != null)
            {
              Track track = new Track();
						  track.Layer = layer;
              chapterControl.Chapter.AddTrack(track);
            }

            _editorController.MainController.SetUndoLinking(false);
          }
          catch (Exception ex)
          {
            // undo changes
            _editorController.MainController.SetUndoLinking(false);
            //  undo any new changes
            if (undoCounter < _editorController.MainController.NumUndoChangesAvailable)
            {
              _editorController.MainController.Undo();
            }

            _log.Error("Error while adding a layer", ex);
            if ((ex.Message != null) && (ex.Message != string.Empty))
            {
              string msg = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error while adding a new layer:");
              string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
              msg += "\r\n\r\n" + ex.Message;

              MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
      else if (e.Button == this.toolBarButtonRemoveLayer)
      {
        // remove selected layer
        // currently this function works only for empty layer and not for layer with tracks
        if ((CurrentShow != null) && (_editorController.FirstSelectedShowObject is Layer))
        {
          // remember undo position
          int undoCounter = _editorController.MainController.NumUndoChangesAvailable;

          try
          {
            // Reached only when the first selected object is a Layer. DeleteSelectedObjects acts
            // on the controller's whole selection, and only its first element was checked.
            _editorController.MainController.SetUndoLinking(true);

            // remove layer, as the layer menu's Remove Layer does: the removed layer leaves the selection
            _editorController.DeleteSelectedObjects();

            _editorController.MainController.SetUndoLinking(false);
          }
          catch (Exception ex)
          {
            // undo changes
            _editorController.MainController.SetUndoLinking(false);
            //  undo any new changes
            if (undoCounter < _editorController.MainController.NumUndoChangesAvailable)
            {
              _editorController.MainController.Undo();
            }

            _log.Error("Error while removing a layer", ex);
            if ((ex.Message != null) && (ex.Message != string.Empty))
            {
              string msg = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error while removing the layer:");
              string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
              msg += "\r\n\r\n" + ex.Message;

              MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
      else if (e.Button == this.toolBarButtonAddTrack)
      {
        // add new track
        if (_editorController.FirstSelectedShowObject is Layer)
        {
          // remember undo position
          int undoCounter = _editorController.MainController.NumUndoChangesAvailable;

          try
          {
            // Requires a selected Layer. The new track binds to that layer and goes into the
            // chapter of the selected tab. With no chapter tab selected, nothing is added and
            // nothing is recorded for undo.
            _editorController.MainController.SetUndoLinking(true);

            // create new track in selected chapter
            ChapterEditControl chapterControl = GetSelectedChapterControl();
            if (chapterControl != null)
            {
              Track track = new Track();
              // The as-cast cannot yield null here, because the enclosing check already confirmed
              // FirstSelectedShowObject is a Layer.
              track.Layer = _editorController.FirstSelectedShowObject as Layer;
              chapterControl.Chapter.AddTrack(track);
            }

            _editorController.MainController.SetUndoLinking(false);
          }
          catch (Exception ex)
          {
            // undo changes
            _editorController.MainController.SetUndoLinking(false);
            //  undo any new changes
            if (undoCounter < _editorController.MainController.NumUndoChangesAvailable)
            {
              _editorController.MainController.Undo();
            }

            _log.Error("Error while adding a track", ex);
            if ((ex.Message != null) && (ex.Message != string.Empty))
            {
              string msg = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error while adding a new track:");
              string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
              msg += "\r\n\r\n" + ex.Message;

              MessageBox.Show(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
          }
        }
      }
    }

    /// <summary>
    /// Called when a listbox is "dragged", i.e. the mouse button is held and
    /// the mouse is dragged. We use if to start drag and drop
    /// events.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="evtArgs"></param>
    private void OnListBoxMouseMove(object sender, MouseEventArgs evtArgs)
    {
      // A drag starts on any mouse move with the left button held and an item selected. Moves
      // without a selection or with other buttons are ignored.
      if (evtArgs.Button == MouseButtons.Left)
      {
        UiListBox box = sender as UiListBox;
        if (box.SelectedItem != null)
        {
          Resource res = box.SelectedItem.ItemData as Resource;
          // False marks a resource already in the show. OnNewResourceMouseMove passes true with a
          // freshly created resource.
          ResourceDragDropContainer container = new ResourceDragDropContainer(res, false);
          int undoCounter = _editorController.MainController.NumUndoChangesAvailable;

          try
          {
            _editorController.MainController.SetUndoLinking(true);
            // DoDragDrop does not return until the drop finishes. Model changes made by the drop
            // target therefore happen while undo linking is on, and are rolled back together if it
            // throws.
            box.DoDragDrop(container, DragDropEffects.All);
            _editorController.MainController.SetUndoLinking(false);
          }
          catch (Exception ex)
          {
            _editorController.MainController.SetUndoLinking(false);
            //  undo any new changes
            if (undoCounter < _editorController.MainController.NumUndoChangesAvailable)
            {
              _editorController.MainController.Undo();
            }
            
            _log.Error("Error during a drag-drop operation", ex);
          }
        }
      }    
    }

    /// <summary>
    /// Called, when e picture box is "dragged", i.e. the mouse button is held and
    /// the mouse is dragged. We use it to start a drag and drop
    /// event with a new resource.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="evtArgs"></param>
    private void OnNewResourceMouseMove(object sender, MouseEventArgs evtArgs)
    {
      if (evtArgs.Button == MouseButtons.Left)
      {
        PictureBox picBox = sender as PictureBox;
	   
        // A new instance of the type mapped to the dragged picture box is created at the start of
        // every drag, before anything is dropped. If the drag is cancelled, no code here adds it
        // to the show.
        Resource res = 
          Activator.CreateInstance(GetResourceTypeForUIElement(sender as System.Windows.Forms.Control)) as Resource;
        ResourceDragDropContainer container = 
          new ResourceDragDropContainer(res, true);

        // Recorded before the drag starts, so code that runs during the drop can already read it.
        draggedPictureBoxName = picBox.Name;

        int undoCounter = _editorController.MainController.NumUndoChangesAvailable;

        try
        {
          _editorController.MainController.SetUndoLinking(true);
          picBox.DoDragDrop(container, DragDropEffects.All);
          _editorController.MainController.SetUndoLinking(false);
        }
        catch (Exception ex)
        {
          _editorController.MainController.SetUndoLinking(false);
          //  undo any new changes
          if (undoCounter < _editorController.MainController.NumUndoChangesAvailable)
          {
            _editorController.MainController.Undo();
          }
        
          _log.Error("Error during a drag-drop operation (new resource)", ex);
        }
      }
    }

    /// <summary>
    /// Called, when e picture box is "dragged", i.e. the mouse button is held and
    /// the mouse is dragged. We use it to start a drag and drop
    /// event with a new media object.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="evtArgs"></param>
    private void OnNewMediaObjectMouseMove(object sender, MouseEventArgs evtArgs)
    {
      if (evtArgs.Button == MouseButtons.Left)
      {
        PictureBox picBox = sender as PictureBox;
	   
        // Only the media object type travels with the drag. No instance is created here, unlike
        // the resource drag above.
        TypeDragDropContainer container = 
          new TypeDragDropContainer(GetMediaObjectTypeForUIElement(picBox));

        int undoCounter = _editorController.MainController.NumUndoChangesAvailable;

        try
        {
          _editorController.MainController.SetUndoLinking(true);
          picBox.DoDragDrop(container, DragDropEffects.All);
          _editorController.MainController.SetUndoLinking(false);
        }
        catch (Exception ex)
        {
          _editorController.MainController.SetUndoLinking(false);
          //  undo any new changes
          if (undoCounter < _editorController.MainController.NumUndoChangesAvailable)
          {
            _editorController.MainController.Undo();
          }

          _log.Error("Error during a drag-drop operation (new media object without resource)", ex);
        }
      }
    }
    #endregion

    private void OnSelectedChapterIndexChanged(object sender, EventArgs e)
    {
      // if we change the tab view selection the newly selected chapter should
      // also be selected in the editor to ensure the UI state keeps updated (e.g. to dis/en-able
      // button while selecting a chapter or layer in the timeline)
      ChapterEditControl chapterControl = GetSelectedChapterControl();
      // Null when no chapter tab is selected, in which case the selection stays unchanged.
      if (chapterControl != null)
      {
        _editorController.SelectObject(chapterControl.Chapter, true);
      }
    }

    private void OnChapterTabPageClick(object sender, EventArgs e)
    {
      // if we change the tab view selection the newly selected chapter should
      // also be selected in the editor to ensure the UI state keeps updated (e.g. to dis/en-able
      // button while selecting a chapter or layer in the timeline)
      ChapterEditControl chapterControl = GetSelectedChapterControl();
      if (chapterControl != null)
      {
        // Same selection logic as OnSelectedChapterIndexChanged, so clicking the tab of the
        // chapter that is already shown selects it again.
        _editorController.SelectObject(chapterControl.Chapter, true);
      }
    }

    #region event handlers for resource list boxes
    /// <summary>
    /// Triggered when a listboxes's selected property changes. This triggers
    /// the update of the properties view.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnListBoxSelectEventHandler(object sender, EventArgs e)
    {
      UiListBox box = (UiListBox) sender;
      // The editor clears the list's selection itself when another object gets selected; that
      // change selects nothing.
      if (box.SelectedItem == null) return;
      // The resource stored as ItemData by UpdateResourcesView is passed on, which updates the
      // property grid through the controller's selection events.
      Resource res = box.SelectedItem.ItemData as Resource;
      _editorController.SelectObject(res, true);
    }

    private void OnGoToResourceClicked(object sender, EventArgs e)
    {
      // The controller finds the resource of the selected media object and selects it.
      _editorController.SelectResourceOfMediaObject();
    }

    private void OnNewResourceDblClick(object sender, EventArgs e)
    {
      // remember undo position
      int undoCounter = _editorController.MainController.NumUndoChangesAvailable;

      try
      {
        _editorController.MainController.SetUndoLinking(true);

        Type type = GetResourceTypeForUIElement(sender as System.Windows.Forms.Control);
        // IsSubclassOf is false for LoadableResource itself, so only derived types take the
        // multi-load path. Every other type, including LoadableResource exactly, is instantiated
        // directly.
        if (type.IsSubclassOf(typeof(LoadableResource)))
        {
          _editorController.MainController.CreateMultipleLoadableResources(type);
        }
        else
        {
          Resource res = Activator.CreateInstance(type) as Resource;
          // The new resource is passed on with both flags true. Linking keeps any undo steps it
          // records together with the rest of this block, so a failure undoes them.
          _editorController.MainController.InitializeNewResource(res, true, true);
        }

        _editorController.MainController.SetUndoLinking(false);
      }
      catch (Exception ex)
      {
        // undo changes
        _editorController.MainController.SetUndoLinking(false);
        //  undo any new changes
        if (undoCounter < _editorController.MainController.NumUndoChangesAvailable)
        {
          _editorController.MainController.Undo();
        }

        _log.Error("Error while initializing a resource", ex);
      }
    }
    #endregion
  }
}
