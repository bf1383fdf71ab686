/*
 * Shows a single chapter of a show as a timeline control, built on ShowTimeLine, where the user
 * hovers, selects, drags, adds, moves and deletes bookmarks, triggers and external commands. Two
 * border paths, one for hover highlighting and one for the current selection, live in the
 * unbuffered drawing manager; each handler updates one of them, then invalidates only the area it
 * covered before and covers now. Selection state comes from the EditorController, whose selection
 * events, and the chapter's add/remove/replace callbacks, keep the selection border in step. The
 * chapter and, for most handlers, the editor controller must be set before mouse, key or model
 * events arrive, because those handlers dereference both without null checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;
using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class ChapterTimeLine : ShowTimeLine
	{		
		#region loc members
		/// <summary>
		/// Source of the current selection and target of select, deselect and delete requests; set
		/// only through the EditorController property so its event subscriptions stay balanced.
		/// </summary>
		protected EditorController _editorController;		//in TimeLinePanel owner's editor-controller
		/// <summary>
		/// The single chapter this timeline paints; the Get*ToPaint overrides return items of this
		/// chapter only.
		/// </summary>
		private ChapterRepresentation _chapter;
		/// <summary>
		/// Border drawn around the bookmark under the mouse; it is visible only while its Path is
		/// non-null.
		/// </summary>
		private DrawablePath _highlightBorderPath = new DrawablePath( DrawingUtils.Pens.HighlightBorder, DrawingUtils.ZIndex.HighlightPath ); 
		/// <summary>
		/// Border drawn around the bookmark-like object that is first in the editor controller's
		/// selection.
		/// </summary>
		private DrawablePath _selectedBorderPath = new DrawablePath( DrawingUtils.Pens.SelectionBorder, DrawingUtils.ZIndex.SelectionPath );
		/// <summary>
		/// Object picked at the last mouse-up; the remove and move-to-play-cursor menu handlers
		/// read it to know which item the context menu was opened for.
		/// </summary>
		private IPickable _mouseUpPickedObject = null;
		#region Bookmark-DragDrop members
		private BookmarkDragDropManager _bookmarkDragDropManager;
		protected MenuItem menuItemAddBookmark;
		protected MenuItem menuItemAddTrigger;
		protected MenuItem menuItemAddExternalCommand;
		protected System.Windows.Forms.ContextMenu contextMenu;
		protected System.Windows.Forms.ContextMenu contextMenuBookmark;
		protected MenuItem menuItemRemoveBookmark;
		private MenuItem menuSeperator1;
		private MenuItem menuItemMoveBookmarkToPlayCursor;
		protected System.Windows.Forms.ContextMenu contextMenuTrigger;
		protected MenuItem menuItemRemoveTrigger;
		private MenuItem menuSeperator2;
		private MenuItem menuItemMoveTriggerToPlayCursor;
		protected ContextMenu contextMenuExternalCommand;
		protected MenuItem menuItemRemoveExternalCommand;
		private MenuItem menuSeperator3;
		private MenuItem menuItemMoveExternalCommandToPlayCursor;
		public static Type[] PERMITTED_PICKING_TYPES_DRAG_BOOKMARK = new Type[]{	typeof(BookmarkRepresentation)};
		/// <summary>
		/// Non-null only while DoDragDrop runs in OnMouseMove; it is registered with the unbuffered
		/// drawing manager for that time only.
		/// </summary>
		private DraggedBookmarkRepresentation _draggedBookmark = null;
		#endregion
		#endregion

		#region loc events
		/// <summary>
		/// Same signature as OnPlayCursorPositionChanged so that method can re-queue itself onto
		/// the UI thread through BeginInvoke.
		/// </summary>
		private delegate void OnPlayCursorPositionChangedCallback( PlayCursor sender, PlayCursorPosition oldPosition );
		#region bookmark drag drop events
		/// <summary>
		/// Raised through FireBookmarkDragOperationBeginsEvent.
		/// </summary>
		public event System.EventHandler BookmarkDragOperationBegins;
		public event System.EventHandler BookmarkDragOperationEnds;
		#endregion
		#endregion

		#region loc constructors
		/// <summary>
		/// Leaves EditorController unset, so it must be assigned before any mouse, key or selection
		/// handling, as those paths use _editorController directly.
		/// </summary>
		public ChapterTimeLine(): base()
		{
			//local init
			_usePlayCursorChapterTime = true;
			_bookmarksVisibleIfChapterDisabled = true;
			this.AllowDrop = true;			
			// Both border paths are registered once per instance with no parent; later code only
			// switches their Path and Visible values.
			_drawingManagerUnbuffered.RegisterItem( _highlightBorderPath, null );
			_drawingManagerUnbuffered.RegisterItem( _selectedBorderPath, null );
			_bookmarkDragDropManager = new BookmarkDragDropManager( this );
		}
		/// <summary>
		/// Same setup as the parameterless constructor, plus wiring to the editor controller and
		/// passing its MainController to the base timeline.
		/// </summary>
		public ChapterTimeLine( EditorController editorController, ZoomTimeManager zoomTimeManager,ZoomControl zoomControl ): base( editorController.MainController, zoomTimeManager,zoomControl )
		{
			//local init
			EditorController = editorController;
			_usePlayCursorChapterTime = true;
			_bookmarksVisibleIfChapterDisabled = true;
			this.AllowDrop = true;	
			_drawingManagerUnbuffered.RegisterItem( _highlightBorderPath, null );
			_drawingManagerUnbuffered.RegisterItem( _selectedBorderPath, null);
			_bookmarkDragDropManager = new BookmarkDragDropManager( this );
		}

		/// <summary>
		/// Chains to the controller constructor first, so the Chapter setter below can already rely
		/// on the controller and base fields.
		/// </summary>
		public ChapterTimeLine( EditorController editorController, ZoomTimeManager zoomTimeManager, ChapterRepresentation chapter
			, ZoomControl zoomControl ): this( editorController, zoomTimeManager, zoomControl )
		{
			Chapter = chapter;
		}
		#endregion

		#region loc properties
		public EditorController EditorController
		{
			get
			{
				return _editorController;
			}
			set
			{
				// The equality check keeps a repeated assignment of the same controller from
				// adding a second subscription.
				if( _editorController != value )
				{
					if( _editorController != null ) 
					{
						// Removing with a new delegate instance works because delegates compare
						// equal by target and method. Selection and deselection both go to
						// OnShowObjectSelected, which re-reads the whole selection state.
						_editorController.ShowObjectSelected -= new EditorControllerBase.ShowObjectSelectionDelegate( OnShowObjectSelected );
						_editorController.ShowObjectDeselected -= new EditorControllerBase.ShowObjectSelectionDelegate( OnShowObjectSelected );
					}
					
					_editorController = value;

					if( _editorController != null ) 
					{
						_editorController.ShowObjectSelected += new EditorControllerBase.ShowObjectSelectionDelegate( OnShowObjectSelected );
						_editorController.ShowObjectDeselected += new EditorControllerBase.ShowObjectSelectionDelegate( OnShowObjectSelected );
					}
				}
			}
		}
		public ChapterRepresentation Chapter
		{
			get
			{
				return _chapter;
			}
			set
			{
				// Assigning the same chapter again does nothing, which avoids a full buffer
				// rebuild.
				if( _chapter != value )
				{
					_chapter = value;
					// A null chapter keeps the previously set CurrentShow.
					if( _chapter != null )
					{
						this.CurrentShow = _chapter.Show;
					}

					//do a try to redraw the playcursor if the new _chapter is the current chapter
					if( _playCursor != null && _chapter != null && _playCursor.RepresentedPlayCursor.CurrentChapter == _chapter.RepresentedChapter )
					{
						// Only switches play-cursor drawing on; if the cursor is in another
						// chapter the earlier value of _drawPlayCursor is kept.
						_drawPlayCursor = true;
					}					
					// The whole double buffer is rebuilt because every painted item belongs to the
					// new chapter.
					UpdateDoubleBuffer();
					Invalidate();
				}
			}
		}
		#endregion

		#region loc public methods
		/// <summary>
		/// Maps an x coordinate to a time inside this chapter, after removing the left margin.
		/// Example: with _marginLeft at 10, xCoord 5 gives PixelToTime(-5); a negative result is
		/// clamped to zero. An x outside the client rectangle also yields zero. _chapter must be
		/// set.
		/// </summary>
		public override PlayCursorPosition GetCursorPosition( int xCoord )
		{			
			
			TimeSpan chapterTime = TimeSpan.Zero;
			Point mousePoint = new Point( xCoord, this.ClientRectangle.X );
			if(	DrawingUtils.LaysInRect( mousePoint, this.ClientRectangle, true ) )
			{
				chapterTime = _zoomTimeManager.PixelToTime( mousePoint.X - _marginLeft );				
				if( chapterTime < TimeSpan.Zero )
				{
					chapterTime = TimeSpan.Zero;
				}					
			}
			return new PlayCursorPosition( _chapter.RepresentedChapter, chapterTime );
		}
		/// <summary>
		/// Raises BookmarkDragOperationBegins with empty arguments when anyone is subscribed.
		/// </summary>
		public void FireBookmarkDragOperationBeginsEvent()
		{
			if( BookmarkDragOperationBegins != null )
			{
				BookmarkDragOperationBegins( this, EventArgs.Empty );
			}
		}
		/// <summary>
		/// Raises BookmarkDragOperationEnds with empty arguments when anyone is subscribed.
		/// </summary>
		public void FireBookmarkDragOperationEndsEvent()
		{
			if( BookmarkDragOperationEnds != null )
			{
				BookmarkDragOperationEnds( this, EventArgs.Empty );
			}
		}
		#endregion

		#region overrides
		#region mouse events
		protected override void OnMouseDown( MouseEventArgs e )
		{			
			// Taking focus on mouse-down lets OnKeyUp receive the Delete key for this timeline.
			SelectControl();
			base.OnMouseDown (e);
		}
		protected override void OnMouseUp( MouseEventArgs e )
		{			
			Point up = new Point( e.X, e.Y );
			IPickable pickedObj = _pickingManager.PickObject( up, ShowTimeLine.PERMITTED_PICKING_TYPES );
			// The current flag is saved so it can be restored after the base handler has run with
			// a possibly raised value.
			bool movedCursorDisabled = _moveCursorDisabled;
			if( e.Button == MouseButtons.Left )
			{
				if( pickedObj is BookmarkRepresentation )
				{				
					// Raised so that base.OnMouseUp runs with cursor moving disabled when a
					// bookmark was clicked; it is reset after the base call.
					_moveCursorDisabled = true;
					_editorController.SelectObject( (pickedObj as BookmarkRepresentation).RepresentedBookmark, true );
				}
				else
				{
					// A left click on anything other than a bookmark-like object clears the whole
					// selection.
					_editorController.DeselectObjects();
				}
			}			
			else if( e.Button == MouseButtons.Right )
			{
				// Trigger and external-command representations are tested before
				// BookmarkRepresentation, so when an object passes more than one of these type
				// tests the more specific menu is shown.
				if( pickedObj is TriggerRepresentation )
				{
					contextMenuTrigger.Show( this, new Point( e.X, e.Y ) );
				}
				else if( pickedObj is ExternalCommandRepresentation )
				{
					contextMenuExternalCommand.Show( this, new Point( e.X, e.Y ) );
				}
				else if( pickedObj is BookmarkRepresentation )
				{
					contextMenuBookmark.Show( this, new Point( e.X, e.Y ) );
				}
				else if( _chapter != null )
				{
					// The add menu appears only when a chapter is shown, because its handlers
					// create items in that chapter.
					contextMenu.Show( this, new Point( e.X, e.Y ) );
				}
			}
			// Stored for every button so the menu click handlers can find the object under the
			// pointer.
			_mouseUpPickedObject = pickedObj;
			base.OnMouseUp( e );
			// Restores the flag saved before the left-button handling.
			_moveCursorDisabled = movedCursorDisabled;
		}
		protected override void OnMouseMove( MouseEventArgs e )
		{			
			base.OnMouseMove (e);

			// When the base class has disabled move handling, neither highlighting nor drag
			// starts.
			if( !MouseMoveEventHandlingEnabled )
			{				
				return;
			}

			Region invalidatedRegion = new Region();
			invalidatedRegion.MakeEmpty();
			bool repaintRequired = false;

			// Using 'as' turns non-bookmark picks into null, so moving onto empty space or another
			// object type clears the hover border.
			HandleHighlighting( _oldMouseMovePickedObject as BookmarkRepresentation, _mouseMovePickedObject as BookmarkRepresentation );			
				
			if( e.Button == MouseButtons.Left )
			{
				//start bookmark drag and drop if the toggled object is a bookmark
				if( _mouseMovePickedObject is BookmarkRepresentation )
				{
					// Both flags come from the type of the same picked object; they stay false for
					// a plain bookmark and tell the drag-drop manager which drop targets to
					// accept.
					_bookmarkDragDropManager.DraggingTrigger = _mouseMovePickedObject is TriggerRepresentation;//flag to manage athorized drop-targets
					_bookmarkDragDropManager.DraggingExternalCommand = _mouseMovePickedObject is ExternalCommandRepresentation;//flag to manage athorized drop-targets					
					_draggedBookmark = new DraggedBookmarkRepresentation( _mouseMovePickedObject as BookmarkRepresentation );//bookmark which will be dragged
					_drawingManagerUnbuffered.RegisterItem( _draggedBookmark
						,null //dirty-hack: visible property of _draggedBookmark isn't set because it is not wanted to parent the dragged bookmark directly
						);
					// The dragged item is selected first so the selection border follows it.
					_editorController.SelectObject( _draggedBookmark.Bookmark.RepresentedBookmark, true ); 
					BookmarkDragDropContainer dragDropContainer = new BookmarkDragDropContainer( this, _draggedBookmark, _mouseMovePosition );
					// DoDragDrop blocks until the drop completes or is cancelled, so the two lines
					// below run only after the drag has ended.
					this.DoDragDrop( dragDropContainer, DragDropEffects.All );
					_drawingManagerUnbuffered.UnregisterItem( _draggedBookmark );
					_draggedBookmark = null;
				}
			}

			// Nothing in this method sets repaintRequired, so this block is not reached as
			// written.
			if( repaintRequired )
			{
				UpdateDoubleBuffer( invalidatedRegion );
				this.Invalidate( invalidatedRegion );
			}
		}
		protected override void OnMouseEnter( System.EventArgs e)
		{		
			// Hovering also takes focus and scrolls the parent so this timeline is shown.
			SelectControl();
			base.OnMouseEnter(e);
		}
		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving the control drops the hover border; the buffer is rebuilt only if a border
			// was actually shown, but the control is always invalidated.
			if( _highlightBorderPath.Path != null )
			{
				_highlightBorderPath.Visible = false;
				_highlightBorderPath.Path = null;
				UpdateDoubleBuffer();
			}
			this.Invalidate();
			base.OnMouseLeave(e);
		}
		#endregion
		#region keyboard events
		protected override void OnKeyUp( KeyEventArgs e )
		{
			// Delete acts only when this timeline is visible and the first selected object is this
			// chapter or a Bookmark it contains, so other timelines that also get the key ignore
			// it.
			if( e.KeyCode == Keys.Delete )
			{
				ShowObjectBase selectedObject = _editorController.FirstSelectedShowObject;
				if( this.Visible )
				{					
					if(	selectedObject == _chapter.RepresentedChapter ||
						(	selectedObject is Bookmark && _chapter.RepresentedChapter.Contains( selectedObject ) ) )
					{
						_editorController.OnDeleteSelected();
					}
				}
			}
			base.OnKeyUp (e);
		}
		#endregion
		#region update logic
		protected override void OnPropertyChanged( ShowObjectBase sender, PropertyDescriptor propDesc )
		{			
			//avoid too many repaint and update because of bookmark positions			
			bool updateBefore = this.UpdateDoubleBufferEnabled;
			// Double-buffer updates are held back during the base handler and restored to their
			// prior state, so one property change does not trigger several buffer rebuilds.
			UpdateDoubleBufferEnabled = false;
			base.OnPropertyChanged( sender, propDesc );
			UpdateDoubleBufferEnabled = updateBefore;

			// Only bookmarks owned by this chapter are handled; _chapter must be non-null here.
			if( sender is Bookmark && (sender as Bookmark).OwningChapter == _chapter.RepresentedChapter )
			{
				BookmarkRepresentation bookmarkRepr = _chapter.GetRepresentation( sender ) as BookmarkRepresentation;
				// A time change moves the item, so the hover border, computed for the old place,
				// is dropped and the selection border is recomputed from the new position.
				if( propDesc.Name == "Time" )
				{
					if( _highlightBorderPath.Path != null )
					{
						_highlightBorderPath.Visible = false;
						_highlightBorderPath.Path = null;
					}
					if( _editorController.FirstSelectedShowObject == bookmarkRepr.RepresentedBookmark )
					{
						_selectedBorderPath.Path = bookmarkRepr.GetBorderPath( DrawingUtils.Pens.BookmarkBorder );
					}						
				}
				// Time and Description changes alter what is drawn, so they force a full rebuild
				// and repaint.
				if( propDesc.Name == "Time" || propDesc.Name == "Description" )
				{
					UpdateDoubleBuffer();
					Invalidate();
				}
			}
		}

		//handle selection changes of the controller
		private void OnShowObjectSelected( EditorControllerBase sender, IList selectedObjects, IList prevSelectedObjects, ShowObjectBase changedObject )
		{				
			ShowObjectBase selectedShowObject = _editorController.FirstSelectedShowObject;
			if( this.Visible )
			{
				// Focus moves to this timeline when the selection is its chapter or a bookmark
				// inside it.
				if(	selectedShowObject == _chapter.RepresentedChapter ||
					( selectedShowObject is Bookmark && _chapter.RepresentedChapter.Contains( selectedShowObject ) ) )
				{
					SelectControl();
				}
			}			
			//do an update if the selected bookmnark belongs to this chapter or a old selected bookmark
			if( _selectedBorderPath.Path != null )
			{
				// The previous selection border is removed and its area repainted before
				// HandleSelection draws the border for the new selection.
				Region inVaRegion = ClearSelectionPath();				
				UpdateDoubleBuffer( inVaRegion );
				Invalidate( inVaRegion );
			}
			HandleSelection();			
		}

		#region bookmark logic
		//update the selection arround the selected bookmark, if added before setting the new selection!
		protected override void OnBookmarkRepresentationAdded( ChapterRepresentation sender, int idx, BookmarkRepresentation newBookmark )
		{
			// The base handler runs first so the new representation exists before its selection
			// border is computed.
			base.OnBookmarkRepresentationAdded( sender, idx, newBookmark );
			if( _editorController.FirstSelectedShowObject == newBookmark.RepresentedBookmark )
			{
				HandleSelection();
			}
		}
		//clear the selection before removing the bookmark!
		protected override void OnBookmarkRepresentationRemoved( ChapterRepresentation sender, int originalIdx, BookmarkRepresentation removedBookmark )
		{
			// The selection border belongs to the removed item, so only its area is cleared and
			// repainted.
			base.OnBookmarkRepresentationRemoved( sender, originalIdx, removedBookmark );
			if( _editorController.FirstSelectedShowObject == removedBookmark.RepresentedBookmark )
			{
				Region inVaRegion = ClearSelectionPath();				
				UpdateDoubleBuffer( inVaRegion );
				Invalidate( inVaRegion );
			}
		}
		//clear the selection before replacing the bookmarks!
		protected override void OnBookmarkRepresentationReplaced( ChapterRepresentation sender, int idx, BookmarkRepresentation oldBookmark, BookmarkRepresentation newBookmark )
		{
			// A replaced item loses its selection border; if the replacement is the selected
			// object instead, the border is rebuilt around it.
			base.OnBookmarkRepresentationReplaced( sender, idx, oldBookmark, newBookmark );
			if( _editorController.FirstSelectedShowObject == oldBookmark.RepresentedBookmark )
			{
				Region inVaRegion = ClearSelectionPath();			
				UpdateDoubleBuffer( inVaRegion );
				Invalidate( inVaRegion );
			}
			else if( _editorController.FirstSelectedShowObject == newBookmark.RepresentedBookmark )
			{
				HandleSelection();
			}
		}
		#endregion
		#region trigger logic
		protected override void OnTriggerRepresentationAdded( ChapterRepresentation sender, int idx, TriggerRepresentation newTrigger )
		{
			// Same pattern as the bookmark handlers: a newly added trigger that is already
			// selected gets its border drawn.
			base.OnTriggerRepresentationAdded( sender, idx, newTrigger );
			if( _editorController.FirstSelectedShowObject == newTrigger.RepresentedTrigger )
			{
				HandleSelection();
			}
		}		
		protected override void OnTriggerRepresentationRemoved( ChapterRepresentation sender, int originalIdx, TriggerRepresentation removedTrigger )
		{
			// Clears the selection border when the removed trigger was the selected object.
			base.OnTriggerRepresentationRemoved( sender, originalIdx, removedTrigger );
			if( _editorController.FirstSelectedShowObject == removedTrigger.RepresentedTrigger )
			{
				Region inVaRegion = ClearSelectionPath();				
				UpdateDoubleBuffer( inVaRegion );
				Invalidate( inVaRegion );
			}
		}	
		protected override void OnTriggerRepresentationReplaced( ChapterRepresentation sender, int idx, TriggerRepresentation oldTrigger, TriggerRepresentation newTrigger )
		{
			// Clears the border when the old trigger was selected, otherwise draws it when the new
			// one is.
			base.OnTriggerRepresentationReplaced( sender, idx, oldTrigger, newTrigger );
			if( _editorController.FirstSelectedShowObject == oldTrigger.RepresentedTrigger )
			{
				Region inVaRegion = ClearSelectionPath();			
				UpdateDoubleBuffer( inVaRegion );
				Invalidate( inVaRegion );
			}
			else if( _editorController.FirstSelectedShowObject == newTrigger.RepresentedTrigger )
			{
				HandleSelection();
			}
		}	
		#endregion
		#region external-command logic
		protected override void OnExternalCommandRepresentationAdded( ChapterRepresentation sender, int idx, ExternalCommandRepresentation newExternalCommand )
		{
			// A newly added external command that is already selected gets its selection border
			// drawn.
			base.OnExternalCommandRepresentationAdded( sender, idx, newExternalCommand );
			if( _editorController.FirstSelectedShowObject == newExternalCommand.RepresentedExternalCommand )
			{
				HandleSelection();
			}
		}
		protected override void OnExternalCommandRepresentationRemoved( ChapterRepresentation sender, int originalIdx, ExternalCommandRepresentation removedExternalCommand )
		{
			// Clears the selection border when the removed external command was the selected
			// object.
			base.OnExternalCommandRepresentationRemoved( sender, originalIdx, removedExternalCommand );
			if( _editorController.FirstSelectedShowObject == removedExternalCommand.RepresentedExternalCommand )
			{
				Region inVaRegion = ClearSelectionPath();				
				UpdateDoubleBuffer( inVaRegion );
				Invalidate( inVaRegion );
			}
		}
		protected override void OnExternalCommandRepresentationReplaced( ChapterRepresentation sender, int idx, ExternalCommandRepresentation oldExternalCommand, ExternalCommandRepresentation newExternalCommand )
		{
			// Clears the border when the old external command was selected, otherwise draws it
			// when the new one is.
			base.OnExternalCommandRepresentationReplaced( sender, idx, oldExternalCommand, newExternalCommand );
			if( _editorController.FirstSelectedShowObject == oldExternalCommand.RepresentedExternalCommand )
			{
				Region inVaRegion = ClearSelectionPath();			
				UpdateDoubleBuffer( inVaRegion );
				Invalidate( inVaRegion );
			}
			else if( _editorController.FirstSelectedShowObject == newExternalCommand.RepresentedExternalCommand )
			{
				HandleSelection();
			}
		}
		#endregion
		#endregion
		#region context-menu logic
		private void OnMenuItemAddBookmarkClicked(	object sender, EventArgs e )
		{			
			// Both checks are needed because the time comes from the zoom manager and the new item
			// is added to the chapter.
			if( _chapter != null && _zoomTimeManager != null )
			{
				// LastMouseMovePosition is where the pointer last moved, which places the new
				// bookmark at the right-click position.
				TimeSpan bkmTime = _zoomTimeManager.PixelToTime( LastMouseMovePosition.X - _marginLeft );
				Bookmark newBookmark = new Bookmark();
				// The default description is the type name followed by the current count plus one;
				// in a chapter with 2 bookmarks the new one ends in "3".
				newBookmark.Description = newBookmark.TypeName + ( _chapter.RepresentedChapter.Bookmarks.Count + 1 );
				newBookmark.Time = bkmTime;
				_chapter.RepresentedChapter.AddBookmark( newBookmark );									
			}
		}
		private void OnMenuItemAddTriggerClicked(	object sender, EventArgs e )
		{			
			if( _chapter != null && _zoomTimeManager != null )
			{
				// Same placement and naming rule as for bookmarks, counted over the chapter's
				// triggers.
				TimeSpan trigTime = _zoomTimeManager.PixelToTime( LastMouseMovePosition.X - _marginLeft );
				Trigger newTrigger = new Trigger();
				newTrigger.Description = newTrigger.TypeName + ( _chapter.RepresentedChapter.Triggers.Count + 1 );
				newTrigger.Time = trigTime;
				_chapter.RepresentedChapter.AddTrigger( newTrigger );									
			}
		}
		private void OnMenuItemAddExternalCommandClicked(	object sender, EventArgs e )
		{			
			if( _chapter != null && _zoomTimeManager != null )
			{
				// Same placement and naming rule, counted over the chapter's external commands.
				TimeSpan trigTime = _zoomTimeManager.PixelToTime( LastMouseMovePosition.X - _marginLeft );
				ExternalCommand newExternalCommand = new ExternalCommand();
				newExternalCommand.Description = newExternalCommand.TypeName + ( _chapter.RepresentedChapter.ExternalCommands.Count + 1 );
				newExternalCommand.Time = trigTime;
				_chapter.RepresentedChapter.AddExternalCommand( newExternalCommand );									
			}
		}
		private void OnMenuItemRemoveBookmarkClicked( object sender, System.EventArgs e )
		{
			// Acts on the object picked at the mouse-up that opened the context menu, not on the
			// current selection.
			if( _mouseUpPickedObject is BookmarkRepresentation )
			{
				BookmarkRepresentation bookmarkRepr = (BookmarkRepresentation)_mouseUpPickedObject;
				// Deletion goes through the main controller; the borders are cleared only when
				// exactly one object was deleted and it was the selected one.
				int deleted = _editorController.MainController.DeleteShowObject( bookmarkRepr.RepresentedBookmark, true, 1 );
				if( deleted == 1 && _editorController.FirstSelectedShowObject == bookmarkRepr.RepresentedBookmark )
				{
					if( _highlightBorderPath.Path != null )
					{
						_highlightBorderPath.Visible = false;
						_highlightBorderPath.Path = null;
					}
					if( _selectedBorderPath.Path != null )
					{
						_selectedBorderPath.Visible = false;
						_selectedBorderPath.Path = null;
					}					
					UpdateDoubleBuffer();
					Invalidate();
					// Update forces an immediate repaint instead of waiting for the next paint
					// message.
					Update();
				}
			}
		}
		private void OnMenuItemMoveBookmarkToPlayCursorClicked( object sender, System.EventArgs e )
		{
			// Moving is allowed only while the play cursor is inside this chapter, because its
			// time within the chapter becomes the new item time.
			if( _mouseUpPickedObject is BookmarkRepresentation 
				&& _playCursor.RepresentedPlayCursor.CurrentChapter == _chapter.RepresentedChapter )
			{
				Bookmark bookmark = ( _mouseUpPickedObject as BookmarkRepresentation ).RepresentedBookmark;
				try
				{				
					// Setting Time can throw ShowConstraintException when the show rejects the new
					// time; the message is then shown with a localized error title.
					bookmark.Time =  _playCursor.RepresentedPlayCursor.CurrentTimeInChapter; 					
				}
				catch( ShowConstraintException showEx )
				{
					string title = App.I18nHelper.GetString( "messageBox.title.error" );
					MessageBox.Show( showEx.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}
		private void OnMenuItemRemoveTriggerClicked( object sender, System.EventArgs e )
		{
			// Same flow as removing a bookmark, for the trigger picked at mouse-up.
			if( _mouseUpPickedObject is TriggerRepresentation )
			{
				TriggerRepresentation triggerRepr = (TriggerRepresentation)_mouseUpPickedObject;
				int deleted = _editorController.MainController.DeleteShowObject( triggerRepr.RepresentedTrigger, true, 1 );
				// Borders are cleared only when exactly one trigger was deleted and it was
				// selected.
				if( deleted == 1 && _editorController.FirstSelectedShowObject == triggerRepr.RepresentedTrigger )
				{
					if( _highlightBorderPath.Path != null )
					{
						_highlightBorderPath.Visible = false;
						_highlightBorderPath.Path = null;
					}
					if( _selectedBorderPath.Path != null )
					{
						_selectedBorderPath.Visible = false;
						_selectedBorderPath.Path = null;
					}

					UpdateDoubleBuffer();
					Invalidate();
					Update();
				}
			}
		}
		private void OnMenuItemMoveTriggerToPlayCursorClicked( object sender, System.EventArgs e )
		{
			// Requires the play cursor to be in this chapter, as for bookmarks.
			if( _mouseUpPickedObject is TriggerRepresentation 
				&& _playCursor.RepresentedPlayCursor.CurrentChapter == _chapter.RepresentedChapter )
			{
				Trigger trigger = ( _mouseUpPickedObject as TriggerRepresentation ).RepresentedTrigger;
				try
				{				
					// A rejected time leaves the trigger unchanged and shows an error box.
					trigger.Time =  _playCursor.RepresentedPlayCursor.CurrentTimeInChapter; 					
				}
				catch( ShowConstraintException showEx )
				{
					string title = App.I18nHelper.GetString( "messageBox.title.error" );
					MessageBox.Show( showEx.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}
		private void OnMenuItemRemoveExternalCommandClicked( object sender, System.EventArgs e )
		{
			// Same flow as removing a bookmark, for the external command picked at mouse-up.
			if( _mouseUpPickedObject is ExternalCommandRepresentation )
			{
				ExternalCommandRepresentation externalCommandRepr = (ExternalCommandRepresentation)_mouseUpPickedObject;
				int deleted = _editorController.MainController.DeleteShowObject( externalCommandRepr.RepresentedExternalCommand, true, 1 );
				// Borders are cleared only when exactly one external command was deleted and it
				// was selected.
				if( deleted == 1 && _editorController.FirstSelectedShowObject == externalCommandRepr.RepresentedExternalCommand )
				{
					if( _highlightBorderPath.Path != null )
					{
						_highlightBorderPath.Visible = false;
						_highlightBorderPath.Path = null;
					}
					if( _selectedBorderPath.Path != null )
					{
						_selectedBorderPath.Visible = false;
						_selectedBorderPath.Path = null;
					}

					UpdateDoubleBuffer();
					Invalidate();
					Update();
				}
			}
		}
		private void OnMenuItemMoveExternalCommandToPlayCursorClicked( object sender, System.EventArgs e )
		{
			// Requires the play cursor to be in this chapter, as for bookmarks.
			if( _mouseUpPickedObject is ExternalCommandRepresentation 
				&& _playCursor.RepresentedPlayCursor.CurrentChapter == _chapter.RepresentedChapter )
			{
				ExternalCommand externalCommand = ( _mouseUpPickedObject as ExternalCommandRepresentation ).RepresentedExternalCommand;
				try
				{				
					// A rejected time leaves the external command unchanged and shows an error
					// box.
					externalCommand.Time =  _playCursor.RepresentedPlayCursor.CurrentTimeInChapter; 					
				}
				catch( ShowConstraintException showEx )
				{
					string title = App.I18nHelper.GetString( "messageBox.title.error" );
					MessageBox.Show( showEx.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}
		#endregion
		#region play cursor repositioning
		protected override void OnPlayCursorPositionChanged( PlayCursor sender, PlayCursorPosition oldPosition )
		{
			// Play-cursor changes may arrive from a non-UI thread; the call is re-queued to the UI
			// thread and this invocation returns so the rest runs only there.
			if( this.InvokeRequired )
			{				
				base.BeginInvoke( new OnPlayCursorPositionChangedCallback( OnPlayCursorPositionChanged ), new object[] { sender, oldPosition } );
				return;
			}  
			base.OnPlayCursorPositionChanged( sender, oldPosition );
			if( sender == _playCursor.RepresentedPlayCursor )
			{
				// The cursor is drawn when it is in this chapter; if it has left, the timeline
				// repaints only when the cursor was here before, to erase it.
				if( sender.CurrentChapter == _chapter.RepresentedChapter )
				{
					_drawPlayCursor = true;
					Invalidate();
				}
				else 
				{
					_drawPlayCursor = false;
					if( oldPosition.CurrentChapter == _chapter.RepresentedChapter )
					{						
						Invalidate();
					}						
				}
			}
		}
		#endregion
		#region zoom
		protected override void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValue)
		{
			base.OnTimePerPixelChanged(sender, oldValue);
			// Zoom moves every item's pixel position, so the hover border is rebuilt even though
			// the picked object is unchanged, and the selection border is recomputed.
			HandleHighlighting( _oldMouseMovePickedObject as BookmarkRepresentation, _mouseMovePickedObject as BookmarkRepresentation, true );
			HandleSelection();			
			if( _invalidateOnZooming )
			{
				this.Refresh();
			}
		}
		#endregion
		
		protected override IList GetChaptersToPaint()
		{			
			// Holds only this timeline's chapter, or is empty when no chapter is set.
			IList chaptersToPaint = new ArrayList();
			if( _chapter != null )
			{
				chaptersToPaint.Add( _chapter );				
			}  
			return chaptersToPaint;
		}
		protected override IList GetBookmarksToPaint( ChapterRepresentation owningChapter )
		{
			IList bookmarksToPaint = new ArrayList();
			// Returns a copy of this chapter's bookmark representations, or an empty list for any
			// other chapter.
			if( owningChapter == _chapter ) //paint only bookmarks of this chapter, it it's representation is displayed within this timeline
			{
				if( _chapter != null )
				{
					foreach( BookmarkRepresentation bookmark in _chapter.BookmarkRepresentationList )
					{
						bookmarksToPaint.Add( bookmark );
					}
				}				
			}
			return bookmarksToPaint;
		}		
		protected override IList GetTriggersToPaint( ChapterRepresentation owningChapter )
		{
			IList bookmarksToPaint = new ArrayList();
			// Returns this chapter's trigger representations, or an empty list for any other
			// chapter.
			if( owningChapter == _chapter ) //paint only triggers of this chapter, it it's representation is displayed within this timeline
			{
				if( _chapter != null )
				{
					foreach( TriggerRepresentation trigger in _chapter.TriggerRepresentationList )
					{
						bookmarksToPaint.Add( trigger );
					}
				}				
			}
			return bookmarksToPaint;
		}
		protected override IList GetExternalCommandsToPaint( ChapterRepresentation owningChapter )
		{
			IList externalCommandsToPaint = new ArrayList();
			// Returns this chapter's external-command representations, or an empty list for any
			// other chapter.
			if( owningChapter == _chapter ) //paint only external commands of this chapter, it it's representation is displayed within this timeline
			{
				if( _chapter != null )
				{
					foreach( ExternalCommandRepresentation externalCommand in _chapter.ExternalCommandRepresentationList )
					{
						externalCommandsToPaint.Add( externalCommand );
					}
				}				
			}
			return externalCommandsToPaint;
		}

		#endregion		
		#region loc methods
		/// <summary>
		/// Hides the hover border and returns the area it covered; updateRequired is true only when
		/// a border was present, otherwise the region stays empty.
		/// </summary>
		private Region ClearHighlightPath( out bool updateRequired )
		{
			Region invalRegion = new Region();
			invalRegion.MakeEmpty();
			updateRequired = false;

			if( _highlightBorderPath.Path != null )
			{
				RectangleF prevInvalRect = (RectangleF)_highlightBorderPath.DestRect;
				invalRegion.Union( prevInvalRect );
				_highlightBorderPath.Visible = false;
				_highlightBorderPath.Path = null;
				updateRequired = true;
			}
			return invalRegion;
		}
		/// <summary>
		/// Returns the union of the old and new hover border areas. Example: moving from bookmark A
		/// to bookmark B invalidates both rectangles; moving onto nothing returns only A's area.
		/// </summary>
		private Region SetHighlightPath( BookmarkRepresentation pickedObject, out bool updateRequired )
		{
			Region invalRegion = new Region();
			invalRegion.MakeEmpty();
			updateRequired = false;

			//clear the old highlight-path
			bool prevObjectInvalidated;
			Region prevBorderInvalRegion = ClearHighlightPath( out prevObjectInvalidated );
			if( prevObjectInvalidated )
			{
				invalRegion.Union( prevBorderInvalRegion );
				updateRequired = true;				
			}

			//set the new footprint and border-path
			if( pickedObject != null )
			{
				_highlightBorderPath.Path = pickedObject.GetBorderPath( DrawingUtils.Pens.HighlightBorder );
				_highlightBorderPath.Visible = true;
				// GetBorderPath may return null, in which case nothing new is added to the region.
				if( _highlightBorderPath.Path != null )
				{
					RectangleF newInvalRect = (RectangleF)_highlightBorderPath.DestRect;	
					invalRegion.Union( newInvalRect );
					updateRequired = true;							
				}			
			}
			else
			{
				_highlightBorderPath.Path = null;
				_highlightBorderPath.Visible = false;				
			}
			return invalRegion;
		}
		/// <summary>
		/// Hides the selection border and returns its old area, or an empty region when none was
		/// shown.
		/// </summary>
		private Region ClearSelectionPath()
		{
			Region invalRegion = new Region();
			invalRegion.MakeEmpty();

			if( _selectedBorderPath.Path != null )
			{
				RectangleF prevInvalRect = (RectangleF)_selectedBorderPath.DestRect;
				_selectedBorderPath.Visible = false;
				_selectedBorderPath.Path = null;					
				invalRegion = new Region( prevInvalRect );
			}
			return invalRegion;
		}
		/// <summary>
		/// The returned region covers both the removed and the new selection border so one
		/// Invalidate repaints both.
		/// </summary>
		private Region SetSelectionPath( BookmarkRepresentation bookmark )
		{
			Region invalRegion = ClearSelectionPath();

			//create the selection border
			if( bookmark != null )
			{
				_selectedBorderPath.Path = bookmark.GetBorderPath( DrawingUtils.Pens.BookmarkBorder );
				// A null border path leaves the selection border hidden.
				if( _selectedBorderPath.Path != null )
				{
					RectangleF newInvalRect = (RectangleF)_selectedBorderPath.DestRect;
					_selectedBorderPath.Visible = true;
					invalRegion.Union( newInvalRect );
				}
			}
			return invalRegion;
		}

		private void HandleHighlighting( BookmarkRepresentation oldPickedObject, BookmarkRepresentation newPickedObject )
		{
			// Without forcing, the highlight changes only when the picked object changed.
			HandleHighlighting( oldPickedObject, newPickedObject, false );
		}

		private void HandleHighlighting( BookmarkRepresentation oldPickedObject, BookmarkRepresentation newPickedObject, bool forceUpdate )
		{
			// Skipping unchanged picks avoids repainting on every mouse move over the same
			// bookmark.
			if( forceUpdate || oldPickedObject != newPickedObject )
			{
				bool objectUpdated;
				Region invalRegion = SetHighlightPath( newPickedObject, out objectUpdated );
				if( objectUpdated )
				{
					Invalidate( invalRegion );
				}
			}
		}
		
		private void HandleSelection()
		{			
			// The first selected object is looked up in this chapter; when it is not a
			// bookmark-like representation here, 'as' yields null and the selection border is
			// cleared. _chapter and _editorController must both be set.
			BookmarkRepresentation shownBookmark = _chapter.GetRepresentation( _editorController.FirstSelectedShowObject ) as BookmarkRepresentation;
			Region invalRegion = SetSelectionPath( shownBookmark );
			Invalidate( invalRegion );
		}		
		
		private void SelectControl()
		{
			// Inside a scrollable parent the control takes focus and then scrolls the parent to
			// this control's position.
			if( Parent is ScrollableControl )
			{
				// Location is read before Select, so the scroll target is the position before any
				// scrolling that the focus change may cause.
				Point location = Location;
				this.Select();
				( Parent as ScrollableControl).AutoScrollPosition = new Point( -location.X, -location.Y );
			}
			else
				this.Select();
		}
		#endregion		

		///////////////////////////////////////////////////////////////
		#region Windows Form Designer generated code

		#region component designer
		protected override void InitializeComponent()
		{
			this.contextMenu = new System.Windows.Forms.ContextMenu();
			this.menuItemAddBookmark = new System.Windows.Forms.MenuItem();
			this.contextMenuBookmark = new System.Windows.Forms.ContextMenu();
			this.menuItemMoveBookmarkToPlayCursor = new System.Windows.Forms.MenuItem();
			this.menuSeperator1 = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveBookmark = new System.Windows.Forms.MenuItem();
			this.menuItemAddTrigger = new System.Windows.Forms.MenuItem();
			this.contextMenuTrigger = new System.Windows.Forms.ContextMenu();
			this.menuItemMoveTriggerToPlayCursor = new System.Windows.Forms.MenuItem();
			this.menuSeperator2 = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveTrigger = new System.Windows.Forms.MenuItem();
			this.menuItemAddExternalCommand = new System.Windows.Forms.MenuItem();
			this.contextMenuExternalCommand = new System.Windows.Forms.ContextMenu();
			this.menuItemMoveExternalCommandToPlayCursor = new System.Windows.Forms.MenuItem();
			this.menuSeperator3 = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveExternalCommand = new System.Windows.Forms.MenuItem();
			// 
			// contextMenu
			// 
			this.contextMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemAddBookmark,
			this.menuItemAddTrigger,
			this.menuItemAddExternalCommand});
			// 
			// menuItemAddBookmark
			// 
			this.menuItemAddBookmark.Index = 0;
			this.menuItemAddBookmark.Text = "Add &Bookmark";
			this.menuItemAddBookmark.Click += new System.EventHandler(this.OnMenuItemAddBookmarkClicked);
			// 
			// menuItemAddTrigger
			// 
			this.menuItemAddTrigger.Index = 1;
			this.menuItemAddTrigger.Text = "Add &Trigger";
			this.menuItemAddTrigger.Click += new System.EventHandler(this.OnMenuItemAddTriggerClicked);
			// 
			// menuItemAddExternalCommand
			// 
			this.menuItemAddExternalCommand.Index = 2;
			this.menuItemAddExternalCommand.Text = "Add &External Command";
			this.menuItemAddExternalCommand.Click += new System.EventHandler(this.OnMenuItemAddExternalCommandClicked);			
			// 
			// contextMenuBookmark
			// 
			this.contextMenuBookmark.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemMoveBookmarkToPlayCursor,
			this.menuSeperator1,
			this.menuItemRemoveBookmark});
			// 
			// menuItemMoveBookmarkToPlayCursor
			// 
			this.menuItemMoveBookmarkToPlayCursor.Index = 0;
			this.menuItemMoveBookmarkToPlayCursor.Text = "Move to &play-cursor";
			this.menuItemMoveBookmarkToPlayCursor.Click += new System.EventHandler(this.OnMenuItemMoveBookmarkToPlayCursorClicked);
			// 
			// menuSeperator1
			// 
			this.menuSeperator1.Index = 1;
			this.menuSeperator1.Text = "-";
			// 
			// menuItemRemoveBookmark
			// 
			this.menuItemRemoveBookmark.Index = 2;
			this.menuItemRemoveBookmark.Text = "Remove Bookmark";
			this.menuItemRemoveBookmark.Click += new System.EventHandler(this.OnMenuItemRemoveBookmarkClicked);
			// 
			// contextMenuTrigger
			// 
			this.contextMenuTrigger.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemMoveTriggerToPlayCursor,
			this.menuSeperator2,
			this.menuItemRemoveTrigger});
			// 
			// menuItemMoveTriggerToPlayCursor
			// 
			this.menuItemMoveTriggerToPlayCursor.Index = 0;
			this.menuItemMoveTriggerToPlayCursor.Text = "Move to &play-cursor";
			this.menuItemMoveTriggerToPlayCursor.Click += new System.EventHandler(this.OnMenuItemMoveTriggerToPlayCursorClicked);
			// 
			// menuSeperator2
			// 
			this.menuSeperator2.Index = 1;
			this.menuSeperator2.Text = "-";
			// 
			// menuItemRemoveTrigger
			// 
			this.menuItemRemoveTrigger.Index = 2;
			this.menuItemRemoveTrigger.Text = "Remove Trigger";
			this.menuItemRemoveTrigger.Click += new System.EventHandler(this.OnMenuItemRemoveTriggerClicked);
			// 
			// contextMenuExternalCommand
			// 
			this.contextMenuExternalCommand.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
			this.menuItemMoveExternalCommandToPlayCursor,
			this.menuSeperator3,
			this.menuItemRemoveExternalCommand});
			// 
			// menuItemMoveExternalCommandToPlayCursor
			// 
			this.menuItemMoveExternalCommandToPlayCursor.Index = 0;
			this.menuItemMoveExternalCommandToPlayCursor.Text = "Move to &play-cursor";
			this.menuItemMoveExternalCommandToPlayCursor.Click += new System.EventHandler(this.OnMenuItemMoveExternalCommandToPlayCursorClicked);
			// 
			// menuSeperator3
			// 
			this.menuSeperator3.Index = 1;
			this.menuSeperator3.Text = "-";
			// 
			// menuItemRemoveExternalCommand
			// 
			this.menuItemRemoveExternalCommand.Index = 2;
			this.menuItemRemoveExternalCommand.Text = "Remove External Command";
			this.menuItemRemoveExternalCommand.Click += new System.EventHandler(this.OnMenuItemRemoveExternalCommandClicked);
			base.InitializeComponent();

		}
		#endregion

		#endregion

	}
}
