using System;
using System.Drawing;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using log4net;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// A container representing currently dragged media object with its current and start rectangle in a custom coordinate system.
	/// </summary>
	/// <remarks>The dragging coordinate system is only used in one direction (this film track).</remarks>
	public class MediaObjectDragDropContainer
	{
		/// <summary>
		/// The parent panel of the dragged media object.
		/// </summary>
		private EditableChapterPanel _parentPanel;

		/// <summary>
		/// The dragged media object.
		/// </summary>
		private DraggedMediaObjectRepresentation _mediaObject;

		/// <summary>
		/// The x clamp left start value of this container.
		/// </summary>
		/// <remarks>Needed for x position calculations.</remarks>
		private int _xClampLeft;

		/// <summary>
		/// The start point of this container in window coordinates.
		/// </summary>
		private Point _mouseStartPoint;

		/// <summary>
		/// The current mouse point of this container in window coordinates.
		/// </summary>
		private Point _mouseCurrentPoint;

		/// <summary>
		/// The current media object rectangle of this container in the container's coordinate system.
		/// </summary>
		private Rectangle _mediaObjectCurrentRect;

		/// <summary>
		/// The snap status.
		/// </summary>
		private bool _isSnappedToObject;

		/// <summary>
		/// The snap mouse position.
		/// </summary>
		private Point _snapMousePosition;

		/// <summary>
		/// The snap offset.
		/// </summary>
		private int _snapOffset;

		/// <summary>
		/// The offset in container coordinate system, which is clamped to zero on dragging. Any further dragging to left will not repositioning the media object.
		/// </summary>
		private int _zeroClampedOffset;

		/// <summary>
		/// The point of the offset of the start rectangle to the start mouse position.
		/// </summary>
		private Point _offsetMediaObjectStartRectMouseStart;

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaObjectDragDropContainer"/> class.
		/// </summary>
		/// <param name="parentPanel">The panel the media object is dragged from.</param>
		/// <param name="mediaObject">The dragged media object.</param>
		/// <param name="mouseStartPoint">The mouse point where the drag started.</param>
		public MediaObjectDragDropContainer(EditableChapterPanel parentPanel, DraggedMediaObjectRepresentation mediaObject, Point mouseStartPoint)
		{
			_parentPanel = parentPanel;
			_mediaObject = mediaObject;
			_mouseStartPoint = mouseStartPoint;
			_mouseCurrentPoint = mouseStartPoint;
			_mediaObjectCurrentRect = MediaObjectStartRect;
			// The left edge of the track is the chapter start, before which the object cannot go.
			_xClampLeft = mediaObject.CurrentTrack.Position.X;
			_offsetMediaObjectStartRectMouseStart = new Point(mouseStartPoint.X - MediaObjectStartRect.X,
				mouseStartPoint.Y - MediaObjectStartRect.Y);
		}

		/// <summary>
		/// Gets the dragged media object.
		/// </summary>
		/// <value>The media object.</value>
		public DraggedMediaObjectRepresentation DraggedMediaObject
		{
			get
			{
				return _mediaObject;
			}
		}

		/// <summary>
		/// Gets the media object.
		/// </summary>
		/// <value>The media object.</value>
		public MediaObjectRepresentation MediaObject
		{
			get
			{
				return _mediaObject.MediaObject;
			}
		}

		/// <summary>
		/// Gets or sets the x clamp left.
		/// </summary>
		/// <value>The x clamp left.</value>
		public int XClampLeft
		{
			get
			{
				return _xClampLeft;
			}
			set
			{
				_xClampLeft = value;
			}
		}

		/// <summary>
		/// Gets the mouse start point.
		/// </summary>
		/// <value>The mouse start point.</value>
		public Point MouseStartPoint
		{
			get
			{
				return _mouseStartPoint;
			}
		}

		/// <summary>
		/// Gets the offset media object start rect mouse start.
		/// </summary>
		public Point OffsetMediaObjectStartRectMouseStart
		{
			get
			{
				return _offsetMediaObjectStartRectMouseStart;
			}
		}

		/// <summary>
		/// Gets or sets the mouse current point.
		/// </summary>
		/// <value>The mouse current point.</value>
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
		/// Gets the offset mouse.
		/// </summary>
		/// <value>The offset mouse.</value>
		public Point OffsetMouse
		{
			get
			{
				// The raw mouse travel since the drag started, in window coordinates, with no
				// clamping or snapping.
				return new Point(MouseCurrentPoint.X - MouseStartPoint.X, 
					MouseCurrentPoint.Y - MouseStartPoint.Y);
			}
		}

		/// <summary>
		/// Gets the offset current rect.
		/// </summary>
		/// <value>The offset current rect.</value>
		public Point OffsetCurrentRect
		{
			get
			{
				// The offset follows the clamped rectangle, not the mouse, so it stops growing at
				// the left clamp while OffsetMouse keeps changing.
				int xOffset = MediaObjectCurrentRect.X - MediaObjectStartRect.X;
				int yOffset = MediaObjectCurrentRect.Y - MediaObjectStartRect.Y;
				return new Point(xOffset, yOffset);
			}
		}

		/// <summary>
		/// Gets the media object start rect.
		/// </summary>
		/// <value>The media object start rect.</value>
		public Rectangle MediaObjectStartRect
		{
			get
			{
				return _mediaObject.MediaObject.RectSingleLoop;
			}
		}

		/// <summary>
		/// Gets the media object current rect.
		/// </summary>
		/// <value>The media object current rect.</value>
		public Rectangle MediaObjectCurrentRect
		{
			get
			{
				return _mediaObjectCurrentRect;
			}
		}
		
		/// <summary>
		/// Gets the media object current start time.
		/// </summary>
		public TimeSpan MediaObjectCurrentStartTime
		{
			get
			{
				TimeSpan timeAbsSubMediaObject = _mediaObject.MediaObject.RepresentedMediaObject.StartTime;
				// The pixel shift is measured from the start rectangle, so this is the time moved,
				// not an absolute time.
				TimeSpan timeInMediaObject = _parentPanel.ZoomTimeManager.PixelToTime(OffsetCurrentRect.X);

                // snap time to 100ms step
                timeInMediaObject = TimeSpan.FromMilliseconds(((int)timeInMediaObject.TotalMilliseconds / 100) * 100);

				// Start time = original start time + rounded shift. For example, 5 s plus a 1.2 s
				// shift gives 5.2 s.
				return timeAbsSubMediaObject.Add(timeInMediaObject);
			}
		}
		
		/// <summary>
		/// Gets the media object current end time.
		/// </summary>
		public TimeSpan MediaObjectCurrentEndTime
		{
			get
			{
				// The end time is built on the rounded start time, so it moves in the same 100 ms
				// steps and the duration stays unchanged.
				return MediaObjectCurrentStartTime.Add(_mediaObject.MediaObject.RepresentedMediaObject.DurationAbsolute);
			}
		}

		/// <summary>
		/// Gets the size of the media object object.
		/// </summary>
		/// <value>The size of the media object.</value>
		public Size MediaObjectSize
		{
			get
			{
				// Width comes from the duration at the current zoom, not from the start rectangle
				// width. After a zoom change the two can differ.
				int width = _parentPanel.ZoomTimeManager.TimeToPixel(_mediaObject.MediaObject.RepresentedMediaObject.DurationAbsolute);
				int height = _mediaObject.MediaObject.RectSingleLoop.Height;
				return new Size(width, height);
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether the dragged media object is snapped to an object.
		/// </summary>
		public bool IsSnappedToObject
		{
			get
			{
				return _isSnappedToObject;
			}
			set
			{
				_isSnappedToObject = value;
			}
		}

		/// <summary>
		/// Gets or sets the snap mouse position.
		/// </summary>
		/// <value>The snap mouse position.</value>
		public Point SnapMousePosition
		{
			get
			{
				return _snapMousePosition;
			}
			set
			{
				_snapMousePosition = value;
			}
		}

		/// <summary>
		/// Gets or sets the snap offset.
		/// </summary>
		/// <value>The snap offset.</value>
		public int SnapOffset
		{
			get
			{
				return _snapOffset;
			}
			set
			{
				_snapOffset = value;
			}
		}

		/// <summary>
		/// Sets the current x of the current media object container.
		/// </summary>
		/// <param name="newX">New X.</param>
		public void SetCurrentX(int newX)
		{
			// Pulls past the left clamp are stored in _zeroClampedOffset and the clip is held at
			// the clamp. While that stored value is negative, later moves to the right also add to
			// it and keep the clip at the clamp; a move past zero takes the clip on by the rest.
			// The value is added on every call, as newX is the clamped x plus the mouse delta. For
			// example, with clamp 10, newX 4 gives an offset of -6 and x 10. A next call with newX
			// 12 gives -4, and x stays 10; then newX 16 gives x 12 and an offset of 0.
			if (newX < _xClampLeft)
			{
				_zeroClampedOffset += (newX - _xClampLeft);
				newX = _xClampLeft;
			}
			else
			{
				if (_zeroClampedOffset < 0)
				{
					_zeroClampedOffset += (newX - _xClampLeft);
					newX = _xClampLeft;
					if (_zeroClampedOffset > 0)
					{
						newX += _zeroClampedOffset;
						_zeroClampedOffset = 0;
					}
				}
			}

			// The rectangle is rebuilt from the start rectangle, so width, height and Y come back
			// from the start rectangle. This overwrites any Y set earlier by SetCurrentY, so
			// SetCurrentY has to run after this method.
			_mediaObjectCurrentRect = MediaObjectStartRect;
			_mediaObjectCurrentRect.X = newX;

			// The representation gets the clamped x, so it matches _mediaObjectCurrentRect.
			_mediaObject.SetCurrentX(newX);
		}

		/// <summary>
		/// Sets the current y of the current media object container.
		/// </summary>
		/// <param name="newY">New Y.</param>
		public void SetCurrentY(int newY)
		{
			_mediaObjectCurrentRect.Y = newY;
			_mediaObject.SetCurrentY(newY);
		}
	}

	/// <summary>
	/// Represents a list of media object drag drop containers.
	/// </summary>
	/// <remarks>The containers don't need to be drawn or represented. They can represent media objects in different tracks.</remarks>
	public class MediaObjectDragDropContainerList
	{
		/// <summary>
		/// The container list of currently dragged media objects.
		/// </summary>
		public MediaObjectDragDropContainer[] Containers;

		/// <summary>
		/// The earliest media object sequence container. The media object container which has the earliest absolute start time in a list of current dragged media object containers.
		/// </summary>
		public MediaObjectDragDropContainer EarliestContainer = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="MediaObjectDragDropContainerList"/> class.
		/// </summary>
		/// <param name="containers">The containers.</param>
		public MediaObjectDragDropContainerList(MediaObjectDragDropContainer[] containers)
		{
			// The array is stored as given, so later changes to it are seen through Containers but
			// do not update EarliestContainer.
			Containers = containers;
			foreach (MediaObjectDragDropContainer container in containers)
			{
				// The strict comparison keeps the first container among those with equal start
				// times. An empty array leaves EarliestContainer null.
				if (EarliestContainer == null || (container.MediaObject.RepresentedMediaObject.StartTime < EarliestContainer.MediaObject.RepresentedMediaObject.StartTime))
				{
					EarliestContainer = container;
				}
			}
		}
	}


}
