using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using log4net;
using WelveRel.SelraZo.Gui.Control.Player;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.Player
{
	/// <summary>
	/// Control to produce the overview timeline for a show to be played, i.e. the upper part of the RoomConfigForm.
	/// It consists of two parts:
	/// A fixed timeline at the top presenting the whole timeline of one chapter and a scrolled/zoomed timeline at the bottom.
	/// </summary>
	public class ShowOverviewControl : System.Windows.Forms.UserControl
	{
		private enum MouseEventType
		{
			MouseDown	= 0,
			MouseUp		= 1,
			MouseMove	= 2
		}

		/// <summary>
		/// Determines whether after constructing this control and setting a new show an visible zooming adjustment
		/// shall be done.
		/// 
		/// If set to false:
		/// The zooming is computed during painting of the control. Therefore "weird" visual effects might occur due to drawing time.
		/// </summary>
		private const bool INITIAL_ZOOM_ADJUSTMENT_ENABLED = true;

		private delegate void OnChapterPanelSetPlayCursorTimerTickCallback(object sender, EventArgs e);
		private delegate void OnPlayCursorPositionChangedCallback(PlayCursor sender, PlayCursorPosition oldPosition);
		private delegate void SetCurrentPositionCallback(Chapter curChapter, TimeSpan localTime);
		private delegate void SetNewShowCallback(Show newShow);
		private delegate void SetNewShowDelegate(Show newShow);
		private delegate void SetPlayCursorPositionCallback(System.Windows.Forms.Control sender, System.Drawing.Point mouseCoords, bool setImmediately);
		private log4net.ILog _log = LogManager.GetLogger(typeof(ShowOverviewControl));

		public event UserTimePositionChangedHandler UserTimePositionChanged;

		private ZoomTimeManager						_zoomTimeManager				= new ZoomTimeManager();
		private PlayCursor							_playCursor						= new PlayCursor();
		private MediaStatus							_mediaStatus					= MediaStatus.None;
		private bool								_surpressSeek					= false;
		private System.Windows.Forms.Panel			_panelTop;
		private ScrollEventControl					_scrollEventControl;
		private ZoomControl							_zoomControl;
		private System.Windows.Forms.Panel			panelTimeLine;
		private System.Windows.Forms.Timer			_chapterPanelSetPlayCursorTimer	= new System.Windows.Forms.Timer();
		private WelveRel.SelraZo.Gui.Control.Player.PlayerController		_controller;
		private ShowTimeLine						_timeLine;
		private FramedMultiChapterPanel				_chapterPanel;
		private PlayCursorPosition					_delayedPlayCursorPosition;
		private bool								_updateZoomAndScrollEnabled		= false;
		private bool								_oldTooltipManagerState			= false;

		private System.ComponentModel.Container components = null;


		#region (public) Methods + Properties + Constructor

		public ShowOverviewControl()
		{
			InitializeComponent();

			WelveRel.SelraZo.Gui.Control.UniviewControl.Instance.PlayCursorCopy = this._playCursor;

			// 10 % above the system double-click time, so the delayed click fires only after a
			// double click can no longer arrive.
			this._chapterPanelSetPlayCursorTimer.Interval = (int) (System.Windows.Forms.SystemInformation.DoubleClickTime * 1.1);
			this._chapterPanelSetPlayCursorTimer.Tick += new EventHandler(this.OnChapterPanelSetPlayCursorTimerTick);

			this._zoomTimeManager.TimePerPixelChanged += new TimePerPixelChangedHandler(this.OnTimePerPixelChanged);
			this._zoomControl.ZoomTimeManager = this._zoomTimeManager;
			
			if (this._controller != null)
			{
				this._timeLine.Controller = this._controller.MainController;
			}
			this._timeLine.ZoomTimeManager					= this._zoomTimeManager;
			this._timeLine.ZoomControl						= this._zoomControl;
			this._timeLine.PlayCursor						= this._playCursor;
			this._timeLine.DrawUserPosition					= false;
			this._timeLine.UpdatePlayCursor					= false;
			this._timeLine.InvalidateOnPlayCursorPositionChanged	= false;
			this._timeLine.InvalidateOnZooming				= false;	// User has to redraw manually
			this._timeLine.MouseDown 						+= new MouseEventHandler(OnChildMouseDown);
			this._timeLine.MouseMove 						+= new MouseEventHandler(OnChildMouseMove);
			this._timeLine.MouseUp 							+= new MouseEventHandler(OnChildMouseUp);
			this._timeLine.MouseEnter 						+= new EventHandler(OnChildMouseEnter);
			this._timeLine.MouseLeave 						+= new EventHandler(OnChildMouseLeave);

			this._scrollEventControl.MouseEnter				+= new EventHandler(OnChildMouseEnter);
			this._scrollEventControl.MouseLeave				+= new EventHandler(OnChildMouseLeave);
			this._scrollEventControl.MouseMove				+= new MouseEventHandler(OnChildMouseMove);

			this._playCursor.PositionChanged				+= new CursorPositionChangedDelegate(OnPlayCursorPositionChanged);

			this._timeLine.LocationChanged					+= new EventHandler(OnTimeLineLocationChanged);

			this._zoomTimeManager.UserTimePositionChanged	+= new UserTimePositionChangedHandler(this.OnUserTimePositionChanged);
		}


		/// <summary>
		/// Defines the PlayerController used by this control
		/// </summary>
		public PlayerController Controller
		{
			get
			{
				return this._controller;
			}
			set
			{
				if (this._controller != value)
				{
					this._controller = value;

					if (this._controller != null)
					{
						this._timeLine.Controller = this._controller.MainController;
						this._controller.SynchronizationCompleted += new EventHandler(this.OnSynchronizationCompleted);
					}
				}
			}
		}


		public PlayCursor PlayCursor
		{
			get
			{
				return this._playCursor;
			}
		}

		#endregion



		#region Implementation

		/// <summary>
		/// Hides the tooltip on scroll event
		/// </summary>
		private void OnScrollControlScroll(object sender, ScrollEventArgs e)
		{
			// If tooltip visible and user started scrolling, hide tooltip immediately.
			ToolTipManager.Instance.HideTooltip();
		}


		private void OnScrollControlResize(object sender, System.EventArgs e)
		{
			// If tooltip visible and user started scrolling, hide tooltip immediately.
			ToolTipManager.Instance.HideTooltip();

			// Adjust height
			if (this._chapterPanel != null)
			{
				int newHeight = this._scrollEventControl.Height;
				if (this._scrollEventControl.IsHorizontalScrollbarVisible)
				{
					// The chapter panel is kept above the horizontal scroll bar, so the bar never
					// covers its lower edge.
					newHeight = this._scrollEventControl.Height - SystemInformation.HorizontalScrollBarHeight;
				}
				this._chapterPanel.Height = newHeight;
			}
		}


		private void OnChapterPanelResize(object sender, System.EventArgs e)
		{
			int width = 0;
			foreach (System.Windows.Forms.Control control in this._scrollEventControl.Controls)
			{
				width += control.Width;
			}
			if (this._scrollEventControl.IsVerticalScrollbarVisible)
			{
				width += SystemInformation.VerticalScrollBarWidth;
			}
			
			// Adjust time line width
			this._timeLine.Width = Math.Max(width, this._panelTop.Width);
		}


		private void OnTimeLineLocationChanged(object sender, System.EventArgs e)
		{
			// Stretch to the right if time line scrolled into negative left position due to auto scroll propagation from chapter panel
			this._timeLine.Width = this._panelTop.Width + Math.Abs(Math.Min(0, this._timeLine.Left));
		}


		private void OnChapterPanelLocationChanged(object sender, System.EventArgs e)
		{
			// The fixed timeline follows the horizontal scrolling of the chapter panel, keeping
			// the same time under the same X position in both.
			this._timeLine.Left = (sender as FramedMultiChapterPanel).Left;
		}



		#region Event handling of child controls

		private void OnChildMouseDown(object sender, MouseEventArgs e)
		{
			// Tooltips stay off during a press or drag; the state saved here is what MouseUp
			// restores.
			this._oldTooltipManagerState = this._timeLine.TooltipManagerActivated;
			this.SetTooltipManagerState(false);

			if (e.Button == MouseButtons.Left && this.UserMayMoveCursor(MouseEventType.MouseDown))
			{
				bool callSetPlayCursor			= true;
				bool setImmediately				= true;
				if (sender is FramedMultiChapterPanel)
				{
					FramedMultiChapterPanel panel = sender as FramedMultiChapterPanel;
					if (panel.MouseMovePickedObject is WelveRel.SelraZo.Gui.View.ModelRepresentation.LayerRepresentation)
					{
						// A press on a layer is delayed so that a double click on it can cancel
						// the move.
						setImmediately = false;
					}
					else if (panel.MouseMovePickedObject is WelveRel.SelraZo.Gui.View.ModelRepresentation.LayerExpansionImageRepresentation)
					{
						// A press on a layer expansion image never moves the cursor.
						callSetPlayCursor = false;
					}
				}
				if (callSetPlayCursor)
				{
					this.SetPlayCursorPosition(sender as System.Windows.Forms.Control, new Point(e.X, e.Y), setImmediately);
				}
			}
		}
		

		private void OnChildMouseMove(object sender, MouseEventArgs e)
		{
			if (sender is ScrollEventControl)
			{
				// The margin is taken off so that pixel 0 maps to show time 0; positions left of
				// the margin are marked invalid.
				TimeSpan userTimePosition = this._zoomTimeManager.PixelToTime(e.X - this._timeLine.MarginLeft);
				if(userTimePosition < TimeSpan.Zero)
					userTimePosition = ZoomTimeManager.INVALID_USER_TIME_POSITION;
				this._zoomTimeManager.UserTimePosition = userTimePosition;
			}
			
			if (e.Button == MouseButtons.Left && this.UserMayMoveCursor(MouseEventType.MouseMove))
			{
                if (sender is FramedMultiChapterPanel || sender is WelveRel.SelraZo.Gui.View.TimeLine)
				{
					this.SetPlayCursorPosition(sender as System.Windows.Forms.Control, new Point(e.X, e.Y), true);
				}
			}
		}
		

		private void OnChildMouseUp(object sender, MouseEventArgs e)
		{
			this.SetTooltipManagerState(this._oldTooltipManagerState);
		}


		private void OnChildMouseEnter(object sender, System.EventArgs e)
		{
			this._timeLine.DrawUserPosition = true;
		}


		private void OnChildMouseLeave(object sender, System.EventArgs e)
		{
			this._timeLine.DrawUserPosition = false;
			this._zoomTimeManager.UserTimePosition = ZoomTimeManager.INVALID_USER_TIME_POSITION;
		}


		private void SetPlayCursorPosition(System.Windows.Forms.Control sender, System.Drawing.Point mouseCoords, bool setImmediately)
		{
			// If event called by different control (which uses another thread) call method with Invoke
			if (base.InvokeRequired)
			{
				this.BeginInvoke(new SetPlayCursorPositionCallback(this.SetPlayCursorPosition), new object[] {sender, mouseCoords, setImmediately});
			}
			else
			{
				// Coordinates are converted through screen space so that a click in either child
				// maps to the same timeline X.
				Point screenCoords		= sender.PointToScreen(mouseCoords);
				Point controlCoords		= this._timeLine.PointToClient(screenCoords);
				PlayCursorPosition cursor = this._timeLine.GetCursorPosition(controlCoords.X);

				if (!setImmediately && sender is FramedMultiChapterPanel)
				{
					// While the timer runs, the first stored position wins and later clicks are
					// dropped until the timer fires or a double click clears it.
					if (!this._chapterPanelSetPlayCursorTimer.Enabled || this._delayedPlayCursorPosition == null)
					{
						this._delayedPlayCursorPosition = cursor;
						// A click on a layer is delayed past the double-click time (interval 1.1 ×
						// DoubleClickTime) so that a double click can cancel the move before it
						// takes effect.
						this._chapterPanelSetPlayCursorTimer.Start();
					}
				}
				else
				{
					this._playCursor.SetCurrentPosition(cursor);
				}
			}
		}


		private void OnChapterPanelDoubleClick(object sender, EventArgs e)
		{
			if ((sender as FramedMultiChapterPanel).DoubleClickPickedObject is WelveRel.SelraZo.Gui.View.ModelRepresentation.LayerRepresentation)
			{
				// The double click cancels the move its first click scheduled.
				this._chapterPanelSetPlayCursorTimer.Stop();
				this._delayedPlayCursorPosition = null;
			}
		}


		private void OnChapterPanelSetPlayCursorTimerTick(object sender, EventArgs e)
		{
			if (base.InvokeRequired)
			{
				this.BeginInvoke(new OnChapterPanelSetPlayCursorTimerTickCallback(this.OnChapterPanelSetPlayCursorTimerTick), new object[] {sender, e});
			}
			else
			{
				// Called by other delayed event (not thread-specific)
				this._chapterPanelSetPlayCursorTimer.Stop();

				// Set PlayCursor position
				if (this._delayedPlayCursorPosition != null)
				{
					this._playCursor.SetCurrentPosition(this._delayedPlayCursorPosition);
					this._delayedPlayCursorPosition = null;
				}
			}
		}

		#endregion



		#region Event handling of internal logic

		private void OnSynchronizationCompleted(object sender, EventArgs e)
		{
			// The synchronization may complete on another thread, so the new show is always posted
			// to the UI thread.
			this.BeginInvoke(new SetNewShowDelegate(this.SetNewShow), new object[] { this._controller.SynchronizedShow });
		}


		private void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValueTimePerPixel)
		{
			// If tooltip visible and user started scrolling, hide tooltip immediately.
			ToolTipManager.Instance.HideTooltip();

			if (sender == this._zoomTimeManager)
			{
				// Pixel offset of the visible centre within the scrolled content;
				// AutoScrollPosition.X is negative when scrolled, so subtracting it adds the
				// scrolled distance. Example: width 800, scrolled 300 to the right gives 400 + 300
				// = 700.
				int zoomCenterPixel = this._scrollEventControl.ClientRectangle.Width/2 - this._scrollEventControl.AutoScrollPosition.X;
				// The time that sat under the centre pixel before the zoom, using the old
				// time-per-pixel value.
				TimeSpan zoomCenterTime		= this._zoomTimeManager.PixelToTime(zoomCenterPixel, oldValueTimePerPixel);
				TimeSpan currentCenterTime	= this._zoomTimeManager.PixelToTime(zoomCenterPixel);
				// The drift of the centre in pixels at the new zoom. Example: 1 s/px before and
				// 0.5 s/px after, centre pixel 700: old time 700 s, new time 350 s, drift 350 s =
				// -700 px, so the scroll moves 700 px right and 700 s stays centred.
				int currentCenterPixel = this._zoomTimeManager.TimeToPixel(currentCenterTime.Subtract(zoomCenterTime));
				
				// Zoom into center
				Point scrollPosition = this._scrollEventControl.AutoScrollPosition;
				// The getter returns negative offsets while the setter expects positive ones, so
				// both axes are flipped before reassigning.
				scrollPosition.X *= -1;
				scrollPosition.Y *= -1;
				scrollPosition.X -= currentCenterPixel;
				this._scrollEventControl.AutoScrollPosition = scrollPosition;

				this.UpdateUserConfigZooming();

				this._timeLine.Refresh();
				this._chapterPanel.Refresh();
			}
		}


		private void OnUserTimePositionChanged(object sender, TimeSpan newTimePosition, TimeSpan oldTimePosition)
		{
			if(this.UserTimePositionChanged != null)
			{
				this.UserTimePositionChanged(this, newTimePosition, oldTimePosition);
			}
		}


		private void OnPlayCursorPositionChanged(PlayCursor sender, PlayCursorPosition oldPosition)
		{
			// If event called by different control (which uses another thread) call method with Invoke
			if (base.InvokeRequired)
			{
				this.BeginInvoke(new OnPlayCursorPositionChangedCallback(this.OnPlayCursorPositionChanged), new object[] {sender, oldPosition});
			}
			else
			{
				// Avoid endless seek-if-position-changed-loop if user has class with message redirection.
				if (!this._surpressSeek)
				{
					// UniviewControl specific: Set PreSeekChapter Property before seeking so that ChapterChanged message from
					// graphbuilder later can be associated with oldest position before seek and is handled correctly.
					WelveRel.SelraZo.Gui.Control.UniviewControl.Instance.PreSeekTime = (float) oldPosition.CurrentTimeInChapter.TotalSeconds;
					// The old position has no chapter right after a reset; the seek then names no
					// pre-seek chapter.
					WelveRel.SelraZo.Gui.Control.UniviewControl.Instance.PreSeekChapter = (oldPosition.CurrentChapter == null ? null : oldPosition.CurrentChapter.Id);
					this._controller.Seek(sender.CurrentChapter, sender.CurrentTimeInChapter);
				}

				// Invalidate overview control(s) related to oldPosition so that play cursor is removed where necessary
				if (this._chapterPanel != null)
				{
					this._chapterPanel.InvalidatePlayCursorRegion(oldPosition);
				}		
				this._timeLine.InvalidatePlayCursorRegion(sender.Position, oldPosition);

				// Redraw only play cursors at all chapters and within timeline
				this._timeLine.Update_safe();
				// Redraw of whole ChapterPanel or of chapter where position changed is not necessary, since "line" play cursor is not
				// displayed as long as user stays inside one chapter/MpegPanel.

				// Shift scroll position if new play cursor position is outside of displayed part of timeline
				int playCursorPixel = this._zoomTimeManager.TimeToPixel(sender.CurrentTimeInShow);
				// DisplayRectangle.X is zero or negative, so its negation is the first visible
				// content pixel.
				int minVisibleWidth = -this._scrollEventControl.DisplayRectangle.X;
				int maxVisibleWidth = minVisibleWidth + this._scrollEventControl.ClientRectangle.Width;
				// The scroll only moves once the cursor leaves the visible range; it then centres
				// the cursor instead of scrolling by the overshoot.
				if (playCursorPixel < minVisibleWidth || playCursorPixel > maxVisibleWidth)
				{
					int clientCenter	= this._scrollEventControl.ClientRectangle.Width / 2;
					int newScrollPos	= playCursorPixel - clientCenter;
					// The Y offset is negated to turn the getter's negative value back into the
					// positive form the setter expects, so the vertical scroll stays where it was.
					this._scrollEventControl.AutoScrollPosition = new Point(newScrollPos, -this._scrollEventControl.AutoScrollPosition.Y);
				}
			}
		}

		#endregion



		#region Private Methods

		/// <summary>
		/// Sets the overview to an empty show.
		/// </summary>
		public void ClearShow()
		{
			this.SetNewShow(null);
		}


		/// <summary>
		/// Sets the position the overview cursor is pointing to. All external objects needing information about
		/// current player position shall register themselves for UniviewControl SeekTo-messages or access the
		/// Uniview.Instance.PlayCursorCopy-object.
		/// </summary>
		/// <param name="curChapter"></param>
		/// <param name="localTime"></param>
		public void SetCurrentPosition (Chapter curChapter, TimeSpan localTime)
		{
			// If event called by different control (which uses another thread) call method with Invoke
			if (base.InvokeRequired)
			{
				this.BeginInvoke(new SetCurrentPositionCallback(this.SetCurrentPosition), new object[] {curChapter, localTime});
			}
			else
			{
				// The previous flag is restored in finally rather than set to false, so a nested
				// call made while seeking is suppressed keeps it suppressed.
				bool originalSurpressSeek = this._surpressSeek;
				try
				{
					this._surpressSeek = true;
					// Positions from the player are ignored while the media status is None.
					if (curChapter != null && this.UpdateCursorPositionAllowed())
					{
						this._playCursor.SetCurrentPosition(curChapter, localTime);
					}
					else
					{
						if (_log.IsDebugEnabled)
							_log.Debug(string.Format("Couldn't set cursor position: curChapter={0}; UpdateAllowed={1} (i.e. _mediaStatus != MediaStatus.None)", (curChapter == null ? "null" : curChapter.Id), this.UpdateCursorPositionAllowed()));
					}
				}
				finally
				{
					this._surpressSeek = originalSurpressSeek;
				}
			}
		}


		public void SetStatus(MediaStatus status)
		{
			if (_mediaStatus != status)
			{
				_mediaStatus = status;
			
				bool enabledAtStatus = (_mediaStatus == MediaStatus.None || _mediaStatus == MediaStatus.Stopped);
				// Tooltips and mouse-move handling are only enabled while nothing is playing, that
				// is in the None or Stopped status.
				this.SetTooltipManagerState(enabledAtStatus);

				this._timeLine.MouseMoveEventHandlingEnabled = enabledAtStatus;
				if (this._chapterPanel != null)
				{
					this._chapterPanel.MouseMoveEventHandlingEnabled = enabledAtStatus;
				}
			}
		}


		/// <summary>
		/// Positions the cursor at the start of a chapter.
		/// </summary>
		/// <param name="chapter"></param>
		public void SetPlaycursorToStart(Chapter chapter)
		{
			this._playCursor.SetCurrentPosition(chapter, System.TimeSpan.Zero);
		}


		/// <summary>
		/// Sets the new show to be displayed by the overview control.
		/// </summary>
		/// <param name="newShow"></param>
		private void SetNewShow(Show newShow)
		{
			// If event called by different control (which uses another thread) call method with Invoke
			if (base.InvokeRequired)
			{
				this.BeginInvoke(new SetNewShowCallback(this.SetNewShow), new object[] {newShow});
			}
			else
			{
				// Do not seek when resetting position
				bool originalSurpressSeek = this._surpressSeek;
				try
				{
					this._surpressSeek = true;
					// Controls.Clear only detaches the old chapter panel, it does not dispose it.
					this._scrollEventControl.Controls.Clear();

					// Reset play cursor
					this._playCursor.SetCurrentPosition((Chapter) null, System.TimeSpan.Zero);

					if (newShow == null)
					{
						this._timeLine.CurrentShow = null;
						this._zoomControl.Enabled = false;
					}
					else
					{
						// Time line (fixed at top), chapter panel (synchronized with scrolling, zooming of timeline)
						this._timeLine.CurrentShow = this._controller.CreateViewRepresentation();
						this.CreateChapterOverviewControl();
						this._scrollEventControl.Controls.Add(this._chapterPanel);

						// Initially focus and maximize timeline
						this._updateZoomAndScrollEnabled = false;
						this.InitializeZoomingLevel();
						this._updateZoomAndScrollEnabled = true;

						this._zoomControl.Enabled = true;
						this.Refresh();
					}
				}
				finally
				{
					this._surpressSeek = originalSurpressSeek;
				}
			}
		}


		/// <summary>
		/// Creates the lower part of the overview control filling the scrolled panel
		/// </summary>
		private void CreateChapterOverviewControl()
		{
			this._chapterPanel = new FramedMultiChapterPanel(this._controller.CreateViewRepresentation(), this._controller.MainController, this._zoomTimeManager, this._zoomControl);
			this._chapterPanel.Height					= this._scrollEventControl.Height;
			this._chapterPanel.Location					= new System.Drawing.Point(0, 0);
			this._chapterPanel.Anchor					= System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
			this._chapterPanel.PlayCursor				= this._playCursor;
			this._chapterPanel.InvalidateOnPlayCursorPositionChanged = false;
			this._chapterPanel.InvalidateOnZooming		= false;	// User has to redraw manually
			this._chapterPanel.MarginHorizontal			= this._timeLine.MarginLeft;
			this._chapterPanel.MouseEnter 				+= new EventHandler(OnChildMouseEnter);
			this._chapterPanel.MouseLeave 				+= new EventHandler(OnChildMouseLeave);
			this._chapterPanel.MouseMove 				+= new MouseEventHandler(OnChildMouseMove);
			this._chapterPanel.MouseDown 				+= new MouseEventHandler(OnChildMouseDown);
			this._chapterPanel.MouseUp 					+= new MouseEventHandler(OnChildMouseUp);
			this._chapterPanel.DoubleClick				+= new EventHandler(OnChapterPanelDoubleClick);
			this._chapterPanel.LocationChanged			+= new EventHandler(OnChapterPanelLocationChanged);
			this._chapterPanel.Resize					+= new EventHandler(OnChapterPanelResize);

			// Hide empty chapter panels
			if (this._chapterPanel.TotalDurationAbsolute == System.TimeSpan.Zero)
			{
				this._chapterPanel.Visible = false;
			}

			// Reconnect events to newly created objects
			this._zoomTimeManager.TimePerPixelChanged	-= new TimePerPixelChangedHandler(this.OnTimePerPixelChanged);
			this._zoomTimeManager.TimePerPixelChanged	+= new TimePerPixelChangedHandler(this.OnTimePerPixelChanged);
			this._playCursor.PositionChanged			-= new CursorPositionChangedDelegate(OnPlayCursorPositionChanged);
			this._playCursor.PositionChanged			+= new CursorPositionChangedDelegate(OnPlayCursorPositionChanged);
		}


		/// <summary>
		/// Disposes the overview component filling the scrolled panel.
		/// </summary>
		private void DisposeChapterPanel()
		{
			if (this._chapterPanel != null)
			{
				if (this._chapterPanel.ShowRepresentation != null)
					this._chapterPanel.ShowRepresentation.Dispose();
				this._chapterPanel.Dispose();
				this._chapterPanel = null;
			}
		}


		private bool UpdateCursorPositionAllowed()
		{
			return (this._mediaStatus != MediaStatus.None);
		}


		private bool UserMayMoveCursor(MouseEventType eventType)
		{
			switch (eventType)
			{
			case MouseEventType.MouseDown:
				return (this._mediaStatus != MediaStatus.None);
			case MouseEventType.MouseMove:
				// Dragging is also allowed when the status is None, unlike a press, which requires
				// a status other than None.
				return (this._mediaStatus == MediaStatus.Paused || this._mediaStatus == MediaStatus.None || this._mediaStatus == MediaStatus.Stopped);
			case MouseEventType.MouseUp:
				return (this._mediaStatus != MediaStatus.None);
			default:
				return (this._mediaStatus != MediaStatus.None);
			}
		}


		private void SetTooltipManagerState(bool activated)
		{
			ToolTipManager.Instance.Activated = activated;
		}

		
		/// <summary>
		/// Put information about current zoom level into user configuration. (E. g. for resource Bookmarking)
		/// </summary>
		private void UpdateUserConfigZooming()
		{
			// Necessary for InitialZoomAdjustments
			if (this._updateZoomAndScrollEnabled && this._controller.SynchronizedShow != null)
			{
				TimeSpan showDurationInPixel = this._zoomTimeManager.PixelToTime(this._scrollEventControl.ClientRectangle.Width);
				// Ratio of the visible time span to the whole show. Example: 800 px at 0.5 s/px is
				// 400 s; a 1600 s show gives 0.25, and a value of 1 means the whole show fits.
				double visibleShowFraction = showDurationInPixel.TotalMilliseconds / this._controller.SynchronizedShow.TotalDuration.TotalMilliseconds;
				this._controller.MainController.UserConfiguration.ZoomingPlayerControlEnd = visibleShowFraction;
			}
		}

		
		/// <summary>
		/// Determines a rough zoom level according to the control size (e. g. it might be maximized before), see: INITIAL_ZOOM_ADJUSTMENT_ENABLED flag.
		/// </summary>
		private void InitializeZoomingLevel()
		{
			// A zero client width (a minimized window) has nothing to fit into, so the zoom stays.
			if (this._controller.SynchronizedShow != null && this._scrollEventControl.ClientRectangle.Width > 0)
			{
				// Fit the whole show into the visible client width
				double showDurationInMs = this._controller.SynchronizedShow.TotalDuration.TotalMilliseconds;
				double scrollClientWidthInPixel = this._scrollEventControl.ClientRectangle.Width;
				// Example: a 600 s show in 800 px gives 750 ms per pixel.
				double timePerPixelInMs = showDurationInMs / scrollClientWidthInPixel;
				this._zoomTimeManager.TimePerPixel = TimeSpan.FromMilliseconds(timePerPixelInMs);
			}
		}


		#endregion

		#endregion

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Komponenten-Designer generierter Code
		
		/// <summary>
		/// Erforderliche Methode fï¿½r die Designerunterstï¿½tzung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor ge?ndert werden.
		/// </summary>
		private void InitializeComponent()
		{
			this._timeLine = new ShowTimeLine();
			this._panelTop = new System.Windows.Forms.Panel();
			this.panelTimeLine = new System.Windows.Forms.Panel();
			this._zoomControl = new ZoomControl();
			this._scrollEventControl = new ScrollEventControl();
			this._panelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// _panelTop
			// 
			this._panelTop.Controls.Add(this.panelTimeLine);
			this._panelTop.Controls.Add(this._zoomControl);
			this._panelTop.Dock = System.Windows.Forms.DockStyle.Top;
			this._panelTop.Location = new System.Drawing.Point(0, 0);
			this._panelTop.Name = "_panelTop";
			this._panelTop.Size = new System.Drawing.Size(900, 40);
			this._panelTop.TabIndex = 0;
			// 
			// panelTimeLine
			// 
			this.panelTimeLine.Controls.Add(this._timeLine);
			this.panelTimeLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTimeLine.Location = new System.Drawing.Point(0, 0);
			this.panelTimeLine.Name = "panelTimeLine";
			this.panelTimeLine.Size = new System.Drawing.Size(880, 40);
			this.panelTimeLine.TabIndex = 6;
			// 
			// _timeLine
			// 
			this._timeLine.BorderBottomVisible = true;
			this._timeLine.Dock = System.Windows.Forms.DockStyle.None;
			this._timeLine.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right |
				System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom;
			this._timeLine.DrawUserPosition = true;
			this._timeLine.Location = new System.Drawing.Point(0, 0);
			this._timeLine.MarginLeft = 0;
			this._timeLine.Name = "_timeLine";
			this._timeLine.Size = new System.Drawing.Size(880, 40);
			this._timeLine.TabIndex = 2;
			this._timeLine.ZoomTimeManager = null;
			// 
			// _scrollEventControl
			// 
			this._scrollEventControl.AutoScroll = true;
			this._scrollEventControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._scrollEventControl.Location = new System.Drawing.Point(0, 40);
			this._scrollEventControl.Name = "_scrollEventControl";
			this._scrollEventControl.Size = new System.Drawing.Size(900, 160);
			this._scrollEventControl.TabIndex = 1;
			this._scrollEventControl.Resize += new System.EventHandler(this.OnScrollControlResize);
			this._scrollEventControl.ScrollHorizontal += new ScrollEventHandler(this.OnScrollControlScroll);
			this._scrollEventControl.ScrollVertical += new ScrollEventHandler(this.OnScrollControlScroll);
			// 
			// _zoomControl
			// 
			this._zoomControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this._zoomControl.BorderBottom = true;
			this._zoomControl.BorderLeft = true;
			this._zoomControl.BorderRight = false;
			this._zoomControl.BorderTop = false;
			this._zoomControl.Dock = System.Windows.Forms.DockStyle.Right;
			this._zoomControl.Location = new System.Drawing.Point(880, 0);
			this._zoomControl.Name = "_zoomControl";
			this._zoomControl.Size = new System.Drawing.Size(20, 40);
			this._zoomControl.TabIndex = 4;
			this._zoomControl.ZoomTimeManager = null;
			this._zoomControl.Enabled = false;
			// 
			// ShowOverviewControl
			// 
			this.Controls.Add(this._scrollEventControl);
			this.Controls.Add(this._panelTop);
			this.Name = "ShowOverviewControl";
			this.Size = new System.Drawing.Size(900, 200);
			this._panelTop.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
