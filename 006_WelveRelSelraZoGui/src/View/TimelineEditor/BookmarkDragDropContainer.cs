using System;
using System.Drawing;

using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// A container representing the currently dragged bookmark (or trigger, or external
	/// command) with its current and start rectangle in the coordinates of the chapter
	/// timeline it is dragged from.
	/// </summary>
	/// <remarks>A bookmark is only dragged along the timeline, so only x changes.</remarks>
	public class BookmarkDragDropContainer
	{
		/// <summary>
		/// The timeline the bookmark is dragged from.
		/// </summary>
		private ChapterTimeLine _parentTimeLine;

		/// <summary>
		/// The dragged bookmark.
		/// </summary>
		private DraggedBookmarkRepresentation _bookmark;

		/// <summary>
		/// The bookmark time when the drag started.
		/// </summary>
		private TimeSpan _bookmarkStartTime;

		/// <summary>
		/// The bookmark rectangle when the drag started.
		/// </summary>
		private Rectangle _bookmarkStartRect;

		/// <summary>
		/// The current bookmark rectangle.
		/// </summary>
		private Rectangle _bookmarkCurrentRect;

		/// <summary>
		/// The current mouse point in the coordinates of the timeline under the mouse.
		/// </summary>
		private Point _mouseCurrentPoint;

		/// <summary>
		/// Initializes a new instance of the <see cref="BookmarkDragDropContainer"/> class.
		/// </summary>
		/// <param name="parentTimeLine">The timeline the bookmark is dragged from.</param>
		/// <param name="bookmark">The dragged bookmark.</param>
		/// <param name="mouseStartPoint">The mouse point where the drag started.</param>
		public BookmarkDragDropContainer(ChapterTimeLine parentTimeLine,
			DraggedBookmarkRepresentation bookmark, Point mouseStartPoint)
		{
			_parentTimeLine = parentTimeLine;
			_bookmark = bookmark;
			_bookmarkStartTime = bookmark.Bookmark.RepresentedBookmark.Time;
			_bookmarkStartRect = bookmark.Bookmark.Rect;
			_bookmarkCurrentRect = _bookmarkStartRect;
			_mouseCurrentPoint = mouseStartPoint;
		}

		/// <summary>
		/// Gets the dragged bookmark.
		/// </summary>
		public DraggedBookmarkRepresentation DraggedBookmark
		{
			get
			{
				return _bookmark;
			}
		}

		/// <summary>
		/// Gets the current bookmark rectangle.
		/// </summary>
		public Rectangle BookmarkCurrentRect
		{
			get
			{
				return _bookmarkCurrentRect;
			}
		}

		/// <summary>
		/// Gets the time in the chapter at the current position: the start time moved by the
		/// dragged distance, so it stays the start time while the bookmark has not moved. It is
		/// negative when the bookmark is dragged before the chapter start.
		/// </summary>
		public TimeSpan BookmarkCurrentTime
		{
			get
			{
				int offsetX = _bookmarkCurrentRect.X - _bookmarkStartRect.X;
				return _bookmarkStartTime + _parentTimeLine.ZoomTimeManager.PixelToTime(offsetX);
			}
		}

		/// <summary>
		/// Gets or sets the current mouse point.
		/// </summary>
		public Point MouseCurrentPoint
		{
			get
			{
				return _mouseCurrentPoint;
			}
			set
			{
				_mouseCurrentPoint = value;
			}
		}

		/// <summary>
		/// Sets the current x of the bookmark rectangle and moves the dragged representation.
		/// </summary>
		/// <param name="newX">The new left edge.</param>
		public void SetCurrentX(int newX)
		{
			_bookmarkCurrentRect.X = newX;
			_bookmark.SetCurrentX(newX);
		}
	}
}
