using System;
using System.Drawing;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Control with two buttons to zoom a time line in and out.
	/// </summary>
	public class ZoomControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The zoom percent which should be zoomed when the timer ticks.
		/// </summary>
		private const double ZOOM_PERCENT_PER_TIMER = 0.7;
		/// <summary>
		/// The interval in which the timer should tick in milliseconds.
		/// </summary>
		private const int ZOOM_TIMER_INTERVAL_MS = 20;

		/// <summary>
		/// The alpha value for the background color of this control.
		/// </summary>
		private const int ALPHA_BACKGROUND_COLOR = 150;

		private System.Windows.Forms.Button buttonZoomOut;
		private System.Windows.Forms.Button buttonZoomIn;

		/// <summary>
		/// Delegate for a zoom function.
		/// </summary>
		private delegate void ZoomManagerZoomDelegate(double percent); 

		/// <summary>
		/// The delay until repitition starts.
		/// </summary>
		private static readonly System.TimeSpan START_REPETITION_DELAY = System.TimeSpan.FromMilliseconds(500);
	
		/// <summary>
		/// Timer which is fired until the mouse button is released when the user
		/// presses the zoom out button.
		/// </summary>
		private System.Windows.Forms.Timer _zoomOutTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// Timer which is fired until the mouse button is released when the user
		/// presses the zoom in button.
		/// </summary>
		private System.Windows.Forms.Timer _zoomInTimer = new System.Windows.Forms.Timer();

		/// <summary>
		/// If a border should be drawn at the left or not.
		/// </summary>
		private bool _borderLeft = true;

		/// <summary>
		/// If a border should be drawn at the right or not.
		/// </summary>
		private bool _borderRight = false;

		/// <summary>
		/// If a border should be drawn at the top or not.
		/// </summary>
		private bool _borderTop = false;

		/// <summary>
		/// If a border should be drawn at the bottom or not.
		/// </summary>
		private bool _borderBottom = true;

		/// <summary>
		/// The zoom manager which will be used to call the current zoom level.
		/// </summary>
		private ZoomTimeManager _zoomTimeManager;

		/// <summary>
		/// Delegate for the ZoomIn method of the ZoomTimeManager.
		/// </summary>
		private ZoomManagerZoomDelegate ZoomInDelegate;

		/// <summary>
		/// Delegate for the ZoomOut method of the ZoomTimeManager.
		/// </summary>
		private ZoomManagerZoomDelegate ZoomOutDelegate;

		/// <summary>
		/// Contains the DateTime of the last timer tick.
		/// </summary>
		private System.DateTime _lastTimerTick;

		/// <summary>
		/// Contains the start time of the repetition.
		/// </summary>
		private System.DateTime _repititionStartTime;

		/// <summary>
		/// if the first timer tick was performed.
		/// </summary>
		private bool _firstTimerTickElapsed = false;

		/// <summary>
		/// Constructor.
		/// </summary>
		public ZoomControl()
		{
			// Enable double buffering.
			SetStyle(ControlStyles.DoubleBuffer, true);
			// Prevent the background to get ereased automatically
			// because the background will be drawn within the OnPaint
			// method.
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			
			// Update the style.
			UpdateStyles();

			// init ui components
			InitializeComponent();

			// register event handlers
			buttonZoomOut.MouseLeave += new EventHandler(OnPictureBoxMouseLeave);
			// Both buttons share one set of handlers; each handler picks the timer by comparing
			// the sender, so a third button would be ignored until it is added to those checks.
			buttonZoomOut.MouseDown += new MouseEventHandler(OnPictureBoxMouseDown);
			buttonZoomOut.MouseUp += new MouseEventHandler(OnPictureBoxMouseUp);

			buttonZoomIn.MouseLeave += new EventHandler(OnPictureBoxMouseLeave);
			buttonZoomIn.MouseDown += new MouseEventHandler(OnPictureBoxMouseDown);
			buttonZoomIn.MouseUp += new MouseEventHandler(OnPictureBoxMouseUp);

			// create timers
			_zoomOutTimer.Interval = ZOOM_TIMER_INTERVAL_MS;
			// Both timers share one tick handler, which compares the sender to pick the zoom
			// direction.
			_zoomOutTimer.Tick += new EventHandler(OnZoomTimerTick);

			_zoomInTimer.Interval = ZOOM_TIMER_INTERVAL_MS;
			_zoomInTimer.Tick += new EventHandler(OnZoomTimerTick);

			// set transparent background
			this.BackColor = System.Drawing.Color.Transparent;
			// set colors
			UpdateColors();
		}

		protected override CreateParams CreateParams
		{
			get
			{
				// WS_EX_TRANSPARENT makes the window paint after its siblings, so the
				// semi-transparent background set in UpdateColors blends over what lies beneath.
				CreateParams baseParams = base.CreateParams;
				// ex style with value 32 stands for WS_EX_TRANSPARENT
				baseParams.ExStyle |= 0x00000020;
				return baseParams;
			}
		}

		/// <summary>
		/// The zoom time manager.
		/// </summary>
		public ZoomTimeManager ZoomTimeManager
		{
			set
			{
				// dettach old zoom manager if one exists
				if (_zoomTimeManager != null)
				{
					// The handler is detached before the reference is replaced; otherwise the old
					// manager would keep calling into this control.
					_zoomTimeManager.MinTimePerPixelChanged -= new EventHandler(OnMinMaxTimePerPixelChanged);
					_zoomTimeManager.MaxTimePerPixelChanged -= new EventHandler(OnMinMaxTimePerPixelChanged);
				}

				_zoomTimeManager = value;

				// attach new
				if (_zoomTimeManager != null)
				{
					// The zoom delegates are only rebound when the new manager is not null.
					// Setting null keeps the old delegates, and a later timer tick would then fail
					// on the null manager.
					ZoomInDelegate = new ZoomManagerZoomDelegate(_zoomTimeManager.ZoomIn);
					ZoomOutDelegate = new ZoomManagerZoomDelegate(_zoomTimeManager.ZoomOut);

					_zoomTimeManager.MinTimePerPixelChanged += new EventHandler(OnMinMaxTimePerPixelChanged);
					_zoomTimeManager.MaxTimePerPixelChanged += new EventHandler(OnMinMaxTimePerPixelChanged);
				}
			}
			get
			{
				return _zoomTimeManager;
			}
		}

		/// <summary>
		/// If the left border should be visible.
		/// </summary>
		public bool BorderLeft
		{
			get
			{
				return _borderLeft;
			}
			set
			{
				if (_borderLeft != value)
				{
					_borderLeft = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// If the right border should be visible.
		/// </summary>
		public bool BorderRight
		{
			get
			{
				return _borderRight;
			}
			set
			{
				if (_borderRight != value)
				{
					_borderRight = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// If the top border should be visible.
		/// </summary>
		public bool BorderTop
		{
			get
			{
				return _borderTop;
			}
			set
			{
				if (_borderTop != value)
				{
					_borderTop = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// If the bottom border should be visible.
		/// </summary>
		public bool BorderBottom
		{
			get
			{
				return _borderBottom;
			}
			set
			{
				if (_borderBottom != value)
				{
					_borderBottom = value;
					Invalidate();
				}
			}
		}

		/// <summary>
		/// Called when the zooming is started.
		/// </summary>
		public event System.EventHandler ZoomStarts;

		/// <summary>
		/// Called when the zooming is stopped.
		/// </summary>
		public event System.EventHandler ZoomStopped;

		protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
		{
			base.OnPaint (e);

			Graphics g = e.Graphics;
			g.SetClip(e.ClipRectangle);

			// The right and bottom lines are moved in by the full pen width and the left line by
			// half of it, so each stroke stays inside the client area.
			Pen pen = DrawingUtils.Pens.TimeLineBottomLine;
			int halfWidth = DrawingUtils.HalfWidth(pen);
			int right = this.Width - DrawingUtils.FullWidth(pen);
			int bottom = this.Height - DrawingUtils.FullWidth(pen);

			// draw left
			if (_borderLeft)
			{
				g.DrawLine(pen, halfWidth, 0, halfWidth, this.Height);
			}
			// draw right
			if (_borderRight)
			{
				g.DrawLine(pen, right, 0, right, this.Height);
			}
			// draw top
			if (_borderTop)
			{
				g.DrawLine(pen, 0, 0, this.Width, 0);
			}
			// draw bottom
			if (_borderBottom)
			{
				g.DrawLine(pen, 0, bottom, this.Width, bottom);
			}

		}

		protected override void OnSystemColorsChanged(EventArgs e)
		{
			UpdateColors();
			Invalidate();

			base.OnSystemColorsChanged (e);
		}

		/// <summary>
		/// Called when the mouse leaves a zoom button.
		/// </summary>
		private void OnPictureBoxMouseLeave(object sender, EventArgs e)
		{
			if (sender == buttonZoomIn)
			{
				StopTimer(_zoomInTimer);
			}
			else if (sender == buttonZoomOut)
			{
				StopTimer(_zoomOutTimer);
			}
		}

		/// <summary>
		/// Called when the mouse button is pressed on a zoom button.
		/// </summary>
		private void OnPictureBoxMouseDown(object sender, MouseEventArgs e)
		{
			if (sender == buttonZoomIn)
			{
				StartTimer(_zoomInTimer);
			}
			else if (sender == buttonZoomOut)
			{
				StartTimer(_zoomOutTimer);
			}
		}

		/// <summary>
		/// Called when the mouse button is released on a zoom button.
		/// </summary>
		private void OnPictureBoxMouseUp(object sender, MouseEventArgs e)
		{
			if (sender == buttonZoomIn)
			{
				StopTimer(_zoomInTimer);
			}
			else if (sender == buttonZoomOut)
			{
				StopTimer(_zoomOutTimer);
			}
		}

		/// <summary>
		/// The zoom timer has ticked.
		/// </summary>
		private void OnZoomTimerTick(object sender, EventArgs e)
		{
			if (sender == _zoomInTimer)
			{
				PerformZoom(_zoomInTimer, buttonZoomIn, buttonZoomOut, this.ZoomTimeManager.MaxZoomInPercentage, ZoomInDelegate);
			}
			else if (sender == _zoomOutTimer)
			{
				PerformZoom(_zoomOutTimer, buttonZoomOut, buttonZoomIn, this.ZoomTimeManager.MaxZoomOutPercentage, ZoomOutDelegate);
			}
		}

		/// <summary>
		/// Called when the min or maxi time per pixel has changed in the underlying 
		/// zoom manager.
		/// </summary>
		private void OnMinMaxTimePerPixelChanged(object sender, EventArgs e)
		{
			// Every limit change first enables both buttons and then disables any direction whose
			// remaining percentage is effectively zero, so the button state always matches the
			// current limits.
			double percent = _zoomTimeManager.MaxZoomInPercentage;

			// enable both buttons first
			buttonZoomIn.Enabled = true;
			buttonZoomOut.Enabled = true;
			buttonZoomIn.FlatStyle = FlatStyle.Standard;
			buttonZoomOut.FlatStyle = FlatStyle.Standard;

			// disable a button if no further zooming is possible in its direction
			if (percent < 1e-20)
			{
				buttonZoomIn.Enabled = false;
				buttonZoomIn.FlatStyle = FlatStyle.Flat;
				StopTimer(_zoomInTimer);
			}

			percent = _zoomTimeManager.MaxZoomOutPercentage;
			if (percent < 1e-20)
			{
				buttonZoomOut.Enabled = false;
				buttonZoomOut.FlatStyle = FlatStyle.Flat;
				StopTimer(_zoomOutTimer);
			}
		}

		/// <summary>
		/// Updates the colors of the radio button images and
		/// the background.
		/// </summary>
		private void UpdateColors()
		{
			// radio button images
			System.Drawing.Imaging.ColorPalette palette;
			// Palette is read, changed and assigned back because Image.Palette returns a copy.
			// Writing into the returned entries alone would have no effect. Entry 0 must be the
			// glyph color of the indexed button images.
			palette = buttonZoomOut.Image.Palette;
			palette.Entries[0] = SystemColors.ControlText;
			buttonZoomOut.Image.Palette = palette;

			palette = buttonZoomIn.Image.Palette;
			palette.Entries[0] = SystemColors.ControlText;
			buttonZoomIn.Image.Palette = palette;
		
			// transparent background
			this.BackColor = Color.FromArgb(ALPHA_BACKGROUND_COLOR, SystemColors.Control);
		}

		/// <summary>
		/// Start the timer.
		/// </summary>
		/// <param name="timer"> </param>
		private void StartTimer(System.Windows.Forms.Timer timer)
		{
			if (ZoomStarts != null)
			{
				ZoomStarts(this, System.EventArgs.Empty);
			}

			// The elapsed-time base and the repeat flag are reset on each press, so the first tick
			// zooms once and the repeat delay counts from that tick.
			_lastTimerTick = System.DateTime.Now;
			_firstTimerTickElapsed = false;
			timer.Enabled = true;
			
		}

		/// <summary>
		/// Stop the timer.
		/// </summary>
		/// <param name="timer"> </param>
		private void StopTimer(System.Windows.Forms.Timer timer)
		{
			// ZoomStopped is raised even if the timer was already stopped, for example on
			// MouseLeave after MouseUp, so listeners can get it twice.
			timer.Enabled = false;
			if (ZoomStopped != null)
			{
				ZoomStopped(this, System.EventArgs.Empty);
			}
		}

		/// <summary>
		/// Performs one zoom.
		/// </summary>
		/// <param name="timer"> The timer which was fired. </param>
		/// <param name="pressedButton"> The pressed button. </param>
		/// <param name="oppositeButton"> The opposite button. </param>
		/// <param name="maxZoomPercentage"> The maximum zoom percentage. </param>
		/// <param name="zoomDelegate"> The delegate  </param>
		private void PerformZoom(System.Windows.Forms.Timer timer, System.Windows.Forms.Button pressedButton, System.Windows.Forms.Button oppositeButton, double maxZoomPercentage, ZoomManagerZoomDelegate zoomDelegate)
		{
			// Zooming in one direction always frees the opposite direction, so its button is
			// re-enabled here.
			oppositeButton.Enabled = true;
			oppositeButton.FlatStyle = FlatStyle.Standard;
			
			Point mousePos = PointToClient(Cursor.Position);
			Rectangle buttonRect = pressedButton.ClientRectangle;
			// offset the rectangle relative to this control
			buttonRect.Offset(pressedButton.Location);

			// If the cursor has left the button, the timer is stopped but this tick still performs
			// its zoom.
			if (DrawingUtils.LaysInRect(mousePos, buttonRect, true) == false)
			{
				// stop the timer until mouse enters again
				StopTimer(timer);
			}

			// get current date time
			System.DateTime now = System.DateTime.Now;

			// calc the normalized factor
			// this makes sure that the time factor between 2 timer ticks is
			// always 1.
			System.TimeSpan elapsedTime = now.Subtract(_lastTimerTick);
			// The step is scaled by the real time since the last tick, so zoom speed does not
			// depend on timer jitter. Example: 40 ms elapsed / 20 ms interval gives a factor of 2.
			// The factor is capped at 3 so that a stalled UI does not cause one large jump.
			double NORMALIZED_FACTOR = elapsedTime.TotalMilliseconds / ZOOM_TIMER_INTERVAL_MS;
			// the maximum change is 3
			NORMALIZED_FACTOR = System.Math.Min(NORMALIZED_FACTOR, 3);

			// save last tick
			_lastTimerTick = System.DateTime.Now;

			// make sure the timer won't fire to fast after pressing the button
			if (_firstTimerTickElapsed == true)
			{
				// After the first zoom, ticks are ignored for 500 ms. A short click then zooms
				// exactly once, and holding the button starts the auto-repeat.
				if (now.Subtract(_repititionStartTime) <= START_REPETITION_DELAY) 
				{
					return;
				}
			}
			else
			{
				_repititionStartTime = now;
				_firstTimerTickElapsed = true;
			}
			
			double maximumZoomInPercent = maxZoomPercentage;
			// zoom normalized
			double percent = NORMALIZED_FACTOR;

			// check if zooming would zoom it higher than the maximum
			if (percent >= maximumZoomInPercent) 
			{
				// The step is clamped to the remaining percentage. Once that reaches about 0, the
				// button is disabled and the timer is stopped instead of zooming.
				percent = maximumZoomInPercent;
				// stop the timer if we zoomed to the madximum
				if (percent > 1e-20) 
				{
					zoomDelegate(ZOOM_PERCENT_PER_TIMER * percent);
				}
				else
				{
					pressedButton.Enabled = false;
					pressedButton.FlatStyle = FlatStyle.Flat;
					StopTimer(timer);
				}

			} 
			else 
			{
				zoomDelegate(ZOOM_PERCENT_PER_TIMER * percent);
			}
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(ZoomControl));
			this.buttonZoomOut = new System.Windows.Forms.Button();
			this.buttonZoomIn = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// buttonZoomOut
			// 
			this.buttonZoomOut.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonZoomOut.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomOut.Image")));
			this.buttonZoomOut.Location = new System.Drawing.Point(3, 2);
			this.buttonZoomOut.Name = "buttonZoomOut";
			this.buttonZoomOut.Size = new System.Drawing.Size(16, 16);
			this.buttonZoomOut.TabIndex = 2;
			// 
			// buttonZoomIn
			// 
			this.buttonZoomIn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonZoomIn.Image = ((System.Drawing.Image)(resources.GetObject("buttonZoomIn.Image")));
			this.buttonZoomIn.Location = new System.Drawing.Point(3, 22);
			this.buttonZoomIn.Name = "buttonZoomIn";
			this.buttonZoomIn.Size = new System.Drawing.Size(16, 16);
			this.buttonZoomIn.TabIndex = 3;
			// 
			// ZoomControl
			// 
			this.Controls.Add(this.buttonZoomIn);
			this.Controls.Add(this.buttonZoomOut);
			this.Name = "ZoomControl";
			this.Size = new System.Drawing.Size(20, 40);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
