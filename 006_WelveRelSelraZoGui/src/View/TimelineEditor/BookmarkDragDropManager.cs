namespace WelveRel.SelraZo.Gui.View.TimelineEditor {

	#region Using-Directives
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using WelveRel.SelraZo.Gui.Model;
	using WelveRel.SelraZo.Gui.View.Drawing;
	using WelveRel.SelraZo.Gui.View.ModelRepresentation;
	#endregion

	/// <summary>
	/// This class handles the drag and drop operations for the bookmarks of
	/// a chapter in the timeline editor.
	/// </summary>
	public class BookmarkDragDropManager {

		//
		// member variables
		//

		/// <summary>
		/// The ChapterTimeLine object that contains this BookmarkDragDropManager.
		/// </summary>
		private ChapterTimeLine _parentTimeLine;

		/// <summary>
		/// The DraggedBookmarkRepresentation that is currently dragged.
		/// </summary>
		private DraggedBookmarkRepresentation _draggedBookmark;

		/// <summary>
		/// True, if the dragged object is a trigger.
		/// </summary>
		private bool _draggingTrigger = false;

		/// <summary>
		/// True, if the dragged object is an external command.
		/// </summary>
		private bool _draggingExternalCommand = false;

		//
		// construction/initialization
		//

		/// <summary>
		/// Constructs a new BookmarkDragDropManager object that belongs to
		/// the given ChapterTimeLine.
		/// </summary>
		/// <param name="parentPanel">The ChapterTimeLine that contains this object.</param>
		public BookmarkDragDropManager(ChapterTimeLine parentPanel) {
			// The manager subscribes itself to the parent's drag events, so the parent's lifetime
			// governs when these handlers stop firing; nothing here unsubscribes them.
			_parentTimeLine = parentPanel;
			_parentTimeLine.DragOver		+= new DragEventHandler(OnDragOver);
			_parentTimeLine.DragDrop		+= new DragEventHandler(OnDragDrop);
			_parentTimeLine.DragEnter		+= new DragEventHandler(OnDragEnter);
			_parentTimeLine.DragLeave		+= new EventHandler(OnDragLeave);
		}

		#region Public Properties
		/// <value>True, if the dragged object is a trigger; false, otherwise (e.g.
		/// if the dragged object is a bookmark).</value>
		public bool DraggingTrigger {
			get { return _draggingTrigger; }
			set { _draggingTrigger = value; }
		}
		/// <value>True, if the dragged object is an external command; false, otherwise (e.g.
		/// if the dragged object is a bookmark).</value>
		public bool DraggingExternalCommand {
			get { return _draggingExternalCommand; }
			set { _draggingExternalCommand = value; }
		}
		#endregion

		//
		// methods
		//

		/// <summary>
		/// Handles moving of the bookmark while dragging.
		/// </summary>
		/// <param name="sender">The sender of DragOver-event.</param>
		/// <param name="drgevent">The event arguments.</param>
		private void OnDragOver(object sender, DragEventArgs drgevent) {
			Point cursorPosition = _parentTimeLine.PointToClient(new Point(drgevent.X, drgevent.Y));
			
			// get ShowObject under mouse point
			IPickable pickObj = _parentTimeLine.Chapter.PickObject(cursorPosition,
				ChapterTimeLine.PERMITTED_PICKING_TYPES_DRAG_BOOKMARK);
			
			// determine dirty region
			bool bInvalidate = false;
			Region redrawRegion = new Region();
			redrawRegion.MakeEmpty();

			DragDropEffects effect = DragDropEffects.None;
			
			// determine, if a bookmark is drag about
			if (drgevent.Data.GetDataPresent(typeof(BookmarkDragDropContainer))) {
				BookmarkDragDropContainer bmContainer =
					(BookmarkDragDropContainer)drgevent.Data.GetData(typeof(BookmarkDragDropContainer));
				
				BookmarkRepresentation draggedBookmarkRep = bmContainer.DraggedBookmark.Bookmark;
				Bookmark draggedBookmark = draggedBookmarkRep.RepresentedBookmark;
				
				// add region of old bookmark (before moving) to dirty region
				Rectangle oldBmRect = DrawingUtils.GetExpandedRect(
					bmContainer.BookmarkCurrentRect, 2);
				// Height absorbs the old Y before Y is zeroed, so the dirty rectangle stretches
				// from the top of the timeline down to the bookmark's bottom edge, e.g. Y=10,
				// Height=20 becomes Y=0, Height=30.
				oldBmRect.Height += oldBmRect.Y;
				oldBmRect.Y = 0;
				redrawRegion.Union(oldBmRect);
				
				// change x automatically
				int deltaX = cursorPosition.X - bmContainer.MouseCurrentPoint.X;
				// The bookmark moves by the cursor's delta since the last DragOver, not to the
				// absolute cursor X, so the grab offset inside the bookmark is kept.
				bmContainer.SetCurrentX(bmContainer.BookmarkCurrentRect.Left + deltaX);
				// Storing the cursor here makes the next DragOver compute its delta from this
				// event rather than from the drag start.
				bmContainer.MouseCurrentPoint = cursorPosition;
							
				// add region of new bookmark to dirty region
				Rectangle newBmRect = DrawingUtils.GetExpandedRect(
					bmContainer.BookmarkCurrentRect, 2);
				// Same top-anchored stretch as for the old rectangle, so both old and new
				// positions are repainted full height.
				newBmRect.Height += newBmRect.Y;
				newBmRect.Y = 0;
				redrawRegion.Union(newBmRect);
				
				// trigger Redraw
				bInvalidate = true;
				
				// set new user position in zoom time manager
				_parentTimeLine.ZoomTimeManager.UserTimePosition =
					bmContainer.BookmarkCurrentTime;

				// there is already a bookmark on the requested time
				if (pickObj is BookmarkRepresentation &&
						pickObj != bmContainer.DraggedBookmark.Bookmark) {
					// Dropping onto another bookmark's representation is refused outright; the
					// time-conflict checks below are skipped.
					effect = DragDropEffects.None;
				} else {
					// to drag the cursor possitions (triggers) we have to validate proper times
					TimeSpan timeOfDraggedBookmark = bmContainer.BookmarkCurrentTime;
					bool isValidPosition = true;
					// A negative time can result when the bookmark is dragged left of the
					// timeline's start; such positions are always refused.
					if (timeOfDraggedBookmark < TimeSpan.Zero) {
						isValidPosition = false;
					} else {
						// search for time conflicts...
						if (_draggingTrigger) {
							// Only entries of the same kind as the dragged one are compared, so a
							// trigger may share a time with a bookmark or an external command but
							// not with another trigger.
							foreach (Trigger trigger in _parentTimeLine.Chapter.RepresentedChapter.Triggers) {
								if (trigger != draggedBookmark) {
									// The comparison uses BookmarkCurrentTime, not the
									// model's Time; the model time is only written in
									// OnDragDrop.
									if (trigger.Time.Equals(timeOfDraggedBookmark)) {
										isValidPosition = false;
										break;
									}
								}
							}
						} else if (_draggingExternalCommand) {
							foreach (ExternalCommand externalCommand in _parentTimeLine.Chapter.RepresentedChapter.ExternalCommands) {
								if (externalCommand != draggedBookmark) {
									if (externalCommand.Time.Equals(timeOfDraggedBookmark)) {
										isValidPosition = false;
										break;
									}
								}
							}
						} else {
							foreach (Bookmark bookmark in _parentTimeLine.Chapter.RepresentedChapter.Bookmarks) {
								if (bookmark != draggedBookmark) {
									if (bookmark.Time.Equals(timeOfDraggedBookmark)) {
										isValidPosition = false;
										break;
									}
								}
							}
						}
					}
						
					if (isValidPosition) {
						// This dereferences _draggedBookmark, which is set in OnDragEnter;
						// DragOver relies on DragEnter having run first for this timeline.
						_draggedBookmark.Visible = true;
						effect = DragDropEffects.Copy;
					} else {
						_draggedBookmark.Visible = false;
						effect = DragDropEffects.None;
					}
				}
			}
			
			// set DragDropEffect
			drgevent.Effect = effect;
			
			// invalidate region
			if (bInvalidate) {
				// Only the union of old and new strips is repainted, not the whole timeline.
				_parentTimeLine.Invalidate(redrawRegion);
			}
		}
		
		/// <summary>
		/// Handles dropping of the bookmark.
		/// </summary>
		/// <param name="sender">The sender of DragDrop-event.</param>
		/// <param name="drgevent">The event arguments.</param>
		private void OnDragDrop(object sender, DragEventArgs drgevent) {
			// determine, if a bookmark is drag about
			if (drgevent.Data.GetDataPresent(typeof(BookmarkDragDropContainer))) {
				BookmarkDragDropContainer bmContainer =
					(BookmarkDragDropContainer)drgevent.Data.GetData(typeof(BookmarkDragDropContainer));
				
				// set new bookmark time
				bmContainer.DraggedBookmark.Bookmark.RepresentedBookmark.Time = bmContainer.BookmarkCurrentTime;
				
				// refresh panel
				_parentTimeLine.Invalidate();

				// check whether it's a drag'n'drop within the same chapter editor or a copy operation between different chapter editors
				// assertion: each bookmark exists exactly one time witin a timeline editor (but multiple times within the whole editor)
				if (_draggedBookmark != null &&
						_draggedBookmark.Bookmark.RepresentedBookmark == bmContainer.DraggedBookmark.Bookmark.RepresentedBookmark) {
					// drag'n'drop within the same chapter editor...
					_parentTimeLine.FireBookmarkDragOperationEndsEvent();
				} // else: copy within different editor -> other chapterPanel will receive an OnDragLeave event when all data is dropped
			}
		}
		
		/// <summary>
		/// Called, when the dragged object enters the timeline.
		/// </summary>
		/// <param name="sender">The sender of the DragEnter event.</param>
		/// <param name="drgevent">The event arguments.</param>
		private void OnDragEnter(object sender, DragEventArgs drgevent) {
			if (drgevent.Data.GetDataPresent(typeof(BookmarkDragDropContainer))) {
				BookmarkDragDropContainer bmContainer = (BookmarkDragDropContainer)drgevent.Data.GetData(typeof(BookmarkDragDropContainer));

				// assertion: each bookmark exists exactly one time witin a timeline editor (but multiple times within the whole editor)
				if (_draggedBookmark != bmContainer.DraggedBookmark) {
					// copy bookmark between different editors
					_draggedBookmark = bmContainer.DraggedBookmark;
				} // else: drag'n'drop within an editor -> don't invalidate timeline editors twice
				
				// The begin event fires on every DragEnter, including repeated entries during one
				// drag.
				_parentTimeLine.FireBookmarkDragOperationBeginsEvent();
			}
		}
		
		/// <summary>
		/// Called, when the dragged object leaves the timeline.
		/// </summary>
		/// <param name="sender">The sender of the DragLeave event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnDragLeave(object sender, EventArgs e) {
			// The null check means a DragLeave after OnDragLeave has already cleared the
			// reference, or one with no prior DragEnter, does nothing.
			if (_draggedBookmark != null) {
				// make bookmark invisible after dragging
				_draggedBookmark.Visible = false;

				// The end event fires before the reference is cleared, while listeners can still
				// observe the drag state.
				_parentTimeLine.FireBookmarkDragOperationEndsEvent();
				_draggedBookmark = null;

				// refresh panel
				_parentTimeLine.Invalidate();
				// Update forces the invalidated area to paint immediately instead of waiting for
				// the next paint message.
				_parentTimeLine.Update();
			}
		}
	}
}
