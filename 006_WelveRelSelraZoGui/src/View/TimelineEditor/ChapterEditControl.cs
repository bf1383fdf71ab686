namespace WelveRel.SelraZo.Gui.View.TimelineEditor {

	#region Using-Directives
	using System;
	using System.Collections;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using WelveRel.SelraZo.Gui.Control.TimelineEditor;
	using WelveRel.SelraZo.Gui.Model;
	using WelveRel.SelraZo.Gui.View.Drawing;
	using WelveRel.SelraZo.Gui.View.ModelRepresentation;
	#endregion

	/// <summary>
	/// Control for editing a chapter, consisting of a zoomable time line and a scrollable chapter panel.
	/// </summary>
	public class ChapterEditControl : System.Windows.Forms.UserControl {
		#region Events
		/// <summary>
		/// Called when the user changes the position
		/// </summary>
		public event UserTimePositionChangedHandler UserTimePositionChanged;

		/// <summary>
		/// Diese Events gibt der ChapterEditControl weiter, die von ChapterPanel kommen,
		/// da der ChapterEditControl auch am BookmarkPanel (bzw ChapterTimeLine) registriert ist und somit
		/// in Bestimmten Fallen DragOperations anfangen, die der Vorpanel nicht ganz mitbekommt.
		/// </summary>
		public event EventHandler TimeDragOperationBegins;

		/// <summary>
		/// Diese Events gibt der ChapterEditControl weiter, die von ChapterPanel kommen,
		/// da der ChapterEditControl auch am BookmarkPanel (bzw ChapterTimeLine) registriert ist und somit
		/// in Bestimmten Fallen DragOperations anfangen, die der Vorpanel nicht ganz mitbekommt.
		/// </summary>
		public event EventHandler TimeDragOperationEnds;

		/// <summary>
		/// Diese Events gibt der ChapterEditControl weiter, die von ChapterPanel kommen,
		/// da der ChapterEditControl auch am BookmarkPanel (bzw ChapterTimeLine) registriert ist und somit
		/// in Bestimmten Fallen DragOperations anfangen, die der Vorpanel nicht ganz mitbekommt.
		/// </summary>
		public event EventHandler MediaObjectDragOperationBegins;

		/// <summary>
		/// Diese Events gibt der ChapterEditControl weiter, die von ChapterPanel kommen,
		/// da der ChapterEditControl auch am BookmarkPanel (bzw ChapterTimeLine) registriert ist und somit
		/// in Bestimmten Fallen DragOperations anfangen, die der Vorpanel nicht ganz mitbekommt.
		/// </summary>
		public event EventHandler MediaObjectDragOperationEnds;

		/// <summary>
		/// Diese Events gibt der ChapterEditControl weiter, die von ChapterPanel kommen,
		/// da der ChapterEditControl auch am BookmarkPanel (bzw ChapterTimeLine) registriert ist und somit
		/// in Bestimmten Fallen DragOperations anfangen, die der Vorpanel nicht ganz mitbekommt.
		/// </summary>
		public event EventHandler BookmarkDragOperationBegins;

		/// <summary>
		/// Diese Events gibt der ChapterEditControl weiter, die von ChapterPanel kommen,
		/// da der ChapterEditControl auch am BookmarkPanel (bzw ChapterTimeLine) registriert ist und somit
		/// in Bestimmten Fallen DragOperations anfangen, die der Vorpanel nicht ganz mitbekommt.
		/// </summary>
		public event EventHandler BookmarkDragOperationEnds;

		/// <summary>
		/// Diese Events gibt der ChapterEditControl weiter, die von ChapterPanel kommen,
		/// da der ChapterEditControl auch am BookmarkPanel (bzw ChapterTimeLine) registriert ist und somit
		/// in Bestimmten Fallen DragOperations anfangen, die der Vorpanel nicht ganz mitbekommt.
		/// </summary>
		public event EventHandler MediaObjectDragDropCreationOperationBegins;

		/// <summary>
		/// Diese Events gibt der ChapterEditControl weiter, die von ChapterPanel kommen,
		/// da der ChapterEditControl auch am BookmarkPanel (bzw ChapterTimeLine) registriert ist und somit
		/// in Bestimmten Fallen DragOperations anfangen, die der Vorpanel nicht ganz mitbekommt.
		/// </summary>
		public event EventHandler MediaObjectDragDropCreationOperationEnds;
		#endregion

		private ScrollEventControl _scrollEventControl;
		private EditableChapterPanel _chapterPanel;
		private System.Windows.Forms.Panel _panelTop;
		private ZoomControl _zoomControl;
		private System.Windows.Forms.Panel panelTimeLine;
		private ChapterTimeLine _timeLine;

		private ZoomTimeManager _zoomTimeManager = new ZoomTimeManager();
		private WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation _chapter;
		private WelveRel.SelraZo.Gui.Control.TimelineEditor.EditorController _editorController;
		/// <summary>
		/// Whether the user zooming settings should be written to/read from the user configuration
		/// </summary>
		private bool _writeZoomingToUserConfiguration = false;

		public ChapterEditControl(WelveRel.SelraZo.Gui.View.ModelRepresentation.ChapterRepresentation chapter,
			WelveRel.SelraZo.Gui.Control.TimelineEditor.EditorController editorController) {
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this._chapter = chapter;
			this._editorController = editorController;			
			
			// zooming level
			TimeSpan timePerPixel = editorController.MainController.UserConfiguration.ZoomingTimePerPixelEditorControl;
			// 32000 pixels is treated as the maximum panel width; if the stored zoom makes the
			// chapter wider than that, the default zoom level is used instead.
			TimeSpan showTotalTime = _zoomTimeManager.PixelToTime(32000, timePerPixel);
			if (showTotalTime < chapter.RepresentedChapter.Duration) {
				// the chapter would be wider than 32000 pixels (max width)
				timePerPixel =
					ZoomTimeManager.DEFAULT_ZOOMING_LEVEL;
			}
			// The zoom level is set before the time line and chapter panel receive the manager, so
			// they are built at the final scale.
			_zoomTimeManager.TimePerPixel = timePerPixel;
			
			// EditorController and ZoomTimeManager are assigned before Chapter, as the designer
			// leaves them null.
			_timeLine.EditorController = editorController;
			_timeLine.ZoomTimeManager = _zoomTimeManager;
			_timeLine.ZoomControl = _zoomControl;
			_timeLine.Chapter = chapter;

			_chapterPanel = new EditableChapterPanel(chapter, editorController, _zoomTimeManager, _zoomControl);
			_chapterPanel.Location = new Point(0, 0);
			_scrollEventControl.Controls.Add(_chapterPanel);

			// The time line's left margin copies the chapter panel's, so ruler times line up with
			// panel content; this needs the panel to exist first.
			_timeLine.MarginLeft = _chapterPanel.MarginHorizontal;
			_zoomControl.ZoomTimeManager = _zoomTimeManager;	
			
			// set up play cursor line and object
			PlayCursor playCursor = new PlayCursor(chapter.RepresentedChapter, TimeSpan.Zero);
			_timeLine.PlayCursor = playCursor;
			_chapterPanel.PlayCursor = playCursor;
			
			// set up event handlers
			editorController.ShowObjectSelected += new EditorControllerBase.ShowObjectSelectionDelegate(OnShowObjectSelected);
			// Selection and deselection use the same handler, since it only reads the controller's
			// current first selection.
			editorController.ShowObjectDeselected += new EditorControllerBase.ShowObjectSelectionDelegate(OnShowObjectSelected);
			// Calling the handler once at construction sets the initial zoom-persistence flag from
			// the selection already present.
			OnShowObjectSelected(editorController, editorController.SelectedShowObjects, new ArrayList(), null);
			_zoomTimeManager.TimePerPixelChanged += new TimePerPixelChangedHandler(OnTimePerPixelChanged);
			_zoomTimeManager.UserTimePositionChanged += new UserTimePositionChangedHandler(OnUserTimePositionChanged);
			_timeLine.MouseEnter += new EventHandler(OnChildControlMouseEnter);
			_timeLine.MouseLeave += new EventHandler(OnChildControlMouseLeave);
			_chapterPanel.MouseEnter += new EventHandler(OnChildControlMouseEnter);
			_chapterPanel.MouseLeave += new EventHandler(OnChildControlMouseLeave);
			_timeLine.LocationChanged += new EventHandler(OnTimeLineLocationChanged);
			_chapterPanel.LocationChanged += new EventHandler(OnChapterPanelLocationChanged);

			// event registration to receive all drag'n'drop operations from the chapter panel
			_timeLine.BookmarkDragOperationBegins += new EventHandler(OnBookmarkDragOperationBegins);
			_timeLine.BookmarkDragOperationEnds += new EventHandler(OnBookmarkDragOperationEnds);
			_chapterPanel.TimeDragOperationBegins += new EventHandler(OnTimeDragOperationBegins);
			_chapterPanel.TimeDragOperationEnds += new EventHandler(OnTimeDragOperationEnds);
			_chapterPanel.MediaObjectDragOperationBegins += new EventHandler(OnMediaObjectDragOperationBegins);
			_chapterPanel.MediaObjectDragOperationEnds += new EventHandler(OnMediaObjectDragOperationEnds);
			_chapterPanel.MediaObjectDragDropCreationOperationBegins += new EventHandler(OnMediaObjectDragDropCreationOperationBegins);
			_chapterPanel.MediaObjectDragDropCreationOperationEnds += new EventHandler(OnMediaObjectDragDropCreationOperationEnds);
		}

		#region Public Properties
		public WelveRel.SelraZo.Gui.Model.Chapter Chapter {
			get {
				if (_chapterPanel.Chapter == null) {
					return null;
				} else {
					return _chapterPanel.Chapter;
				}
			}
		}
		public ZoomTimeManager ZoomTimeManager {
			get { return _zoomTimeManager; }
		}
		public EditableChapterPanel ChapterPanel {
			get { return _chapterPanel; }
		}
		#endregion

		private void OnScrollControlScroll(object sender, ScrollEventArgs e) {
			ToolTipManager.Instance.HideTooltip();
		}

		private void OnChildControlMouseEnter(object sender, EventArgs e) {
			_timeLine.DrawUserPosition = true;
		}

		private void OnChildControlMouseLeave(object sender, EventArgs e) {
			_timeLine.DrawUserPosition = false;
			// Leaving either child marks the user time position as invalid, so no stale position
			// stays drawn or reported.
			_zoomTimeManager.UserTimePosition = ZoomTimeManager.INVALID_USER_TIME_POSITION;
		}

		private void OnTimeLineLocationChanged(object sender, EventArgs e) {
			// When the time line is scrolled left (negative Left), its width grows by that offset
			// so it still fills the top panel; e.g. Left=-300 with a 880 px panel gives a width of
			// 1180.
			_timeLine.Width = _panelTop.Width + Math.Abs(Math.Min(0, _timeLine.Left));
		}

		private void OnChapterPanelLocationChanged(object sender, EventArgs e) {
			// The ruler follows the chapter panel's horizontal scroll so both stay aligned.
			_timeLine.Left = _chapterPanel.Left;
		}
		
		protected override void OnSystemColorsChanged(EventArgs e) {
			// system colors changed -> recreate shared background
			DrawingUtils.OnSystemColorsChanged();
			base.OnSystemColorsChanged(e);
		}

		/// <summary>
		/// Zooming keeps the same pixel column centred: the time shift of that column between old
		/// and new scale is turned into a pixel correction of the scroll position.
		/// </summary>
		private void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValueTimePerPixel) {
			ToolTipManager.Instance.HideTooltip();

			// get pixel position of the center of the visible region
			int pixelCenter = _chapterPanel.VisibleCenterPixel.X;

			// get related time positions (based on new and old zooming level)
			TimeSpan timeCenterOld = _zoomTimeManager.PixelToTime(pixelCenter, oldValueTimePerPixel);
			// PixelToTime without a second argument uses the new TimePerPixel already set on the
			// manager.
			TimeSpan timeCenterNew = _zoomTimeManager.PixelToTime(pixelCenter);

			// calculate new scrolling position
			int newScrollingPos = _zoomTimeManager.TimeToPixel(timeCenterNew.Subtract(timeCenterOld));
			Point ptScrolling = this._scrollEventControl.AutoScrollPosition;
			// AutoScrollPosition is read back negative but must be written positive, hence the
			// sign flip before reassigning.
			ptScrolling.X *= -1;
			ptScrolling.Y *= -1;
			ptScrolling.X -= newScrollingPos;

			this._scrollEventControl.AutoScrollPosition = ptScrolling;

			// The zoom level is persisted only while this editor's chapter is the first selected
			// chapter.
			if (_writeZoomingToUserConfiguration) {
				_editorController.MainController.UserConfiguration.ZoomingTimePerPixelEditorControl = sender.TimePerPixel;
			}
		}
		
		private void OnShowObjectSelected(EditorControllerBase sender, IList selectedObjects,
			IList prevSelectedObjects, ShowObjectBase changedObject) {
			if (sender.FirstSelectedShowObject is WelveRel.SelraZo.Gui.Model.Chapter) {
				// Non-chapter selections leave the flag untouched, so selecting another kind of
				// object keeps persistence as it was.
				_writeZoomingToUserConfiguration = sender.FirstSelectedShowObject == _chapter.RepresentedChapter;
			} // else: take old value
		}

		// called when the position needs to be updated
		private void OnUserTimePositionChanged(object sender, TimeSpan newTimePosition, TimeSpan oldTimePosition) {
			if (UserTimePositionChanged != null) {
				// Time position changes are re-raised with this control as sender rather than the
				// zoom manager.
				UserTimePositionChanged(this, newTimePosition, oldTimePosition);
			}
		}
		
		// called when Bookmark drag operation starts
		private void OnBookmarkDragOperationBegins(object sender, EventArgs e) {
			// Drag begin and end events from the time line and panel are passed on with the
			// original sender.
			if (BookmarkDragOperationBegins != null) {
				BookmarkDragOperationBegins(sender, e);
			}
		}

		// called when Bookmark drag operation is finished
		private void OnBookmarkDragOperationEnds(object sender, EventArgs e) {
			if (BookmarkDragOperationEnds != null) {
				BookmarkDragOperationEnds(sender, e);
			}
		}

		// called when Time drag operation starts
		private void OnTimeDragOperationBegins(object sender, EventArgs e) {
			if (TimeDragOperationBegins != null) {
				// fire event
				TimeDragOperationBegins(sender, e);
			}
		}

		// called when Time drag operation is finished
		private void OnTimeDragOperationEnds(object sender, EventArgs e) {
			if (TimeDragOperationEnds != null) {
				// fire event
				TimeDragOperationEnds(sender, e);
			}
		}

		// called when MediaObject drag operation starts
		private void OnMediaObjectDragOperationBegins(object sender, EventArgs e) {
			if (MediaObjectDragOperationBegins != null) {
				// fire event
				MediaObjectDragOperationBegins(sender, e);
			}
		}

		// called when MediaObject drag operation is finished
		private void OnMediaObjectDragOperationEnds(object sender, EventArgs e) {
			if (MediaObjectDragOperationEnds != null) {
				// fire event
				MediaObjectDragOperationEnds(sender, e);
			}
		}

		/// <summary>
		/// called when MediaObject drag and drop creation operation starts
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnMediaObjectDragDropCreationOperationBegins(object sender, EventArgs e) {
			if (MediaObjectDragDropCreationOperationBegins != null) {
				// fire event
				MediaObjectDragDropCreationOperationBegins(sender, e);
			}
		}

		/// <summary>
		/// called when MediaObject drag and drop creation operation is finished
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnMediaObjectDragDropCreationOperationEnds(object sender, EventArgs e) {
			if (MediaObjectDragDropCreationOperationEnds != null) {
				// fire event
				MediaObjectDragDropCreationOperationEnds(sender, e);
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				// The child panels are nulled after disposal so later calls in this method see
				// them as released.
				if (_chapterPanel != null) {
					_chapterPanel.Dispose();
					_chapterPanel = null;
				}
				if (_timeLine != null) {
					_timeLine.Dispose();
					_timeLine = null;
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this._panelTop = new System.Windows.Forms.Panel();
			this.panelTimeLine = new System.Windows.Forms.Panel();
			this._timeLine = new WelveRel.SelraZo.Gui.View.TimelineEditor.ChapterTimeLine();
			this._zoomControl = new WelveRel.SelraZo.Gui.View.ZoomControl();
			this._scrollEventControl = new WelveRel.SelraZo.Gui.View.ScrollEventControl();
			this._panelTop.SuspendLayout();
			this.panelTimeLine.SuspendLayout();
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
			this._timeLine.AllowDrop = true;
			this._timeLine.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this._timeLine.BorderBottomVisible = true;
			this._timeLine.Chapter = null;
			this._timeLine.Controller = null;
			this._timeLine.CurrentShow = null;
			this._timeLine.DrawUserPosition = true;
			this._timeLine.EditorController = null;
			this._timeLine.InvalidateOnPlayCursorPositionChanged = true;
			this._timeLine.InvalidateOnZooming = true;
			this._timeLine.Location = new System.Drawing.Point(0, 0);
			this._timeLine.MarginLeft = 0;
			this._timeLine.MouseMoveEventHandlingEnabled = true;
			this._timeLine.Name = "_timeLine";
			this._timeLine.Size = new System.Drawing.Size(880, 40);
			this._timeLine.StretchOnZooming = false;
			this._timeLine.TabIndex = 2;
			this._timeLine.TooltipManagerActivated = true;
			this._timeLine.UpdatePlayCursor = true;
			this._timeLine.ZoomTimeManager = null;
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
			this._zoomControl.TabStop = false;
			this._zoomControl.ZoomTimeManager = null;
			// 
			// _scrollEventControl
			// 
			this._scrollEventControl.AutoScroll = true;
			this._scrollEventControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this._scrollEventControl.Location = new System.Drawing.Point(0, 40);
			this._scrollEventControl.Name = "_scrollEventControl";
			this._scrollEventControl.Size = new System.Drawing.Size(900, 160);
			this._scrollEventControl.TabIndex = 1;
			this._scrollEventControl.TabStop = false;
			this._scrollEventControl.ScrollVertical += new System.Windows.Forms.ScrollEventHandler(this.OnScrollControlScroll);
			this._scrollEventControl.ScrollHorizontal += new System.Windows.Forms.ScrollEventHandler(this.OnScrollControlScroll);
			// 
			// ChapterEditControl
			// 
			this.Controls.Add(this._scrollEventControl);
			this.Controls.Add(this._panelTop);
			this.Name = "ChapterEditControl";
			this.Size = new System.Drawing.Size(900, 200);
			this._panelTop.ResumeLayout(false);
			this.panelTimeLine.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
