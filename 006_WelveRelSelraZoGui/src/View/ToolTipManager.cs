using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using log4net;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Shows and hides the one floating tooltip of the application for the objects under the
	/// mouse in the timelines and chapter panels. A tooltip is shown after a short delay and
	/// only while the manager is activated, that is while the window under the mouse is active.
	/// </summary>
	public class ToolTipManager
	{
		#region Constants
		/// <summary>
		/// Time in milliseconds the mouse has to rest on an object before its tooltip shows.
		/// </summary>
		private const int INITIAL_DELAY = 500;

		/// <summary>
		/// Largest size of the tooltip window; room for the lines of a media object's tooltip.
		/// </summary>
		private static readonly Size TOOLTIP_MAX_SIZE = new Size(450, 120);

		/// <summary>
		/// Distance in pixels kept below the mouse pointer, since the tooltip window must not
		/// lie under the pointer: it would take the mouse and drag events of the control below
		/// (Mono reports a cursor size of 0, so the callers' cursor height offset can be 0).
		/// </summary>
		private const int POINTER_OFFSET = 20;
		#endregion

		#region Private fields
		/// <summary>
		/// The logger of this class.
		/// </summary>
		private static readonly ILog _log = LogManager.GetLogger(typeof(ToolTipManager));

		/// <summary>
		/// The single instance.
		/// </summary>
		private static ToolTipManager _instance = null;

		/// <summary>
		/// The tooltip window, created when first shown.
		/// </summary>
		private FloatingTooltip _tooltip = null;

		/// <summary>
		/// Timer of the delay before a tooltip is shown.
		/// </summary>
		private Timer _delayTimer = new Timer();

		/// <summary>
		/// Indicates whether tooltips may be shown.
		/// </summary>
		private bool _activated = true;

		/// <summary>
		/// The text shown or about to be shown, or null.
		/// </summary>
		private string _currentTooltipText = null;

		/// <summary>
		/// The screen position for the tooltip shown or about to be shown.
		/// </summary>
		private Point _currentPosition = Point.Empty;
		#endregion

		#region Constructors
		/// <summary>
		/// Creates the manager; use <see cref="Instance"/>.
		/// </summary>
		private ToolTipManager()
		{
			_delayTimer.Interval = INITIAL_DELAY;
			_delayTimer.Tick += new EventHandler(OnDelayTimerTick);
		}
		#endregion

		#region Events
		/// <summary>
		/// Raised when the tooltip window has moved.
		/// </summary>
		public event EventHandler TooltipLocationChanged;

		/// <summary>
		/// Raised when the tooltip window has changed its size.
		/// </summary>
		public event EventHandler TooltipSizeChanged;

		/// <summary>
		/// Raised when the tooltip window has been shown or hidden.
		/// </summary>
		public event EventHandler TooltipVisibleChanged;
		#endregion

		#region Public properties
		/// <summary>
		/// The single instance of the manager.
		/// </summary>
		public static ToolTipManager Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new ToolTipManager();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Indicates whether tooltips may be shown. Setting false hides the tooltip.
		/// </summary>
		public bool Activated
		{
			get
			{
				return _activated;
			}
			set
			{
				_activated = value;
				if (!_activated)
				{
					HideTooltip();
				}
			}
		}

		/// <summary>
		/// The text of the tooltip shown or waiting to be shown, or null if there is none.
		/// </summary>
		public string CurrentTooltipText
		{
			get
			{
				return _currentTooltipText;
			}
		}

		/// <summary>
		/// Indicates whether the tooltip window is on the screen.
		/// </summary>
		private bool TooltipVisible
		{
			get
			{
				return _tooltip != null && _tooltip.Visible;
			}
		}
		#endregion

		#region Public methods
		/// <summary>
		/// Shows the text at the given screen position. A visible tooltip moves and takes the
		/// text at once; otherwise the tooltip shows after <see cref="INITIAL_DELAY"/>.
		/// Nothing is shown while the manager is not activated.
		/// </summary>
		/// <param name="screenPosition">Upper left corner in screen coordinates</param>
		/// <param name="text">The text; null or empty hides the tooltip</param>
		public void DisplayTooltip(Point screenPosition, string text)
		{
			DisplayTooltip(screenPosition, text, false);
		}

		/// <summary>
		/// Shows the text at the given screen position, as <see cref="DisplayTooltip(Point, string)"/>.
		/// </summary>
		/// <param name="screenPosition">Upper left corner in screen coordinates</param>
		/// <param name="text">The text; null or empty hides the tooltip</param>
		/// <param name="restartDelay">If true, a visible tooltip is hidden first and the new
		/// text waits for the delay again, as for a tooltip of another object</param>
		public void DisplayTooltip(Point screenPosition, string text, bool restartDelay)
		{
			if (text == null || text.Length == 0)
			{
				HideTooltip();
				return;
			}
			if (!_activated)
			{
				return;
			}
			// No tooltip while a mouse button is held, so it is never in the way of a drag.
			if (System.Windows.Forms.Control.MouseButtons != MouseButtons.None)
			{
				HideTooltip();
				return;
			}

			if (restartDelay)
			{
				HideTooltip();
			}

			_currentTooltipText = text;
			_currentPosition = screenPosition;

			if (TooltipVisible)
			{
				ShowTooltipWindow();
			}
			else if (!_delayTimer.Enabled)
			{
				_delayTimer.Start();
			}
		}

		/// <summary>
		/// Hides the tooltip and drops a tooltip waiting to be shown.
		/// </summary>
		public void HideTooltip()
		{
			_delayTimer.Stop();
			_currentTooltipText = null;
			if (_tooltip != null && _tooltip.Visible)
			{
				_tooltip.Visible = false;
			}
		}

		/// <summary>
		/// Builds the tooltip text for a picked representation: the kind and name of the object,
		/// its resource, and its times in the chapter and in the show.
		/// </summary>
		/// <param name="pickedObject">The object under the mouse, may be null</param>
		/// <returns>The text, or null for objects without a tooltip</returns>
		public static string CreateTooltipText(IPickable pickedObject)
		{
			if (pickedObject is IOwnedByMediaObjectRepresentation)
			{
				MediaObjectRepresentation owner = (pickedObject as IOwnedByMediaObjectRepresentation).Owner;
				pickedObject = owner;
			}

			if (pickedObject is MediaObjectRepresentation)
			{
				MediaObject mediaObject = (pickedObject as MediaObjectRepresentation).RepresentedMediaObject;
				return mediaObject == null ? null : CreateMediaObjectText(mediaObject);
			}
			if (pickedObject is BookmarkRepresentation)
			{
				Bookmark bookmark = (pickedObject as BookmarkRepresentation).RepresentedBookmark;
				return bookmark == null ? null : CreateBookmarkText(bookmark);
			}
			if (pickedObject is KeyFrameRepresentation)
			{
				KeyFrame keyFrame = (pickedObject as KeyFrameRepresentation).RepresentedKeyFrame;
				return keyFrame == null ? null : CreateKeyFrameText(keyFrame);
			}
			if (pickedObject is AnimationRepresentation)
			{
				Animation animation = (pickedObject as AnimationRepresentation).RepresentedAnimation;
				return animation == null ? null : CreateAnimationText(animation);
			}
			if (pickedObject is PlayCursorRepresentation)
			{
				PlayCursor playCursor = (pickedObject as PlayCursorRepresentation).RepresentedPlayCursor;
				return playCursor == null ? null : CreatePlayCursorText(playCursor);
			}
			return null;
		}
		#endregion

		#region Private methods
		/// <summary>
		/// Text of a media object: kind and name, label text, resource, times, group.
		/// </summary>
		private static string CreateMediaObjectText(MediaObject mediaObject)
		{
			StringBuilder text = new StringBuilder(CreateTitle(mediaObject, mediaObject.Name));

			if (mediaObject is WelveRel.SelraZo.Gui.Model.Label)
			{
				string labelText = (mediaObject as WelveRel.SelraZo.Gui.Model.Label).Text;
				if (labelText != null && labelText.Length > 0)
				{
					AppendLine(text, App.I18nHelper.GetStringIfDefined(
						"tooltipManager.tooltip.label.text", "Text: {0}", labelText));
				}
			}

			if (mediaObject is IMediaObjectWithResource)
			{
				Resource resource = (mediaObject as IMediaObjectWithResource).Resource;
				if (resource != null)
				{
					AppendLine(text, App.I18nHelper.GetStringIfDefined(
						"tooltipManager.tooltip.resourceType", "Resource type: {0}", resource.TypeName));
					if (resource is LoadableResource && (resource as LoadableResource).URL != null)
					{
						AppendLine(text, App.I18nHelper.GetStringIfDefined(
							"tooltipManager.tooltip.resource.url", "Resource: {0}", (resource as LoadableResource).URL));
					}
				}
			}

			AppendTimes(text, mediaObject.StartTime, mediaObject.EndTimeAbsolute, true,
				GetChapter(mediaObject));

			if (mediaObject.MediaObjectGroup != null)
			{
				AppendLine(text, App.I18nHelper.GetStringIfDefined(
					"tooltipManager.tooltip.mediaObject.in.mediaObjectGroup",
					"Member of the media object group '{0}'", mediaObject.MediaObjectGroup.Id));
			}
			return text.ToString();
		}

		/// <summary>
		/// Text of a bookmark, trigger or external command: kind, description, times.
		/// </summary>
		private static string CreateBookmarkText(Bookmark bookmark)
		{
			StringBuilder text = new StringBuilder(CreateTitle(bookmark, bookmark.Description));
			AppendTimes(text, bookmark.Time, bookmark.Time, false, bookmark.OwningChapter);
			return text.ToString();
		}

		/// <summary>
		/// Text of a key frame: kind, animated parameter, times.
		/// </summary>
		private static string CreateKeyFrameText(KeyFrame keyFrame)
		{
			Animation animation = keyFrame.Animation;
			if (animation == null)
			{
				return keyFrame.TypeName;
			}
			string parameterName = animation.Parameter == null ? null : animation.Parameter.LocalizedName;
			StringBuilder text = new StringBuilder(CreateTitle(keyFrame, parameterName));
			AppendTimes(text, keyFrame.KeyTimeInChapter, keyFrame.KeyTimeInChapter, false,
				GetChapter(animation.MediaObject as MediaObject));
			return text.ToString();
		}

		/// <summary>
		/// Text of an animation: kind, animated parameter, times.
		/// </summary>
		private static string CreateAnimationText(Animation animation)
		{
			string parameterName = animation.Parameter == null ? null : animation.Parameter.LocalizedName;
			StringBuilder text = new StringBuilder(CreateTitle(animation, parameterName));
			MediaObject mediaObject = animation.MediaObject as MediaObject;
			if (mediaObject != null)
			{
				TimeSpan start = mediaObject.StartTime + animation.StartTime;
				AppendTimes(text, start, start + animation.Duration, true, GetChapter(mediaObject));
			}
			return text.ToString();
		}

		/// <summary>
		/// Text of the play cursor: its name and times.
		/// </summary>
		private static string CreatePlayCursorText(PlayCursor playCursor)
		{
			StringBuilder text = new StringBuilder(App.I18nHelper.GetStringIfDefined(
				"playCursor.typeName", "Play cursor"));
			if (playCursor.CurrentChapter != null)
			{
				AppendLine(text, App.I18nHelper.GetStringIfDefined("tooltipManager.tooltip.time.in.chapter",
					"Time in chapter: {0}", ZoomTimeManager.TimeToString(playCursor.CurrentTimeInChapter, true, true)));
			}
			AppendLine(text, App.I18nHelper.GetStringIfDefined("tooltipManager.tooltip.time.in.show",
				"Time in show: {0}", ZoomTimeManager.TimeToString(playCursor.CurrentTimeInShow, true, true)));
			return text.ToString();
		}

		/// <summary>
		/// The first line: the kind of the object and its name in quotes, or its id if it has no
		/// name.
		/// </summary>
		private static string CreateTitle(ShowObjectBase showObject, string name)
		{
			if ((name == null || name.Length == 0) && showObject is ShowObjectWithId)
			{
				name = (showObject as ShowObjectWithId).Id;
			}
			if (name == null || name.Length == 0)
			{
				return showObject.TypeName;
			}
			return showObject.TypeName + ": '" + name + "'";
		}

		/// <summary>
		/// Adds the time (or time range) in the chapter and, if the chapter is known, in the show.
		/// </summary>
		private static void AppendTimes(StringBuilder text, TimeSpan start, TimeSpan end, bool isRange, Chapter chapter)
		{
			AppendLine(text, App.I18nHelper.GetStringIfDefined("tooltipManager.tooltip.time.in.chapter",
				"Time in chapter: {0}", FormatTimes(start, end, isRange)));
			if (chapter != null)
			{
				TimeSpan offset = chapter.AbsoluteStartTime;
				AppendLine(text, App.I18nHelper.GetStringIfDefined("tooltipManager.tooltip.time.in.show",
					"Time in show: {0}", FormatTimes(start + offset, end + offset, isRange)));
			}
		}

		/// <summary>
		/// A time as hh:mm:ss.mmm, or a range of two such times.
		/// </summary>
		private static string FormatTimes(TimeSpan start, TimeSpan end, bool isRange)
		{
			string startText = ZoomTimeManager.TimeToString(start, true, true);
			if (!isRange)
			{
				return startText;
			}
			return startText + " - " + ZoomTimeManager.TimeToString(end, true, true);
		}

		/// <summary>
		/// The chapter of a media object, or null if it is not in a chapter.
		/// </summary>
		private static Chapter GetChapter(MediaObject mediaObject)
		{
			if (mediaObject == null || mediaObject.Track == null)
			{
				return null;
			}
			return mediaObject.Track.Chapter;
		}

		/// <summary>
		/// Adds a line to the text.
		/// </summary>
		private static void AppendLine(StringBuilder text, string line)
		{
			text.Append(Environment.NewLine);
			text.Append(line);
		}

		/// <summary>
		/// Creates the tooltip window and passes its events on.
		/// </summary>
		private FloatingTooltip Tooltip
		{
			get
			{
				if (_tooltip == null)
				{
					_tooltip = new FloatingTooltip();
					_tooltip.MaxSize = TOOLTIP_MAX_SIZE;
					_tooltip.LocationChanged += new EventHandler(OnTooltipLocationChanged);
					_tooltip.SizeChanged += new EventHandler(OnTooltipSizeChanged);
					_tooltip.VisibleChanged += new EventHandler(OnTooltipVisibleChanged);
				}
				return _tooltip;
			}
		}

		/// <summary>
		/// Puts the current text at the current position, inside the screen, and shows it.
		/// </summary>
		private void ShowTooltipWindow()
		{
			FloatingTooltip tooltip = Tooltip;
			tooltip.Text = _currentTooltipText;

			Rectangle screen = Screen.GetWorkingArea(_currentPosition);
			Point location = _currentPosition;
			if (location.X + tooltip.Width > screen.Right)
			{
				location.X = Math.Max(screen.Left, screen.Right - tooltip.Width);
			}
			if (location.Y + tooltip.Height > screen.Bottom)
			{
				location.Y = Math.Max(screen.Top, screen.Bottom - tooltip.Height);
			}
			Point pointer = System.Windows.Forms.Control.MousePosition;
			if (new Rectangle(location, tooltip.Size).Contains(pointer))
			{
				location.Y = pointer.Y + POINTER_OFFSET;
				if (location.Y + tooltip.Height > screen.Bottom)
				{
					location.Y = pointer.Y - POINTER_OFFSET - tooltip.Height;
				}
			}
			tooltip.Location = location;

			if (!tooltip.Visible)
			{
				tooltip.Visible = true;
			}
		}

		/// <summary>
		/// Shows the waiting tooltip when the delay has passed.
		/// </summary>
		private void OnDelayTimerTick(object sender, EventArgs e)
		{
			_delayTimer.Stop();
			if (_activated && _currentTooltipText != null)
			{
				try
				{
					ShowTooltipWindow();
				}
				catch (Exception ex)
				{
					_log.Error("The tooltip could not be shown", ex);
				}
			}
		}

		/// <summary>
		/// Passes the window's LocationChanged on.
		/// </summary>
		private void OnTooltipLocationChanged(object sender, EventArgs e)
		{
			if (TooltipLocationChanged != null)
			{
				TooltipLocationChanged(this, e);
			}
		}

		/// <summary>
		/// Passes the window's SizeChanged on.
		/// </summary>
		private void OnTooltipSizeChanged(object sender, EventArgs e)
		{
			if (TooltipSizeChanged != null)
			{
				TooltipSizeChanged(this, e);
			}
		}

		/// <summary>
		/// Passes the window's VisibleChanged on.
		/// </summary>
		private void OnTooltipVisibleChanged(object sender, EventArgs e)
		{
			if (TooltipVisibleChanged != null)
			{
				TooltipVisibleChanged(this, e);
			}
		}
		#endregion
	}
}
