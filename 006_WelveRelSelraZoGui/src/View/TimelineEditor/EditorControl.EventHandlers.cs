/*
 * Keeps the timeline editor's widgets in step with the show model and forwards user actions to the
 * editor controller and its MainController. Model and controller callbacks (show created, loaded,
 * reverted or closed; chapters added, removed or swapped; resources added, replaced or removed;
 * selection and property changes) rebuild chapter tab pages, resource list boxes, the preview, the
 * property grid and the status bar. User actions such as list-box drag and drop, context menus and
 * property-grid edits go the other way, into controller calls. Each chapter tab page holds a
 * ChapterEditControl, and tab pages are matched to chapters by scanning that page's controls. The
 * drag events of those controls only toggle bold user time in the status bar and refresh the
 * property grid when a drag ends.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using DataDynamics.SharpUI.Input;
using DataDynamics.SharpUI.Panels;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.I18n;
using log4net;


namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
  public partial class EditorControl : System.Windows.Forms.UserControl
  {                

    #region Event Handler

    #region ListBox

    /// <summary>
    /// Sets Copy or None as the drop effect for a resource list box. A palette container qualifies
    /// only when it carries a new resource whose exact runtime type equals the list's resource
    /// type, so a subclass instance is refused. Files dropped from the file system qualify when the
    /// list's type derives from LoadableResource and ResourceHelper accepts the file list for that
    /// type.
    /// </summary>
    private void OnListBoxDragOver(object sender, DragEventArgs e)
    {
      DragDropEffects effect = DragDropEffects.None;

      if( e.Data.GetDataPresent( typeof( ResourceDragDropContainer ) ) )
      {
        ResourceDragDropContainer resDragDropContainer = ( ResourceDragDropContainer )e.Data.GetData( typeof( ResourceDragDropContainer ) );
        // GetType equality, not IsAssignableFrom, so only the exact resource type registered for
        // this list box gives Copy.
        if( resDragDropContainer.ResourceIsNew && resDragDropContainer.Resource.GetType() == GetResourceTypeForUIElement( sender as System.Windows.Forms.Control ) )
          effect = DragDropEffects.Copy;
      }
      else if( e.Data.GetDataPresent( DataFormats.FileDrop ) )
      {
        string[] filesList = ( string[] )e.Data.GetData( DataFormats.FileDrop );
        System.Type resourceType = GetResourceTypeForUIElement( sender as System.Windows.Forms.Control );
        
        // IsSubclassOf is false for LoadableResource itself, so the list's type must be a strict
        // subclass.
        if (resourceType.IsSubclassOf(typeof(LoadableResource)) && ResourceHelper.CheckResourceFileCompatibility(resourceType, filesList))
          effect = DragDropEffects.Copy;
      }

      e.Effect = effect;
    }

    /// <summary>
    /// Acts on the same two data formats as the drag-over handler. A container whose resource is
    /// not new is ignored, so dragging an existing resource onto a list changes nothing.
    /// </summary>
    private void OnListBoxDragDrop(object sender, DragEventArgs e)
    {
      // Resource of drag n drop is internally existing.
      if( e.Data.GetDataPresent( typeof( ResourceDragDropContainer ) ) )
      {
        ResourceDragDropContainer resDragDropContainer = e.Data.GetData( typeof( ResourceDragDropContainer ) ) as ResourceDragDropContainer;

        // Drag from the palette and new resource
        if( resDragDropContainer.ResourceIsNew )
        {
          if( resDragDropContainer.Resource is LoadableResource )
          {
            // For loadable resources only the type is passed on; the dragged palette instance is
            // not used.
            _editorController.MainController.CreateMultipleLoadableResources( resDragDropContainer.Resource.GetType() );
          }
          else
          {
              // Non-loadable new resources are handed over as the dragged instance itself.
              _editorController.MainController.InitializeNewResource(resDragDropContainer.Resource, true, true);
          }
        }
      }
      // For drop events from extern file system
      else if( e.Data.GetDataPresent( DataFormats.FileDrop ) )
      {
        string[] filesList = ( string[] )e.Data.GetData( DataFormats.FileDrop );
        System.Type resourceType = GetResourceTypeForUIElement( sender as System.Windows.Forms.Control );
        // Repeats the drag-over tests, and also requires at least one file, before any resource is
        // created.
        if( filesList.Length > 0 && resourceType.IsSubclassOf( typeof( LoadableResource ) ) && ResourceHelper.CheckResourceFileCompatibility( resourceType, filesList ) )
        {
          LoadableResource resourceToAdd;
          foreach (string file in filesList)
          {
              // Activator needs a public parameterless constructor on the resource type. A fresh
              // instance is made for each file, so dropping three files creates three resources.
              resourceToAdd = (LoadableResource)Activator.CreateInstance(resourceType);
              _editorController.MainController.InitializeLoadableResource(resourceToAdd, file, true, false);
          }

          // show it only once at the end
          if (resourceType.IsSubclassOf(typeof(TextureResource)))
              MessageBox.Show(
                            App.I18nHelper.GetString("editorcontrol.resource.file.drag.drop.from.extern.remember.set.mapping", "\r\n"),
                            App.I18nHelper.GetString("messageBox.title.information"),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);

        }
      }
    }

    /// <summary>
    /// A left or right button release selects the item under the pointer, or clears the selection
    /// when the pointer is past the last item (index -1). A right release then opens the resource
    /// context menu, but only when the list's selected resource is the same object as the
    /// controller's first selected show object, so list selection and controller selection must
    /// agree here.
    /// </summary>
    private void OnListBoxMouseUp( object sender, MouseEventArgs e )
    {
      UiListBox itemListBox = sender as UiListBox;
      Point pt = new Point( e.X, e.Y );

      if( e.Button == MouseButtons.Left || e.Button == MouseButtons.Right )
      {
        int idx = itemListBox.IndexFromPoint( pt );
        // If nothing is selected then unselect all, else select item on index xyz
        if( idx < 0 )
          itemListBox.SelectedItem = null;
        else
          itemListBox.SelectedItem = itemListBox.Items[ idx ];
      }
      
      if( e.Button == MouseButtons.Right && itemListBox.SelectedItem != null )
      {
        Resource selectedResource = itemListBox.SelectedItem.ItemData as Resource;

        if( selectedResource == this._editorController.FirstSelectedShowObject )
        {
          // The point is in list-box coordinates; it goes to screen coordinates and back into this
          // control's coordinates because the menu is shown relative to this control.
          Point r = itemListBox.PointToScreen( pt );
          contextMenuResources.Show( this, PointToClient( r ) );
        }
      }
    }

    /// <summary>
    /// Deletes every item selected in the list box that holds the first selected resource, not only
    /// that resource. The collected items replace the controller's selection, and then the
    /// controller deletes its selection.
    /// </summary>
    private void OnMenuItemRemoveResourceClicked( object sender, EventArgs e )
    {
      if( this._editorController.FirstSelectedShowObject is Resource )
      {
        UiListBox listBox = GetListBoxForResource (this._editorController.FirstSelectedShowObject as Resource);
        IList selectedResources = new ArrayList();
        foreach( UiListItem uiItem in listBox.SelectedItems )
        {
          Resource res = uiItem.ItemData as Resource;
          selectedResources.Add( res );
        }

        // This must run before OnDeleteSelected, which acts on whatever SelectedShowObjects holds
        // at that moment.
        this._editorController.SelectedShowObjects = selectedResources;

        _editorController.OnDeleteSelected();
      }
    }

    #endregion ListBox

    #region MediaObject

    /// <summary>
    /// The cast throws InvalidCastException if the sender raises this event with any other
    /// EventArgs type; the same holds for the end-time handler.
    /// </summary>
    private void OnStartTimeSet(object sender, EventArgs args)
    {
      _editorController.SetStartTimeOfSelectedObject(((TimeSetEventArgs) args).Time);
    }

    private void OnEndTimeSet(object sender, EventArgs args)
    {
      _editorController.SetEndTimeOfSelectedObject(((TimeSetEventArgs) args).Time);
    }

    #endregion MediaObject

    #region Chapter

    /// <summary>
    /// Right-clicking a chapter tab stores that tab's chapter on all four menu items, so the menu
    /// handlers later read it back from their sender rather than from the current tab.
    /// </summary>
    private void OnTimelineTabViewMouseUp(object sender, MouseEventArgs e)
    {
      if( e.Button == MouseButtons.Right )
      {
        Point pt = new Point( e.X, e.Y );
        UiTabPage uiTabPage = timelineTabView.TabAtPoint( pt );

        if( uiTabPage != null )
        {
          Point r = timelineTabView.PointToScreen( pt );

          Point cPt = PointToClient( r );

          Chapter chapter = GetChapterByTabPage( uiTabPage );

          menuItemMoveChapterLeft.Chapter = chapter;
          menuItemMoveChapterRight.Chapter = chapter;
          menuItemDuplicateChapter.Chapter = chapter;
          menuItemRemoveChapter.Chapter = chapter;

          if (CurrentShow != null )
          {
            // With three chapters: index 0 disables left and enables right; index 2 enables left
            // and disables right (2 < 3 - 1 is false).
            menuItemMoveChapterLeft.Enabled = CurrentShow.IndexOf( chapter ) > 0;
            menuItemMoveChapterRight.Enabled = CurrentShow.IndexOf( chapter ) < ( CurrentShow.NumChapters() - 1 );
          }
          else // no show any more
          {
            menuItemMoveChapterLeft.Enabled = false;
            menuItemMoveChapterRight.Enabled = false;
          }

          contextMenuTabView.Show( this, cPt );
        }
      }
    }

    /// <summary>
    /// Swaps the chapter with its left neighbour. Undo linking is switched on around the swap so
    /// that its changes form one undo step. If the swap throws, linking is switched off and, when
    /// the undo count has grown since the start, one Undo rolls the partial change back. The
    /// exception is not rethrown.
    /// </summary>
    private void OnContextMenuMoveChapterLeft( object sender, EventArgs e )
    {
      Chapter chapter = ( sender as MoveChapterMenuItem ).Chapter;
      if( chapter != null )
      {
        int originalIdx = CurrentShow.IndexOf( chapter );
        if (originalIdx > 0)
        {
          // Snapshot of the undo count; comparing it after a failure shows whether the failed swap
          // recorded anything to roll back.
          int numUndoChangesBefore = _editorController.MainController.NumUndoChangesAvailable;
          try
          {
            // start complex change for one undo
            _editorController.MainController.SetUndoLinking(true);
            CurrentShow.SwapChapters( originalIdx, originalIdx - 1 );
            _editorController.MainController.SetUndoLinking(false);
          }
          catch (Exception)
          {
            _editorController.MainController.SetUndoLinking(false);
            if (numUndoChangesBefore < _editorController.MainController.NumUndoChangesAvailable)
              _editorController.MainController.Undo();
          }
        }
      }
    }

    /// <summary>
    /// Mirror of the move-left handler: the upper bound check keeps the last chapter in place, for
    /// example index 2 of 3 chapters fails 2 &lt; 2.
    /// </summary>
    private void OnContextMenuMoveChapterRight( object sender, EventArgs e )
    {
      Chapter chapter = ( sender as MoveChapterMenuItem ).Chapter;
      if( chapter != null )
      {
        int originalIdx = CurrentShow.IndexOf( chapter );
        if( originalIdx < CurrentShow.NumChapters() - 1 )
        {
          int numUndoChangesBefore = _editorController.MainController.NumUndoChangesAvailable;
          try
          {
            // start complex change for one undo
            _editorController.MainController.SetUndoLinking(true);
            CurrentShow.SwapChapters( originalIdx, originalIdx+1 );
            _editorController.MainController.SetUndoLinking(false);
          }
          catch (Exception)
          {
            _editorController.MainController.SetUndoLinking(false);
            if (numUndoChangesBefore < _editorController.MainController.NumUndoChangesAvailable)
              _editorController.MainController.Undo();
          }
        }
      }
    }

    /// <summary>
    /// Clones the chapter, appends the localized duplicate word to the copy's name, and asks where
    /// to insert it. The dialog lists every chapter with its index and preselects the source
    /// chapter. Cancel returns and discards the clone. Choosing chapter index 2 with After inserts
    /// at 3; with any other placement it inserts at 2, pushing the chosen chapter right.
    /// </summary>
    private void OnMenuItemDuplicateChapter( object sender, EventArgs e )
    {
      Chapter chapter = ( sender as MoveChapterMenuItem ).Chapter;
      if( chapter != null )
      {
        CloneVisitor cv = new CloneVisitor( false, true );
        Chapter newChapter = cv.CloneChapter( chapter, true );
        newChapter.Name = newChapter.Name + " " + App.I18nHelper.GetString( "general.duplicate" );

        using( DuplicateInsertionDialog dlg = new DuplicateInsertionDialog() )
        {
          // The array is sized from NumChapters and filled in show order, so each bucket's Index
          // equals the chapter's position in the show.
          DuplicateInsertionDialog.ExistingItemBucket[] chs = new DuplicateInsertionDialog.ExistingItemBucket[ CurrentShow.NumChapters() ];
          DuplicateInsertionDialog.ExistingItemBucket selectedExistingItem = null;
          for( int i = 0; i < CurrentShow.NumChapters(); i++ )
          {
            Chapter ch = ( Chapter )CurrentShow.Chapters[ i ];
            chs[ i ] = new DuplicateInsertionDialog.ExistingItemBucket( i, ch.Name, ch );
            if( ch == chapter )
              selectedExistingItem = chs[ i ];
          }

          dlg.ExistingItems = chs;
          dlg.SelectedItem = selectedExistingItem;
          if( dlg.ShowDialog() == DialogResult.Cancel )
            return;

          int idx = dlg.SelectedItem.Index;
          if( dlg.InsertionPlace == DuplicateInsertionPlace.After )
            idx++;
          
          CurrentShow.InsertChapter( idx, newChapter );
        }
      }
    }

    /// <summary>
    /// Reads the chapter bound to the menu item when the tab menu opened and hands it to
    /// RemoveChapter.
    /// </summary>
    private void OnMenuItemRemoveChapterClicked( object sender, EventArgs e )
    {
      Chapter chapter = ( sender as MoveChapterMenuItem ).Chapter;
      RemoveChapter( chapter );
    }

    #endregion Chapter

    #region Controller

    /// <summary>
    /// RegisterAtShow runs first so that the tab view and resource views are rebuilt only after the
    /// control listens to the new show. Loading a show follows the same sequence.
    /// </summary>
    public void OnNewShow(Controller sender, Show oldShow, Show newShow)
    {
      // unregister from old and register at new show object
      RegisterAtShow( oldShow, newShow );

     timelineTabView.Refresh();

      // update views
      UpdateResourcesView();

      UpdateToolbarButtons();
      SetResourcePagesState(true);
    }

    public void OnShowLoaded(Controller sender, Show oldShow, Show newShow, bool idsGenerated)
    {
      // unregister from old and register at new show object
      RegisterAtShow(oldShow, newShow);

      timelineTabView.Refresh();

      // update views
      UpdateResourcesView();

      UpdateToolbarButtons();
      SetResourcePagesState(true);
    }

    /// <summary>
    /// Unlike the new and loaded handlers, this one neither refreshes the tab view nor changes the
    /// resource pages' enabled state.
    /// </summary>
    private void OnRevertedToSavedShow(Controller sender, Show oldShow, Show newShow)
    {
      // unregister from old and register at new show object
      RegisterAtShow( oldShow, newShow );

      // update views
      UpdateResourcesView();

      UpdateToolbarButtons();
    }

    /// <summary>
    /// Passing null as the new show only unregisters. Tab pages are cleared directly here, and the
    /// resource pages are disabled until a show is created or loaded again.
    /// </summary>
    public void OnShowClosed( Controller sender, Show closedShow )
    {
      // unregister from show object
      RegisterAtShow( closedShow , null);

      // delete all chapters
      timelineTabView.TabPages.Clear();

	    timelineTabView.Refresh();

      // update resource stuff
      UpdateResourcesView();

      UpdateToolbarButtons();
      SetResourcePagesState(false);
    }

    /// <summary>
    /// The tab is inserted at the model's chapter index, becomes the selected tab, and the chapter
    /// becomes the controller's selection.
    /// </summary>
    public void OnChapterAdded( Show sender, int idx, Chapter newChapter )
    {
      UiTabPage newTabPage = InsertChapterTabPage( newChapter, idx );

      timelineTabView.SelectedTab = newTabPage;
      _editorController.SelectObject( newChapter, true );
    }

    /// <summary>
    /// Looks for the tab whose first control is a ChapterEditControl for the removed chapter. The
    /// time-position handler is detached before the page is removed. When no tab matches, nothing
    /// changes.
    /// </summary>
    public void OnChapterRemoved( Show sender, int originalIdx, Chapter removedChapter )
    {
      // find tab page which contains the removed chapter
      UiTabPage removingTabPage = null;
      foreach( UiTabPage tabPage in timelineTabView.TabPages )
      {
        if( tabPage.Controls.Count > 0 )
        {
          ChapterEditControl ctrl = tabPage.Controls[ 0 ] as ChapterEditControl;
          if( ctrl != null && removedChapter == ( ctrl.Chapter ) )
          {
            ctrl.UserTimePositionChanged -= new UserTimePositionChangedHandler( OnUserTimePositionChanged);
            removingTabPage = tabPage;
            break;
          }
        }
      }

      if( removingTabPage != null )
      {
        timelineTabView.TabPages.Remove( removingTabPage );
        timelineTabView.Refresh();
      }
    }

    /// <summary>
    /// Exchanges the two tabs without moving others. Example: idx1 = 1, idx2 = 3: remove 3 first
    /// and then 1, so the lower index is still valid; insert tabPage2 at 1, then tabPage1 at 3,
    /// which restores the list length with the two pages exchanged. The else branch does the same
    /// with the roles reversed. tabPage1 is selected at the end.
    /// </summary>
    private void OnChapterSwapped( Show sender, Chapter chapter1, Chapter chapter2, int oldIndex1, int oldIndex2 )
    {
      UiTabPage tabPage1 = GetChapterTabPage( chapter1 );
      UiTabPage tabPage2 = GetChapterTabPage( chapter2 );

      if( tabPage1 != null && tabPage2 != null )
      {
        int idx1 = timelineTabView.TabPages.IndexOf( tabPage1 );
        int idx2 = timelineTabView.TabPages.IndexOf( tabPage2 );
        if( idx1 < idx2 )
        {
          timelineTabView.TabPages.RemoveAt( idx2 );
          timelineTabView.TabPages.RemoveAt( idx1 );
          timelineTabView.TabPages.Insert( idx1, tabPage2 );
          timelineTabView.TabPages.Insert( idx2, tabPage1 );
        }
        else
        {
          timelineTabView.TabPages.RemoveAt( idx1 );
          timelineTabView.TabPages.RemoveAt( idx2 );
          timelineTabView.TabPages.Insert( idx2, tabPage1 );
          timelineTabView.TabPages.Insert( idx1, tabPage2 );
        }

        timelineTabView.SelectedTab = tabPage1;
      }
    }

    /// <summary>
    /// Shows details only for a single selection; with more than one selected object everything
    /// below behaves as if nothing were selected. The cursor is saved up front and restored in
    /// finally because a wait cursor may be set while a resource opens in the preview.
    /// </summary>
    public void OnShowObjectSelected( EditorControllerBase sender, IList selectedObjects, IList prevSelectedObjects, ShowObjectBase changedObject )
    {      
      Cursor curCur = Cursor;
      try
      {
        // Holds the first entry of prevSelectedObjects, the selection before this change, or null
        // when there was none.
        ShowObjectBase newSelectedShowObject = prevSelectedObjects.Count > 0 ? prevSelectedObjects[ 0 ] as ShowObjectBase : null;
        ShowObjectBase firstSelectedShowObject = this._editorController.FirstSelectedShowObject;

        // only show the first selected object
        if (this._editorController.SelectedShowObjects.Count > 1)
          firstSelectedShowObject = null;

  		  // If the previous selection was a resource that is not a media object and its list box
  		  // still shows it as selected, that list selection is cleared.
  		  if (newSelectedShowObject != null && !(newSelectedShowObject is MediaObject) && newSelectedShowObject is Resource )
        {
          UiListBox uiListBox = GetListBoxForResource( ( Resource )newSelectedShowObject );
          if( uiListBox != null && uiListBox.SelectedItem != null && newSelectedShowObject == uiListBox.SelectedItem.ItemData )
            uiListBox.SelectedItem = null;
        }

        if( firstSelectedShowObject != null )
        {
          // A media object previews its resource; a resource previews itself, after CheckMediaInfo
          // for playable resources.
          if( firstSelectedShowObject is IMediaObjectWithResource )
            previewControl.Open( ( ( IMediaObjectWithResource )firstSelectedShowObject ).Resource );
          else if( firstSelectedShowObject is Resource )
          {
            Cursor = Cursors.WaitCursor;
            if( firstSelectedShowObject is PlayableResource )
              ( ( PlayableResource )firstSelectedShowObject ).CheckMediaInfo();

            previewControl.Open( ( Resource )firstSelectedShowObject );
          }
        }

        UpdateToolbarButtons();
        
        // Objects with a property bag expose the bag in the grid instead of themselves; null
        // clears the grid.
        if( firstSelectedShowObject is IHasPropertyBag )
          propertyGrid.SelectedObject = ( ( IHasPropertyBag )firstSelectedShowObject ).PropertyBag;
        else
          propertyGrid.SelectedObject = firstSelectedShowObject;

        // False both for null and for any object without a resource.
        goToResourcePanel.Visible = firstSelectedShowObject is IMediaObjectWithResource;

        if( firstSelectedShowObject == null )
        {
          selectObjLabel.Text = "";
          statusBar.SelectedText = "";
        }
        else
        {
          // The label is the type name, with the id appended when it is non-empty: type name X and
          // id a1 give "X: 'a1'".
          string objText = firstSelectedShowObject.TypeName;

          if( firstSelectedShowObject is ShowObjectWithId )
          {
            string objId = ( ( ShowObjectWithId )firstSelectedShowObject ).Id;
            if( objId != null && objId.Length > 0 )
              objText += ": '" + objId + "'";
          }

          selectObjLabel.Text = objText;
          statusBar.SelectedText = objText;
        }
      }
      finally
      {
        Cursor = curCur;

        
      }
    }

    /// <summary>
    /// Refreshes the grid for any change. For a chapter, a Name change retitles its tab (falling
    /// back to Id when Name is null) and a NumRepeats change updates the tab icon. For a font
    /// resource the matching list item is relabelled from ToString; other resource types are not
    /// relabelled here.
    /// </summary>
    public void OnShowObjectPropertyChanged( ShowObjectBase sender, PropertyDescriptor propDesc )
    {
      
      //refreh PropertyGrid view
      propertyGrid.Refresh();

      if( sender is Chapter )
      {
        Chapter chapter = ( Chapter )sender;
        UiTabPage tabPage = GetChapterTabPage( chapter );
        if (propDesc.Name == "Name")
          tabPage.Text = ( chapter.Name != null ) ? chapter.Name : chapter.Id;
        
        else if(propDesc.Name=="NumRepeats")
          tabPage.SmallImageIndex = GetChapterRepeatIconIndex( chapter );
      }
      else if( sender is FontResource )
      {
        foreach( UiListItem item in fontResourcesListBox.Items )
        {
          if( item.ItemData == sender )
          {
            item.Text = sender.ToString();
            fontResourcesListBox.Invalidate();
            break;
          }
        }
      }
    }

    private void OnMediaObjectTimeChanged( MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration )
    {
    }

    /// <summary>
    /// The new item goes to the list box for the resource's type, at the end, and becomes selected;
    /// types without a list box are skipped.
    /// </summary>
    public void OnResourceAdded( ResourceList sender, int idx, Resource newResource )
    {
      UiListBox uiListBox = GetListBoxForResource( newResource );
      if (uiListBox != null)
      {
        UiListItem uiItem = new UiListItem( newResource.ToString(), newResource );
        uiListBox.Items.Add( uiItem );
        uiListBox.SelectedItem = uiItem;
      }
    }

    /// <summary>
    /// Removes the old resource's item from its list box and appends the new one to the list box
    /// for the new resource's type, which may be a different list. The idx argument is not used, so
    /// the new item lands at the end, and the selection is not changed.
    /// </summary>
    public void OnResourceReplaced( ResourceList sender, int idx, Resource oldResource, Resource newResource )
    {
      UiListBox uiListBox = GetListBoxForResource( oldResource );
      if (uiListBox != null)
      {
        // find old ui item
        UiListItem uiItemToRemove = null;
        foreach (UiListItem uiItem in uiListBox.Items)
        {
          if (uiItem.ItemData == oldResource)
          {
            uiItemToRemove = uiItem;
            break;
          }
        }
        // remove it
        if (uiItemToRemove != null)
          uiListBox.Items.Remove(uiItemToRemove);
      }

      // create and add new item
      UiListItem uiItemToAdd = new UiListItem( newResource.ToString(), newResource );
      uiListBox = GetListBoxForResource( newResource );
      if( uiListBox != null )
        uiListBox.Items.Add( uiItemToAdd );
    }

    /// <summary>
    /// Removes the item holding the resource by reference comparison, then clears the list's
    /// selection even if no item matched.
    /// </summary>
    public void OnResourceRemoved( ResourceList sender, int originalIdx, Resource removedResource )
    {
      UiListBox uiListBox = GetListBoxForResource( removedResource );
      if (uiListBox != null )
      {
        UiListItem uiItemToRemove = null;
        foreach( UiListItem uiItem in uiListBox.Items )
          if( uiItem.ItemData == removedResource )
          {
            uiItemToRemove = uiItem;
            break;
          }

        if (uiItemToRemove != null)
        {
          uiListBox.Items.Remove(uiItemToRemove);
        }

        uiListBox.SelectedItem = null;
        
      }
    }

    #endregion Controller

    #region Chapter Edit

    /// <summary>
    /// Update forces an immediate repaint so areas invalidated while the time position moves are
    /// drawn at once.
    /// </summary>
    private void OnUserTimePositionChanged( object sender, TimeSpan newTimePosition, TimeSpan oldTimePosition )
    {
      statusBar.SetUserTime( newTimePosition );
      
      this.Update(); // prevents unpainted rectangles
    }

    /// <summary>
    /// Bold user time in the status bar marks a drag in progress; each Begins handler sets it and
    /// the matching Ends handler clears it.
    /// </summary>
    private void OnBookmarkDragOperationBegins( object sender, EventArgs e )
    {
      // indicate dragging
      statusBar.UserTimeFontBold = true;
    }

    /// <summary>
    /// The drag may have changed values shown in the property grid, so the grid is refreshed when
    /// it ends; the time and media-object drag endings do the same.
    /// </summary>
    private void OnBookmarkDragOperationEnds( object sender, EventArgs e )
    {
      // indicate dragging
      statusBar.UserTimeFontBold = false;

      propertyGrid.Refresh();
    }

    private void OnTimeDragOperationBegins( object sender, EventArgs e )
    {
      // indicate dragging
      statusBar.UserTimeFontBold = true;
    }

    private void OnTimeDragOperationEnds( object sender, EventArgs e )
    {
      // indicate dragging
      statusBar.UserTimeFontBold = false;

      propertyGrid.Refresh();
    }

    private void OnMediaObjectDragOperationBegins( object sender, EventArgs e )
    {
      // indicate dragging
      statusBar.UserTimeFontBold = true;
    }

    private void OnMediaObjectDragOperationEnds( object sender, EventArgs e )
    {
      // indicate dragging
      statusBar.UserTimeFontBold = false;

      propertyGrid.Refresh();
    }

    private void OnMediaObjectDragDropCreationOperationBegins( object sender, EventArgs e )
    {
      // indicate drop indicator
      statusBar.UserTimeFontBold = true;
    }

    /// <summary>
    /// Unlike the other drag endings, ending a drag-and-drop creation does not refresh the property
    /// grid.
    /// </summary>
    private void OnMediaObjectDragDropCreationOperationEnds( object sender, EventArgs e )
    {
      // indicate drop indicator
      statusBar.UserTimeFontBold = false;
    }

    #endregion Chapter Edit

    #endregion Event Handler

    #region Methods

    #region Event Handler

    #region Kb Shortcut

    /// <summary>
    /// Returning true marks Tab and Shift+Tab as handled, so they never reach the base class and
    /// focus does not move between controls. Every other key goes through the normal command-key
    /// processing.
    /// </summary>
    protected override bool ProcessCmdKey( ref Message msg, Keys keyData )
    {
      if (keyData == Keys.Tab || keyData == (Keys.Shift | Keys.Tab))
      {
        // not implemented so far because messes up key messages on tab control fields
        return true; // do not pass to base class
      }
      else
        return base.ProcessCmdKey( ref msg, keyData );
    }

    #endregion Kb Shortcut

    /// <summary>
    /// Rejects an audio volume edit on a billboard, dome, sphere or panorama whose resource is an
    /// image: the old value is written back and an error box is shown. The changed item is matched
    /// by its localized display label, so the check depends on the i18n text for that key matching
    /// the grid label. The final refresh makes a reverted value visible.
    /// </summary>
    private void OnPropertyGrid_PropertyValueChanged( object s, PropertyValueChangedEventArgs e )
    {
      bool isInvalidOperation = false;
      if (s is PropertyGrid)
      {
        if ((s as PropertyGrid).SelectedObject is Billboard)
        {
          Billboard billboard = (s as PropertyGrid).SelectedObject as Billboard;

          if (billboard.Resource is ImageResource && e.ChangedItem.Label == App.I18nHelper.GetString("model.billboard.audioVolume.DisplayName"))
          {
            // The cast needs the old value to be a boxed double; any other type throws
            // InvalidCastException.
            billboard.AudioVolume = (double)e.OldValue;
            isInvalidOperation = true;
          }
        }
        else if ((s as PropertyGrid).SelectedObject is Dome)
        {
          Dome dome = (s as PropertyGrid).SelectedObject as Dome;

          if (dome.Resource is ImageResource && e.ChangedItem.Label == App.I18nHelper.GetString("model.dome.audioVolume.DisplayName"))
          {
            dome.AudioVolume = (double)e.OldValue;
            isInvalidOperation = true;
          }
        }
        else if ((s as PropertyGrid).SelectedObject is Sphere)
        {
          Sphere sphere = (s as PropertyGrid).SelectedObject as Sphere;

          if (sphere.Resource is ImageResource && e.ChangedItem.Label == App.I18nHelper.GetString("model.sphere.audioVolume.DisplayName"))
          {
            sphere.AudioVolume = (double)e.OldValue;
            isInvalidOperation = true;
          }
        }
        else if ((s as PropertyGrid).SelectedObject is Panorama)
        {
          Panorama panoram = (s as PropertyGrid).SelectedObject as Panorama;

          if (panoram.Resource is ImageResource && e.ChangedItem.Label == App.I18nHelper.GetString("model.panorama.audioVolume.DisplayName"))
          {
            panoram.AudioVolume = (double)e.OldValue;
            isInvalidOperation = true;
          }
        }

        // Check if is a invalid operation
        if (isInvalidOperation)
        {
          // GetStringIfDefined falls back to the given English text when the key has no
          // translation.
          MessageBox.Show(
            App.I18nHelper.GetStringIfDefined(
              "propertyGrid.forbiddenPropertyChange.audioVolume",
              "The audio volume property can only be used by media objects with a VIDEO resource, not with an IMAGE resource!",
              "\r\n"),
            App.I18nHelper.GetString("messageBox.title.error"),
            MessageBoxButtons.OK,
            MessageBoxIcon.Error);
        }
      }
        

      propertyGrid.Refresh();
    }

    /// <summary>
    /// On Return in the grid, when the grid shows a property bag for an external device whose
    /// DeviceId is LIGHTS and both the last changed control parameter and value are non-empty,
    /// sends one DMX update of the form parameter:value, for example "p" and "v" give "p:v". Type
    /// checks compare full type-name strings rather than using is.
    /// </summary>
    private void OnPropertyGrid_ReturnPressed(object obj, EventArgs e)
    {
      if (propertyGrid.SelectedObject.GetType().ToString() == "WelveRel.SelraZo.Gui.PropertyBag")
      {
        object selectedObject = ((PropertyBag) propertyGrid.SelectedObject).AssociatedObject;
        if (selectedObject != null && selectedObject.GetType().ToString() == "WelveRel.SelraZo.Gui.Model.ExternalDevice")
        {
          WelveRel.SelraZo.Gui.Model.ExternalDevice externalDevice = selectedObject as WelveRel.SelraZo.Gui.Model.ExternalDevice;
          if (externalDevice != null && externalDevice.DeviceId == "LIGHTS")
          {
              WelveRel.SelraZo.Communication.Player.DMXProtocol dmxProtocol = new WelveRel.SelraZo.Communication.Player.DMXProtocol();
            if (externalDevice.LastChangedControlParameter != "" && externalDevice.LastChangedControlParameter != null && externalDevice.LastChangedValue != "" && externalDevice.LastChangedValue != null)
            {
                dmxProtocol.SetUpdateString(String.Format("{0}:{1}", externalDevice.LastChangedControlParameter, externalDevice.LastChangedValue));
              _editorController.MainController.SendDMXProtocol(dmxProtocol);
            }
          }
        }
      }
    }

    #endregion Event Handler

    #region Chapter Edit

    /// <summary>
    /// Returns the first ChapterEditControl on the selected tab, or null when no tab is selected or
    /// the tab holds none.
    /// </summary>
    private ChapterEditControl GetSelectedChapterControl()
    {
      UiTabPage selTabPage = timelineTabView.SelectedTab;
      if( selTabPage == null )
        return null;
      foreach(System.Windows.Forms.Control ctrl in selTabPage.Controls )
      {
        if( ctrl  is ChapterEditControl )
          return ( ChapterEditControl )ctrl;
      }
      return null;
    }
    /// <summary>
    /// Linear scan over all tab pages; null when no page holds the chapter, and a null chapter
    /// matches the first page without a ChapterEditControl.
    /// </summary>
    private UiTabPage GetChapterTabPage( Chapter chapter )
    {
      foreach( UiTabPage tabPage in timelineTabView.TabPages )
      {
        if( chapter  == GetChapterByTabPage( tabPage ) )
          return tabPage;
      }
      return null;
    }

    private Chapter GetChapterByTabPage( UiTabPage tab )
    {
      foreach( System.Windows.Forms.Control ctrl in tab.Controls )
      {
        if( ctrl is ChapterEditControl )
          return ( ( ChapterEditControl )ctrl ).Chapter;
      }
      return null;
    }

    /// <summary>
    /// Builds a ChapterEditControl for the chapter from the controller's view representation, which
    /// is null when the controller returns no representation. The control's user-time and drag
    /// events are wired to this class's handlers. The tab is titled with the chapter name, or its
    /// Id when the name is null, and inserted at idx so tab order follows chapter order.
    /// </summary>
    private UiTabPage InsertChapterTabPage( Chapter newChapter, int idx )
    {
      ShowRepresentation showRepresentation = _editorController.CreateViewRepresentation();
      ChapterEditControl newChEditCtrl = new ChapterEditControl( ( ( showRepresentation != null ? showRepresentation.GetRepresentation( newChapter ) : null ) as ChapterRepresentation ), _editorController );
      
      newChEditCtrl.Dock = DockStyle.Fill;
      
      newChEditCtrl.UserTimePositionChanged += new UserTimePositionChangedHandler(OnUserTimePositionChanged);
      newChEditCtrl.BookmarkDragOperationBegins += new EventHandler( OnBookmarkDragOperationBegins );
      newChEditCtrl.BookmarkDragOperationEnds += new EventHandler( OnBookmarkDragOperationEnds );
      newChEditCtrl.TimeDragOperationBegins += new EventHandler( OnTimeDragOperationBegins );
      newChEditCtrl.TimeDragOperationEnds += new EventHandler( OnTimeDragOperationEnds );
      newChEditCtrl.MediaObjectDragOperationBegins += new EventHandler( OnMediaObjectDragOperationBegins );
      newChEditCtrl.MediaObjectDragOperationEnds += new EventHandler( OnMediaObjectDragOperationEnds );
      newChEditCtrl.MediaObjectDragDropCreationOperationBegins += new EventHandler( OnMediaObjectDragDropCreationOperationBegins );
      newChEditCtrl.MediaObjectDragDropCreationOperationEnds += new EventHandler( OnMediaObjectDragDropCreationOperationEnds );

      UiTabPage refTpage = new UiTabPage();
      refTpage.Text = ( newChapter.Name != null ) ? newChapter.Name : newChapter.Id;
      refTpage.SmallImageIndex = GetChapterRepeatIconIndex( newChapter );
      refTpage.Controls.Add( newChEditCtrl );

      // idx must lie between 0 and the current tab count, or the insert throws.
      timelineTabView.TabPages.Insert(idx, refTpage);
     
      return refTpage;
    }

    #endregion Chapter Edit

    #endregion Methods
  }  
 
}
