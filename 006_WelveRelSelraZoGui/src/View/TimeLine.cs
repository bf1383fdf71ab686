/*
 * Draws a horizontal time ruler from time zero: small and big tick marks, text time marks, and a
 * vertical line at the user time position, all placed through the ZoomTimeManager's time/pixel
 * conversions. The ruler is painted into an off-screen buffer by PaintAll via UpdateDoubleBuffer.
 * OnPaint only copies that buffer to the screen, stretching it while a zoom is running if
 * StretchOnZooming is set. When the time per pixel changes, a zoom step is picked from
 * ZOOMING_STEPS_BIG_DASH whose labels fit between marks, and the dash and label intervals are
 * derived from it. Mouse moves set the manager's user time position, which returns through an
 * event that repaints narrow strips.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View
{
	public class TimeLine : ActivationEventControl
	{
		#region Members statiques
		protected const int MIN_PIXELS_SMALL_DASH_SPACE = 10;
		protected const int MAX_PIXELS_SMALL_DASH_SPACE = 20;
		/// <summary>
		/// The small dash interval is the chosen big step divided by this count, so a 1 minute step
		/// gives small dashes every 6 seconds, which matches the initial _intervalSmallDash.
		/// </summary>
		protected const int NUM_SMALL_DASHES_PER_BIG_DASH = 10;
		protected const int LENGTH_SMALL_DASH = 5;
		protected const int LENGTH_BIG_DASH = 15;
		protected const int HEIGHT_BOOKMARK_KNOB = 20;
		protected const int WIDTH_BOOKMARK = 8;

		/// <summary>
		/// Each index names the position of one entry in ZOOMING_STEPS_BIG_DASH and must stay
		/// aligned with that array.
		/// </summary>
		protected const int ZOOMING_STEP_INDEX_100_MS = 0;
		protected const int ZOOMING_STEP_INDEX_200_MS = 1;
		protected const int ZOOMING_STEP_INDEX_250_MS = 2;
		protected const int ZOOMING_STEP_INDEX_300_MS = 3;
		protected const int ZOOMING_STEP_INDEX_500_MS = 4;
		protected const int ZOOMING_STEP_INDEX_750_MS = 5;
		protected const int ZOOMING_STEP_INDEX_1_SEC = 6;
		protected const int ZOOMING_STEP_INDEX_2_SEC = 7;
		protected const int ZOOMING_STEP_INDEX_5_SEC = 8;
		protected const int ZOOMING_STEP_INDEX_10_SEC = 9;
		protected const int ZOOMING_STEP_INDEX_15_SEC = 10;
		protected const int ZOOMING_STEP_INDEX_30_SEC = 11;
		protected const int ZOOMING_STEP_INDEX_1_MIN = 12;
		protected const int ZOOMING_STEP_INDEX_2_MIN = 13;
		protected const int ZOOMING_STEP_INDEX_5_MIN = 14;
		protected const int ZOOMING_STEP_INDEX_10_MIN = 15;
		protected const int ZOOMING_STEP_INDEX_15_MIN = 16;
		protected const int ZOOMING_STEP_INDEX_30_MIN = 17;
		protected const int ZOOMING_STEP_INDEX_1_HR = 18;
		protected const int ZOOMING_STEP_INDEX_2_HR = 19;
		protected const int ZOOMING_STEP_INDEX_5_HR = 20;
		protected const int ZOOMING_STEP_INDEX_10_H = 21;

		/// <summary>
		/// Only the Y offset survives when labels are drawn, because PaintAll overwrites X with
		/// each mark's pixel position.
		/// </summary>
		protected static readonly Point OFFSET_TIMEMARK       = new Point(2, +9);
		#endregion

		#region Members
		/// <summary>
		/// Must stay ascending and distinct. SetBestFittingZoomingStep walks upward toward coarser
		/// steps, OnTimePerPixelChanged walks downward toward finer ones, and every value is also a
		/// key in _zoomingStepArrayIndexMap.
		/// </summary>
		protected static readonly TimeSpan[] ZOOMING_STEPS_BIG_DASH = new TimeSpan[]
			{
				TimeSpan.FromMilliseconds(100),
				TimeSpan.FromMilliseconds(200),
				TimeSpan.FromMilliseconds(250),
				TimeSpan.FromMilliseconds(300),
				TimeSpan.FromMilliseconds(500),
				TimeSpan.FromMilliseconds(750),
				TimeSpan.FromMilliseconds(ZoomTimeManager.MS_PER_SECOND),
				TimeSpan.FromMilliseconds(2000),
				TimeSpan.FromMilliseconds(5000),
				TimeSpan.FromMilliseconds(10000),
				TimeSpan.FromMilliseconds(15000),
				TimeSpan.FromMilliseconds(30000),
				TimeSpan.FromMilliseconds(ZoomTimeManager.MS_PER_MINUTE),
				TimeSpan.FromMilliseconds(120000),
				TimeSpan.FromMilliseconds(300000),
				TimeSpan.FromMilliseconds(600000),
				TimeSpan.FromMilliseconds(900000),
				TimeSpan.FromMilliseconds(1800000),
				TimeSpan.FromMilliseconds(ZoomTimeManager.MS_PER_HOUR),
				TimeSpan.FromMilliseconds(ZoomTimeManager.MS_PER_HOUR * 2),
				TimeSpan.FromMilliseconds(ZoomTimeManager.MS_PER_HOUR * 5),
				TimeSpan.FromMilliseconds(ZoomTimeManager.MS_PER_HOUR * 10)			
			};
		/// <summary>
		/// Steps up to and including 750 ms show milliseconds in their labels, while 1 second and
		/// coarser steps do not.
		/// </summary>
		protected readonly TimeSpan MAX_TIME_NO_MILLIS_PAINTED = ZOOMING_STEPS_BIG_DASH[ZOOMING_STEP_INDEX_750_MS];

		protected ZoomTimeManager _zoomTimeManager;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Maps each step value back to its array index. TimeSpan compares by value, so any
		/// _currentZoomingStep equal to an array entry, including the 1 minute default, finds its
		/// index. Unboxing a lookup for a value outside the array would throw.
		/// </summary>
		protected Hashtable _zoomingStepArrayIndexMap = new Hashtable(ZOOMING_STEPS_BIG_DASH.Length);
		protected TimeSpan _currentZoomingStep = TimeSpan.FromMilliseconds (ZoomTimeManager.MS_PER_MINUTE);
		protected bool _displayMillis = false;

		/// <summary>
		/// Pixels reserved at the left; time zero is drawn at this x coordinate.
		/// </summary>
		protected int _marginLeft = 0;

		protected bool _borderBottomVisible = true;
		protected TimeSpan _intervalBigDash = TimeSpan.FromMilliseconds (ZoomTimeManager.MS_PER_MINUTE);
		protected TimeSpan _intervalSmallDash = TimeSpan.FromMilliseconds (6000);
		protected TimeSpan _intervalTimeMark = TimeSpan.FromMilliseconds (ZoomTimeManager.MS_PER_MINUTE);
		protected Point _mouseMovePosition;
		protected bool _mouseInside = false;
		protected bool _drawUserPosition = true;
		private bool _mouseMoveEventHandlingEnabled = true;

		/// <summary>
		/// Off-screen image holding the painted ruler; OnPaint copies it instead of redrawing every
		/// mark.
		/// </summary>
		protected DoubleBufferedGraphics _doubleBuffer = new DoubleBufferedGraphics();
		private bool _updateDoubleBufferEnabled = true;

		protected bool _zoomStarted = false;
		/// <summary>
		/// Time per pixel captured when a zoom starts; OnPaint divides the current value by it to
		/// get the stretch ratio.
		/// </summary>
		private TimeSpan _zoomStartTimePerPixel;
		private bool _stretchOnZooming = false;
		protected bool _invalidateOnZooming = true;
		#endregion

		#region Ctors
		public TimeLine()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			this.SetStyle( ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer | ControlStyles.UserPaint, true );
			UpdateStyles();

			// Fills the step-to-index map that OnTimePerPixelChanged uses to find where its search
			// starts.
			for(int i = 0; i < ZOOMING_STEPS_BIG_DASH.Length; i++)
			{
				_zoomingStepArrayIndexMap.Add(ZOOMING_STEPS_BIG_DASH[i], i);
			}
		}

		/// <summary>
		/// Chains to this() so the styles and index map exist before the setters subscribe to
		/// events that rely on them.
		/// </summary>
		public TimeLine(ZoomTimeManager zoomTimeManager, ZoomControl zoomControl): this()
		{
			this.ZoomTimeManager = zoomTimeManager;
			this.ZoomControl = zoomControl;
		}
		#endregion

		#region Properties
		public Point LastMouseMovePosition
		{
			get { return _mouseMovePosition; }
		}

		public int MarginLeft
		{
			get { return _marginLeft; }
			set
			{
				if(_marginLeft!= value)
				{
					_marginLeft = value;
					UpdateDoubleBuffer();
					Invalidate();
				}
			}
		}

		public bool BorderBottomVisible
		{
			get { return _borderBottomVisible; }
			set
			{
				if(_borderBottomVisible != value)
				{
					_borderBottomVisible = value;
					UpdateDoubleBuffer();
					Invalidate();
				}
			}
		}

		public ZoomTimeManager ZoomTimeManager
		{
			get { return _zoomTimeManager; }
			set
			{
				// Handlers move from the old manager to the new one, so only the current manager
				// drives this control. The step search then restarts from the finest step, index
				// 0.
				if(_zoomTimeManager != value)
				{
					// Unregister old event handler
					if(_zoomTimeManager != null)
					{
						_zoomTimeManager.TimePerPixelChanged-= new TimePerPixelChangedHandler(OnTimePerPixelChanged);
						_zoomTimeManager.UserTimePositionChanged-= new UserTimePositionChangedHandler(OnUserTimePositionChanged);
					}

					_zoomTimeManager = value;

					// Register new event handler
					if(_zoomTimeManager != null)
					{
						_zoomTimeManager.TimePerPixelChanged+= new TimePerPixelChangedHandler(OnTimePerPixelChanged);
						_zoomTimeManager.UserTimePositionChanged+= new UserTimePositionChangedHandler(OnUserTimePositionChanged);
					} 

					SetBestFittingZoomingStep(0);
					UpdateDoubleBuffer();
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Write-only; each non-null value gets zoom start and stop handlers, and null is ignored.
		/// </summary>
		public ZoomControl ZoomControl
		{
			set
			{
				if(value != null)
				{
					value.ZoomStarts+= new EventHandler(OnZoomStarts);
					value.ZoomStopped+= new EventHandler(OnZoomStopped);
				}
			}
		}

		public TimeSpan MaxVisibleTime
		{
			// The time at the right edge, e.g. width 500 and margin 50 converts pixel 450.
			get	{ return _zoomTimeManager.PixelToTime(ClientSize.Width - _marginLeft); }
		}

		public bool DrawUserPosition
		{
			set
			{
				if(_drawUserPosition != value)
				{
					_drawUserPosition = value;
					Invalidate();
				}
			}
			get { return _drawUserPosition; }
		}

		public bool MouseMoveEventHandlingEnabled
		{
			get	{ return _mouseMoveEventHandlingEnabled;	}
			set
			{
				if(_mouseMoveEventHandlingEnabled != value)
				{
					_mouseMoveEventHandlingEnabled = value;
				}
			}
		}

		protected bool UpdateDoubleBufferEnabled
		{
			get { return _updateDoubleBufferEnabled; }
			set { _updateDoubleBufferEnabled = value; }
		}

		public bool StretchOnZooming
		{
			get { return _stretchOnZooming; }
			set
			{
				if(_stretchOnZooming != value)
				{
					_stretchOnZooming = value;
				}
			}
		}

		public bool InvalidateOnZooming
		{
			get { return _invalidateOnZooming; }
			set
			{
				if(_invalidateOnZooming != value)
				{
					_invalidateOnZooming = value;
				}
			}
		}

		#endregion

		#region Methods
		public TimeSpan GetUserTimePosition(int xCoord)
		{
			// Positions left of the margin or past the control width yield the invalid marker.
			// Otherwise the margin is subtracted first, e.g. x 150 with margin 50 converts pixel
			// 100.
			if(xCoord < MarginLeft || xCoord > Width)
			{
				return ZoomTimeManager.INVALID_USER_TIME_POSITION;
			}
			int timePointerPos = xCoord - MarginLeft;
			return _zoomTimeManager.PixelToTime(timePointerPos); 
		}
		#endregion

		#region Paint event handlers
		protected override void OnPaint(PaintEventArgs e)
		{
			if(_zoomTimeManager==null)
			{
				base.OnPaint(e);
				return;
			}

			Graphics g = e.Graphics;
			g.SetClip(e.ClipRectangle);
			g.Clear(BackColor);

			// Create the double buffer.
			if(!_doubleBuffer.CanDoubleBuffer && !CreateDoubleBuffer())
			{
				base.OnPaint(e);
				return;
			}

			if(_zoomStarted && _stretchOnZooming)
			{
				// Ratio of the current to the starting time per pixel. With ratio 2, a clip
				// rectangle at left 100 and width 200 is drawn from the buffer into x 200 with
				// width 400, scaling the unchanged buffer instead of repainting it.
				double zoomRatio = (double) _zoomTimeManager.TimePerPixel.Ticks / (double) _zoomStartTimePerPixel.Ticks;

				int d = (int) System.Math.Round (e.ClipRectangle.Width * zoomRatio);
				int x = (int) System.Math.Round (e.ClipRectangle.Left * zoomRatio);
				Rectangle destRect = new Rectangle(x, e.ClipRectangle.Top,
					d, e.ClipRectangle.Height);
				Rectangle srcRect = e.ClipRectangle;
				_doubleBuffer.Render(g, destRect, srcRect);
			}
			else
			{
				_doubleBuffer.Render(g);
			}

			// Draw the current mouse position.
			if(_drawUserPosition)
			{				
				// The user line is drawn with the margin added as a translation, so TimeToPixel
				// results line up with the buffered marks. The saved transform is restored
				// afterwards.
				Matrix saveMatrix = g.Transform;
				Matrix transMatrix = new Matrix ();
				transMatrix.Translate (saveMatrix.OffsetX + _marginLeft, saveMatrix.OffsetY);
				g.Transform = transMatrix;
				int x1 = _zoomTimeManager.TimeToPixel(_zoomTimeManager.UserTimePosition);
				g.DrawLine (SystemPens.ControlText, x1, 0, x1, Size.Height);
				g.Transform = saveMatrix;
			}			

			base.OnPaint(e);
		}

		protected override void OnResize(EventArgs e)
		{
			// Disposing the buffer forces OnPaint to rebuild it at the new size. During a
			// stretching zoom the old buffer is kept so it can still be scaled.
			if(!_zoomStarted || !_stretchOnZooming)
			{
				_doubleBuffer.Dispose();
			}
			Invalidate();

			base.OnResize(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			_mouseInside = true;
		
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			_mouseInside = false;
			
			base.OnMouseLeave (e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			// The position is kept for picking, tooltips and drags of the derived timelines, and
			// the time under the mouse becomes the user time position.
			_mouseMovePosition = new Point(e.X, e.Y);
			// Skipped when disabled or when no manager is set; the position above is still
			// recorded.
			if(_mouseMoveEventHandlingEnabled && _zoomTimeManager != null)
			{
				_zoomTimeManager.UserTimePosition = GetUserTimePosition(e.X);
			}

			base.OnMouseMove(e);
		}

		#endregion

		#region Event Handling
		protected virtual void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValue)
		{
			// Ignores events from any manager other than the current one.
			if(_zoomTimeManager != sender)
			{
				return;
			}

			// A larger time per pixel means zooming out, so labels crowd together and the search
			// moves up from the current index to coarser steps until one fits.
			if(_zoomTimeManager.TimePerPixel > oldValue)
			{
				// Schnellerer Zoom :
				int currentZoomingStepIndex = (int) _zoomingStepArrayIndexMap[_currentZoomingStep];
				SetBestFittingZoomingStep(currentZoomingStepIndex);
			}
			else
			{
				// Langsamerer Zoom :
				int currentZoomingStepIndex = (int) _zoomingStepArrayIndexMap[_currentZoomingStep];
			
				// Zooming in walks down to finer steps while they still fit and keeps the last one
				// that did. Example: from index 12 (1 min), if 30 s fits and 15 s does not, 30 s
				// is chosen. If the current step itself fails, the values saved before the first
				// check keep it unchanged.
				bool fitting = true;
				bool lastFitting;
				bool lastDisplayMillis;
				TimeSpan lastFittingZoomingStep;
				TimeSpan currentZoomingStep = ZOOMING_STEPS_BIG_DASH[currentZoomingStepIndex];
				bool displayMillis = _displayMillis;
				do
				{
					lastFitting = fitting;
					lastDisplayMillis = displayMillis;
					lastFittingZoomingStep = currentZoomingStep;
					currentZoomingStep = ZOOMING_STEPS_BIG_DASH[currentZoomingStepIndex];
					displayMillis = currentZoomingStep <= MAX_TIME_NO_MILLIS_PAINTED ? true : false;
					fitting = CheckIfZoomingStepIsFitting(currentZoomingStep, displayMillis);
					currentZoomingStepIndex--;
				} while (fitting && currentZoomingStepIndex >=0);

				if(lastFitting)
				{
					_currentZoomingStep = lastFittingZoomingStep;
					_intervalBigDash = _currentZoomingStep;
					_intervalTimeMark = _currentZoomingStep;
					double smallDashInMillis = _currentZoomingStep.TotalMilliseconds / NUM_SMALL_DASHES_PER_BIG_DASH;
					_intervalSmallDash = TimeSpan.FromMilliseconds (smallDashInMillis);
					_displayMillis = lastDisplayMillis;
				}
			}

			if(_mouseInside)
			{
				// The mouse did not move but the time under it changed, so the user time position
				// is recomputed from the stored mouse x.
				_zoomTimeManager.UserTimePosition = _zoomTimeManager.PixelToTime(_mouseMovePosition.X - _marginLeft);
			}

			// While stretching, the buffer is left untouched so OnPaint can scale it; it is
			// rebuilt after the zoom stops.
			if(!_stretchOnZooming)
			{
				UpdateDoubleBuffer();
			}
			
			if(_invalidateOnZooming)
			{	
				// Refresh paints immediately rather than only queuing an invalidation.
				Refresh();
			}
		}

		private void OnZoomStarts(object sender, EventArgs e)
		{
			_zoomStarted = true;
			_zoomStartTimePerPixel = _zoomTimeManager.TimePerPixel;
		}

		/// <summary>
		/// The buffer is disposed so the next paint recreates and repaints it at the final scale.
		/// </summary>
		private void OnZoomStopped(object sender, EventArgs e)
		{
			if(_zoomStarted)
			{
				_zoomStarted = false;
				_zoomStartTimePerPixel = _zoomTimeManager.TimePerPixel;

				_doubleBuffer.Dispose();
				Invalidate();
			}
		}

		private void OnUserTimePositionChanged(object sender, TimeSpan newTimePosition, TimeSpan oldTimePosition)
		{
			if(_drawUserPosition)
			{
				// Repaints 20-pixel strips centred on the old and new lines. With margin 50, an
				// old pixel 100 and a new pixel 130 give strips at x 140–160 and 170–190.
				int dirtyAreaWidth = 10;
				int oldPosition = _zoomTimeManager.TimeToPixel(oldTimePosition) + _marginLeft;
				int newPosition = _zoomTimeManager.TimeToPixel(newTimePosition) + _marginLeft;
				Rectangle oldDirtyArea = new Rectangle(oldPosition - dirtyAreaWidth, 0, 2 * dirtyAreaWidth, Height);
				Rectangle newDirtyArea = new Rectangle(newPosition - dirtyAreaWidth, 0, 2 * dirtyAreaWidth, Height);
				Region dirtyRegion = new Region(oldDirtyArea);
				dirtyRegion.Union(newDirtyArea);
				Invalidate(dirtyRegion);
			}
		}
		#endregion

		#region Double buffering
		protected virtual bool CreateDoubleBuffer()
		{
			// Allocates the buffer at the control's size and immediately paints the ruler into it,
			// so the first copy is not blank.
			bool doubleBufferCreated = _doubleBuffer.CreateDoubleBuffer(Width, Height);
			if(doubleBufferCreated)
			{
				UpdateDoubleBuffer();
			}
			return doubleBufferCreated;
		}

		public void UpdateDoubleBuffer()
		{
			UpdateDoubleBuffer(new Rectangle(new Point (0,	0), _doubleBuffer.Size));
		}

		public void UpdateDoubleBuffer(Rectangle dirtyRect)
		{
			UpdateDoubleBuffer(new Region(dirtyRect));
		}

		public virtual void UpdateDoubleBuffer(Region dirtyRegion)
		{
			// Does nothing while updates are disabled through the protected flag or before the
			// buffer exists. Clipping to the dirty region limits which pixels PaintAll actually
			// changes.
			if(_updateDoubleBufferEnabled && _doubleBuffer.CanDoubleBuffer)
			{
				Graphics g = _doubleBuffer.Graphics;
				g.SetClip(dirtyRegion, CombineMode.Replace);
				g.Clear(BackColor);
				PaintAll(g);
			}
		}
		#endregion

		#region Painting Helper methods
		/// <summary>
		/// Paints in three passes from time zero up to MaxVisibleTime inclusive: 5-pixel small
		/// dashes, 15-pixel big dashes, then labels. Everything is offset by the margin, except the
		/// bottom border, which is drawn after the transform is restored.
		/// </summary>
		protected virtual void PaintAll(Graphics g)
		{
			if(_zoomTimeManager==null)
			{
				return;
			}
			
			Matrix saveMatrix = g.Transform;
			Matrix transMatrix = new Matrix ();
			transMatrix.Translate (saveMatrix.OffsetX + _marginLeft, saveMatrix.OffsetY);
			g.Transform = transMatrix;

			Point p1 = new Point (0, 0), p2 = new Point(0, 0);
			Point p4 = OFFSET_TIMEMARK;


			TimeSpan time = TimeSpan.Zero;
			// Advances by time, not pixels, so tick spacing follows the zoom. A 1 minute step on a
			// 5-minute-wide view draws 51 small dashes.
			while(time <= MaxVisibleTime)
			{
				p1.X = _zoomTimeManager.TimeToPixel(time);
				Point p3 = new Point(p1.X, p1.Y + LENGTH_SMALL_DASH);
				g.DrawLine(DrawingUtils.Pens.TimeLineDashes, p1, p3);

				time+= _intervalSmallDash;
			}

			time = TimeSpan.Zero;
			while(time <= MaxVisibleTime)
			{
				p2.X = _zoomTimeManager.TimeToPixel(time);
				Point p3 = new Point(p2.X, p2.Y + LENGTH_BIG_DASH);
				g.DrawLine(DrawingUtils.Pens.TimeLineDashes, p2, p3);

				time+= _intervalBigDash;
			}

			foreach (TimeSpan timeMark in GetVisibleTimeMarks())
			{
				p4.X = _zoomTimeManager.TimeToPixel(timeMark);
				string timeMarkString = TimeMarkToString(timeMark);
				g.DrawString(timeMarkString,
					DrawingUtils.Fonts.TimeLineTimeMarks,
					DrawingUtils.Brushes.TimeLineTimeMarks,
					p4);
			}

			// Zurücksetzen der Transformation vor dem Borderpainting :
			g.Transform = saveMatrix;
			if(_borderBottomVisible)
			{
				// Moves up by the pen's full width so the bottom line stays inside the client
				// area.
				int y = ClientSize.Height - DrawingUtils.FullWidth (DrawingUtils.Pens.TimeLineBottomLine);
				g.DrawLine (DrawingUtils.Pens.TimeLineBottomLine, 0, y,  Width, y);
			}
		}
		#endregion

		#region Helper methods 
		private IList GetVisibleTimeMarks()
		{
			return GetVisibleTimeMarks(_intervalTimeMark);
		}

		/// <summary>
		/// Returns zero, one interval, two intervals and so on up to MaxVisibleTime inclusive. For
		/// example, a 30 s interval with 95 s visible gives 0, 30, 60 and 90 s.
		/// </summary>
		private IList GetVisibleTimeMarks(TimeSpan intervalTimeMarks)
		{
			IList timeMarks= new ArrayList();
			for(TimeSpan i = TimeSpan.Zero, end = MaxVisibleTime; i <= end; i+= intervalTimeMarks)
			{
				timeMarks.Add(i);
			}

			return timeMarks;
		}

		/// <summary>
		/// A step fits only if every visible label, measured with the control's own graphics and
		/// rounded up, is no wider than the step's length in pixels. Checking stops at the first
		/// label that is too wide.
		/// </summary>
		private bool CheckIfZoomingStepIsFitting(TimeSpan zoomingStep, bool displayMillis)
		{
			bool fitting = true;
			int intervalInPixels = _zoomTimeManager.TimeToPixel(zoomingStep);
			IList timeMarks = GetVisibleTimeMarks(zoomingStep);
			using (Graphics g = CreateGraphics())
			{
				foreach (TimeSpan timeMark in timeMarks)
				{
					string timeMarkString = TimeMarkToString(timeMark, displayMillis);
					int width = (int) System.Math.Ceiling (g.MeasureString(timeMarkString, DrawingUtils.Fonts.TimeLineTimeMarks).Width);
					if(width > intervalInPixels)
					{
						fitting = false;
						break;
					}
				}
			}

			return fitting;
		}

		private void SetBestFittingZoomingStep(int startIndex)
		{
			if(_zoomTimeManager == null)
			{
				return;
			}

			bool fitting;

			// Example: starting at 0, if 100 ms through 750 ms fail and 1 s fits, the loop exits
			// with startIndex 7, so entry 6 is applied. If no step fits, all intervals keep their
			// previous values.
			do
			{
				TimeSpan currentZoomingStep = ZOOMING_STEPS_BIG_DASH[startIndex];
				bool displayMillis = currentZoomingStep <= MAX_TIME_NO_MILLIS_PAINTED ? true : false;
				fitting = CheckIfZoomingStepIsFitting(currentZoomingStep, displayMillis);
				startIndex++;
			} while (!fitting && startIndex < ZOOMING_STEPS_BIG_DASH.Length);

			if(fitting)
			{
				TimeSpan currentZoomingStep = ZOOMING_STEPS_BIG_DASH[startIndex - 1];
				_currentZoomingStep = currentZoomingStep;
				_intervalBigDash = _currentZoomingStep;
				_intervalTimeMark = _currentZoomingStep;
				double smallDashInMillis = _currentZoomingStep.TotalMilliseconds / NUM_SMALL_DASHES_PER_BIG_DASH;
				_intervalSmallDash = TimeSpan.FromMilliseconds (smallDashInMillis);
				_displayMillis = currentZoomingStep <= MAX_TIME_NO_MILLIS_PAINTED ? true : false;
			}
		}

		/// <summary>
		/// Formats using the current step's millisecond setting; the static overload lets candidate
		/// steps be measured with their own setting.
		/// </summary>
		private string TimeMarkToString(TimeSpan timeMark)
		{
			return TimeMarkToString(timeMark, _displayMillis);
		}

		private static string TimeMarkToString(TimeSpan timeMark, bool displayMillis)
		{
            return WelveRel.SelraZo.Gui.View.ZoomTimeManager.TimeToString(timeMark, true, displayMillis);
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
				// Removes the handlers so the manager's events no longer reach the disposed
				// control.
				if(_zoomTimeManager != null)
				{
					_zoomTimeManager.TimePerPixelChanged-= new TimePerPixelChangedHandler(OnTimePerPixelChanged);
					_zoomTimeManager.UserTimePositionChanged-= new UserTimePositionChangedHandler(OnUserTimePositionChanged);
				}
				_doubleBuffer.Dispose();
			}
			
			base.Dispose(disposing);
		}

		/// <summary>
		/// Sets the default name and a 150 by 40 size; derived controls can override it.
		/// </summary>
		protected virtual void InitializeComponent()
		{
			this.Name = "TimeLine";
			this.Size = new System.Drawing.Size(150, 40);
		}
		#endregion
	}
}
