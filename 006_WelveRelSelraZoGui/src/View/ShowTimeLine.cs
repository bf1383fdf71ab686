namespace WelveRel.SelraZo.Gui.View
{
	#region usings
	
	using System;
	using System.Drawing;
	using System.Collections;
	using System.Windows.Forms;
	
	using WelveRel.SelraZo.Gui.Model;
	using WelveRel.SelraZo.Gui.Control;
	using WelveRel.SelraZo.Gui.View.Drawing;
	using WelveRel.SelraZo.Gui.View.ModelRepresentation;
	
	#endregion
	
	#region class ShowTimeLine
	/// <summary> A timeline that represents chapters, bookmarks and a playcursor
	/// </summary>
	public class ShowTimeLine : TimeLine
	{
		#region delegates
		// WORKAROUND for using the InvokeRequired property
		private delegate void InvalidatePlayCursorRegionCallback (PlayCursorPosition currentPosition, PlayCursorPosition oldPosition);
		private delegate void MovePlayCursorCallback (Point coordinates);
		private delegate void OnPlayCursorPositionChangedCallback (PlayCursor sender, PlayCursorPosition oldPosition);
		// End WORKAROUND
		#endregion
		
		#region class members
		protected static readonly Type[] PERMITTED_PICKING_TYPES = new Type[] { typeof (BookmarkRepresentation), typeof (TriggerRepresentation), typeof (PlayCursorRepresentation) };
		
		/// <summary> The controller of MVC that represents the application logic
		/// </summary>
		protected Controller _controller;
		
		/// <summary> The show that is visualized in this timeline
		/// </summary>
		private ShowRepresentation _show;
		
		/// <summary> The play cursor that is part of this timeline
		/// </summary>
		protected PlayCursorRepresentation _playCursor;
		
		/// <summary> The drawing manager that is capable of drawing the elements within this timeline
		/// </summary>
		protected DrawingManager _drawingManagerDoubleBuffer = new DrawingManager ();
		protected DrawingManager _drawingManagerUnbuffered = new DrawingManager ();
		
		/// <summary> The picking manager that is used for picking elements within this timeline
		/// </summary>
		protected PickingManager _pickingManager = new PickingManager ();
		
		/// <summary> The object that is currently picked during a mouse move event. Needs to be stored for tooltip handling purposes
		/// </summary>
		protected IPickable _mouseMovePickedObject = null;
		
		/// <summary> The object that was hit during a mouse move event before the current one. Needs to be stored for tooltip handling purposes.
		/// </summary>
		protected IPickable _oldMouseMovePickedObject = null;
		
		/// <summary> Determines whether the play cursor should be drawn
		/// </summary>
		protected bool _drawPlayCursor = true;
		
		/// <summary> True, if the play cursor position is currently being updated (e.g. by double clicking the timeline)
		/// </summary>
		protected bool _updatePlayCursor = true;
		
		/// <summary> Determines, if moving the play cursor with the mouse is disabled.
		/// </summary>
		protected bool _moveCursorDisabled = false;
		
		/// <summary> Determines, if the play cursor represents a chapter statement with account to chapter time (true) or absolute show time (false)
		/// </summary>
		protected bool _usePlayCursorChapterTime = false;
		
		/// <summary> Determines, if the timeline repaints its region that is needed for the play cursor representation after the
		///           position of the play cursor has changed.
		/// </summary>
		protected bool _invalidateOnPlayCursorPositionChanged = true;
		
		/// <summary> shows all bookmarks in the timeline. Default : hide these of disabled chapters</summary>
		protected bool _bookmarksVisibleIfChapterDisabled = false;
		#endregion
		
		#region constructor and destructor
		/// <summary> Initializes a new instance of the class ShowTimeLine with no controller and no zoom time manager
		/// </summary>
		public ShowTimeLine ()
			: base ()
		{
		}
		
		/// <summary> Initializes a new instance of the class ShowTimeLine with a controller and a zoom time manager
		/// </summary>
        public ShowTimeLine(Controller controller, ZoomTimeManager zoomTimeManager, ZoomControl zoomControl  )
            :base (zoomTimeManager, zoomControl)
		{
            this._controller = controller;
		}
	
		#endregion

	#region properties
		/// <summary> Gets or sets the controller
		/// </summary>
		public WelveRel.SelraZo.Gui.Control.Controller Controller
		{
			get
			{
				return _controller;
			}
			set
			{
				_controller = value;
			}
		}
		
		/// <summary> Gets or sets the current show
		/// </summary>
		public WelveRel.SelraZo.Gui.View.ModelRepresentation.ShowRepresentation CurrentShow
		{
			get
			{
				return _show;
			}
			set
			{
				// Assigning the same show again does nothing; a different show first has every
				// registration of the old one undone, so no marker or event handler of the old
				// show survives the switch.
				if (_show != value)
				{
					// The old show's bookmarks, triggers and external commands are unregistered
					// from the buffered drawing manager and their property events one by one,
					// because they were registered individually when added; the chapter handler
					// then drops each chapter's own subscriptions.
					if (_show != null)
					{
						_pickingManager.Unregister(_show);
						
						foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter in _show.Chapters)
						{
							foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation bookmark in chapter.BookmarkRepresentationList)
							{
								_drawingManagerDoubleBuffer.UnregisterItem(bookmark);
								bookmark.RepresentedBookmark.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
							}
							
							foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation trigger in chapter.TriggerRepresentationList)
							{
								_drawingManagerDoubleBuffer.UnregisterItem(trigger);
								trigger.RepresentedTrigger.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
							}
							
							foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation extCmd in chapter.ExternalCommandRepresentationList)
							{
								_drawingManagerDoubleBuffer.UnregisterItem(extCmd);
								extCmd.RepresentedExternalCommand.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
							}
							
							OnChapterRepresentationRemoved (_show, _show.Chapters.IndexOf (chapter), chapter);
						}
						
						_show.ChapterRepresentationAdded -= new ShowRepresentation.ChapterRepresentationAddedDelegate (this.OnChapterRepresentationAdded);
						_show.ChapterRepresentationRemoved -= new ShowRepresentation.ChapterRepresentationRemovedDelegate (this.OnChapterRepresentationRemoved);
						_show.ChapterRepresentationReplaced -= new ShowRepresentation.ChapterRepresentationReplacedDelegate (this.OnChapterRepresentationReplaced);
						_show.ChapterRepresentationSwapped -= new ShowRepresentation.ChapterRepresentationSwappedDelegate (this.OnChapterRepresentationSwapped);
					}
					
					_show = value;
					
					if (_show != null)
					{
						_pickingManager.Register(_show, true);
						
						_show.ChapterRepresentationAdded += new ShowRepresentation.ChapterRepresentationAddedDelegate (this.OnChapterRepresentationAdded);
						_show.ChapterRepresentationRemoved += new ShowRepresentation.ChapterRepresentationRemovedDelegate (this.OnChapterRepresentationRemoved);
						_show.ChapterRepresentationReplaced += new ShowRepresentation.ChapterRepresentationReplacedDelegate (this.OnChapterRepresentationReplaced);
						_show.ChapterRepresentationSwapped += new ShowRepresentation.ChapterRepresentationSwappedDelegate (this.OnChapterRepresentationSwapped);
					
						// Existing chapters and their markers are replayed through the same
						// handlers used for live additions, so a loaded show and an edited show
						// end up in the same state.
						for (int i = 0; i < _show.Chapters.Count; ++i)
						{
							WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter = (_show.Chapters [i] as WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation);
							// The chapter handler must run before its markers are replayed,
							// because it subscribes to the chapter's add, remove and replace
							// events.
							OnChapterRepresentationAdded (_show, i, chapter);
							AddMarkerRepresentations (chapter);
						}
					}
					
					// The buffer is rebuilt once after all markers are in place, in addition to
					// the rebuilds each replayed add handler already triggers.
					UpdateDoubleBuffer ();
					Invalidate ();
				}
			}
		}
		
		/// <summary>	Gets or sets the cursor position of the timeline.
		/// </summary>
		public virtual PlayCursor PlayCursor
		{
			get
			{
				// Throws if no play cursor has ever been assigned, because the representation
				// field stays null until the setter runs.
				return _playCursor.RepresentedPlayCursor;
			}
			set
			{
				// The condition admits a null value only when a cursor already exists, so a null
				// argument with no cursor is a no-op; otherwise the old representation is detached
				// from picking, drawing and its position event before being replaced. A
				// representation of a null cursor was never attached, so it is only replaced.
				if (((_playCursor == null) && (value != null)) || ((_playCursor != null) && (!Object.Equals (_playCursor.RepresentedPlayCursor, value))))
				{
					if ((_playCursor != null) && (_playCursor.RepresentedPlayCursor != null))
					{
						_pickingManager.Unregister(_playCursor);
						_drawingManagerUnbuffered.UnregisterItem(_playCursor);
						_playCursor.RepresentedPlayCursor.PositionChanged -= new CursorPositionChangedDelegate(this.OnPlayCursorPositionChanged);
					}
				
					// A representation is created even for a null value, but it is registered and
					// subscribed only when the value is non-null, so later code must tolerate a
					// cursor representation whose represented cursor is null.
					_playCursor = new PlayCursorRepresentation (value, true);
					_playCursor.Height = Height;
				
					if (value != null)
					{
						_pickingManager.Register(_playCursor);
						_drawingManagerUnbuffered.RegisterItem(_playCursor, null);
						_playCursor.RepresentedPlayCursor.PositionChanged += new CursorPositionChangedDelegate (this.OnPlayCursorPositionChanged);
						UpdatePlayCursorDimensions();
					}
				
					Invalidate ();
				}
			}
		}
		
		/// <summary> Gets or sets a value indicating whether the play cursor should be updated.
		/// </summary>
		public bool UpdatePlayCursor
		{
			get
			{
				return _updatePlayCursor;
			}
			
			set
			{
				_updatePlayCursor = value;
			}
		}
		
		/// <summary>	Gets or sets a value indicating whether the timeline repaints its region that is needed for the play cursor representation after the
		///           position of the play cursor has changed.
		/// </summary>
		public bool InvalidateOnPlayCursorPositionChanged
		{
			get
			{
				return _invalidateOnPlayCursorPositionChanged;
			}
			
			set
			{
				_invalidateOnPlayCursorPositionChanged = value;
			}
		}
		
		/// <summary>	Gets or sets a value indicating whether the tooltipmanager is activated.
		/// </summary>
		public bool TooltipManagerActivated
		{
			get
			{
				return ToolTipManager.Instance.Activated;
			}
			set
			{
				ToolTipManager.Instance.Activated = value;
			}
		}
	#endregion
	
	#region public methods
		/// <summary> Gets the current cursor position of the timeline from the given x coordinate in this control.
		/// </summary>
		/// <remarks> The position is returned as chapter representation and chapter time. The chapter is the one that is valid according to
		///           the current timeline mode (absolute or chapter time)
		/// </remarks>
		public virtual PlayCursorPosition GetCursorPosition (int xCoord)
		{
			// Any missing collaborator yields a position with no chapter at time zero instead of
			// throwing, so callers can pass the result on without checks.
			if ((_zoomTimeManager == null) || (_playCursor == null) || (_playCursor.RepresentedPlayCursor == null) || (_controller == null) || (_controller.Show == null ))
				return new PlayCursorPosition (null, TimeSpan.Zero);
			
			Chapter chapter = null;
			TimeSpan timeInShow = TimeSpan.Zero;
			
			// The Y coordinate is taken from the client rectangle's X, so only the horizontal
			// coordinate decides whether the point lies inside.
			Point position = new Point (xCoord, ClientRectangle.X);
			
			if (DrawingUtils.LaysInRect (position, ClientRectangle, true))
			{
				// Pixels left of the margin map to negative times and are clamped to zero, so
				// clicking in the margin moves the cursor to the start.
				timeInShow = _zoomTimeManager.PixelToTime (position.X - _marginLeft);
				
				if (timeInShow < TimeSpan.Zero)
					timeInShow = TimeSpan.Zero;

				// In chapter-time mode the cursor stays in its current chapter and the time is
				// taken as chapter-relative; in show-time mode the chapter is looked up by
				// absolute time.
				if (_usePlayCursorChapterTime)
				{
					chapter = _playCursor.RepresentedPlayCursor.CurrentChapter;
				}
				
				else if (_controller.Show != null)
				{
					chapter = _controller.Show.GetChapterByTime (timeInShow);
					
					// The absolute time is made relative to the found chapter. For example, a
					// click at 95 s in a chapter that starts at 60 s gives 35 s in that chapter;
					// with no matching chapter the absolute time is kept.
					if (chapter != null)
						timeInShow -= chapter.AbsoluteStartTime;
				}
			}
			
			return new PlayCursorPosition (chapter, timeInShow);
		}
		
		/// <summary> Thread safe version of the Update method of Control.
		/// </summary>
		public void Update_safe ()
		{
			// WORKAROUND: invoke control thread
			if (base.InvokeRequired)
			{
				// if called from thread --> call itself from GUI or invoking thread, RECURSIVE CALL!
				this.BeginInvoke (new MethodInvoker(this.Update_safe));
				// Without this return the update would also run on the calling thread, off the UI
				// thread; the queued call repeats the check on the UI thread and then falls
				// through.
				return;
			}

			// we are on the control thread, so update base timeline
			base.Update ();
		}

		/// <summary>	Updates the play cursor region in this timeline.
		/// </summary>
		public void InvalidatePlayCursorRegion (	PlayCursorPosition currentPosition,
		                                        	PlayCursorPosition oldPosition )
		{
			// WORKAROUND: invoke control thread
			if (base.InvokeRequired)
			{
				// if called from thread --> call itself from GUI or invoking thread, RECURSIVE CALL!
				this.BeginInvoke (new InvalidatePlayCursorRegionCallback (InvalidatePlayCursorRegion), new Object [] { currentPosition, oldPosition });
				// The queued call re-enters this method on the UI thread with the same arguments,
				// so the code below only ever runs on the control's thread.
				return;
			}
			
			System.Console.WriteLine ("IPCR(), STL, cur: " + currentPosition + ", old: " + oldPosition + "\n");

			// The early-out compares only show times, so a move that changes chapter time but not
			// show time invalidates nothing.
			if (!currentPosition.CurrentTimeInShow.Equals (oldPosition.CurrentTimeInShow))
			{
				int oldPosInPixel;
				int newPosInPixel;
				
				if (_usePlayCursorChapterTime)
				{
					oldPosInPixel = _zoomTimeManager.TimeToPixel (oldPosition.CurrentTimeInChapter) + MarginLeft;
					newPosInPixel = _zoomTimeManager.TimeToPixel (_playCursor.RepresentedPlayCursor.CurrentTimeInChapter) + MarginLeft;
				}
				
				else
				{
					oldPosInPixel = _zoomTimeManager.TimeToPixel (oldPosition.CurrentTimeInShow) + MarginLeft;
					newPosInPixel = _zoomTimeManager.TimeToPixel (_playCursor.RepresentedPlayCursor.CurrentTimeInShow) + MarginLeft;
				}
				
				// The cursor representation already sits at the new position, so its previous
				// bounds are rebuilt by shifting the current bounds back by the pixel distance
				// moved. For example, moving from 120 px to 150 px shifts a copy of the bounds 30
				// px to the left.
				int diffInPixel = newPosInPixel - oldPosInPixel;

				RectangleF rect = _playCursor.GetBorderPath(DrawingUtils.Pens.PlayCursorBorder).GetBounds();
				RectangleF movedRect = new RectangleF(rect.Location,rect.Size);
				movedRect.X -= diffInPixel;
				
				// Both rectangles are widened by the border pen so that antialiased edges of the
				// old and new cursor are repainted too.
				rect = DrawingUtils.GetBoundingRect(rect, DrawingUtils.Pens.PlayCursorBorder);
				movedRect = DrawingUtils.GetBoundingRect(movedRect, DrawingUtils.Pens.PlayCursorBorder);
				
				// Only the union of the old and new cursor areas is invalidated, so the rest of
				// the timeline is not repainted on every cursor tick.
				Region invalidateRegion = new System.Drawing.Region();
				invalidateRegion.Union(movedRect);
				invalidateRegion.Union(rect);
				
				base.Invalidate (invalidateRegion);
			}
		}
	#endregion
	
	#region protected methods
		/// <summary> Paints the background, the play cursor and bookmarks.
		/// </summary>
		protected override void OnPaint (PaintEventArgs e)
		{
			// The base class paints the double-buffered background and markers first; the play
			// cursor is drawn unbuffered on top so that it can move without rebuilding the buffer.
			base.OnPaint(e);
			
			Graphics g = e.Graphics;
			g.SetClip(e.ClipRectangle);
			
			_drawingManagerUnbuffered.Paint(g, null);
		}
		
		/// <summary> Adapts the timescale for the current size of this control.
		/// </summary>
		protected override void OnResize (EventArgs e)
		{
			base.OnResize(e);
			
			// Marker and cursor heights follow the control height, so a resize has to stretch them
			// as well as update the timescale.
			UpdatePlayCursorDimensions();
			
			// Only bookmarks get their height updated here; triggers and external commands keep
			// their heights until their dimensions are next recalculated.
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter in GetChaptersToPaint())
			{
				foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation bookmark in chapter.BookmarkRepresentationList)
				{
					bookmark.Height = Height;
				}
			}
		}
		
		/// <summary> Adapts to a change from background to highcontrast mode
		/// </summary>
		protected override void OnSystemColorsChanged (EventArgs e)
		{
			// The marker images depend on system colours, so they are rebuilt when high-contrast
			// mode switches.
			if (_show != null)
			{
				foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter in GetChaptersToPaint())
				{
					UpdateBookmarkAndTriggerImages(chapter);
				}
			}
			
			base.OnSystemColorsChanged (e);
		}
		
		/// <summary> Unloads the tooltip manager.
		/// </summary>
		protected override void OnHandleDestroyed(EventArgs e)
		{
			// The tooltip manager is a shared instance, so it is switched off when this control's
			// handle goes away to stop tooltips outliving the control.
			ToolTipManager.Instance.Activated = false;
			base.OnHandleDestroyed(e);
		}
		
		/// <summary> Triggers an update of the visual representation of this control when moving the mouse over this control.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (!MouseMoveEventHandlingEnabled)
				return;
			
			_mouseMovePosition = new Point(e.X, e.Y);
			// The previous pick is kept so that HandleTooltip can compare the old and new objects
			// under the mouse.
			_oldMouseMovePickedObject = _mouseMovePickedObject;
			_mouseMovePickedObject = _pickingManager.PickObject(_mouseMovePosition, PERMITTED_PICKING_TYPES);
			
			// Dragging with the left button scrubs the cursor continuously, as long as cursor
			// updates are enabled.
			if ((e.Button == MouseButtons.Left) && _updatePlayCursor)
			{
				MovePlayCursor (_mouseMovePosition);
			}
			
			HandleTooltip(_oldMouseMovePickedObject, _mouseMovePickedObject);
			base.OnMouseMove (e);
		}
		
		/// <summary> Moves the cursor to a given position on mouse down.
		/// </summary>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			Point coordinates = new Point(e.X, e.Y);
			
			IPickable pickableObject = _pickingManager.PickObject(coordinates, PERMITTED_PICKING_TYPES);
			
			// A left click on a bookmark does not move the cursor, so that bookmarks can be
			// clicked without jumping playback; triggers and the cursor itself do not block the
			// move.
			if ((!(pickableObject is BookmarkRepresentation)) && (e.Button == MouseButtons.Left))
			{
				MovePlayCursor(coordinates);
			}
			
			base.OnMouseDown(e);
		}

		
		/// <summary> Hides the tooltip.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			// The picked object is cleared so that the next mouse move over the same marker is
			// treated as a new hover and shows its tooltip again.
			ToolTipManager.Instance.HideTooltip();
			_mouseMovePickedObject = null;
			base.OnMouseLeave(e);
		}
		
		/// <summary> Loads the tooltip manager.
		/// </summary>
		protected override void OnTopLevelControlActivated ()
		{
			// Tooltips are active only while the top-level window is active, so an inactive window
			// does not show tooltips over other applications.
			ToolTipManager.Instance.Activated = true;
			base.OnTopLevelControlActivated ();
		}
		
		/// <summary> Unloads the tooltip manager.
		/// </summary>
		protected override void OnTopLevelControlDeactivated ()
		{
			ToolTipManager.Instance.Activated = false;
			base.OnTopLevelControlDeactivated ();
		}
		/// <summary> Is called when the play cursor position has changed. This method triggers an update of the timeline if
		///           the play cursor runs out of the timeline borders.
		/// </summary>
		protected virtual void OnPlayCursorPositionChanged (PlayCursor sender, PlayCursorPosition oldPosition)
		{
			// WORKAROUND: invoke control thread
			if (base.InvokeRequired)
			{
				// if called from thread --> call itself from GUI or invoking thread, RECURSIVE CALL!
				this.BeginInvoke (new OnPlayCursorPositionChangedCallback (OnPlayCursorPositionChanged), new Object [] { sender, oldPosition });
				return;
			}
			
			// Events from a cursor other than the one currently shown are ignored, which covers
			// late events still queued for a cursor that has been replaced.
			if (sender == _playCursor.RepresentedPlayCursor)
			{
				// Changes that keep the absolute show time cause no redraw.
				if (!sender.CurrentTimeInShow.Equals(oldPosition.CurrentTimeInShow))
				{
					if (_drawPlayCursor)
					{
						UpdatePlayCursorDimensions();
						
						if (_invalidateOnPlayCursorPositionChanged)
						{
							InvalidatePlayCursorRegion (sender.Position, oldPosition);
						}
						
						// The marker under a stationary mouse can change as the cursor moves, so
						// picking is redone and the tooltip updated without any mouse event.
						IPickable oldMouseMovePickedObject = _mouseMovePickedObject;
						_mouseMovePickedObject = _pickingManager.PickObject(_mouseMovePosition, PERMITTED_PICKING_TYPES);
						HandleTooltip(oldMouseMovePickedObject, _mouseMovePickedObject);
					}
				}
			}
		}
		
		/// <summary> Is called when an element of the show has changed a property.
		/// </summary>
		protected virtual void OnPropertyChanged (ShowObjectBase sender, PropertyDescriptor propDesc)
		{
			if (sender is Chapter)
			{
				WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter = (_show.GetRepresentation(sender as Chapter) as WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation);
				
				// Enabling or disabling a chapter is handled only in show-time mode and only for
				// chapters with a positive duration.
				if (IsChapterVisualized(chapter) && !_usePlayCursorChapterTime)
				{
					// The enabled state changes marker visibility unless the flag to show disabled
					// chapters' bookmarks is set, so dimensions and visibility are recalculated
					// for all three kinds of marker, and the buffer they are painted into is
					// rebuilt.
					if (propDesc.Name == "Enabled")
					{
						UpdateBookmarkDimensions(chapter);
						UpdateTriggerDimensions(chapter);
						UpdateExternalCommandDimensions(chapter);
						UpdateBookmarkVisibility(chapter);
						UpdateTriggerVisibility(chapter);
						UpdateExternalCommandVisibility(chapter);
						UpdateDoubleBuffer();
						Invalidate();
					}
				}
			}
			
			else if (sender is Trigger)
			{
				WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation trigger = (_show.GetRepresentation(sender) as WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation);
				
				// Moving a marker in time can push it past its chapter's end, so its position and
				// visibility are recalculated together.
				if (propDesc.Name == "Time")
				{
					UpdateTriggerDimensions(trigger);
					UpdateTriggerVisibility(GetTriggersToPaint(trigger.Chapter), trigger);
				}
				
				// The marker images are rebuilt for both time and description changes, and the
				// buffer must be rebuilt because markers are painted into it.
				if ((propDesc.Name == "Time") || (propDesc.Name == "Description"))
				{
					UpdateBookmarkAndTriggerImages(trigger.Chapter);
					UpdateDoubleBuffer();
					Invalidate();
				}
			}
			
			else if (sender is ExternalCommand)
			{
				WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation extCmd = (_show.GetRepresentation(sender) as WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation);
				
				if (propDesc.Name == "Time")
				{
					UpdateExternalCommandDimensions(extCmd);
					UpdateExternalCommandVisibility(GetExternalCommandsToPaint(extCmd.Chapter), extCmd);
				}
				
				if ((propDesc.Name == "Time") || (propDesc.Name == "Description"))
				{
					UpdateBookmarkAndTriggerImages(extCmd.Chapter);
					UpdateDoubleBuffer();
					Invalidate();
				}
			}
			
			else if (sender is Bookmark)
			{
				WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation bookmark = (_show.GetRepresentation(sender) as WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation);
				
				if (propDesc.Name == "Time")
				{
					UpdateBookmarkDimensions(bookmark);
					UpdateBookmarkVisibility(GetBookmarksToPaint(bookmark.Chapter), bookmark);
				}
				
				if ((propDesc.Name == "Time") || (propDesc.Name == "Description"))
				{
					UpdateBookmarkAndTriggerImages(bookmark.Chapter);
					UpdateDoubleBuffer();
					Invalidate();
				}
			}
		}
	#endregion
	
	#region private methods
		/// <summary> Is called when a new chapter is added to the linked show representation.
		/// </summary>
		private void OnChapterRepresentationAdded (ShowRepresentation sender, Int32 idx, ChapterRepresentation newChapter)
		{
			// Each chapter gets its own subscriptions; they must match the unsubscriptions in the
			// remove and replace handlers exactly, or removed chapters keep calling into this
			// control.
			newChapter.BookmarkRepresentationAdded += new ChapterRepresentation.BookmarkRepresentationAddedDelegate (this.OnBookmarkRepresentationAdded);
			newChapter.BookmarkRepresentationRemoved += new ChapterRepresentation.BookmarkRepresentationRemovedDelegate (this.OnBookmarkRepresentationRemoved);
			newChapter.BookmarkRepresentationReplaced += new ChapterRepresentation.BookmarkRepresentationReplacedDelegate (this.OnBookmarkRepresentationReplaced);
			
			newChapter.TriggerRepresentationAdded += new ChapterRepresentation.TriggerRepresentationAddedDelegate (this.OnTriggerRepresentationAdded);
			newChapter.TriggerRepresentationRemoved += new ChapterRepresentation.TriggerRepresentationRemovedDelegate (this.OnTriggerRepresentationRemoved);
			newChapter.TriggerRepresentationReplaced += new ChapterRepresentation.TriggerRepresentationReplacedDelegate (this.OnTriggerRepresentationReplaced);
			
			newChapter.ExternalCommandRepresentationAdded += new ChapterRepresentation.ExternalCommandRepresentationAddedDelegate (this.OnExternalCommandRepresentationAdded);
			newChapter.ExternalCommandRepresentationRemoved += new ChapterRepresentation.ExternalCommandRepresentationRemovedDelegate (this.OnExternalCommandRepresentationRemoved);
			newChapter.ExternalCommandRepresentationReplaced += new ChapterRepresentation.ExternalCommandRepresentationReplacedDelegate (this.OnExternalCommandRepresentationReplaced);
			
			// The duration event belongs to the chapter model rather than its representation,
			// because later chapters shift when a chapter's length changes.
			newChapter.RepresentedChapter.DurationChanged += new Chapter.DurationChangedDelegate(this.OnChapterDurationChanged);

			UpdateBookmarkVisibility (newChapter);
			UpdateTriggerVisibility (newChapter);
			UpdateExternalCommandVisibility (newChapter);
		}
		
		/// <summary> Is called when a chapter is removed from the linked show representation.
		/// </summary>
		private void OnChapterRepresentationRemoved (ShowRepresentation sender, Int32 originalIdx, ChapterRepresentation removedChapter)
		{
			removedChapter.BookmarkRepresentationAdded -= new ChapterRepresentation.BookmarkRepresentationAddedDelegate (this.OnBookmarkRepresentationAdded);
			removedChapter.BookmarkRepresentationRemoved -= new ChapterRepresentation.BookmarkRepresentationRemovedDelegate (this.OnBookmarkRepresentationRemoved);
			removedChapter.BookmarkRepresentationReplaced -= new ChapterRepresentation.BookmarkRepresentationReplacedDelegate (this.OnBookmarkRepresentationReplaced);
			
			removedChapter.TriggerRepresentationAdded -= new ChapterRepresentation.TriggerRepresentationAddedDelegate (this.OnTriggerRepresentationAdded);
			removedChapter.TriggerRepresentationRemoved -= new ChapterRepresentation.TriggerRepresentationRemovedDelegate (this.OnTriggerRepresentationRemoved);
			removedChapter.TriggerRepresentationReplaced -= new ChapterRepresentation.TriggerRepresentationReplacedDelegate (this.OnTriggerRepresentationReplaced);
			
			removedChapter.ExternalCommandRepresentationAdded -= new ChapterRepresentation.ExternalCommandRepresentationAddedDelegate (this.OnExternalCommandRepresentationAdded);
			removedChapter.ExternalCommandRepresentationRemoved -= new ChapterRepresentation.ExternalCommandRepresentationRemovedDelegate (this.OnExternalCommandRepresentationRemoved);
			removedChapter.ExternalCommandRepresentationReplaced -= new ChapterRepresentation.ExternalCommandRepresentationReplacedDelegate (this.OnExternalCommandRepresentationReplaced);
			
			removedChapter.RepresentedChapter.DurationChanged -= new Chapter.DurationChangedDelegate(this.OnChapterDurationChanged);
		}
		
		/// <summary> Is called when a chapter representation has been replaced within the linked show representation.
		/// </summary>
		private void OnChapterRepresentationReplaced (ShowRepresentation sender, Int32 idx, ChapterRepresentation oldChapter, ChapterRepresentation newChapter)
		{
			oldChapter.BookmarkRepresentationAdded -= new ChapterRepresentation.BookmarkRepresentationAddedDelegate (this.OnBookmarkRepresentationAdded);
			oldChapter.BookmarkRepresentationRemoved -= new ChapterRepresentation.BookmarkRepresentationRemovedDelegate (this.OnBookmarkRepresentationRemoved);
			oldChapter.BookmarkRepresentationReplaced -= new ChapterRepresentation.BookmarkRepresentationReplacedDelegate (this.OnBookmarkRepresentationReplaced);
			
			oldChapter.TriggerRepresentationAdded -= new ChapterRepresentation.TriggerRepresentationAddedDelegate (this.OnTriggerRepresentationAdded);
			oldChapter.TriggerRepresentationRemoved -= new ChapterRepresentation.TriggerRepresentationRemovedDelegate (this.OnTriggerRepresentationRemoved);
			oldChapter.TriggerRepresentationReplaced -= new ChapterRepresentation.TriggerRepresentationReplacedDelegate (this.OnTriggerRepresentationReplaced);
			
			oldChapter.ExternalCommandRepresentationAdded -= new ChapterRepresentation.ExternalCommandRepresentationAddedDelegate (this.OnExternalCommandRepresentationAdded);
			oldChapter.ExternalCommandRepresentationRemoved -= new ChapterRepresentation.ExternalCommandRepresentationRemovedDelegate (this.OnExternalCommandRepresentationRemoved);
			oldChapter.ExternalCommandRepresentationReplaced -= new ChapterRepresentation.ExternalCommandRepresentationReplacedDelegate (this.OnExternalCommandRepresentationReplaced);
			
			oldChapter.RepresentedChapter.DurationChanged -= new Chapter.DurationChangedDelegate(this.OnChapterDurationChanged);

			newChapter.BookmarkRepresentationAdded += new ChapterRepresentation.BookmarkRepresentationAddedDelegate (this.OnBookmarkRepresentationAdded);
			newChapter.BookmarkRepresentationRemoved += new ChapterRepresentation.BookmarkRepresentationRemovedDelegate (this.OnBookmarkRepresentationRemoved);
			newChapter.BookmarkRepresentationReplaced += new ChapterRepresentation.BookmarkRepresentationReplacedDelegate (this.OnBookmarkRepresentationReplaced);
			
			newChapter.TriggerRepresentationAdded += new ChapterRepresentation.TriggerRepresentationAddedDelegate (this.OnTriggerRepresentationAdded);
			newChapter.TriggerRepresentationRemoved += new ChapterRepresentation.TriggerRepresentationRemovedDelegate (this.OnTriggerRepresentationRemoved);
			newChapter.TriggerRepresentationReplaced += new ChapterRepresentation.TriggerRepresentationReplacedDelegate (this.OnTriggerRepresentationReplaced);
			
			newChapter.ExternalCommandRepresentationAdded += new ChapterRepresentation.ExternalCommandRepresentationAddedDelegate (this.OnExternalCommandRepresentationAdded);
			newChapter.ExternalCommandRepresentationRemoved += new ChapterRepresentation.ExternalCommandRepresentationRemovedDelegate (this.OnExternalCommandRepresentationRemoved);
			newChapter.ExternalCommandRepresentationReplaced += new ChapterRepresentation.ExternalCommandRepresentationReplacedDelegate (this.OnExternalCommandRepresentationReplaced);
			
			newChapter.RepresentedChapter.DurationChanged += new Chapter.DurationChangedDelegate(this.OnChapterDurationChanged);
			
			// The old chapter's markers were removed one by one before the replace; the new
			// chapter's markers are added as when a show is assigned.
			AddMarkerRepresentations (newChapter);
		}
		
		/// <summary> Replays a chapter's bookmarks, triggers and external commands through the
		/// handlers used for live additions.
		/// </summary>
		private void AddMarkerRepresentations (ChapterRepresentation chapter)
		{
			for (int j = 0; j < chapter.BookmarkRepresentationList.Count; ++j)
			{
				WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation bookmark = (chapter.BookmarkRepresentationList [j] as WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation);
				OnBookmarkRepresentationAdded (chapter, j, bookmark);
			}
		
			for (int j = 0; j < chapter.TriggerRepresentationList.Count; ++j)
			{
				WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation trigger = (chapter.TriggerRepresentationList [j] as WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation);
				OnTriggerRepresentationAdded (chapter, j, trigger);
			}
			
			for (int j = 0; j < chapter.ExternalCommandRepresentationList.Count; ++j)
			{
				WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation extCmd = (chapter.ExternalCommandRepresentationList [j] as WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation);
				OnExternalCommandRepresentationAdded (chapter, j, extCmd);
			}
		}
		
		/// <summary> Is called when two chapter representations have been swapped within the linked show representation.
		/// </summary>
		private void OnChapterRepresentationSwapped (ShowRepresentation sender, ChapterRepresentation chapterRepresenation1, ChapterRepresentation chapterRepresenation2, Int32 oldIndex1, Int32 oldIndex2)
		{
			// After a swap both chapters, and any chapter between them, have new start times,
			// so marker pixel positions are recalculated for all chapters and visibility is
			// refreshed for both.
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter in GetChaptersToPaint())
			{
				UpdateBookmarkDimensions (chapter);
				UpdateTriggerDimensions (chapter);
				UpdateExternalCommandDimensions (chapter);
			}
			
			UpdateBookmarkVisibility (chapterRepresenation1);
			UpdateBookmarkVisibility (chapterRepresenation2);
			UpdateTriggerVisibility (chapterRepresenation1);
			UpdateTriggerVisibility (chapterRepresenation2);
			UpdateExternalCommandVisibility (chapterRepresenation1);
			UpdateExternalCommandVisibility (chapterRepresenation2);
			
			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when the duration of a chapter is changed.
		/// </summary>
		private void OnChapterDurationChanged (Chapter sender, TimeSpan oldDuration)
		{
			// Only chapters after the changed one have moved in absolute time, so their markers
			// are repositioned; earlier chapters keep their positions.
			bool followingChaptersFound = false;
			
			foreach (Chapter chapter in _show.RepresentedShow.Chapters)
			{
				if (!followingChaptersFound)
				{
					if (chapter == sender)
						followingChaptersFound = true;
				}
				else
				{
					ChapterRepresentation chapterRepresentation = (_show.GetRepresentation(chapter) as ChapterRepresentation);
					UpdateBookmarkDimensions (chapterRepresentation);
					UpdateTriggerDimensions (chapterRepresentation);
					UpdateExternalCommandDimensions (chapterRepresentation);
				}
			}
			
			// Markers of the changed chapter itself keep their position, but a shorter chapter can
			// hide markers that now lie past its end.
			ChapterRepresentation sendingChapter = (_show.GetRepresentation(sender) as ChapterRepresentation);
			UpdateBookmarkVisibility (sendingChapter);
			UpdateTriggerVisibility (sendingChapter);
			UpdateExternalCommandVisibility (sendingChapter);

			UpdateDoubleBuffer();
			Invalidate();
		}
		
		/// <summary> Is called when a new bookmark is added to the linked chapter representation.
		/// </summary>
		protected virtual void OnBookmarkRepresentationAdded (ChapterRepresentation sender, Int32 idx, BookmarkRepresentation newBookmark)
		{
			// The starting centre just right of the margin is a placeholder;
			// UpdateBookmarkDimensions replaces it straight away when a zoom manager exists.
			newBookmark.Center = _marginLeft + DrawingUtils.FullWidth(DrawingUtils.Pens.BookmarkBorder);
			
			newBookmark.RepresentedBookmark.PropertyChanged += new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
			
			UpdateBookmarkDimensions (newBookmark);
			// The chapter is passed when registering so that each marker is drawn in its chapter's
			// context in the double buffer.
			_drawingManagerDoubleBuffer.RegisterItem (newBookmark, sender);
			// All marker images of the chapter are rebuilt, not just the new one, because the
			// images can depend on the chapter's other markers.
			UpdateBookmarkAndTriggerImages (sender);
			UpdateBookmarkVisibility (GetBookmarksToPaint (sender), newBookmark);
			
			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when a bookmark is removed from the linked chapter representation.
		/// </summary>
		protected virtual void OnBookmarkRepresentationRemoved (ChapterRepresentation sender, Int32 originalIdx, BookmarkRepresentation removedBookmark)
		{
			removedBookmark.RepresentedBookmark.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);

			_drawingManagerDoubleBuffer.UnregisterItem (removedBookmark);
			UpdateBookmarkAndTriggerImages (sender);
			
			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when a bookmark is replaced by another one in the linked chapter representation.
		/// </summary>
		protected virtual void OnBookmarkRepresentationReplaced (ChapterRepresentation sender, Int32 idx, BookmarkRepresentation oldBookmark, BookmarkRepresentation newBookmark)
		{
			oldBookmark.RepresentedBookmark.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
			newBookmark.RepresentedBookmark.PropertyChanged += new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
			
			UpdateBookmarkDimensions (newBookmark);
			// The old marker is unregistered before the new one is registered, so both are never
			// drawn at the same time.
			_drawingManagerDoubleBuffer.UnregisterItem (oldBookmark);
			_drawingManagerDoubleBuffer.RegisterItem (newBookmark, sender);
			UpdateBookmarkAndTriggerImages (sender);
			UpdateBookmarkVisibility (GetBookmarksToPaint (sender), newBookmark);

			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when a new trigger is added to the linked chapter representation.
		/// </summary>
		protected virtual void OnTriggerRepresentationAdded (ChapterRepresentation sender, Int32 idx, TriggerRepresentation newTrigger)
		{
			newTrigger.Center = _marginLeft + DrawingUtils.FullWidth(DrawingUtils.Pens.TriggerBorder);
			
			newTrigger.RepresentedTrigger.PropertyChanged += new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);

			UpdateTriggerDimensions (newTrigger);
			
			_drawingManagerDoubleBuffer.RegisterItem (newTrigger, sender);
			UpdateBookmarkAndTriggerImages (sender);
			UpdateTriggerVisibility (GetTriggersToPaint (sender), newTrigger);
			
			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when a trigger is removed from the linked chapter representation.
		/// </summary>
		protected virtual void OnTriggerRepresentationRemoved (ChapterRepresentation sender, Int32 originalIdx, TriggerRepresentation removedTrigger)
		{
			removedTrigger.RepresentedTrigger.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
			
			_drawingManagerDoubleBuffer.UnregisterItem (removedTrigger);
			UpdateBookmarkAndTriggerImages (sender);

			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when a trigger is replaced by another one in the linked chapter representation.
		/// </summary>
		protected virtual void OnTriggerRepresentationReplaced (ChapterRepresentation sender, Int32 idx, TriggerRepresentation oldTrigger, TriggerRepresentation newTrigger)
		{
			oldTrigger.RepresentedTrigger.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
			newTrigger.RepresentedTrigger.PropertyChanged += new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
			
			UpdateTriggerDimensions (newTrigger);
			
			_drawingManagerDoubleBuffer.UnregisterItem (oldTrigger);
			_drawingManagerDoubleBuffer.RegisterItem (newTrigger, sender);
			UpdateBookmarkAndTriggerImages (sender);
			UpdateTriggerVisibility (GetTriggersToPaint (sender), newTrigger);

			UpdateDoubleBuffer ();
			Invalidate ();
		}

		/// <summary> Is called when a new external command is added to the linked chapter representation.
		/// </summary>
		protected virtual void OnExternalCommandRepresentationAdded (ChapterRepresentation sender, Int32 idx, ExternalCommandRepresentation newExternalCommand)
		{
			newExternalCommand.Center = _marginLeft + DrawingUtils.FullWidth(DrawingUtils.Pens.ExternalCommandBorder);
			
			newExternalCommand.RepresentedExternalCommand.PropertyChanged += new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);

			UpdateExternalCommandDimensions (newExternalCommand);

			_drawingManagerDoubleBuffer.RegisterItem (newExternalCommand, sender);
			UpdateBookmarkAndTriggerImages (sender);
			UpdateExternalCommandVisibility (GetExternalCommandsToPaint (sender), newExternalCommand);
			
			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when an external command is removed from the linked chapter representation.
		/// </summary>
		protected virtual void OnExternalCommandRepresentationRemoved (ChapterRepresentation sender, Int32 originalIdx, ExternalCommandRepresentation removedExternalCommand)
		{
			removedExternalCommand.RepresentedExternalCommand.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);

			_drawingManagerDoubleBuffer.UnregisterItem (removedExternalCommand);
			UpdateBookmarkAndTriggerImages (sender);

			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when an external command is replaced by another one in the linked chapter representation.
		/// </summary>
		protected virtual void OnExternalCommandRepresentationReplaced (ChapterRepresentation sender, Int32 idx, ExternalCommandRepresentation oldExternalCommand, ExternalCommandRepresentation newExternalCommand)
		{
			oldExternalCommand.RepresentedExternalCommand.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
			newExternalCommand.RepresentedExternalCommand.PropertyChanged += new ShowObjectBase.PropertyChangedDelegate(this.OnPropertyChanged);
			
			UpdateExternalCommandDimensions (newExternalCommand);

			_drawingManagerDoubleBuffer.UnregisterItem (oldExternalCommand);
			_drawingManagerDoubleBuffer.RegisterItem (newExternalCommand, sender);
			UpdateBookmarkAndTriggerImages (sender);
			UpdateExternalCommandVisibility (GetExternalCommandsToPaint (sender), newExternalCommand);

			UpdateDoubleBuffer ();
			Invalidate ();
		}
		
		/// <summary> Is called when the time length of a pixel in the timeline is changed.
		/// </summary>
		protected override void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValue)
		{
			UpdatePlayCursorDimensions();
			
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter in GetChaptersToPaint())
			{
				UpdateBookmarkDimensions (chapter);
				UpdateTriggerDimensions (chapter);
				UpdateExternalCommandDimensions (chapter);
			}
			
			_oldMouseMovePickedObject = _mouseMovePickedObject;
			// Picking here goes through the show rather than the picking manager used elsewhere;
			// with no show set nothing is picked.
			_mouseMovePickedObject = (_show != null) ? _show.PickObject(_mouseMovePosition, PERMITTED_PICKING_TYPES) : null;
			HandleTooltip(_oldMouseMovePickedObject, _mouseMovePickedObject);
			
			base.OnTimePerPixelChanged(sender, oldValue);
		}
		
		/// <summary> Creates the double buffer for this control.
		/// </summary>
		protected override bool CreateDoubleBuffer()
		{
			// The buffer is filled only when it was actually created, and the result tells the
			// base class whether it exists.
			bool bCreated = _doubleBuffer.CreateDoubleBuffer(Width, Height);
			
			if (bCreated)
				UpdateDoubleBuffer();
			
			return bCreated;
		}
		
		/// <summary> Draws the complete timeline into the graphics.
		/// </summary>
		/// <param name="g">The graphics to draw into.
		/// </param>
		protected override void PaintAll (Graphics g)
		{
			base.PaintAll(g);
			_drawingManagerDoubleBuffer.PaintAllItems (g);
		}
		
		/// <summary> Gets the chapter representations that shall be drawn by this component.
		/// </summary>
		/// <returns> A IList of ChapterRepresentations that shall be drawn by this component
		/// </returns>
		protected virtual IList GetChaptersToPaint ()
		{
			IList retVal = new ArrayList();
			
			if (_show != null)
			{
				foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter in _show.Chapters)
				{
					// Chapters with zero or negative duration are left out and never drawn, and
					// neither are their markers.
					if (chapter.RepresentedChapter.DurationAbsolute > TimeSpan.Zero)
					{
						retVal.Add (chapter);
					}
				}
			}
			
			return retVal;
		}
		
		/// <summary> Gets the bookmark representations that have to be visualized by this component.
		/// </summary>
		/// <returns> A IList of BookmarkRepresentations that shall be drawn by this component.
		/// </returns>
		protected virtual IList GetBookmarksToPaint (ChapterRepresentation owingChapter)
		{
			IList retVal = new ArrayList();
			
			if (owingChapter != null)
			{
				foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation bookmark in owingChapter.BookmarkRepresentationList)
				{
					// A marker at or after its chapter's end is not drawn; a marker exactly at the
					// end time is excluded.
					if (bookmark.RepresentedBookmark.Time < owingChapter.RepresentedChapter.EndTime)
					{
						retVal.Add (bookmark);
					}
				}
			}
			
			return retVal;
		}
		
		/// <summary> Gets the trigger representations that have to be visualized by this component.
		/// </summary>
		/// <returns> A IList of TriggerRepresentations that shall be drawn by this component.
		/// </returns>
		protected virtual IList GetTriggersToPaint (ChapterRepresentation owingChapter)
		{
			IList retVal = new ArrayList();
			
			if (owingChapter != null)
			{
				foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation trigger in owingChapter.TriggerRepresentationList)
				{
					if (trigger.RepresentedTrigger.Time < owingChapter.RepresentedChapter.EndTime)
					{
						retVal.Add(trigger);
					}
				}
			}
			
			return retVal;
		}

		/// <summary> Gets the external command representations that have to be visualized by this component.
		/// </summary>
		/// <returns> A IList of external command representations that shall be drawn by this component.
		/// </returns>
		protected virtual IList GetExternalCommandsToPaint (ChapterRepresentation owingChapter)
		{
			IList retVal = new ArrayList();
			
			if (owingChapter != null)
			{
				foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation externalCommand in owingChapter.ExternalCommandRepresentationList)
				{
					if (externalCommand.RepresentedExternalCommand.Time < owingChapter.RepresentedChapter.EndTime)
					{
						retVal.Add(externalCommand);
					}
				}
			}
			
			return retVal;
		}
		
		/// <summary> Determines whether a chapter representation shall be drawn by this component according to the current visualization settings.
		/// </summary>
		/// <param name="chapter">The chapter to query for visibility.
		/// </param>
		/// <returns> A Boolean value that is true if the chapter shall be drawn by this component, false otherwise.
		/// </returns>
		protected bool IsChapterVisualized (ChapterRepresentation chapter)
		{
			return GetChaptersToPaint().Contains(chapter);
		}
		
		/// <summary> Updates the images of bookmark representations within a given chapter representation.
		/// </summary>
		private void UpdateBookmarkImages (ChapterRepresentation chapter)
		{
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation bookmark in chapter.BookmarkRepresentationList)
			{
				bookmark.UpdateImages();
			}
		}
		
		/// <summary> Updates the dimensions of all bookmark representations within a given chapter representation.
		/// </summary>
		private void UpdateBookmarkDimensions (ChapterRepresentation chapter)
		{
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation bookmark in chapter.BookmarkRepresentationList)
			{
				UpdateBookmarkDimensions(bookmark);
			}
		}
		
		/// <summary> Updates the dimensions of a given bookmark representation.
		/// </summary>
		private void UpdateBookmarkDimensions (BookmarkRepresentation bookmark)
		{
			if (_zoomTimeManager != null)
			{
				TimeSpan bookmarkPos = bookmark.RepresentedBookmark.Time;
				
				// In show-time mode the chapter start is added to get an absolute position. For
				// example, a bookmark at 10 s in a chapter starting at 50 s is drawn at the pixel
				// for 60 s.
				if (!_usePlayCursorChapterTime)
					bookmarkPos += bookmark.RepresentedBookmark.OwningChapter.AbsoluteStartTime;

				int center = _zoomTimeManager.TimeToPixel(bookmarkPos) + _marginLeft;
				
				bookmark.Center = center;
				bookmark.Height = Height;
			}
		}
		
		/// <summary> Updates the visibility of a bookmark representation according to zoom and visualization settings.
		/// </summary>
		/// <param name="bookmark">The bookmark to update.
		/// </param>
		/// <param name="bookmarksToPaint">All bookmarks that shall visualized by this component.
		/// </param>
		private void UpdateBookmarkVisibility(IList bookmarksToPaint, BookmarkRepresentation bookmark)
		{
			// A marker is visible only if it lies inside its chapter and, unless the flag is set,
			// its chapter is enabled.
			bookmark.Visible = bookmarksToPaint.Contains(bookmark) && (this._bookmarksVisibleIfChapterDisabled || bookmark.RepresentedBookmark.OwningChapter.Enabled);
		}
		
		/// <summary> Updates the visibility all bookmark representations within a given chapter representation.
		/// </summary>
		private void UpdateBookmarkVisibility (ChapterRepresentation owningChapter)
		{
			IList bookmarksToPaint = GetBookmarksToPaint (owningChapter);
			
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.BookmarkRepresentation bookmark in owningChapter.BookmarkRepresentationList)
			{
				UpdateBookmarkVisibility(bookmarksToPaint, bookmark);
			}
		}

		/// <summary> Updates the images of trigger representations within a given chapter representation.
		/// </summary>
		private void UpdateTriggerImages (ChapterRepresentation chapter)
		{
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation trigger in chapter.TriggerRepresentationList)
			{
				trigger.UpdateImages();
			}
		}
		
		/// <summary> Updates the dimensions of a given trigger representation.
		/// </summary>
		private void UpdateTriggerDimensions (TriggerRepresentation trigger)
		{
			// Triggers and external commands are passed to the bookmark overload, so they are
			// placed by the same rule as bookmarks.
			UpdateBookmarkDimensions(trigger);
		}

		/// <summary> Updates the dimensions of all trigger representations within a given chapter representation.
		/// </summary>
		private void UpdateTriggerDimensions (ChapterRepresentation chapter)
		{
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation trigger in chapter.TriggerRepresentationList)
			{
				UpdateTriggerDimensions(trigger);
			}
		}

		/// <summary> Updates the visibility of a trigger representation according to zoom and visualization settings.
		/// </summary>
		/// <param name="trigger">The trigger to update.
		/// </param>
		/// <param name="triggersToPaint">All triggers that shall visualized by this component.
		/// </param>
		private void UpdateTriggerVisibility (IList triggersToPaint, TriggerRepresentation trigger)
		{
			UpdateBookmarkVisibility(triggersToPaint, trigger);
		}
		
		/// <summary> Updates the visibility all trigger representations within a given chapter representation.
		/// </summary>
		private void UpdateTriggerVisibility (ChapterRepresentation owningChapter)
		{
			IList triggersToPaint = GetTriggersToPaint (owningChapter);
			
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.TriggerRepresentation trigger in owningChapter.TriggerRepresentationList)
			{
				UpdateBookmarkVisibility(triggersToPaint, trigger);
			}
		}
		
		/// <summary> Updates the images of external commands representations within a given chapter representation.
		/// </summary>
		private void UpdateExternalCommandImages (ChapterRepresentation chapter)
		{
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation externalCommand in chapter.ExternalCommandRepresentationList)
			{
				externalCommand.UpdateImages();
			}
		}
		
		/// <summary> Updates the dimensions of a given external command representation.
		/// </summary>
		private void UpdateExternalCommandDimensions (ExternalCommandRepresentation externalCommand)
		{
			UpdateBookmarkDimensions(externalCommand);
		}

		/// <summary> Updates the dimensions of all external command representations within a given chapter representation.
		/// </summary>
		private void UpdateExternalCommandDimensions (ChapterRepresentation chapter)
		{
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation externalCommand in chapter.ExternalCommandRepresentationList)
			{
				UpdateExternalCommandDimensions(externalCommand);
			}
		}

		/// <summary> Updates the visibility of a external command representation according to zoom and visualization settings.
		/// </summary>
		/// <param name="externalCommand">The external command to update.
		/// </param>
		/// <param name="externalCommandsToPaint">All external commands that shall visualized by this component.
		/// </param>
		private void UpdateExternalCommandVisibility (IList externalCommandsToPaint, ExternalCommandRepresentation externalCommand)
		{
			UpdateBookmarkVisibility(externalCommandsToPaint, externalCommand);
		}
		
		/// <summary> Updates the visibility all external command representations within a given chapter representation.
		/// </summary>
		private void UpdateExternalCommandVisibility (ChapterRepresentation owningChapter)
		{
			IList externalCommandsToPaint = GetExternalCommandsToPaint (owningChapter);
			
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.ExternalCommandRepresentation externalCommand in owningChapter.ExternalCommandRepresentationList)
			{
				UpdateBookmarkVisibility(externalCommandsToPaint, externalCommand);
			}
		}

		/// <summary> Updates the images of bookmarks, triggers and external commands within a given chapter representation.
		/// </summary>
		private void UpdateBookmarkAndTriggerImages(ChapterRepresentation chapter)
		{
			UpdateBookmarkImages(chapter);
			UpdateTriggerImages (chapter);
			UpdateExternalCommandImages (chapter);
		}

		/// <summary> Moves the play cursor to the given coordinates.
		/// </summary>
		private void MovePlayCursor(Point coordinates)
		{
			// WORKAROUND: invoke control thread
			if (base.InvokeRequired)
			{
				// if called from thread --> call itself from GUI or invoking thread, RECURSIVE CALL!
				this.BeginInvoke (new MovePlayCursorCallback (MovePlayCursor), new Object [] { coordinates });
				return;
			}
			
			// Checked after the thread hop, so the flags are read on the UI thread.
			if (_moveCursorDisabled || !_updatePlayCursor)
				return;
			
			// Clicks outside the client area are ignored so that drags past the edge do not move
			// the cursor.
			if (DrawingUtils.LaysInRect(coordinates, ClientRectangle, true))
			{
				_playCursor.RepresentedPlayCursor.SetCurrentPosition(GetCursorPosition(coordinates.X));
			}
		}
		
		/// <summary> Updates the play cursor dimensions.
		/// </summary>
		private void UpdatePlayCursorDimensions()
		{
			// WORKAROUND: invoke control thread
			if (base.InvokeRequired)
			{
				// if called from thread --> call itself from GUI or invoking thread, RECURSIVE CALL!
				this.BeginInvoke (new MethodInvoker(UpdatePlayCursorDimensions));
				return;
			}
			
			// A missing cursor or zoom manager leaves the cursor geometry unchanged instead of
			// throwing.
			if ((_playCursor == null) || (_playCursor.RepresentedPlayCursor == null) || (_zoomTimeManager == null))
				return;
				
			int posInPixel;
			
			if (_usePlayCursorChapterTime)
			{
				posInPixel = _zoomTimeManager.TimeToPixel(_playCursor.RepresentedPlayCursor.CurrentTimeInChapter);
			}
			
			else
			{
				posInPixel = _zoomTimeManager.TimeToPixel(_playCursor.RepresentedPlayCursor.CurrentTimeInShow);
			}
			
			// The cursor spans the full control height from the top, at the margin plus its time
			// converted to pixels.
			_playCursor.Center = posInPixel + _marginLeft;
			_playCursor.Height = Height;
			_playCursor.PositionY = 0;
		}
		
		/// <summary> Invokes changes of the tooltip by using the internal tooltipmanager.
		/// </summary>
		protected void HandleTooltip(IPickable oldPickedObject, IPickable newPickedObject)
		{
			String newTooltipText = ToolTipManager.CreateTooltipText (newPickedObject);
			
			// A null or empty text hides the tooltip, which covers the mouse being over nothing
			// pickable.
			if ((newTooltipText != null) && (newTooltipText != String.Empty))
			{
				// have to compute the position on the screen for the tooltip
				// the size (height) of the mouse cursor is added to prevent the tooltip from blocking the cursor
				Point tooltipPosition = new Point(LastMouseMovePosition.X, LastMouseMovePosition.Y + Cursor.Size.Height);
				
				// from client to screen coordinates for real position
				tooltipPosition = PointToScreen (tooltipPosition);

				// the current tooltip text in the tooltip manager has changed, display new tooltip
				if (newTooltipText != ToolTipManager.Instance.CurrentTooltipText)
				{
					ToolTipManager.Instance.DisplayTooltip(tooltipPosition, newTooltipText, true);
				}
				
				// old tooltip is already visible, update it's position if needed
				else
				{
					ToolTipManager.Instance.DisplayTooltip(tooltipPosition, newTooltipText);
				}
			}
			else
			{
				ToolTipManager.Instance.HideTooltip();
			}
		}
	#endregion
	}
	#endregion
}
