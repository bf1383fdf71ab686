using System;
using App = WelveRel.SelraZo.Gui.App;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// ZoomTimeManager holds the amount of time per pixel to provide an estimated
	/// length of time per pixel wich can be used on a time line with only horizontal zoom
	/// capabilities.
	/// </summary>
	public class ZoomTimeManager
	{
		#region fields
		/// <summary>
		/// These are millisecond conversion constants.
		/// </summary>
		public const int MS_PER_SECOND = 1000;
		public const int MS_PER_MINUTE = 60000;
		public const int MS_PER_HOUR = 3600000;

		/// <summary>
		/// Default zooming level.
		/// </summary>
		public static readonly TimeSpan DEFAULT_ZOOMING_LEVEL = TimeSpan.FromMilliseconds( 100 );

		/// <summary>
		/// An invalid user time position.
		/// This value is set if the user doesn't mark a position.
		/// </summary>
		public static readonly TimeSpan INVALID_USER_TIME_POSITION = TimeSpan.FromMilliseconds(Int32.MinValue);

		/// <summary>
		/// The factor of zooming.
		/// </summary>
		protected static double ZOOMING_FACTOR = App.I18nHelper.StringToDouble(
			App.I18nHelper.GetString("zooming.factor", new object[0]));

		/// <summary>
		/// The absolute minimum zoom value.
		/// </summary>
		protected static TimeSpan ABS_MIN_TIME_PER_PIXEL = 
			TimeSpan.FromMilliseconds(
				App.I18nHelper.StringToDouble(
					App.I18nHelper.GetString("zooming.abs.min.time.per.pixel.ms", new object[0]))
				);

		/// <summary>
		/// The absolute maximum zoom value.
		/// </summary>
		protected static TimeSpan ABS_MAX_TIME_PER_PIXEL = TimeSpan.FromMinutes(35).Add(TimeSpan.FromSeconds(44));
		#endregion

		#region member variables
		/// <summary>
		/// The length of 1px equals time.
		/// </summary>
		private TimeSpan _timePerPixel = DEFAULT_ZOOMING_LEVEL;

		/// <summary>
		/// The user time position.
		/// </summary>
		private TimeSpan _userTimePosition = TimeSpan.Zero;

		/// <summary>
		/// The absolute minimum time per pixel.
		/// </summary>
		private TimeSpan _minTimePerPixel = ABS_MIN_TIME_PER_PIXEL;

		/// <summary>
		/// The absolute maximum time per pixel.
		/// </summary>
		private TimeSpan _maxTimePerPixel = ABS_MAX_TIME_PER_PIXEL;

		/// <summary>
		/// If clamping of min and max is enabled.
		/// </summary>
		private bool _clampMinMaxEnabled = true;
		#endregion

		#region events
		public event TimePerPixelChangedHandler TimePerPixelChanged;
		public event UserTimePositionChangedHandler UserTimePositionChanged;
		public event EventHandler MinTimePerPixelChanged;
		public event EventHandler MaxTimePerPixelChanged;
		#endregion

		#region properties
		/// <summary>
		/// The length of one pixel in time.
		/// </summary>
		public TimeSpan TimePerPixel
		{
			set
			{
				TimeSpan newValue;
				// Every assignment is clamped into [MinTimePerPixel, MaxTimePerPixel], and the
				// event fires only when the stored value actually changes.
				if (value < _minTimePerPixel)
				{
					newValue = _minTimePerPixel;
				}
				else if (value > _maxTimePerPixel)
				{
					newValue = _maxTimePerPixel;
				}
				else
				{
					newValue = value;
				}

				if (_timePerPixel != newValue)
				{
					TimeSpan oldValue = _timePerPixel;
					_timePerPixel = newValue;

					if (TimePerPixelChanged != null)
					{
						TimePerPixelChanged(this, oldValue);
					}
				}
			}
			get
			{
				return _timePerPixel;
			}
		}

		/// <summary>
		/// The time position.
		/// This value cannot be set to negative values except <code>INVALID_USER_TIME_POSITION</code>
		/// </summary>
		public TimeSpan UserTimePosition
		{
			set
			{
				// only allow positive timespans and the <code>INVALID_USER_TIME_POSITION</code>
				// as position values
				if (value >= TimeSpan.Zero || value == INVALID_USER_TIME_POSITION)
				{
					if (_userTimePosition != value)
					{
						TimeSpan oldPosition = _userTimePosition;
						_userTimePosition = value;

						// Send out event
						if (UserTimePositionChanged != null)
						{
							UserTimePositionChanged(this, value, oldPosition);
						}
					}
				}
			}
			get
			{
				return _userTimePosition;
			}
		}

		/// <summary>
		/// The absolute minimum zoom value.
		/// </summary>
		public TimeSpan MinTimePerPixel
		{
			set
			{
				TimeSpan newValue = value;
				// Clamping to the absolute limit happens only while ClampMinMaxEnabled is true.
				// Turning it off allows limits outside the absolute range.
				if (_clampMinMaxEnabled && newValue < ABS_MIN_TIME_PER_PIXEL)
				{
					newValue = ABS_MIN_TIME_PER_PIXEL;
				}

				if (_minTimePerPixel != newValue)
				{
					_minTimePerPixel = newValue;
					// The current zoom is pulled into the new limit before MinTimePerPixelChanged
					// fires. Listeners therefore already see a valid TimePerPixel, and
					// TimePerPixelChanged fires first.
					if (_timePerPixel < _minTimePerPixel)
					{
						TimePerPixel = _minTimePerPixel;
					}

					if (MinTimePerPixelChanged != null)
					{
						MinTimePerPixelChanged(this, System.EventArgs.Empty);
					}
				}
			}
			get
			{
				return _minTimePerPixel;
			}
		}

		/// <summary>
		/// The absolute maximum zoom value.
		/// </summary>
		public TimeSpan MaxTimePerPixel
		{
			set
			{
				TimeSpan newValue = value;
				if (_clampMinMaxEnabled && newValue > ABS_MAX_TIME_PER_PIXEL)
				{
					newValue = ABS_MAX_TIME_PER_PIXEL;
				}

				if (_maxTimePerPixel != newValue)
				{
					_maxTimePerPixel = newValue;
					// As with the minimum, the current value is clamped before
					// MaxTimePerPixelChanged is raised.
					if (_timePerPixel > _maxTimePerPixel)
					{
						TimePerPixel = _maxTimePerPixel;
					}

					if (MaxTimePerPixelChanged != null)
					{
						MaxTimePerPixelChanged(this, System.EventArgs.Empty);
					}
				}
			}
			get
			{
				return _maxTimePerPixel;
			}
		}

		/// <summary>
		/// If clamping of min and max is enabled.
		/// </summary>
		public bool ClampMinMaxEnabled
		{
			set
			{
				// Changing this flag does not re-clamp limits that were already set.
				_clampMinMaxEnabled = value;
			}
			get
			{
				return _clampMinMaxEnabled;
			}
		}

		/// <summary>
		/// Calculates how far the user can zoom in based on the min and max values.
		/// </summary>
		public double MaxZoomInPercentage
		{
			get
			{
				double absoluteMin = _minTimePerPixel.Ticks;
				double current = this.TimePerPixel.Ticks;

				// Zero means fully zoomed in. Example: min 10 ticks, current 40 ticks gives (40 -
				// 10) / 40 * 100 = 75.
				return (current - absoluteMin) / current * 100;
			}
		}

		/// <summary>
		/// Calculates how far the user can zoom out based on the new
		/// zooming level.
		/// </summary>
		public double MaxZoomOutPercentage
		{
			get
			{
				double absoluteMax = _maxTimePerPixel.Ticks;
				double current = this.TimePerPixel.Ticks;

				// This divides by the maximum, not the current value. Example: max 100 ticks,
				// current 40 ticks gives (100 - 40) / 100 * 100 = 60.
				return (absoluteMax - current) / absoluteMax * 100;
			}
		}
	
		/// <summary>
		/// The factor of zooming. This factor is multiplied with the percentage
		/// to get a value to zoom in or out.
		/// </summary>
		public static double ZoomingFactor
		{
			set
			{
				ZOOMING_FACTOR = value;
			}
			get
			{
				return ZOOMING_FACTOR;
			}
		}
		#endregion

		#region public methods
		/// <summary>
		/// Convert a pixel value with the given TimeSpan value
		/// to pixel coordinates
		/// Uses fixed zoom level.
		/// </summary>
		/// <param name="time"> The TimeSpan value. </param>
		/// <returns> The pixel value. </returns>
		public int TimeToPixel(TimeSpan time)
		{
			return TimeToPixel(time, _timePerPixel);
		}

		/// <summary>
		/// Convert a pixel value to TimeSpan.
		/// Uses fixed zoom level.
		/// </summary>
		public TimeSpan PixelToTime(int pixel)
		{
			return PixelToTime(pixel, _timePerPixel);
		}

		/// <summary>
		/// Convert a pixel value with the given TimeSpan.
		/// </summary>
		/// <param name="time"> The TimeSpan value to convert. </param>
		/// <param name="timePerPixel"> Length of one pixel in time. </param>
		public int TimeToPixel(TimeSpan time, TimeSpan timePerPixel)
		{
			double divide = timePerPixel.Ticks;
			// The result is rounded to the nearest pixel. A zero timePerPixel gives infinity or
			// NaN before the int cast.
			return (int) System.Math.Round(time.Ticks / divide);
		}

		/// <summary>
		/// Convert a pixel value to TimeSpan.
		/// </summary>
		/// <param name="pixel"> pixel value to convert. </param>
		/// <param name="timePerPixel"> Length of one pixel in time. </param>
		public TimeSpan PixelToTime(int pixel, TimeSpan timePerPixel)
		{
			double time = timePerPixel.TotalMilliseconds;
			return TimeSpan.FromMilliseconds(pixel * time);
		}

		/// <summary>
		/// Converts a number of milliseconds to a string, see TimeToString.
		/// </summary>
		/// <param name="milliseconds">How many milliseconds to convert</param>
		public static string MsToString(int milliseconds, bool shortForm, bool millis)
		{
			TimeSpan time = TimeSpan.FromMilliseconds(milliseconds);
			return TimeToString(time, shortForm, millis);
		}

		/// <summary>
		/// This function decreases the timePerPixel value according
		/// to the zoom percentage.
		/// </summary>
		/// <param name="percent"></param>
		public void ZoomIn(double percent)
		{
			// calc. clicked percentage
			double ticks = (this.TimePerPixel.Ticks * (ZOOMING_FACTOR * percent));
			// out time per pixel
			double outTicks = this.TimePerPixel.Ticks - ticks;
			this.TimePerPixel = TimeSpan.FromTicks((long) System.Math.Round(outTicks));
		}

		/// <summary>
		/// This function increases the timePerPixel value according
		/// to the zoom percentage.
		/// </summary>
		/// <param name="percent"></param>
		public void ZoomOut(double percent)
		{
			// calc. clicked percentage
			double ticks = (this.TimePerPixel.Ticks * (ZOOMING_FACTOR * percent));
			// out time per pixel
			double outTicks = this.TimePerPixel.Ticks + ticks;
			this.TimePerPixel = TimeSpan.FromTicks((long) System.Math.Round(outTicks));
		}
		#endregion

		/// <summary>
		/// Convert TimeSpan timestamp to a string.
		/// </summary>
		/// <param name="time"> TimeSpan timestamp. </param>
		/// <param name="shortForm">If the 'dd' (Day) part should be displayed in short or
		/// long form</param>
		/// <param name="millis">If the string should contain milliseconds or not</param>
		public static string TimeToString(TimeSpan time, bool shortForm, bool millis)
		{
			string format;
			if (shortForm == true) 
			{
				// no need for translation
				// here
				// they use shortForm, so you have a special way to view
				// the chart, it should not be translated
				format = "{0:00}:{1:00}:{2:00}"; // hh:mm:ss
				if (millis)
					format += ".{3:000}";  // .mmm
			}
			else
			{
				// i18n. get i18n representation for days, hours, minutes, seconds and millis
				string shortFormHour = App.I18nHelper.GetString("zoomtimemanager.short.form.hour", new object[0]);
				string shortFormMinute = App.I18nHelper.GetString("zoomtimemanager.short.form.minute", new object[0]);
				string shortFormSecond = App.I18nHelper.GetString("zoomtimemanager.short.form.second", new object[0]);
				string shortFormMilli = App.I18nHelper.GetString("zoomtimemanager.short.form.millisecond", new object[0]);
				
				format = "{0:00}"
					+ shortFormHour // h
					+ " {1:00}"
					+ shortFormMinute  // m
					+ " {2:00}"
					+ shortFormSecond; // s
				if (millis)
					format += " {3}" + shortFormMilli; // ms
			}
			
			// Days are folded into the hour count, so 1 day 2 h is shown as 26, not wrapped.
			int hours = time.Hours + (24 * time.Days);
			return System.String.Format(format, 
				// argument is hours and normal minutes, seconds, milliseconds
				hours, time.Minutes, time.Seconds, time.Milliseconds);
		}
	}
}
