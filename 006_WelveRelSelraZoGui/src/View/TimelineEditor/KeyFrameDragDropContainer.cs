using System;
using System.Drawing;

using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// A container representing the currently dragged key frame with its current and start
	/// rectangle in the coordinates of the animatable parameter control it is dragged from.
	/// </summary>
	/// <remarks>A key frame is only dragged along its animation, so only x changes.</remarks>
	public class KeyFrameDragDropContainer
	{
		/// <summary>
		/// The control that shows the animation of the dragged key frame.
		/// </summary>
		private AnimatableParameterControl _parentControl;

		/// <summary>
		/// The dragged key frame.
		/// </summary>
		private DraggedKeyFrameRepresentation _keyFrame;

		/// <summary>
		/// The key of the key frame when the drag started.
		/// </summary>
		private double _keyFrameStartKey;

		/// <summary>
		/// The key frame rectangle when the drag started.
		/// </summary>
		private Rectangle _keyFrameStartRect;

		/// <summary>
		/// The centre of the key frame when the drag started.
		/// </summary>
		private Point _keyFrameStartLocationCenter;

		/// <summary>
		/// The current key frame rectangle.
		/// </summary>
		private Rectangle _keyFrameCurrentRect;

		/// <summary>
		/// The current mouse point in the coordinates of the control under the mouse.
		/// </summary>
		private Point _mouseCurrentPoint;

		/// <summary>
		/// The snap status.
		/// </summary>
		private bool _isSnappedToObject;

		/// <summary>
		/// The mouse position where the key frame snapped.
		/// </summary>
		private Point _snapMousePosition;

		/// <summary>
		/// The distance in pixels the key frame jumped when it snapped.
		/// </summary>
		private int _snapOffset;

		/// <summary>
		/// Initializes a new instance of the <see cref="KeyFrameDragDropContainer"/> class.
		/// </summary>
		/// <param name="parentControl">The control that shows the key frame's animation.</param>
		/// <param name="keyFrame">The dragged key frame.</param>
		/// <param name="mouseStartPoint">The mouse point where the drag started.</param>
		public KeyFrameDragDropContainer(AnimatableParameterControl parentControl,
			DraggedKeyFrameRepresentation keyFrame, Point mouseStartPoint)
		{
			_parentControl = parentControl;
			_keyFrame = keyFrame;
			_keyFrameStartKey = keyFrame.KeyFrame.RepresentedKeyFrame.Key;
			_keyFrameStartRect = keyFrame.KeyFrame.DestRect;
			_keyFrameStartLocationCenter = keyFrame.KeyFrame.LocationCenter;
			_keyFrameCurrentRect = _keyFrameStartRect;
			_mouseCurrentPoint = mouseStartPoint;
		}

		/// <summary>
		/// Gets the dragged key frame.
		/// </summary>
		public DraggedKeyFrameRepresentation DraggedKeyFrame
		{
			get
			{
				return _keyFrame;
			}
		}

		/// <summary>
		/// Gets the current key frame rectangle.
		/// </summary>
		public Rectangle KeyFrameCurrentRect
		{
			get
			{
				return _keyFrameCurrentRect;
			}
		}

		/// <summary>
		/// Gets the current centre of the key frame.
		/// </summary>
		public Point KeyFrameCurrentLocationCenter
		{
			get
			{
				int offsetX = _keyFrameCurrentRect.X - _keyFrameStartRect.X;
				return new Point(_keyFrameStartLocationCenter.X + offsetX, _keyFrameStartLocationCenter.Y);
			}
		}

		/// <summary>
		/// Gets the key (0..1 of the animation) at the current position. It is the start key
		/// moved by the dragged distance, so it may lie outside 0..1 and stays the start key
		/// while the key frame has not moved.
		/// </summary>
		public double KeyFrameCurrentKey
		{
			get
			{
				int animationWidth = _parentControl.AnimationWidth;
				if (animationWidth <= 0)
				{
					return _keyFrameStartKey;
				}
				int offsetX = _keyFrameCurrentRect.X - _keyFrameStartRect.X;
				return _keyFrameStartKey + (double) offsetX / (double) animationWidth;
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
		/// Gets or sets a value indicating whether the dragged key frame is snapped to an object.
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
		/// Gets or sets the mouse position where the key frame snapped.
		/// </summary>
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
		/// Gets or sets the distance in pixels the key frame jumped when it snapped.
		/// </summary>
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
		/// Sets the current x of the key frame rectangle and moves the dragged representation.
		/// </summary>
		/// <param name="newX">The new left edge.</param>
		public void SetCurrentX(int newX)
		{
			_keyFrameCurrentRect.X = newX;
			_keyFrame.SetCurrentX(newX);
		}
	}
}
