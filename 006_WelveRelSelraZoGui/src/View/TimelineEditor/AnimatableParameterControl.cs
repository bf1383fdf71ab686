namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Drawing.Drawing2D;
	using System.Windows.Forms;
	
	using log4net;
	
	using App = WelveRel.SelraZo.Gui.App;
	using WelveRel.SelraZo.Gui.Control.TimelineEditor;
	using WelveRel.SelraZo.Gui.Model;
	using WelveRel.SelraZo.Gui.View.Drawing;
	using WelveRel.SelraZo.Gui.View.ModelRepresentation;
	
	/// <summary>
	/// Represents a TreeNode which contains all key-frames and the animation itself for 
	/// one parameter of a medium.
	/// </summary>
	///
	public class AnimatableParameterControl : ScrollableControlBugSuppressingPanel
	{
		#region Constructors

		/// <summary> 
		/// Constructor.
		/// </summary>
		/// <param name="editorController">The editor controller.</param>
		/// <param name="mediaObject">The media object which contains the animation.</param>
		/// <param name="animation">The animation to present.</param>
		/// <param name="zoomTimeManager">The zoom time manager.</param>
		///
		public AnimatableParameterControl(AnimationEditorController editorController, 
			AnimatableMediaObjectRepresentation mediaObject, WelveRel.SelraZo.Gui.Model.Animation animation, 
			ZoomTimeManager zoomTimeManager)
		{
			InitializeComponent();
			// The brushes exist before the first paint, which Mono can run from the constructor
			// (setting AllowDrop creates the window there, and Update paints it at once).
			UpdateGradientBrushes();

			//
			// Remark:
			// Double-buffering of WindowsForms isn't enough here! The reason therefore was the 
			// call to ClearRectangle in OnPaint! If this is commented out, then normal double-
			// buffering is enough... The call to ClearRectangle has been added later to clear 
			// the control with special backgroundcolors, e.g. the selectioncolor. Otherwise the
			// selectioncolor wouldn't be visible...
			//
			this.AllowDrop = true;

			// Full manual painting with double-buffering, as OnPaint clears the whole control
			// every time.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint |
				ControlStyles.DoubleBuffer, true);
			this.UpdateStyles();
			
			_mediaObject = mediaObject;
			_animation = animation;
			_zoomTimeManager = zoomTimeManager;
			_animationEditorController = editorController;
			
			// register for events...
			_zoomTimeManager.TimePerPixelChanged += 
				new TimePerPixelChangedHandler(OnTimePerPixelChanged);
			// ShowObjectDeselected uses the same handler, because selection is always rebuilt from
			// the first selected object.
			_animationEditorController.MainController.ShowObjectPropertyChanged +=
				new ShowObjectBase.PropertyChangedDelegate(OnShowObjectPropertyChanged);
			_animationEditorController.ShowObjectSelected +=
				new EditorControllerBase.ShowObjectSelectionDelegate(OnShowObjectSelected);
			_animationEditorController.ShowObjectDeselected +=
				new EditorControllerBase.ShowObjectSelectionDelegate(OnShowObjectSelected);
			
			// register special borders, which are drawn by OnPaint...
			_drawingManager.RegisterItem(_highlightBorderPath, null);
			_drawingManager.RegisterItem(_selectedBorderPath, null);
			
			//
			// init animation representation and handle initial animation params...
			//
			InitAnimationRepresentation();
			// The selection is shown at construction, in case one of these objects is already
			// selected.
			HandleSelection();
		}

		#endregion

		
		#region Properties

		public ZoomTimeManager ZoomTimeManager
		{
			get
			{
				return _zoomTimeManager;
			}
		}

		public AnimatableMediaObjectRepresentation MediaObject
		{
			get
			{
				return _mediaObject;
			}
		}
		
		public WelveRel.SelraZo.Gui.View.ModelRepresentation.AnimationRepresentation AnimationRepresentation
		{
			get
			{
				return _animationRepresentation;
			}
		}
		
		public WelveRel.SelraZo.Gui.Model.Animation Animation
		{
			get
			{
				return _animation;
			}
		}
		
		public Parameter Parameter
		{
			get
			{
				return _animation.Parameter;
			}
		}

		// The width of the parameter name caption in which the 
		// name of the property is drawn...
		//
		public int WidthParameterName
		{
			get
			{
				return _widthParameterName;
			}
			set
			{
				// Layout is only recalculated on a real change. The gradient brushes depend on the
				// caption width, and the key positions depend on MediaObjectStartPixel.
				if (_widthParameterName != value)
				{
					_widthParameterName = value;
					UpdateGradientBrushes();
					UpdateAnimationRepresentationRect();
					UpdateAllKeyRects();
					HandleSelection();
					Invalidate();
				}
			}
		}
		
		public int MarginKeys
		{
			get
			{
				return _marginKeys;
			}
			set
			{
				if (_marginKeys != value)
				{
					_marginKeys = value;
					UpdateAnimationStartTimeRect();
					UpdateAnimationEndTimeRect();
					UpdateAllKeyRects();
					Invalidate();
				}
			}
		}
		
		public int MediaObjectStartPixel
		{
			get
			{
				// There is a fixed 10 px gap after the name caption, and one before the right
				// edge.
				return _widthParameterName + 10;
			}
		}
		
		public int MediaObjectEndPixel
		{
			get
			{
				return Width - 10;
			}
		}
		
		public int MediaObjectWidth
		{
			get
			{
				return MediaObjectEndPixel - MediaObjectStartPixel;
			}
		}

		public int AnimationStartPixel
		{
			get
			{
				return _zoomTimeManager.TimeToPixel(_animation.StartTime) + MediaObjectStartPixel;
			}
		}
		
		public int AnimationEndPixel
		{
			get
			{
				// The end pixel is derived from the duration and the start pixel, so it follows
				// zoom and offset changes.
				return _zoomTimeManager.TimeToPixel(_animation.Duration) + AnimationStartPixel;
			}
		}
		
		public int AnimationWidth
		{
			get
			{
				return AnimationEndPixel - AnimationStartPixel;
			}
		}

		private int MarginVertical
		{
			get
			{
				return _marginVertical;
			}
		}
		
		#endregion
			

		#region Methods

		/// <summary>
		/// Returns INVALID_USER_TIME_POSITION outside the media object area. Inside it, the time is
		/// relative to the media object start.
		/// </summary>
		public TimeSpan GetUserTimePosition(int xCoord)
		{
			if (xCoord < MediaObjectStartPixel || xCoord > MediaObjectEndPixel)
			{
				return ZoomTimeManager.INVALID_USER_TIME_POSITION;
			}
				
			int pixel = xCoord - MediaObjectStartPixel;
			return _zoomTimeManager.PixelToTime(pixel);
		}

		public bool ContainsAnimationOrKey(ShowObjectBase obj)
		{
			if (obj == _animation)
			{
				return true;
			}
			
			if (_animation.KeyFrames.Contains(obj))
			{
				return true;
			}
			
			return false;
		}

		public void FireKeyFrameDragOperationBeginsEvent(KeyFrame keyFrame)
		{
			if (KeyFrameDragOperationBegins != null)
			{
				KeyFrameDragOperationBegins(this, keyFrame);
			}
		}
		
		public void FireKeyFrameDragOperationEndsEvent(KeyFrame keyFrame)
		{
			if (KeyFrameDragOperationEnds != null)
			{
				KeyFrameDragOperationEnds(this, keyFrame);
			}
		}

		#endregion

		
		#region Event handling

		public event KeyFrameDragOperationDelegate KeyFrameDragOperationBegins;
		public event KeyFrameDragOperationDelegate KeyFrameDragOperationEnds;

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// Drawing is limited to the invalidated area, which is all that partial
			// Invalidate(Region) calls repaint.
			g.SetClip(e.ClipRectangle);
			
			g.Clear(BackColor);
			
			// draw background...
			g.FillRectangle(_brushBackgroundVertical, new Rectangle(0, 0, Width, Height));
			g.FillRectangle(_brushBackgroundCaption, new Rectangle(0, 0, _widthParameterName, Height));
			
			// draw child border...
			int penFullWidth = DrawingUtils.FullWidth(DrawingUtils.Pens.AnimatedParameterBorder);
			int penHalfWidth = DrawingUtils.HalfWidth(DrawingUtils.Pens.AnimatedParameterBorder);
			
			int x = penHalfWidth;
			int y = penHalfWidth;
			int width = Width - penFullWidth;
			int height = Height - penFullWidth;
			g.DrawRectangle(DrawingUtils.Pens.AnimatedParameterBorder, x, y, width, height);
			
			// draw name seperator...
			g.DrawLine(DrawingUtils.Pens.AnimatedParameterNameSeperator, _widthParameterName,
				0, _widthParameterName, Height);
			
			// draw animated parameter name...
			int animParamNameX = 5;
			// The text is centred vertically using the height of the MediaObjectResourceName font.
			int animParamNameY = (int) (Height - DrawingUtils.Fonts.MediaObjectResourceName.GetHeight(g)) / 2;
			g.DrawString(_animation.Parameter.LocalizedName, DrawingUtils.Fonts.AnimatedParameterName,
				DrawingUtils.Brushes.AnimatedParameterName, animParamNameX, animParamNameY);
			
			// draw animated region rect...
			Rectangle animRectangle = new Rectangle(_animationRepresentation.StartTimeRepresentation.Location,
				new Size(AnimationWidth, _animationRepresentation.EndTimeRepresentation.Height));
			g.FillRectangle(DrawingUtils.Brushes.AnimationBackground, animRectangle);
			
			// draw baseline timeline...
			int centerY = Height / 2;
			g.DrawLine(DrawingUtils.Pens.AnimatedParameterKeyFrameLine, MediaObjectStartPixel,
				centerY, MediaObjectEndPixel , centerY);
			
			// call the drawing routine...
			_drawingManager.Paint(g, null);
			
			base.OnPaint(e);
		}

		protected override void OnResize(EventArgs e)
		{
			UpdateGradientBrushes();
			
			// OnResize can run from InitializeComponent before the constructor has set the
			// representation.
			if (_animationRepresentation != null)
			{
				UpdateAnimationRepresentationRect();
				UpdateAllKeyRects();
				HandleSelection();
			}
			
			// Refresh, rather than Invalidate, repaints at once, because the gradient brushes
			// depend on the size.
			Refresh();
			base.OnResize(e);
		}
		
		protected override void OnLocationChanged(EventArgs e)
		{
			Refresh();
			base.OnLocationChanged(e);
		}
		
		protected override void OnSystemColorsChanged(EventArgs e)
		{
			UpdateGradientBrushes();
			base.OnSystemColorsChanged(e);
		}
		
		protected override void OnMouseUp(MouseEventArgs e)
		{
			Point mousePosition = new Point(e.X, e.Y);
			// The pick is kept for the context menu handlers, which run after the menu is closed.
			_mouseUpPickedObject = _animationRepresentation.PickObject(mousePosition, PERMITTED_PICKING_TYPES);

			// left-button specific stuff...
			if (e.Button == MouseButtons.Left)
			{
				// do selection...
				if (_mouseUpPickedObject is KeyFrameRepresentation)
				{
					// the user picks a KeyFrame...
					_animationEditorController.SelectObject(((KeyFrameRepresentation) 
						_mouseUpPickedObject).RepresentedKeyFrame, true);
					Focus();
				}
				else if (_mouseUpPickedObject is AnimationRepresentation)
				{
					// the user picks the animation...
					_animationEditorController.SelectObject(((AnimationRepresentation) 
						_mouseUpPickedObject).RepresentedAnimation, true);
					Focus();
				}
				else
				{
					// nothing was picked...
					_animationEditorController.DeselectObjects();
				}
			}
			
			// right-mouse-button specific stuff...
			if (e.Button == MouseButtons.Right)
			{
				// display context menu...
				if (_mouseUpPickedObject is AnimationRepresentation)
				{
					contextMenuAnimation.Show(this, mousePosition);
				}
				else if (_mouseUpPickedObject is KeyFrameRepresentation)
				{
					contextMenuKeyFrame.Show(this, mousePosition);
				}
			}
			
			base.OnMouseUp(e);
		}
		
		protected override void OnLostFocus(EventArgs e)
		{
			_animationEditorController.Focus = false;
			base.OnLostFocus(e);
		}
		
		protected override void OnGotFocus(System.EventArgs e)
		{
			_animationEditorController.Focus = true;
			base.OnGotFocus(e);
		}
		
		protected override void OnDoubleClick(System.EventArgs e)
		{
			Point mousePosition = PointToClient(Cursor.Position);
			IPickable pickedObj = _animationRepresentation.PickObject(mousePosition, PERMITTED_PICKING_TYPES);
			
			// New KeyFrame Stuff...
			if ((pickedObj == null) && (mousePosition.X >= AnimationStartPixel) &&
				(mousePosition.X <= AnimationEndPixel))
			{
				// Add new Keyframe to animation at mouse position...
				KeyFrame newKey = new KeyFrame();
				newKey.Animation = _animation;
				newKey.Key = CalcPercent(mousePosition.X);
				SetInitialValue(newKey);
				
				AddKeyFrame(newKey);
			}
			
			base.OnDoubleClick(e);
		}
		
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			ToolTipManager.Instance.HideTooltip();
			HandleHighlighting(_mouseMovePickedObject, null);
			_mouseMovePickedObject = null;
		}
		
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// The pick drives highlighting, tooltip and cursor shape, as OnMouseLeave and the
			// zoom handlers expect.
			IPickable oldPickedObject = _mouseMovePickedObject;
			_mouseMovePosition = new Point(e.X, e.Y);
			_mouseMovePickedObject = _animationRepresentation.PickObject(_mouseMovePosition, PERMITTED_PICKING_TYPES);
			HandleHighlighting(oldPickedObject, _mouseMovePickedObject);
			HandleTooltip(oldPickedObject, _mouseMovePickedObject);
			HandleCursors(_mouseMovePickedObject);
			
			// Moving with the left button on a key frame drags it. DoDragDrop blocks until the
			// drop (OnDragDrop, which also unregisters the dragged representation) or a cancel.
			if (e.Button == MouseButtons.Left && _mouseMovePickedObject is KeyFrameRepresentation)
			{
				ToolTipManager.Instance.HideTooltip();
				DraggedKeyFrameRepresentation draggedKeyFrame = new DraggedKeyFrameRepresentation(
					(KeyFrameRepresentation) _mouseMovePickedObject);
				_drawingManager.RegisterItem(draggedKeyFrame, null);
				_animationEditorController.SelectObject(draggedKeyFrame.KeyFrame.RepresentedKeyFrame, true);
				DoDragDrop(new KeyFrameDragDropContainer(this, draggedKeyFrame, _mouseMovePosition),
					DragDropEffects.Copy | DragDropEffects.Move);
				_drawingManager.UnregisterItem(draggedKeyFrame);
				Invalidate();
			}
			
			base.OnMouseMove(e);
		}
		
		protected override void OnDragOver(DragEventArgs drgevent)
		{
			Point mousePosition = PointToClient(new Point(drgevent.X, drgevent.Y));
			IPickable pickedObj = _animationRepresentation.PickObject(mousePosition, PERMITTED_PICKING_TYPES);
			
			bool isDragInvalid = false;
			Region invalidRegion = new Region();
			invalidRegion.MakeEmpty();
			bool copyMode = IsInCopyMode(drgevent.KeyState);

			DragDropEffects dragEffect = DragDropEffects.None;
			
			if (drgevent.Data.GetDataPresent(typeof(KeyFrameDragDropContainer)))
			{
				KeyFrameDragDropContainer container = (KeyFrameDragDropContainer)
					drgevent.Data.GetData(typeof(KeyFrameDragDropContainer));
				
				//
				// if dragged object doesn't belong to this animation we quit...
				//
				KeyFrameRepresentation dragObj = container.DraggedKeyFrame.KeyFrame;
				KeyFrame keyFrame = dragObj.RepresentedKeyFrame;
				// Drags of key frames from other animations give no feedback here, so the effect
				// is not changed.
				if (!(_animation.KeyFrames.Contains(keyFrame)))
				{
					base.OnDragOver(drgevent);
					return;
				}
				
				//
				// Set current x coordinate of dragged KeyFrame...
				//
				if (container.IsSnappedToObject)
				{
					// Remark: Don't use the left edge of the KeyFrame as the base because
					//         the left edge could be outside the view due to scrolling!!
					//
					int newSnapMouseX = mousePosition.X - container.SnapMousePosition.X;
					// The release band grows with the size of the snap jump, so a key that jumped
					// far doesn't let go on the next small mouse move.
					int tolerance = 7 + Math.Abs(container.SnapOffset);
					
					// Leaves the snapped state at once when SnapToEnabled is true, which is when
					// the snap-suppress keys are held. Otherwise it only leaves once the mouse has
					// moved past the tolerance from where the snap happened.
					if (SnapToEnabled() || Math.Abs(newSnapMouseX) > tolerance)
					{
						int diffTolerance = Math.Abs(newSnapMouseX) - tolerance;
						int offsetSign = Math.Sign(container.SnapOffset) < 0 ? -1 : 1;
						int diffSign = Math.Sign(newSnapMouseX) < 0 ? -1 : 1;
						
						int currentDeltaX;
						if (offsetSign == diffSign)
						{
							// Keeps the key frame on the same side of the snap target it was
							// pulled towards, moved out by the distance past the tolerance.
							// Example: offset 5, tolerance 12, mouse moved 15 the same way, so
							// diffTolerance is 3 and the key moves 10.
							currentDeltaX = (7 + diffTolerance) * offsetSign;
						}
						else
						{
							// Pulling back across the snap target has to undo the snap offset as
							// well, so the step is tolerance plus offset plus the excess, with the
							// sign of the mouse movement.
							currentDeltaX = (tolerance + Math.Abs(container.SnapOffset) +
								diffTolerance) * diffSign;
						}
						
						container.SetCurrentX(container.KeyFrameCurrentRect.Left + currentDeltaX);
						container.IsSnappedToObject = false;
						container.MouseCurrentPoint = mousePosition;
					}
				}
				else
				{
					// Moves by the mouse delta since the last event, not by the absolute position,
					// so the grab offset inside the key frame stays the same.
					int diffX = mousePosition.X - container.MouseCurrentPoint.X;
					container.SetCurrentX(container.KeyFrameCurrentRect.Left + diffX);
					container.MouseCurrentPoint = mousePosition;
			
					// now, snapping stuff...
					int snapDeltaX = GetSnapToOffset(container);
					if (snapDeltaX != 0)
					{
						container.SetCurrentX(container.KeyFrameCurrentRect.Left + snapDeltaX);
						container.IsSnappedToObject = true;
						container.SnapMousePosition = mousePosition;
						container.SnapOffset = snapDeltaX;
					}
				}
				
				isDragInvalid = true;
				
				//
				// Set current UserTimePosition of _zoomTimeManager...
				//
				double keyFrameCurrentKey = container.KeyFrameCurrentKey;
				// Maps the key (a fraction 0..1 of the animation) to pixels and then to a time.
				// Example: with a width of 200 px, key 0.25 gives 50 px, and the time is that
				// pixel span plus StartTime.
				int currentOffsetPixel = (int) Math.Round(AnimationWidth * keyFrameCurrentKey);
				TimeSpan currentTime = _zoomTimeManager.PixelToTime(currentOffsetPixel) + _animation.StartTime;
				
				// Set _zoomTimeManager's UserTimePosition... This will cause firering
				// of UserTimePositionChanged events which will be used to view time above and 
				// beneath animation controls...
				_zoomTimeManager.UserTimePosition = currentTime;
				
				//
				// Determine dragEffect feedback...
				//
				if ((pickedObj is KeyFrameRepresentation) && pickedObj != container.DraggedKeyFrame.KeyFrame)
				{
					// already existing keyframe found, where the dragged one has to
					// be inserted. Therefore we have to check if this position is already occupied
					// by another keyframe of this animation 
					// -> this is a fault and we have to do nothing in this case...
					dragEffect = DragDropEffects.None;
				}
				else
				{
					bool isKeyValid = true;
					// Keys outside 0..1 would place the key frame outside the animation span, so
					// the drop is refused.
					if (container.KeyFrameCurrentKey < 0 || container.KeyFrameCurrentKey > 1)
					{
						isKeyValid = false;
					}
					else
					{
						foreach(KeyFrame other in _animation.KeyFrames)
						{
							if (other != keyFrame)
							{
								double diff = other.Key - container.KeyFrameCurrentKey;
								
								//
								// Compare double value with some small tolerance (1E-20).
								// The reason was to enable dragging the mouse up and down
								// without moving the mouse in x direction, which lead to an 
								// assertion error
								// 
								if (Math.Abs(diff) < 1E-20)
								{
									isKeyValid = false;
									break;
								}
							}
						}
					}
					
					if (isKeyValid)
					{
						// visualize dragging...
						_draggedKeyFrame.Visible = true;
					
						// now we give feedback to the caller (whether copy, move, ...)... 
						dragEffect = copyMode ?
							DragDropEffects.Copy : DragDropEffects.Move;
					}
					else
					{
						// ensure that _draggedKeyFrame isn't gonna be drawed...
						_draggedKeyFrame.Visible = false;

						// Set invalid drag effect...
						dragEffect = DragDropEffects.None;
					}
				}
			}
			
			//Set drag'n drop feedback 
			drgevent.Effect = dragEffect;
			
			// update region which has been dropping-out due to dragging...
			if (isDragInvalid)
			{
				// Invalidates the whole control because the dragged key frame can have moved
				// anywhere in the row.
				Invalidate();
			}
			
			base.OnDragOver(drgevent);
		}
		
		protected override void OnDragDrop(DragEventArgs drgevent)
		{
			//
			// Check if mouse port over this control... 
			//
			if (drgevent.Data.GetDataPresent(typeof(KeyFrameDragDropContainer)))
			{
				KeyFrameDragDropContainer container = (KeyFrameDragDropContainer)
					drgevent.Data.GetData(typeof(KeyFrameDragDropContainer));

				// Hold a reference to the Keyframe
				KeyFrame origKeyFrame = container.DraggedKeyFrame.KeyFrame.RepresentedKeyFrame;

				// Determine copy mode (click)...
				bool isCopyMode = IsInCopyMode(drgevent.KeyState);
				
				// -----------------------------------------------------------------
				// Stop Highlighting ...
				// -----------------------------------------------------------------
				_drawingManager.UnregisterItem(_draggedKeyFrame);
				
				//
				// Add DraggedKeyFrame to _animation, if copy mode is set. Otherwise move
				// to current keyframe...
				//
				if (isCopyMode)
				{
					// In copy mode a clone gets the new key and the original stays where it was.
					CloneVisitor cloneVisitor = new CloneVisitor(false, true);
					KeyFrame newKeyFrame = cloneVisitor.CloneKeyFrame(origKeyFrame, true);
					newKeyFrame.Key = container.KeyFrameCurrentKey;
					
					// Add object to animation...
					AddKeyFrame(newKeyFrame);
					
					_animationEditorController.SelectObject(newKeyFrame, true);
				}
				else
				{
					// update animation...
					origKeyFrame.Key = container.KeyFrameCurrentKey;
				}
				
				// finally cause update of the complete RenderingContext...       
				Invalidate();
				Update();
				
				// 
				// Fire OnMediaObjectDragOperationEnds-Event...
				// 
				if (_draggedKeyFrame != null &&
					_draggedKeyFrame.KeyFrame.RepresentedKeyFrame == container.DraggedKeyFrame.KeyFrame.RepresentedKeyFrame)
				{
					FireKeyFrameDragOperationEndsEvent(_draggedKeyFrame.KeyFrame.RepresentedKeyFrame);
					_draggedKeyFrame = null;
				}
			}
			
			base.OnDragDrop(drgevent);
		}
		
		protected override void OnDragEnter(DragEventArgs drgevent)
		{
			//
			// Check if mouse ported over this control... 
			//
			if (drgevent.Data.GetDataPresent(typeof(KeyFrameDragDropContainer)))
			{
				KeyFrameDragDropContainer container = (KeyFrameDragDropContainer)
					drgevent.Data.GetData(typeof(KeyFrameDragDropContainer));

				// Keeps the container's drag representation, so OnDragOver and OnDragDrop act on
				// the same object.
				if(_draggedKeyFrame != container.DraggedKeyFrame)
				{
					_draggedKeyFrame = container.DraggedKeyFrame;
					_drawingManager.RegisterItem(_draggedKeyFrame, null);
				}

				// Fire KeyFrameDragOperationBeginsEvent ... 
				FireKeyFrameDragOperationBeginsEvent(_draggedKeyFrame.KeyFrame.RepresentedKeyFrame);
			}
			
			base.OnDragEnter(drgevent);
		}

		protected override void OnDragLeave(EventArgs e)
		{
			//
			// Check if mouse ported over this control... 
			//
			if (_draggedKeyFrame != null)
			{
				_draggedKeyFrame.Visible = false;
				_drawingManager.UnregisterItem(_draggedKeyFrame);
				FireKeyFrameDragOperationEndsEvent(_draggedKeyFrame.KeyFrame.RepresentedKeyFrame);
				_draggedKeyFrame = null;
				Invalidate();
				Update();
			}
			
			base.OnDragLeave(e);
		}

		/// <summary>
		/// Called when the menu item for removing animation has been clicked.
		/// </summary>
		private void OnMenuItemRemoveAnimationClicked(object sender, System.EventArgs e)
		{
			//
			// Check if a keyframe has been picked...
			//
			if (_mouseUpPickedObject is AnimationRepresentation)
			{
				AnimationRepresentation animationRepresentation = 
					(AnimationRepresentation) _mouseUpPickedObject;
				
				//
				// Ask animationController to delete picked animation-object...
				//
				_animationEditorController.MainController.DeleteShowObject(
					animationRepresentation.RepresentedAnimation, true, 1);
			}
		}

		/// <summary>
		/// Called when the menu item for removing key-frames has been clicked.
		/// </summary>
		private void OnMenuItemRemoveKeyClicked(object sender, System.EventArgs e)
		{
			//
			// Check if a keyframe has been picked...
			//
			if (_mouseUpPickedObject is KeyFrameRepresentation)
			{
				KeyFrameRepresentation keyFrameRepresentation = 
					(KeyFrameRepresentation) _mouseUpPickedObject;
				
				//
				// Ask animationController to delete picked keyframe object...
				//
				_animationEditorController.MainController.DeleteShowObject(
					keyFrameRepresentation.RepresentedKeyFrame, true, 1);
			}
		}

		protected virtual void OnKeyFrameRepresentationAdded(AnimationRepresentation sender, 
			int idx, KeyFrameRepresentation newKeyFrame)
		{
			// Update rectangle of each keyframe...
			UpdateKeyFrameRect(newKeyFrame);
			
			// Register the new keyframe representation at the drawingManager...
			_drawingManager.RegisterItem(newKeyFrame, null);
			
			// Update selection border, if the new representation represents the 
			// first selected object...
			if (_animationEditorController.FirstSelectedShowObject == newKeyFrame.RepresentedKeyFrame)
			{
				HandleSelection();
			}
			
			Invalidate();
			Update();
		}

		protected virtual void OnKeyFrameRepresentationRemoved(AnimationRepresentation sender, 
			int originalIdx, KeyFrameRepresentation removedKeyFrame)
		{
			// Unregister the removedKeyFrame...
			_drawingManager.UnregisterItem(removedKeyFrame);
			
			// Update selection border, if the representation, which represents the 
			// first selected object, has been destroyed...
			if (_animationEditorController.FirstSelectedShowObject == removedKeyFrame.RepresentedKeyFrame)
			{
				bool updateRequired;
				Region invalidRegion1 = ClearHighlightPath(out updateRequired);
				Region invalidRegion2 = ClearSelectionPath();
				invalidRegion1.Union(invalidRegion2);
				Invalidate(invalidRegion1);
			}

			Invalidate();
			Update();
		}

		protected virtual void OnKeyFrameRepresentationReplaced(AnimationRepresentation sender, 
			 int idx, KeyFrameRepresentation oldKeyFrame, KeyFrameRepresentation newKeyFrame)
		{
			// Update rectangle of each keyframe...
			UpdateKeyFrameRect(newKeyFrame);
			
			// Unregister the removedKeyFrame...
			_drawingManager.UnregisterItem(oldKeyFrame);
			_drawingManager.RegisterItem(newKeyFrame, null);
			
			// Update selection border, if the representation, which represents the 
			// first selected object, has been destroyed...
			if (_animationEditorController.FirstSelectedShowObject == oldKeyFrame.RepresentedKeyFrame)
			{
				bool updateRequired;
				Region invalidRegion1 = ClearHighlightPath(out updateRequired);
				Region invalidRegion2 = ClearSelectionPath();
				invalidRegion1.Union(invalidRegion2);
				Invalidate(invalidRegion1);
			}
			else if (_animationEditorController.FirstSelectedShowObject == newKeyFrame.RepresentedKeyFrame)
			{
				HandleSelection();
			}

			Invalidate();
			Update();
		}
		
		private void OnShowObjectPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
		{
			if (sender is KeyFrame)
			{
				// Update single keyframe...
				KeyFrame keyFrame = sender as KeyFrame;
				// Only a change of Key moves a key frame. Other properties don't change the
				// layout.
				if (keyFrame.Animation == _animation && propDesc.Name == "Key")
				{
					KeyFrameRepresentation keyFrameRepresentation =
						_animationRepresentation.GetRepresentation(keyFrame) as KeyFrameRepresentation;
					UpdateKeyFrameRect(keyFrameRepresentation);
					
					if (_animationEditorController.FirstSelectedShowObject == sender)
					{
						HandleSelection();
					}
					
					Invalidate();
				}
			}
			else if (sender == _animation)
			{
				// Update animation start time stuff...
				if (propDesc.Name == "StartTime")
				{
					UpdateAnimationStartTimeRect();
					UpdateAnimationEndTimeRect();
					UpdateAllKeyRects();
					Invalidate();
				}
				else if (propDesc.Name == "Duration")
				{
					UpdateAnimationEndTimeRect();
					UpdateAllKeyRects();
					Invalidate();
				}
			}
		}
		
		private void OnShowObjectSelected(EditorControllerBase sender,
			IList selectedObjects, IList prevSelectedObjects, ShowObjectBase changedObject)
		{
			HandleSelection();
		}

		protected void OnOffsetChanged(ZoomTimeManager sender, TimeSpan oldValue)
		{
			UpdateAnimationStartTimeRect();
			UpdateAnimationEndTimeRect();
			UpdateGradientBrushes();
			UpdateAllKeyRects();

			// refresh highlighting...
			IPickable newMouseMovePickedObject = _mouseMovePickedObject;
			HandleHighlighting(newMouseMovePickedObject, _mouseMovePickedObject, true);
			
			// refresh selection...
			HandleSelection();
			
			Invalidate();
			Update();
		}
		
		///
		/// Handle the TimePerPixelChanged event
		///
		private void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValueTimePerPixel)
		{
			UpdateAnimationStartTimeRect();
			UpdateAnimationEndTimeRect();
			UpdateGradientBrushes();
			UpdateAllKeyRects();

			// refresh highlighting...
			IPickable newMouseMovePickedObject = _mouseMovePickedObject;
			HandleHighlighting(newMouseMovePickedObject, _mouseMovePickedObject, true);
			
			// refresh selection...
			HandleSelection();
			
			Invalidate();
			Update();
		}
		
		private Region ClearHighlightPath(out bool updateRequired)
		{
			// Erzeuge eine dynamische Region, um im Zweifelsfall auch mehrere Flächenbereiche
			// zusammenhängend zu erzeugen und diese invalidieren zu können...
			Region invalidRegion = new Region();
			invalidRegion.MakeEmpty();
			updateRequired = false;
			
			// remove highlight path...
			if (_highlightBorderPath.Path != null)
			{
				RectangleF oldDestRect = (RectangleF) _highlightBorderPath.DestRect;
				invalidRegion.Union(DrawingUtils.GetBoundingRect(oldDestRect,
					DrawingUtils.Pens.HighlightBorder));
	
				_highlightBorderPath.Visible = false;
				_highlightBorderPath.Path = null;
				updateRequired = true;
			}
			
			return invalidRegion;
		}
		
		private Region SetHighlightPath(IPickable pickedObject, out bool updateRequired)
		{
			// set highlight path...
			Region invalidRegion = new Region();
			invalidRegion.MakeEmpty();
			updateRequired = false;
			
			bool tmpUpdateRequired;
			// The old highlight area is invalidated together with the new one, so no leftover
			// border stays on screen.
			Region tmpInvalidRegion = ClearHighlightPath(out tmpUpdateRequired);
			
			if (tmpUpdateRequired)
			{
				invalidRegion.Union(tmpInvalidRegion);
				updateRequired = true;
			}
			
			if (pickedObject is KeyFrameRepresentation || pickedObject is AnimationRepresentation)
			{
				// Erzeuge eine dynamische Region, um im Zweifelsfall auch mehrere Flächenbereiche
				// zusammenhängend zu erzeugen und diese invalidieren zu können...
				_highlightBorderPath.Path = pickedObject.GetBorderPath(DrawingUtils.Pens.HighlightBorder);
				_highlightBorderPath.Visible = true;
				
				if (_highlightBorderPath.Path != null)
				{
					RectangleF invDestRect = (RectangleF) _highlightBorderPath.DestRect;
					invalidRegion.Union(DrawingUtils.GetBoundingRect(invDestRect,
						DrawingUtils.Pens.HighlightBorder));
					updateRequired = true;
				}
			}
			else
			{
				// remove highlight path...
				_highlightBorderPath.Path = null;
				_highlightBorderPath.Visible = false;
			}

			return invalidRegion;
		}
		
		private void HandleHighlighting(IPickable oldPickedObject, IPickable newPickedObject)
		{
			HandleHighlighting(oldPickedObject, newPickedObject, false);
		}
		
		private void HandleHighlighting(IPickable oldPickedObject, IPickable newPickedObject, bool forceUpdate)
		{
			if (forceUpdate || (oldPickedObject != newPickedObject))
			{
				bool updateRequired;
				Region invalidRegion = SetHighlightPath(newPickedObject, out updateRequired);
				if (updateRequired)
				{
					Invalidate(invalidRegion);
				}
			}
		}
		
		private Region SetSelectionPath(IPickable selectedObject)
		{
			// The old selection area is always included, so the previous border gets erased.
			Region invalidRegion = ClearSelectionPath();
			
			if (selectedObject != null)
			{
				// update selection path...
				if (_animationEditorController.FirstSelectedShowObject is KeyFrame ||
					_animationEditorController.FirstSelectedShowObject is WelveRel.SelraZo.Gui.Model.Animation)
				{
					_selectedBorderPath.Path = selectedObject.GetBorderPath(DrawingUtils.Pens.SelectionBorder);
					if (_selectedBorderPath.Path != null)
					{
						// only draw selection, if necessary paths...
						_selectedBorderPath.Visible = true;
						
						// invalidate both rects...
						RectangleF invDestRect = (RectangleF) _selectedBorderPath.DestRect;
						invalidRegion.Union(DrawingUtils.GetBoundingRect(invDestRect,
							DrawingUtils.Pens.SelectionBorder));
					}
					else
					{
						_selectedBorderPath.Visible = false;
					}
				}
			}
			
			return invalidRegion;
		}
		
		private Region ClearSelectionPath()
		{
			Region invalidRegion = new Region();
			invalidRegion.MakeEmpty();
			
			if (_selectedBorderPath.Path != null)
			{
				RectangleF oldDestRect = (RectangleF) _selectedBorderPath.DestRect;
				invalidRegion.Union(DrawingUtils.GetBoundingRect(oldDestRect,
					DrawingUtils.Pens.SelectionBorder));
				
				_selectedBorderPath.Path = null;
				_selectedBorderPath.Visible = false;
			}
			
			return invalidRegion;
		}
		
		private void HandleSelection()
		{
			// refresh selection...
			if (_animationRepresentation != null)
			{
				// GetRepresentation returns null for objects that aren't part of this animation,
				// and that clears the selection.
				IPickable newSelectedObject = _animationRepresentation.GetRepresentation(
					_animationEditorController.FirstSelectedShowObject) as IPickable;
				
				Region invalidRegion = SetSelectionPath(newSelectedObject);
				Invalidate(invalidRegion);
			}
		}
		
		#endregion
		
		
		#region Snapping and Tooltip handling

		public bool SnapToEnabled()
		{
			// Returns true only while exactly the snap-suppress modifier keys are held.
			return ModifierKeys == DrawingUtils.Constants.SURPRESS_SNAP_KEYS;
		}
		
		public int GetSnapToOffset(KeyFrameDragDropContainer container)
		{
			Point keyFrameCenterPoint = container.KeyFrameCurrentLocationCenter;
			return GetSnapToOffset(container.DraggedKeyFrame.KeyFrame, keyFrameCenterPoint.X);
		}
		
		/// <summary>
		/// Searches for nearest object in screen region (mouseLocation + tolerance).
		/// If one is found (and its not the draggedKey) we return the associated offset.
		/// If not we return 0;
		/// </summary>
		public int GetSnapToOffset(KeyFrameRepresentation draggedKey, int keyFrameCenterX)
		{
			// Holding exactly the snap-suppress modifier keys turns snapping off.
			if (ModifierKeys == DrawingUtils.Constants.SURPRESS_SNAP_KEYS)
			{
				return 0;
			}
			
			IList snapToMagnets = new ArrayList();
			snapToMagnets.Add(this.AnimationStartPixel);
			snapToMagnets.Add(this.AnimationEndPixel);
			
			// only use absolute mouse position in this animation, because we
			// can safely assume that everything is aware of itself...
			snapToMagnets.Add(draggedKey.LocationCenter.X);
			
			// Key frames of the other animations of the same media object also act as snap
			// targets, so keys can be lined up across parameter rows. Key frames of this animation
			// are not added.
			foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.AnimationRepresentation animationRepr in draggedKey.Animation.Owner.AnimationRepresentationList)
			{
				if (animationRepr != draggedKey.Animation)
				{
					foreach (WelveRel.SelraZo.Gui.View.ModelRepresentation.KeyFrameRepresentation keyFrameRepr in animationRepr.KeyFrameRepresentationList)
					{
						snapToMagnets.Add(keyFrameRepr.LocationCenter.X);
					}
				}
			}

			// search for nearest object in distance...
			int snapDeltaX = 0;
			// Picks the target with the smallest distance. On a tie the first one in the list
			// wins, so the animation start and end win over key frames.
			int currDeltaMinX = int.MaxValue;
			int snapToPixel = -1;
			foreach (int currSnapXPixel in snapToMagnets)
			{
				int currDeltaX = currSnapXPixel - keyFrameCenterX;
				int currAbsDeltaX = Math.Abs(currDeltaX);
				if (currAbsDeltaX < currDeltaMinX)
				{
					snapDeltaX = currDeltaX;
					currDeltaMinX = currAbsDeltaX;
					snapToPixel = currSnapXPixel;
				}
			}
			
			//
			// we only snap if the nearest object within 6 pixel distance...
			//
			if (snapToPixel == -1 || currDeltaMinX >= 7)
			{
				return 0;
			}
			else
			{
				return snapDeltaX;
			}
		}
		
		protected void HandleTooltip(IPickable oldPickedObject, IPickable newPickedObject)
		{
			// -- Handle tooltip stuff... ------------
			// Build text... 
			String tooltipText = ToolTipManager.CreateTooltipText(newPickedObject);
			if (tooltipText != null && tooltipText != string.Empty)
			{
				// compute position...
				Point tooltipPosition = new Point(_mouseMovePosition.X,
					_mouseMovePosition.Y + Cursor.Size.Height);
				tooltipPosition = PointToScreen(tooltipPosition);
				
				ToolTipManager.Instance.DisplayTooltip(tooltipPosition, tooltipText);
			}
			else
			{
				ToolTipManager.Instance.HideTooltip();
			}			
		}
		
		private void HandleCursors(IPickable pickedObject)
		{
			// set cursor shape...
			if (pickedObject is KeyFrameRepresentation)
			{
				Cursor = Cursors.SizeAll;
			}
			else
			{
				Cursor = Cursors.Default;
			}
		}
		
		#endregion
		
		private void UpdateGradientBrushes()
		{
			// Gradient brushes can't be built on an empty rectangle. When Height is 0 the old
			// brushes are kept.
			if (Height > 0)
			{
				if (Width > 0)
				{
					_brushBackgroundVertical = new LinearGradientBrush(new Rectangle(0, 0,
						Width, Height), SystemColors.ControlLight, SystemColors.ControlDark, 90);
				}
				else
				{
					_brushBackgroundVertical = new SolidBrush(BackColor);
				}
				
				if (_widthParameterName > 0)
				{
					_brushBackgroundCaption = new LinearGradientBrush(new Rectangle(0, 0,
						_widthParameterName, Height), SystemColors.ControlDark,
						DrawingUtils.AddTransparency(SystemColors.ControlDark, 0), 0f);
				}
				else
				{
					_brushBackgroundCaption = new SolidBrush(BackColor);
				}
			}
		}
		
		private void UpdateAllKeyRects()
		{
			if (_animationRepresentation != null)
			{
				foreach (KeyFrameRepresentation keyFrame in
					_animationRepresentation.KeyFrameRepresentationList)
				{
					UpdateKeyFrameRect(keyFrame);
				}
			}
		}

		private void UpdateKeyFrameRect(KeyFrameRepresentation keyFrame)
		{
			// Example: with the animation from 150 to 350 px, key 0.5 is centred at 250 px.
			int offsetPixel = (int) Math.Round(AnimationWidth * keyFrame.RepresentedKeyFrame.Key);
			int x = offsetPixel + AnimationStartPixel;
			int y = Height / 2;
			
			keyFrame.LocationCenter = new Point(x, y);
			keyFrame.Height = Height;
		}
		
		private void InitAnimationRepresentation()
		{
			// unregister events...
			if (_animationRepresentation != null)
			{
				_animationRepresentation.KeyFrameRepresentationAdded -=
					new AnimationRepresentation.KeyFrameRepresentationAddedDelegate(OnKeyFrameRepresentationAdded);
				_animationRepresentation.KeyFrameRepresentationRemoved -=
					new AnimationRepresentation.KeyFrameRepresentationRemovedDelegate(OnKeyFrameRepresentationRemoved);
				_animationRepresentation.KeyFrameRepresentationReplaced -=
					new AnimationRepresentation.KeyFrameRepresentationReplacedDelegate(OnKeyFrameRepresentationReplaced);
			}
			
			// The representation is owned by the media object's representation. This control only
			// places it and registers it for drawing.
			_animationRepresentation = _mediaObject.GetRepresentation(_animation) as AnimationRepresentation;

			// update animationRepresentation rect's...
			UpdateAnimationRepresentationRect();
			
			// register start and end time representations...
			_drawingManager.RegisterItem(_animationRepresentation.StartTimeRepresentation, null);
			_drawingManager.RegisterItem(_animationRepresentation.EndTimeRepresentation, null);
			
			// now register for events... remark: this register call MUST come before the
			// explicit call of the add event handler...
			_animationRepresentation.KeyFrameRepresentationAdded +=
				new AnimationRepresentation.KeyFrameRepresentationAddedDelegate(OnKeyFrameRepresentationAdded);
			_animationRepresentation.KeyFrameRepresentationRemoved +=
				new AnimationRepresentation.KeyFrameRepresentationRemovedDelegate(OnKeyFrameRepresentationRemoved);
			_animationRepresentation.KeyFrameRepresentationReplaced +=
				new AnimationRepresentation.KeyFrameRepresentationReplacedDelegate(OnKeyFrameRepresentationReplaced);
			
			// take over all the existing representations...
			for (int i = 0; i < _animationRepresentation.KeyFrameRepresentationList.Count; ++i)
			{
				KeyFrameRepresentation keyFrameRepresentation = _animationRepresentation.
					KeyFrameRepresentationList[i] as KeyFrameRepresentation;
				OnKeyFrameRepresentationAdded(_animationRepresentation, i, keyFrameRepresentation);
			}
		}
		
		private void UpdateAnimationRepresentationRect()
		{
			if (_animationRepresentation != null)
			{
				int penHalfWidth = DrawingUtils.HalfWidth(DrawingUtils.Pens.AnimatedParameterNameSeperator);
				// The pickable area of the animation is the caption plus half the separator pen.
				_animationRepresentation.Rect = new Rectangle(new Point(0, 0),
					new Size(_widthParameterName + penHalfWidth, Height));
				
				// update pickable start time representation...
				UpdateAnimationStartTimeRect();
				UpdateAnimationEndTimeRect();
				
				// handle selection
				HandleSelection();
			}
		}
		
		private void UpdateAnimationStartTimeRect()
		{
			// _startTimeRepresentation must never be null...
			_animationRepresentation.StartTimeRepresentation.Location = new Point(AnimationStartPixel, MarginVertical);
			// The start marker and end marker fill the row height minus the vertical margin at the
			// top and the bottom.
			_animationRepresentation.StartTimeRepresentation.Height = Height - 2 * MarginVertical;
		}
		
		private void UpdateAnimationEndTimeRect()
		{
			// _endTimeRepresentation must never be null...
			_animationRepresentation.EndTimeRepresentation.Location = new Point(AnimationEndPixel, MarginVertical);
			_animationRepresentation.EndTimeRepresentation.Height = Height - 2 * MarginVertical;
		}
		
		/// <summary>
		/// Returns value in [0,1] range
		/// </summary>
		private double CalcPercent(int xCoord)
		{
			// Clamps to 0..1. A zero AnimationWidth at xCoord equal to AnimationStartPixel would
			// divide 0 by 0.
			if (xCoord < AnimationStartPixel)
			{
				return 0.0;
			}
			if (xCoord > AnimationEndPixel)
			{
				return 1.0;
			}
			xCoord -= AnimationStartPixel;
			return (double) xCoord / (double) AnimationWidth;
		}
		
		private void SetInitialValue(KeyFrame keyFrame)
		{
			KeyFrame nearestKeyFrame = null;

			// The new key takes the value of the nearest key frame before it, so adding a key
			// doesn't change the animation at that point. With no earlier key, the parameter's own
			// value is used.
			foreach(KeyFrame kf in _animation.KeyFrames)
			{
				if(kf.Key < keyFrame.Key)
				{
					if(nearestKeyFrame == null || kf.Key > nearestKeyFrame.Key)
					{
						nearestKeyFrame = kf;
					}
				}
			}
			if(nearestKeyFrame != null)
			{
				keyFrame.Value = nearestKeyFrame.Value;
			}
			else
			{
				keyFrame.Value = _animation.Parameter.Value;
			}
		}
		
		private void AddKeyFrame(KeyFrame newKey)
		{
			// Remembers how many undo steps exist, so that a failed add can roll back exactly the
			// steps it created.
			int numUndoChanges = _animationEditorController.MainController.NumUndoChangesAvailable;
			
			try
			{
				// The undo steps produced by AddKeyFrame are linked into one, so a single undo
				// reverts the whole add. Linking has to be switched off again on every path.
				_animationEditorController.MainController.SetUndoLinking(true);
				_animation.AddKeyFrame(newKey);
				_animationEditorController.MainController.SetUndoLinking(false);
			}
			catch (ShowConstraintException ex)
			{
				_animationEditorController.MainController.SetUndoLinking(false);
				
				// undo last changes, if a change has been done during adding 
				// of the media object...
				if (numUndoChanges < _animationEditorController.MainController.NumUndoChangesAvailable)
				{
					_animationEditorController.MainController.Undo();
				}
				
				// Show message box for thrown exceptions...
				string title = App.I18nHelper.GetString("messageBox.title.error");
				MessageBox.Show(ex.Message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			catch (Exception)
			{
				_animationEditorController.MainController.SetUndoLinking(false);
				
				// undo last changes, if a change has been done during adding 
				// of the media object...
				if (numUndoChanges < _animationEditorController.MainController.NumUndoChangesAvailable)
				{
					_animationEditorController.MainController.Undo();
				}
			}
		}
		
		private bool IsInCopyMode(int dragEventKeyState)
		{
			// Bit 8 of the drag key state is the Ctrl key. Ctrl held while dragging means copy
			// instead of move.
			return ((dragEventKeyState & 8) == 8);
		}

		private void InitializeComponent()
		{
			this.contextMenuAnimation = new ContextMenu();
			this.menuItemRemoveAnimation = new MenuItem();
			this.contextMenuKeyFrame = new ContextMenu();
			this.menuItemRemoveKey = new MenuItem();
			// 
			// contextMenuAnimation
			// 
			this.contextMenuAnimation.MenuItems.AddRange(new MenuItem[] {
				this.menuItemRemoveAnimation});
			// 
			// menuItemRemoveAnimation
			// 
			this.menuItemRemoveAnimation.Index = 0;
			this.menuItemRemoveAnimation.Text = "&Remove Animation";
			this.menuItemRemoveAnimation.Click += new System.EventHandler(this.OnMenuItemRemoveAnimationClicked);
			// 
			// contextMenuKeyFrame
			// 
			this.contextMenuKeyFrame.MenuItems.AddRange(new MenuItem[] {
				this.menuItemRemoveKey});
			// 
			// menuItemRemoveKey
			// 
			this.menuItemRemoveKey.Index = 0;
			this.menuItemRemoveKey.Text = "&Remove Key-frame";
			this.menuItemRemoveKey.Click += new System.EventHandler(this.OnMenuItemRemoveKeyClicked);
		}
		
		/// <summary>
		/// The same Ctrl modifier that IsInCopyMode tests through key state bit 8.
		/// </summary>
		public const DragDropModifierBits MODIFIER_KEY_MASK_COPY_MEDIA_OBJECT = DragDropModifierBits.CtrlKey;

		/// <summary>
		/// Permitted pickable types...
		/// </summary>
		protected static readonly Type[] PERMITTED_PICKING_TYPES = new Type[]
			{
				typeof(AnimationRepresentation),
				typeof(KeyFrameRepresentation)
			};

		// context menus...
		private ContextMenu contextMenuAnimation;
		private MenuItem menuItemRemoveAnimation;
		private ContextMenu contextMenuKeyFrame;
		private MenuItem menuItemRemoveKey;

		// the presented model and its representation...
		private AnimatableMediaObjectRepresentation _mediaObject;
		private WelveRel.SelraZo.Gui.Model.Animation _animation;
		private AnimationRepresentation _animationRepresentation;
		private AnimationEditorController _animationEditorController;
		private ZoomTimeManager _zoomTimeManager;
			
		// common helper stuff...
		private readonly DrawingManager _drawingManager = new DrawingManager();
		
		// the width of the parameter name caption in which the 
		// name of the property is drawn...
		//
		private int _widthParameterName = 100;
		
		private int _marginKeys = 0;
		
		// maintain picked objects...
		private IPickable _mouseMovePickedObject;
		private IPickable _mouseUpPickedObject;
		
		private Point _mouseMovePosition;

		///
		/// brushes...
		///
		private Brush _brushBackgroundCaption;
		private Brush _brushBackgroundVertical;
	
		///
		/// drawing stuff...
		///
		private readonly DrawablePath _highlightBorderPath = new DrawablePath(
			DrawingUtils.Pens.HighlightBorder, DrawingUtils.ZIndex.HighlightPath);
		
		private readonly DrawablePath _selectedBorderPath = new DrawablePath(
			DrawingUtils.Pens.SelectionBorder, DrawingUtils.ZIndex.SelectionPath);
		
		// the dragged keyFrame represenation...
		private DraggedKeyFrameRepresentation _draggedKeyFrame; 
		
		private int _marginVertical = 3;
	}
}
