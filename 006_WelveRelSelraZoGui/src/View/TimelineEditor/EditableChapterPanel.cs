/*
 * Turns a multi-chapter timeline panel into the editor for one chapter. Mouse input picks layers,
 * tracks, media objects and their start and duration handles, then turns clicks into selections in
 * the shared EditorController, handle drags into pseudo drag-drop time edits, and left-button
 * drags on media objects into a real DoDragDrop. Hover and selection are drawn as two border
 * paths, rebuilt by SetHighlightPath and HandleSelection after every selection, zoom, layout or
 * model change, and each rebuild invalidates the union of the old and new bounds. Context menus on
 * layers, tracks and media objects add tracks, delete the selection, move objects to the play
 * cursor, copy and paste animations and manage media object groups. Most menu edits run with undo
 * linking on, and if they throw, they call Undo when the undo count grew. Focus changes and
 * dialogs go through helpers that restore the parent's auto-scroll position.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Summary description for EditableChapterPanel.
	/// </summary>
	public class EditableChapterPanel : MultiChapterPanel
	{
		public static Type[] PERMITTED_PICKING_TYPES_DRAG_DROP = new Type[]{
			typeof(LayerRepresentation),
			typeof(TrackRepresentation),
			typeof(MediaObjectRepresentation)
		};
		/// <summary>
		/// Used by OnMouseUp, so the right-click menus and the Ctrl-click deselection work with
		/// layers, tracks and media objects only. The expansion image and the start and duration
		/// handle types, which mouse-down can pick, are not in this list.
		/// </summary>
		public static Type[] PERMITTED_PICKING_TYPES_MOUSE_UP = new Type[]{
			typeof(LayerRepresentation),
			typeof(TrackRepresentation),
			typeof(MediaObjectRepresentation)
		};
		/// <summary>
		/// CanMultiselect checks these in this order with IsAssignableFrom, so subclasses count as
		/// well. An object of none of these types is never added by a Ctrl-click.
		/// </summary>
		public static Type[] MULTI_SELECTABLE_TYPES = new Type[]{
			typeof(MediaObject),
			typeof(Track)
		};
		public static int LAYER_EXPANSION_TIMEOUT_DRAG_DROP_HOVER = 800;
		public static Point AUTO_SCROLL_MARGIN = new Point(10, 10);
		public static int AUTO_SCROLL_MARGIN_MAX_SPEED = 2;

		/// <summary>
		/// Compared with == against Control.ModifierKeys, so the multi-select gesture needs exactly
		/// this key alone; Ctrl+Shift does not count.
		/// </summary>
		public static Keys MODIFIER_KEYS_MULTI_SELECT = Keys.Control; 

		/// <summary>
		/// Raised on the mouse-down that starts a start or duration handle drag.
		/// TimeDragOperationEnds is raised on the mouse-up that stops it.
		/// </summary>
		public event EventHandler TimeDragOperationBegins;
		public event EventHandler TimeDragOperationEnds;
		/// <summary>
		/// These four are raised only through the public Fire methods below, so code outside the
		/// class can signal the start and end of media object moves and drag-drop creations.
		/// </summary>
		public event EventHandler MediaObjectDragOperationBegins;
		public event EventHandler MediaObjectDragOperationEnds;
		public event EventHandler MediaObjectDragDropCreationOperationBegins;
		public event EventHandler MediaObjectDragDropCreationOperationEnds;

		private EditorController _editorController;
		private DragDropScrollManager _dragDropScrollManager;

		/// <summary>
		/// Two outline paths, registered once in the constructor. Their Path is replaced, combined
		/// or disposed as hover and selection change, and Visible follows whether a path exists.
		/// </summary>
		private DrawablePath _highlightBorderPath, _selectedBorderPath;
		/// <summary>
		/// Set on every mouse-up. The layer, track and media object menu handlers read it later to
		/// know what was right-clicked.
		/// </summary>
		private IPickable _mouseUpPickedObject;
		/// <summary>
		/// Holds the object that a Ctrl mouse-down hit while it was already selected, otherwise
		/// null. The matching Ctrl mouse-up deselects it.
		/// </summary>
		private ShowObjectBase _mouseDownSelectedObject;

		private MediaObjectDragDropCreationManager _mediaObjectDragDropCreationManager;
		private MediaObjectDragDropManager _mediaObjectDragDropManager;
		private LayerDragOverExpansionManager _layerDragOverExpansionManager;

		/// <summary>
		/// Extra duration that TotalDuration uses when it exceeds the chapter's own, so the
		/// timeline can grow during a drag. Zero adds nothing.
		/// </summary>
		private TimeSpan _dragDropTemporaryDuration;

		/// <summary>
		/// A reference to the object whose animations were copied. Paste clones from it at paste
		/// time, and it is reset when its representation is removed or replaced.
		/// </summary>
		private IAnimatableMediaObject _copyAnimationsSourceObject;

		/// <summary>
		/// Created by the ZoomTimeManager setter, so a non-null ZoomTimeManager must be assigned
		/// before mouse handling or WithinPseudoDragDropOperation is used.
		/// </summary>
		private PseudoDragDropHandler _pseudoDragDropHandler;

		/// <summary>
		/// Creates the panel editing the given chapter: it follows the editor controller's
		/// selection, draws highlight and selection borders and takes the drag and drop of
		/// resources, types and media objects.
		/// </summary>
		public EditableChapterPanel(ChapterRepresentation chapter, EditorController editorController,
			ZoomTimeManager zoomTimeManager, ZoomControl zoomControl)
			: base(chapter.Show, new ArrayList(new object[] { chapter }), editorController.MainController,
			zoomTimeManager, zoomControl, false)
		{
			_editorController = editorController;
			// Both border paths go into the unbuffered drawing manager, the same one that holds
			// the drag ghosts in DoMediaObjectDragDrop. The ZIndex values order them among its
			// items.
			_highlightBorderPath = new DrawablePath(DrawingUtils.Pens.HighlightBorder, DrawingUtils.ZIndex.HighlightPath);
			_selectedBorderPath = new DrawablePath(DrawingUtils.Pens.SelectionBorder, DrawingUtils.ZIndex.SelectionPath);
			_drawingManagerUnbuffered.RegisterItem(_highlightBorderPath, null);
			_drawingManagerUnbuffered.RegisterItem(_selectedBorderPath, null);
			// Selection and deselection both run OnShowObjectSelected, which rebuilds the
			// selection border from the controller's current list.
			_editorController.ShowObjectSelected += new EditorControllerBase.ShowObjectSelectionDelegate(OnShowObjectSelected);
			_editorController.ShowObjectDeselected += new EditorControllerBase.ShowObjectSelectionDelegate(OnShowObjectSelected);
			// The editing panel also picks tracks (selection, drops) and the start and end handles
			// of media objects (time drags), as its mouse handlers expect.
			PERMITTED_PICKING_TYPES = new Type[]{typeof(LayerRepresentation), typeof(LayerExpansionImageRepresentation),
				typeof(TrackRepresentation), typeof(MediaObjectRepresentation), typeof(StartTimeRepresentation), typeof(DurationRepresentation)};

			// Initialize runs after PERMITTED_PICKING_TYPES has been widened, with the same
			// one-chapter list that the base constructor received.
			Initialize(chapter.Show, new ArrayList(new object[] { chapter }), editorController.MainController,
				zoomTimeManager, zoomControl);

			// AllowDrop lets the panel receive drag-and-drop events. Each manager created below is
			// given the panel itself.
			this.AllowDrop = true;
			// The layers fill the editor's width, so an empty chapter's tracks can take drops.
			_resizeManager.SpanToParentWidth = true;
			_dragDropScrollManager = new DragDropScrollManager(this);
			_mediaObjectDragDropCreationManager = new MediaObjectDragDropCreationManager(this);
			_mediaObjectDragDropManager = new MediaObjectDragDropManager(this);
			_layerDragOverExpansionManager = new LayerDragOverExpansionManager(this);
		}

		#region accessors, and properties (only get, never set)

		public ChapterRepresentation ChapterRepresentation
		{
			get
			{
				// The first entry of _chapters, which the constructor fills with the single edited
				// chapter. It is null if that entry is not a ChapterRepresentation.
				return (_chapters[0] as ChapterRepresentation);
			}
		}

		public Chapter Chapter
		{
			get
			{
				if (ChapterRepresentation == null) return null;
				return ChapterRepresentation.RepresentedChapter;
			}
		}

		public EditorController EditorController
		{
			get
			{
				return _editorController;
			}
		}

		public override ZoomTimeManager ZoomTimeManager
		{
			get
			{
				return base.ZoomTimeManager;
			}
			set
			{
				// Assigning a non-null manager replaces the pseudo drag handler with a new one
				// bound to it. Assigning null keeps the old handler.
				base.ZoomTimeManager = value;
				if (value != null)
				{
					_pseudoDragDropHandler = new PseudoDragDropHandler(value);
				}
			}
		}

		public override int LayerWidth
		{
			get
			{
				return base.LayerWidth;
			}
			set
			{
				// Only a changed width fires the change event and repaints. While a zoom is
				// running (_zoomStarted), the double buffer is not rebuilt, only invalidated.
				if (this._layerWidth != value)
				{
					_layerWidth = value;

					FireLayerWidthChangeEvent();
					if (! this._zoomStarted)
					{
						UpdateDoubleBuffer();
					}
					this.Invalidate();
				}

			}
		}

		public override TimeSpan TotalDuration
		{
			get
			{
				// Returns the larger of the chapter's duration and DragDropTemporaryDuration. For
				// example, a 10 s chapter with a 25 s temporary duration reports 25 s. Without a
				// chapter representation, only the temporary value counts.
				TimeSpan duration = TimeSpan.Zero;
				if (ChapterRepresentation != null )
				{
					duration = Chapter.Duration;
				}
				if (duration.Ticks < _dragDropTemporaryDuration.Ticks)
				{
					duration = _dragDropTemporaryDuration;
				}
				return duration;
			}
		}

		public TimeSpan DragDropTemporaryDuration
		{
			get
			{
				return _dragDropTemporaryDuration;
			}
			set
			{
				// A new value fires the needed-width event so the layout can follow TotalDuration.
				// Setting an equal value fires nothing.
				if (_dragDropTemporaryDuration != value)
				{
					_dragDropTemporaryDuration = value;

					FireNeededWidthChangedEvent();
				}
			}
		}

		public bool WithinPseudoDragDropOperation
		{
			get
			{
				return _pseudoDragDropHandler.WithinPseudoDragDropOperation;
			}
		}

		#endregion

		public void FireMediaObjectDragOperationBeginsEvent()
		{
			// The null check lets the event be raised safely when nobody has subscribed; the three
			// Fire methods below do the same.
			if (MediaObjectDragOperationBegins != null)
			{
				MediaObjectDragOperationBegins(this, EventArgs.Empty);
			}
		}

		public void FireMediaObjectDragOperationEndsEvent()
		{
			if (MediaObjectDragOperationEnds != null)
			{
				MediaObjectDragOperationEnds(this, EventArgs.Empty);
			}
		}

		public void FireMediaObjectDragDropCreationOperationBeginsEvent()
		{
			if (MediaObjectDragDropCreationOperationBegins != null)
			{
				MediaObjectDragDropCreationOperationBegins(this, EventArgs.Empty);
			}
		}
		
		public void FireMediaObjectDragDropCreationOperationEndsEvent()
		{
			if (MediaObjectDragDropCreationOperationEnds != null)
			{
				MediaObjectDragDropCreationOperationEnds(this, EventArgs.Empty);
			}
		}

		public bool SnapToEnabled()
		{
			return System.Windows.Forms.Control.ModifierKeys == DrawingUtils.Constants.SURPRESS_SNAP_KEYS;
		}

		/// <summary>
		/// Convenience overload for a dragged media object. It checks both edges against the other
		/// objects in the layer of the track the object is currently over, ignoring the object
		/// itself.
		/// </summary>
		public int GetSnapToOffset(MediaObjectDragDropContainer container) 
		{
			Rectangle mediaObjectRect = container.MediaObjectCurrentRect;		 
			LayerRepresentation currentLayer = container.DraggedMediaObject.CurrentTrack.Layer;

			return GetSnapToOffset(mediaObjectRect, currentLayer, true, true, container.MediaObject);
		}

		/// <summary>
		/// Returns the horizontal shift that aligns the chosen edges of the rectangle with the
		/// nearest edge of another media object in the layer, or 0. start checks the rectangle's
		/// left edge and end its right edge. Holding exactly SURPRESS_SNAP_KEYS returns 0 at once.
		/// </summary>
		public int GetSnapToOffset(Rectangle mediaObjectRect, LayerRepresentation currentLayer, bool start, bool end, MediaObjectRepresentation ignoredObject) 
		{
			if (System.Windows.Forms.Control.ModifierKeys == DrawingUtils.Constants.SURPRESS_SNAP_KEYS) 
			{
				return 0;
			}

			ArrayList mediaObjects = new ArrayList();
			
			// search all media objects in the current layer
			foreach (TrackRepresentation track in GetTracksForLayer(currentLayer)) 
			{
				for (int j = 0; j < track.CountMediaObjectRepresentations;j++) 
				{
					MediaObjectRepresentation otherObject = track.GetMediaObjectRepresentation(j);
					
					// ...except our own media object which is dragged
					if (otherObject != ignoredObject) 
					{
						mediaObjects.Add(otherObject);
					}
				}
			}

			// the media object to be dragged
			int mediaObjectLeft = mediaObjectRect.Left;
			int mediaObjectRight = mediaObjectRect.Right;

			// minimum difference that we have found means minimum needed offset for
			// snap-to effect
			int minDifference = int.MaxValue;

			MediaObjectRepresentation minDistanceMediaObject = null;

			foreach (MediaObjectRepresentation otherObject in mediaObjects) 
			{
				int otherMediaObjectLeftLeftDistance = Math.Abs(otherObject.RectSingleLoop.Left - mediaObjectLeft);
				int otherMediaObjectRightLeftDistance = Math.Abs(otherObject.RectSingleLoop.Right - mediaObjectLeft);
				int otherMediaObjectLeftRightDistance = Math.Abs(otherObject.RectSingleLoop.Left - mediaObjectRight);
				int otherMediaObjectRightRightDistance = Math.Abs(otherObject.RectSingleLoop.Right - mediaObjectRight);

				// 7 is the snap range: only a distance strictly below it snaps. This start value
				// also means nothing snaps when both start and end are false.
				int localMinDifference = 7;
				if (start && end)
				{
					localMinDifference = Math.Min(otherMediaObjectLeftLeftDistance,
						Math.Min(otherMediaObjectRightLeftDistance,
						Math.Min(otherMediaObjectLeftRightDistance, 
						otherMediaObjectRightRightDistance)));
				}
				else if (start)
				{
					localMinDifference = Math.Min(otherMediaObjectLeftLeftDistance,
						otherMediaObjectRightLeftDistance);
				}
				else if (end)
				{
					localMinDifference = Math.Min(otherMediaObjectLeftRightDistance, 
						otherMediaObjectRightRightDistance);
				}

				// The strict < keeps the first object found when several are at the same distance.
				if (localMinDifference < minDifference)
				{
					minDifference = localMinDifference;

					minDistanceMediaObject = otherObject;
				}
			}
			
			// if we have something that might be taken for an snap-effect jump,
			// we calculate that value
			if (minDistanceMediaObject != null
				&& minDifference < 7) 
			{
				// Example: a dragged rectangle with Left=100 and Right=150, next to an object
				// spanning 153..200, gives distances 53, 100, 3 and 50. The minimum 3 is
				// left-right, so 153-150 = +3 is returned and the right edge moves onto the other
				// object's left edge. A negative result moves the rectangle left.
				int idealOffset_Left_Left = minDistanceMediaObject.RectSingleLoop.Left - mediaObjectLeft;
				int idealOffset_Right_Left = minDistanceMediaObject.RectSingleLoop.Right - mediaObjectLeft;
				int idealOffset_Left_Right = minDistanceMediaObject.RectSingleLoop.Left - mediaObjectRight;
				int idealOffset_Right_Right = minDistanceMediaObject.RectSingleLoop.Right - mediaObjectRight;

				// The signed offsets are matched against minDifference in the order left-left,
				// right-left, left-right, right-right, so a tie returns the first one in that
				// order.
				if (Math.Abs(idealOffset_Left_Left) == minDifference)
				{
					return idealOffset_Left_Left;
				}
				else if (Math.Abs(idealOffset_Right_Left) == minDifference)
				{
					return idealOffset_Right_Left;
				}
				else if (Math.Abs(idealOffset_Left_Right) == minDifference)
				{
					return idealOffset_Left_Right;
				}
				else if (Math.Abs(idealOffset_Right_Right) == minDifference)
				{
					return idealOffset_Right_Right;
				}
			}

			return 0;
		}

		/// <summary>
		/// Opens the animation dialog for a single selected animatable object and returns true;
		/// otherwise it does nothing and returns false. The dialog's edits run under a freshly
		/// pushed undo handler. On Cancel or an exception, the handler is popped, and if the undo
		/// count grew, one Undo plus ClearRedoStack discards the edits.
		/// </summary>
		public bool HandleEditAnimations()
		{
			if (_editorController.SelectedShowObjects.Count == 1 
				&& (_editorController.FirstSelectedShowObject is IAnimatableMediaObject))
			{
				using (AnimationEditorDialog dlg = new AnimationEditorDialog(_editorController.MainController, 
					 _editorController.FirstSelectedShowObject as IAnimatableMediaObject))
				{
					// keep the whole pointer structure to make sure that the
					// user always sees the sale animation while animation.

					ShowObjectBase obj = _editorController.FirstSelectedShowObject;
					// Undo count before the dialog. Comparing against it later tells whether the
					// dialog left anything to undo.
					int undoStackCount = _editorController.MainController.NumUndoChangesAvailable;
					try
					{
						_editorController.MainController.PushNewUndoHandler();

						DialogResult result;
						// The scroll position is read before the modal dialog and restored
						// afterwards, because refocusing a child can make a ScrollableControl
						// scroll it into view.
						if (Parent is ScrollableControl)
						{
							ScrollableControl parent = (Parent as ScrollableControl);
							Point pos = parent.AutoScrollPosition;
							result = dlg.ShowDialog();
							
							SelectControl(parent, pos);
						}
						else
						{
							result = dlg.ShowDialog();
						}

						// The handler is popped on both the normal path and in the catch below,
						// whatever the dialog result.
						_editorController.MainController.PopLastUndoHandler(true);
						if (result == DialogResult.Cancel)
						{
							// cancel all operations
							if (undoStackCount < _editorController.MainController.NumUndoChangesAvailable)
							{
								_editorController.MainController.Undo();
								// Clearing the redo stack keeps the undone dialog edits from being
								// redone.
								_editorController.MainController.ClearRedoStack();
							}
						}
					}
					catch (Exception)
					{
						_editorController.MainController.PopLastUndoHandler(true);

						// cancel all operations
						if (undoStackCount < _editorController.MainController.NumUndoChangesAvailable)
						{
							_editorController.MainController.Undo();
							_editorController.MainController.ClearRedoStack();
						}
					}

					// Reselects the object taken before the dialog, after any undo has run.
					_editorController.SelectObject(obj, true);
				}
				return true;
			}
			return false;
		}

		protected override void OnResize(EventArgs e)
		{
			// When the panel is wider than the width the timeline needs, the layers stretch to the
			// panel's width. A narrower panel leaves LayerWidth unchanged.
			if (_zoomTimeManager != null)
			{
				int neededWidth = this.NeededWidth;
				if (this.Size.Width > neededWidth)
				{
					LayerWidth = this.Size.Width;
				}
			}
			base.OnResize(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Focuses the panel so keys such as Delete reach OnKeyUp. The pick is then mapped to a
			// model object: layers, tracks and media objects give their represented object, and a
			// pick owned by a media object representation gives that media object.
			SelectControl();

			Point mousePosition = new Point(e.X, e.Y);
			IPickable pickedObject = _pickingManager.PickObject(mousePosition, PERMITTED_PICKING_TYPES);
			ShowObjectBase selectedObject = null;
			if (pickedObject is LayerRepresentation || pickedObject is TrackRepresentation || pickedObject is MediaObjectRepresentation)
			{
				selectedObject = (pickedObject as ShowObjectBaseRepresentation).RepresentedObject;
			}
			else if (pickedObject is IOwnedByMediaObjectRepresentation)
			{
				selectedObject = (((IOwnedByMediaObjectRepresentation)pickedObject).Owner.RepresentedMediaObject);
			}

			if (selectedObject != null)
			{
				// A Ctrl click adds the object when CanMultiselect allows it. A plain click
				// replaces the selection.
				if (IsMultiselecting())
				{
					// Only an object selected before the click leaves the selection on mouse-up.
					_mouseDownSelectedObject = _editorController.IsObjectSelected(selectedObject, true) ? selectedObject : null;
					if (CanMultiselect(selectedObject))
					{
						_editorController.SelectObject(selectedObject, false);
					}
				}
				else
				{
					_editorController.SelectObject(selectedObject, true);
				}
			}
			else
			{
				// A plain click on empty space clears the selection; a Ctrl click there keeps it.
				if (!IsMultiselecting())
				{
					_editorController.DeselectObjects();
				}
			}

			// Only the left button starts a time drag, and only on a start or duration handle (see
			// InitPseudoDragDrop). Undo linking then stays on until OnMouseUp stops the drag.
			if (selectedObject != null && e.Button == MouseButtons.Left )
			{
				if (InitPseudoDragDrop(pickedObject, mousePosition))
				{
					_editorController.MainController.SetUndoLinking(true);
					if (TimeDragOperationBegins != null)
					{
						TimeDragOperationBegins(this, EventArgs.Empty);
					}
				}
			}

			base.OnMouseDown (e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			Point mousePosition = new Point(e.X, e.Y);
			// Picks again with the mouse-up types and keeps the result for the menu handlers. A
			// running time drag is ended before any button handling, which turns undo linking off
			// and raises TimeDragOperationEnds.
			_mouseUpPickedObject = _pickingManager.PickObject(mousePosition, PERMITTED_PICKING_TYPES_MOUSE_UP);

			if (_pseudoDragDropHandler.WithinPseudoDragDropOperation)
			{
				_pseudoDragDropHandler.StopPseudoDragDrop();
				_editorController.MainController.SetUndoLinking(false);
				if (TimeDragOperationEnds != null)
				{
					TimeDragOperationEnds(this, EventArgs.Empty);
				}
			}

			// Example: a Ctrl mouse-down on an already selected clip stores it in
			// _mouseDownSelectedObject, and the Ctrl mouse-up on the same clip deselects it. A
			// clip that was not selected yet was added on mouse-down and stays selected.
			if (e.Button == MouseButtons.Left)
			{
				ShowObjectBase pickedObj = null;
				if (_mouseUpPickedObject is LayerRepresentation || _mouseUpPickedObject is TrackRepresentation || _mouseUpPickedObject is MediaObjectRepresentation)
				{
					pickedObj = (_mouseUpPickedObject as ShowObjectBaseRepresentation).RepresentedObject;
				}
				else if (_mouseUpPickedObject is IOwnedByMediaObjectRepresentation)
				{
					pickedObj = (((IOwnedByMediaObjectRepresentation)_mouseUpPickedObject).Owner.RepresentedMediaObject);
				}
				
				// A modifier-click adds an object on mouse-down, or takes out on mouse-up one that
				// was already selected.
				if (pickedObj != null && IsMultiselecting() && pickedObj == _mouseDownSelectedObject)
				{
					_editorController.DeselectObject(pickedObj);
				}
			}
			else if (e.Button == MouseButtons.Right)
			{
				// A right-click opens the menu for the picked kind of object. The media object
				// items are enabled from the current selection just before the menu is shown.
				if (_mouseUpPickedObject is LayerRepresentation)
				{
					contextMenuLayer.Show(this, mousePosition);
				}
				else if (_mouseUpPickedObject is TrackRepresentation)
				{
					contextMenuTrack.Show(this, mousePosition);
				}
				else if (_mouseUpPickedObject is MediaObjectRepresentation)
				{
					IList selectedObjects = _editorController.SelectedShowObjects;
					menuItemMoveMediaObjectToPlayCursor.Enabled = _editorController.AllSelectedTypeOfGiven(
						typeof(IHasStartTimeAndDuration), true, false);
					// Paste needs a copied source that is not itself selected, and a selection
					// made only of animatable objects.
					menuItemMediaObjectPasteAnimations.Enabled = (_copyAnimationsSourceObject != null 
						&& !selectedObjects.Contains(_copyAnimationsSourceObject) 
						&& _editorController.AllSelectedTypeOfGiven(typeof(IAnimatableMediaObject), true, false));
					menuItemMediaObjectEditAnimations.Enabled = (selectedObjects.Count == 1 && selectedObjects[0] is IAnimatableMediaObject);
					// Copy needs exactly one selected object that already has animations.
					menuItemMediaObjectCopyAnimations.Enabled = (selectedObjects.Count == 1 && selectedObjects[0] is IAnimatableMediaObject && (selectedObjects[0] as IAnimatableMediaObject).IsAnimated);
					MediaObject obj = ((_mouseUpPickedObject as MediaObjectRepresentation).RepresentedMediaObject as MediaObject);
					menuItemMediaObjectAddToGroup.Enabled = this.CouldCreateMediaObjectGroup(obj);
					menuItemMediaObjectRemoveFromGroup.Enabled = obj.IsReferencedByMediaObjectGroup;
					contextMenuMediaObejct.Show(this, mousePosition);
				}
			}

			base.OnMouseUp (e);
		}

		/// <summary>
		/// The object under the mouse is highlighted and sets the cursor. During a time drag the
		/// start or end of the selected objects follows the mouse; moving with the left button on
		/// a media object drags the selected media objects.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// Captured before base.OnMouseMove refreshes the hover pick, so highlighting can
			// compare the old and new objects.
			IPickable oldPickedObject = _mouseMovePickedObject;
			// The drag starts where the button went down: the position before this first move.
			Point dragStartPosition = _mouseMovePosition;
			base.OnMouseMove(e);
			// Skips all drag, highlight and cursor work while the base has mouse-move handling
			// switched off.
			if (!MouseMoveEventHandlingEnabled)
			{
				return;
			}

			bool invalidPseudoDrag = false;
			if (WithinPseudoDragDropOperation)
			{
				// A false result from the time-drag handler marks the position as invalid, and
				// HandleCursors then shows the No cursor.
				invalidPseudoDrag = !_pseudoDragDropHandler.HandlePseudoDragDrop(_mouseMovePosition);
			}
			else if (e.Button == MouseButtons.Left && _mouseMovePickedObject is MediaObjectRepresentation)
			{
				// Outside a time drag, a left-button move over a media object starts the media
				// object drag. DoDragDrop blocks until the drop ends.
				DoMediaObjectDragDrop(dragStartPosition);
			}
			HandleHighlighting(oldPickedObject, _mouseMovePickedObject);
			HandleCursors(invalidPseudoDrag, _mouseMovePickedObject);
		}

		/// <summary>
		/// Drags the selected media objects of this chapter, each drawn as a ghost while DoDragDrop
		/// runs (MediaObjectDragDropManager moves them); the whole drop is one undo step.
		/// </summary>
		private void DoMediaObjectDragDrop(Point mouseStartPosition)
		{
			// The tooltip is hidden before the modal drag loop starts.
			ToolTipManager.Instance.HideTooltip();
			ArrayList containers = new ArrayList();
			foreach (ShowObjectBase obj in _editorController.GetSelectedObjects(true))
			{
				// Selected media objects from other chapters are left out. Each kept object gets a
				// ghost registered for drawing, and a container that remembers the start position.
				if (obj is MediaObject && (obj as MediaObject).Track.Chapter == Chapter)
				{
					DraggedMediaObjectRepresentation draggedMediaObject = new DraggedMediaObjectRepresentation(
						_show.GetRepresentation(obj) as MediaObjectRepresentation);
					_drawingManagerUnbuffered.RegisterItem(draggedMediaObject, null);
					containers.Add(new MediaObjectDragDropContainer(this, draggedMediaObject, mouseStartPosition));
				}
			}
			MediaObjectDragDropContainer[] containerArray = new MediaObjectDragDropContainer[containers.Count];
			containers.CopyTo(containerArray, 0);

			// With nothing to drag, no drag starts, but the ghost cleanup and invalidation below
			// still run.
			if (containerArray.Length > 0)
			{
				_editorController.MainController.SetUndoLinking(true);
				DoDragDrop(new MediaObjectDragDropContainerList(containerArray), DragDropEffects.Copy | DragDropEffects.Move);
				_editorController.MainController.SetUndoLinking(false);
			}

			// Ghosts are unregistered once DoDragDrop returns, whether the drop was accepted or
			// cancelled, and the panel is repainted without them.
			foreach (MediaObjectDragDropContainer container in containerArray)
			{
				_drawingManagerUnbuffered.UnregisterItem(container.DraggedMediaObject);
			}
			Invalidate();
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			// Entering focuses the panel while keeping the parent's scroll position, so Delete
			// works without a click.
			this.SelectControl();

			base.OnMouseEnter (e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			// Leaving removes the hover border and forgets the hovered object.
			base.OnMouseLeave (e);

			HandleHighlighting(_mouseMovePickedObject, null);
			_mouseMovePickedObject = null;
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Delete on key-up removes the whole selection, the same as the remove menu items.
			if (e.KeyCode == Keys.Delete)
			{
				this.OnMenuItemRemoveObjectClicked(null, null);
			}

			base.OnKeyUp (e);
		}

		private void OnMenuItemAddTrackClicked(object sender, EventArgs e)
		{
			// Adds an empty track to the right-clicked layer, with undo linking on. On failure, it
			// calls Undo if the undo count grew, logs the exception and shows its message when
			// there is one.
			if (_mouseUpPickedObject is LayerRepresentation)
			{
				LayerRepresentation rep = (LayerRepresentation)_mouseUpPickedObject;
				if (ChapterRepresentation != null)
				{
					int undoStackCount = _editorController.MainController.NumUndoChangesAvailable;
					try
					{
						_editorController.MainController.SetUndoLinking(true);
						Track t = new Track();
						t.Layer = rep.RepresentedLayer;
						Chapter.AddTrack(t);
						_editorController.MainController.SetUndoLinking(false);
					}
					catch (Exception ex)
					{
						_editorController.MainController.SetUndoLinking(false);
						if (undoStackCount < _editorController.MainController.NumUndoChangesAvailable)
						{
							_editorController.MainController.Undo();
						}
						
						log4net.LogManager.GetLogger(typeof (EditableChapterPanel)).Error(
							"Error while adding a new chapter", ex);

						if (ex.Message != null && ex.Message != string.Empty)
						{
							string msg = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", 
								"Error while adding a new chapter:");
							string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", 
								"SelraZo - Error");
							msg += "\r\n\r\n" + ex.Message;

							ShowMessageBoxAndSelectControl(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}
					}
				}
			}
		}

		private void OnMenuItemRemoveObjectClicked(object sender, EventArgs e)
		{
			// Deletes the selection while keeping the scroll position, then rebuilds the selection
			// border for whatever is still selected.
			RemoveSelectedObjectsAndSelectControl();

			HandleSelection();
		}

		private void OnMenuItemMoveMediaObjectToPlayCursorClicked(object sender, EventArgs e)
		{
			// Runs only when every selected object has a start time and duration and the play
			// cursor is in this chapter. Each object gets its own try and undo rollback, so one
			// failure does not stop the rest; failures are counted and reported in one message.
			if (_editorController.AllSelectedTypeOfGiven(typeof(IHasStartTimeAndDuration), true, false) 
				&& this.Chapter.Equals(this._playCursor.RepresentedPlayCursor.CurrentChapter))
			{
				int errorCount = 0;
				foreach (IHasStartTimeAndDuration obj in _editorController.SelectedShowObjects)
				{
					int undoStackCount = _editorController.MainController.NumUndoChangesAvailable;
					try
					{
						_editorController.MainController.SetUndoLinking(true);
						obj.StartTime = _playCursor.RepresentedPlayCursor.CurrentTimeInChapter;
						_editorController.MainController.SetUndoLinking(false);
					}
					catch (Exception)
					{
						errorCount++;

						_editorController.MainController.SetUndoLinking(false);
						if (undoStackCount < _editorController.MainController.NumUndoChangesAvailable)
						{
							_editorController.MainController.Undo();
						}
					}
				}

				if (errorCount > 0)
				{
					string msg = App.I18nHelper.GetStringIfDefined("chapterpanel.move.to.playCursor.some.erroneous", 
						"Could not move " + errorCount + " object(s).", errorCount);
					string title = App.I18nHelper.GetString("messageBox.title.error");
					ShowMessageBoxAndSelectControl(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		private void OnMenuItemMediaObjectEditAnimationsClicked(object sender, EventArgs e)
		{
			this.HandleEditAnimations();
		}

		private void OnMenuItemMediaObjectCopyAnimationsClicked(object sender, EventArgs e)
		{
			// Stores a reference to the single selected animated object. Nothing is copied until
			// paste, and selecting something else does not clear it.
			if (_editorController.SelectedShowObjects.Count == 1 && _editorController.SelectedShowObjects[0] is IAnimatableMediaObject)
			{
				IAnimatableMediaObject obj = _editorController.SelectedShowObjects[0] as IAnimatableMediaObject;
				if (obj.IsAnimated)
				{
					_copyAnimationsSourceObject = obj;
				}
			}
		}

		private void OnMenuItemMediaObjectPasteAnimationsClicked(object sender, EventArgs e)
		{
			// Clones each source animation whose parameter the target supports onto every selected
			// animatable object except the source itself. An existing animation for the same
			// parameter name is replaced only after a Yes; No skips that parameter and moves on.
			// Each target has its own try, which shows the error and calls Undo if the undo count
			// grew.
			if (_copyAnimationsSourceObject != null 
				&& _editorController.AllSelectedTypeOfGiven(typeof(IAnimatableMediaObject), true, false))
			{
				foreach (IAnimatableMediaObject obj in _editorController.SelectedShowObjects)
				{
					int undoStackCount = _editorController.MainController.NumUndoChangesAvailable;
					try
					{
						_editorController.MainController.SetUndoLinking(true);

						// One CloneVisitor serves all the animations copied to this target.
						CloneVisitor visitor = new CloneVisitor(false, true);
						foreach (Animation anim in _copyAnimationsSourceObject.Animations)
						{
							if (obj != _copyAnimationsSourceObject && obj.AnimatableParameters.Contains(anim.Parameter))
							{
								Animation newAnim = visitor.CloneAnimation(anim, false);

								if (obj.GetAnimationByParameter(anim.Parameter.Name) != null)
								{
									string objName = obj is IHasNameProperty ? (obj as IHasNameProperty).Name: 
										(obj is ShowObjectWithId ? (obj as ShowObjectWithId).Id : "");
									string msg = App.I18nHelper.GetString("chapterpanel.copy.animations.target.contains.animated.parameter",
										objName, anim.Parameter.LocalizedName, "\r\n");

									string title = App.I18nHelper.GetString("messageBox.title.information");
									DialogResult result = ShowMessageBoxAndSelectControl(
										msg, 
										title, 
										MessageBoxButtons.YesNo, 
										MessageBoxIcon.Error);

									if (result == DialogResult.No)
									{
										continue;
									}

									int animationIndex = obj.IndexOfAnimation(anim.Parameter.Name);

									// Replaces the animation in place at the old one's index, so
									// the target keeps its animation order.
									obj.SetAnimation(animationIndex, newAnim);
								}
								else
								{
									obj.AddAnimation(newAnim);
								}

								// Initialize runs on the clone after it has been attached to the
								// target, in both branches.
								newAnim.Initialize();
							}	
						}
						_editorController.MainController.SetUndoLinking(false);
					}
					catch (Exception ex)
					{
						_editorController.MainController.SetUndoLinking(false);
						if (ex.Message != null && ex.Message != string.Empty)
						{
							string msg = App.I18nHelper.GetString("messageBox.exceptionPrefix");
							string title = App.I18nHelper.GetString("messageBox.title.error");
							msg += "\r\n\r\n" + ex.Message;
							ShowMessageBoxAndSelectControl(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
						}

						if (undoStackCount < _editorController.MainController.NumUndoChangesAvailable)
						{
							_editorController.MainController.Undo();
						}
					}
				}
			}
		}

		private void OnMenuItemMediaObjectAddToGroupClicked(object sender, EventArgs e)
		{
			// The first selected object must be a MediaObject, and AllSelectedTypeOfGiven must
			// accept every selected object as its type. All objects must also share StartTime,
			// Duration and NumRepeats; otherwise an error is shown and nothing changes.
			object firstObj = _editorController.GetFirstSelectedShowObject(true);
			if (firstObj != null 
				&& _editorController.AllSelectedTypeOfGiven(firstObj.GetType(), false, true) 
				&& firstObj is MediaObject)
			{
				bool success = true;
				foreach (MediaObject obj in _editorController.GetSelectedObjects(true))
				{
					if (obj.StartTime != (firstObj as MediaObject).StartTime 
						|| obj.Duration != (firstObj as MediaObject).Duration
						|| obj.NumRepeats != (firstObj as MediaObject).NumRepeats)
					{
						success = false;
						break;
					}
				}

				if (!success)
				{
					string msg = App.I18nHelper.GetStringIfDefined("chapterpanel.mediaObject.add.to.group.startTime.and.duration.must.be.equals", 
						"Cannot group the selected objects!\r\nThe start-time and duration must be the same for all objects.", "\r\n");
					string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", 
						"SelraZo - Error");
					ShowMessageBoxAndSelectControl(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					
					return;
				}

				int undoStackCount = _editorController.MainController.NumUndoChangesAvailable;
				try
				{
					_editorController.MainController.SetUndoLinking(true);
					
					IList selectedObjects = _editorController.GetSelectedObjects(true);
					ShowObjectBase[] newGroupMembersArray = new MediaObject[selectedObjects.Count];
					selectedObjects.CopyTo(newGroupMembersArray, 0);
					
					// The first existing group found among the members is reused. A new group is
					// created and added to the chapter only if no member is in a group. Example:
					// with A in group G and B and C ungrouped, all three end up in G.
					MediaObjectGroup group = null;
					foreach (ShowObjectBase other in newGroupMembersArray)
					{
						MediaObject mediaObjOther = (MediaObject) other;
						if (mediaObjOther.IsReferencedByMediaObjectGroup)
						{
							group = mediaObjOther.MediaObjectGroup;
							break;
						}
					}

					if (group == null)
					{
						group = new MediaObjectGroup();
						this.Chapter.AddMediaObjectGroup(group);
					}

					// Each member leaves its current group before joining. A member of another
					// group moves over, and one already in the reused group is removed and added
					// again.
					foreach (ShowObjectBase other in newGroupMembersArray)
					{
						MediaObject mediaObjOther = (MediaObject) other;
						if (mediaObjOther.IsReferencedByMediaObjectGroup)
						{
							mediaObjOther.MediaObjectGroup.RemoveMember(mediaObjOther);
						}
						group.AddMember(mediaObjOther);
					}

					// The new or reused group becomes the selection.
					_editorController.SelectObject(group, true);

					_editorController.MainController.SetUndoLinking(false);
				}
				catch (Exception ex)
				{
					_editorController.MainController.SetUndoLinking(false);
					if (ex.Message != null && ex.Message != string.Empty)
					{
						string msg = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", 
							"Error while removing the object from the group:");
						string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", 
							"SelraZo - Error");
						msg += "\r\n\r\n" + ex.Message;
						ShowMessageBoxAndSelectControl(msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}

					if (undoStackCount < _editorController.MainController.NumUndoChangesAvailable)
					{
						_editorController.MainController.Undo();
					}
				}
			}
		} 

		private void OnMenuItemMediaObjectRemoveFromGroupClicked(object sender, EventArgs e)
		{
			// Removes the right-clicked media object from its group after a Yes to the
			// confirmation. This box and the error box call MessageBox directly, so they do not
			// use the scroll-restoring helper.
			if (_mouseUpPickedObject is MediaObjectRepresentation)
			{
				MediaObject mediaObj = ((_mouseUpPickedObject as MediaObjectRepresentation).RepresentedMediaObject as MediaObject);
				
				if (mediaObj.IsReferencedByMediaObjectGroup)
				{
					string msg = App.I18nHelper.GetStringIfDefined("chapterpanel.mediaObject.confirm.remove.from.group", 
						"Do you really whant to remove the media-object from the media-object group?");
					string title = App.I18nHelper.GetString("messageBox.title.question");

					if (MessageBox.Show(msg,
						title, 
						MessageBoxButtons.YesNo, 
						MessageBoxIcon.Question)	== DialogResult.Yes)
					{
						int undoStackCount = _editorController.MainController.NumUndoChangesAvailable;
						// ObjectSelectionEnabled is saved here and written back in finally, on
						// every path.
						bool tmp = _editorController.ObjectSelectionEnabled;
						try
						{
							_editorController.MainController.SetUndoLinking(true);
							
							mediaObj.MediaObjectGroup.RemoveMember(mediaObj);
							
							_editorController.MainController.SetUndoLinking(false);
						}
						catch (Exception ex)
						{
							_editorController.MainController.SetUndoLinking(false);
							if (undoStackCount < _editorController.MainController.NumUndoChangesAvailable)
							{
								_editorController.MainController.Undo();
							}

							if (ex.Message != null && ex.Message != string.Empty)
							{
								string msg2 = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", 
									"Error while removing a media-object from an media-object group:");
								string title2 = App.I18nHelper.GetStringIfDefined("messageBox.title.error", 
									"SelraZo - Error");
								msg2 += "\r\n\r\n" + ex.Message;
								MessageBox.Show(msg2, title2, MessageBoxButtons.OK, MessageBoxIcon.Error);
							}
						}
						finally
						{
							_editorController.ObjectSelectionEnabled = tmp;
						}
					}
				}
			}
		}

		protected override void OnShowObjectPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
		{
			// A StartTime or Duration change of a selected media object moves its outline, so the
			// selection border is rebuilt. Update paints it at once instead of waiting for the
			// next paint message.
			base.OnShowObjectPropertyChanged(sender, propDesc);

			// update selected media objects if the boundaries have changed
			if (sender is MediaObject)
			{
				if (propDesc.Name == "StartTime" || propDesc.Name == "Duration")
				{
					if (_editorController.IsObjectSelected(sender, true))
					{
						this.HandleSelection();
						this.Update();
					}
				}
			}
		}

		protected override void OnMediaObjectTimeChanged(MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration)
		{
			// Same as the property handler, but for time changes reported together with the old
			// start time and duration.
			base.OnMediaObjectTimeChanged (sender, oldStartTime, oldDuration);
			
			// update selected media objects if the boundaries have changed
			if (_editorController.IsObjectSelected(sender, true))
			{
				this.HandleSelection();
				this.Update();
			}
		}

		private void OnShowObjectSelected(EditorControllerBase sender, IList selectedObjects, 
			IList prevSelectedObjects, ShowObjectBase changedObject)
		{
			// Runs for both selection and deselection. When the first selected object is a chapter
			// other than this one, the panel's double buffer is disposed before the selection
			// border is rebuilt.
			if (_editorController.FirstSelectedShowObject is Chapter
				&& _editorController.FirstSelectedShowObject != this.Chapter)
			{
				_doubleBuffer.Dispose();
			}
			this.HandleSelection();
		}

		protected override void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValue)
		{
			// Immediate double-buffer updates are switched off while the base rescales. The object
			// under the mouse is picked again because zooming moved the shapes, and the highlight
			// is forced so it is redrawn even if the same object is still hit. The flag is
			// restored before the final refresh.
			bool originalImmediateDoubleBufferUpdateEnabled = this.ImmediateDoubleBufferUpdateEnabled;
			this.ImmediateDoubleBufferUpdateEnabled = false;

			IPickable oldPickedObject = _mouseMovePickedObject;
			base.OnTimePerPixelChanged(sender, oldValue);
			_mouseMovePickedObject = _pickingManager.PickObject(_mouseMovePosition, PERMITTED_PICKING_TYPES);
			this.HandleHighlighting(oldPickedObject, _mouseMovePickedObject, true);

			this.HandleSelection();

			this.ImmediateDoubleBufferUpdateEnabled = originalImmediateDoubleBufferUpdateEnabled;

			// Only when the timeline fits inside the panel: the buffer is rebuilt unless
			// _stretchOnZooming is set, and the panel is invalidated if _invalidateOnZooming is
			// set.
			if (this.NeededWidth <= this.Width)
			{
				if (!_stretchOnZooming)
				{
					base.UpdateDoubleBuffer();
				}
				if (_invalidateOnZooming)
				{
					this.Invalidate();
				}
			}
		}

		protected override void OnLayerWidthChanged(object sender, EventArgs e)
		{
			// A width change moves the outlines, so the selection border is rebuilt.
			base.OnLayerWidthChanged(sender, e);
			this.HandleSelection();
		}

		protected override void OnLayerExpansionStateChanged(object sender, EventArgs e)
		{
			base.OnLayerExpansionStateChanged (sender, e);

			// Passing null as the old pick makes the highlight recompute for the current hover
			// object. If nothing is hovered, null equals null and the highlight stays as it was.
			this.HandleHighlighting(null, _mouseMovePickedObject);
			this.HandleSelection();
		}

		protected override void OnLayerRepresentationAdded(ShowRepresentation sender, int idx, LayerRepresentation newLayer)
		{
			// Each handler for added or removed layers, tracks and media objects rebuilds the
			// selection border after the base has updated the representations.
			base.OnLayerRepresentationAdded(sender, idx, newLayer);
			HandleSelection();
		}

		protected override void OnLayerRepresentationRemoved(ShowRepresentation sender, int originalIdx, LayerRepresentation removedLayer)
		{
			base.OnLayerRepresentationRemoved(sender, originalIdx, removedLayer);
			HandleSelection();
		}		

		protected override void OnTrackRepresentationAdded(ChapterRepresentation sender, int idx, TrackRepresentation newTrack)
		{
			base.OnTrackRepresentationAdded(sender, idx, newTrack);
			HandleSelection();
		}

		protected override void OnTrackRepresentationRemoved(ChapterRepresentation sender, int originalIdx, TrackRepresentation removedTrack)
		{
			base.OnTrackRepresentationRemoved(sender, originalIdx, removedTrack);
			HandleSelection();
		}

		protected override void OnMediaObjectRepresentationAdded(TrackRepresentation sender, int idx, MediaObjectRepresentation newMediaObject)
		{
			base.OnMediaObjectRepresentationAdded(sender, idx, newMediaObject);
			HandleSelection();
		}

		protected override void OnMediaObjectRepresentationRemoved(TrackRepresentation sender, int originalIdx, MediaObjectRepresentation removedMediaObject)
		{
			base.OnMediaObjectRepresentationRemoved(sender, originalIdx, removedMediaObject);
			HandleSelection();

			// Also forgets the copied animation source when its representation goes away, so Paste
			// stays disabled until something else is copied.
			if (_copyAnimationsSourceObject == removedMediaObject.RepresentedMediaObject)
			{
				_copyAnimationsSourceObject = null;
			}
		}

		protected override void OnMediaObjectRepresentationReplaced(TrackRepresentation sender, int idx, MediaObjectRepresentation oldMediaObject, MediaObjectRepresentation newMediaObject)
		{
			base.OnMediaObjectRepresentationReplaced(sender, idx, oldMediaObject, newMediaObject);
			HandleSelection();

			// A replaced representation likewise drops the old object as the copy source.
			if (_copyAnimationsSourceObject == oldMediaObject.RepresentedMediaObject)
			{
				_copyAnimationsSourceObject = null;
			}
		}

		protected override void OnMediaObjectGroupMemberAdded(MediaObjectGroup sender, int idx, MediaObject newMember)
		{
			// Changes to group membership also rebuild the selection border.
			base.OnMediaObjectGroupMemberAdded (sender, idx, newMember);
			HandleSelection();
		}

		protected override void OnMediaObjectGroupMemberRemoved(MediaObjectGroup sender, int originalIdx, MediaObject removedMember)
		{
			base.OnMediaObjectGroupMemberRemoved (sender, originalIdx, removedMember);
			HandleSelection();
		}

		protected override void OnMediaObjectGroupMemberReplaced(MediaObjectGroup sender, int idx, MediaObject oldMember, MediaObject newMember)
		{
			base.OnMediaObjectGroupMemberReplaced (sender, idx, oldMember, newMember);
			HandleSelection();
		}

		private bool IsMultiselecting()
		{
			return (System.Windows.Forms.Control.ModifierKeys == MODIFIER_KEYS_MULTI_SELECT);
		}

		private bool CanMultiselect(ShowObjectBase objectToSelect)
		{
			// Returns true only if the object's type matches MULTI_SELECTABLE_TYPES, taking the
			// first match, and AllSelectedTypeOfGiven accepts the current selection for that same
			// type. A null object returns false.
			if (objectToSelect == null) return false;

			Type objectToSelectType = objectToSelect.GetType();

			Type foundType = null;
			foreach (Type multiSelectableType in MULTI_SELECTABLE_TYPES)
			{
				if (multiSelectableType.IsAssignableFrom(objectToSelectType))
				{
					foundType = multiSelectableType;
					break;
				}
			}

			return (foundType != null && _editorController.AllSelectedTypeOfGiven(foundType, true, true));
		}

		private bool CouldCreateMediaObjectGroup(MediaObject mediaObject)
		{
			// Allows grouping only when the clicked media object is selected, more than one object
			// is selected and all share its type. A selection that is exactly one MediaObjectGroup
			// disallows it.
			bool tmp = _editorController.AllSelectedTypeOfGiven(mediaObject.GetType(), false, true) 
				&& _editorController.IsObjectSelected(mediaObject, true) 
				&& _editorController.SelectedShowObjects.Count > 1;

			if (_editorController.GetSelectedObjects(false).Count == 1
				&& _editorController.GetSelectedObjects(false	)[0] is MediaObjectGroup)
			{
				tmp = false;
			}

			return tmp;
		}

		private Region ClearHighlightPath(out bool updateRequired)
		{
			// Returns the area the old hover border covered, widened by GetBoundingRect for the
			// pen so that invalidating it erases the whole stroke. The path is disposed, and
			// updateRequired is true only if there was a path.
			Region updateRegion = new Region();
			updateRegion.MakeEmpty();

			updateRequired = false;
			if (_highlightBorderPath.Path != null)
			{
				RectangleF bounds = ((RectangleF)_highlightBorderPath.DestRect);
				updateRegion.Union(DrawingUtils.GetBoundingRect(bounds, DrawingUtils.Pens.HighlightBorder)); 
				_highlightBorderPath.Path.Dispose();
				_highlightBorderPath.Visible = false;
				_highlightBorderPath.Path = null;
				updateRequired = true;
			}

			return updateRegion;
		}

		private Region SetHighlightPath(IPickable pickedObject, out bool updateRequired)
		{
			// Only layers and media objects get a hover border; any other pick, or null, just
			// clears it. The returned region joins the old and new border areas, so a single
			// Invalidate repaints both.
			Region updateRegion = new Region();
			updateRegion.MakeEmpty();
			
			updateRequired = false;
			bool updateRightNow;
			Region tmp = ClearHighlightPath(out updateRightNow);
			if (updateRightNow)
			{
				updateRegion.Union(tmp);
				updateRequired = true;
			}

			if (pickedObject is LayerRepresentation || pickedObject is MediaObjectRepresentation)
			{
				_highlightBorderPath.Path = pickedObject.GetBorderPath(DrawingUtils.Pens.HighlightBorder);
				_highlightBorderPath.Visible = true;
				if (_highlightBorderPath.Path != null)
				{
					RectangleF bounds = ((RectangleF)_highlightBorderPath.DestRect);
					updateRegion.Union(DrawingUtils.GetBoundingRect(bounds, DrawingUtils.Pens.HighlightBorder)); 
					updateRequired = true;
				}
			}
			else
			{
				_highlightBorderPath.Path = null;
				_highlightBorderPath.Visible = false;
			}

			return updateRegion;
		}

		private void HandleHighlighting(IPickable oldPickedObject, IPickable newPickedObject)
		{
			HandleHighlighting(oldPickedObject, newPickedObject, false);
		}

		private void HandleHighlighting(IPickable oldPickedObject, IPickable newPickedObject, bool forceUpdate)
		{
			// Without forceUpdate, nothing happens during a time drag or when the hovered object
			// is unchanged, so ordinary mouse moves cause no repaint.
			if (forceUpdate || !WithinPseudoDragDropOperation)
			{
				if (forceUpdate || oldPickedObject != newPickedObject)
				{
					// update the highlight path
					bool updateRequired;
					Region updateRegion = SetHighlightPath(newPickedObject, out updateRequired);

					if (updateRequired)
					{
						this.Invalidate(updateRegion);
					}
				} // oldPickedObject != newPickedObject

			} // (NOT) WithinPseudoDragDropOperation
		}

		private void AddSelectionPath(IPickable selectedObject)
		{
			// Layers always get an outline. A media object gets one only if its chapter is
			// visualized and its layer representation exists and is expanded. Tracks, null and
			// other picks add nothing, and all outlines merge into one GraphicsPath.
			bool addPath = false;
			if (selectedObject is LayerRepresentation)
			{
				addPath = true;
			}
			else if (selectedObject is MediaObjectRepresentation
				&& IsChapterVisualized(((selectedObject as MediaObjectRepresentation).RepresentedMediaObject as MediaObject).Track.Chapter))
			{
				Layer layer = ((selectedObject as MediaObjectRepresentation).RepresentedMediaObject as MediaObject).Layer;
				LayerRepresentation layerRep = _show.GetRepresentation(layer) as LayerRepresentation;
				addPath = (layerRep != null && layerRep.Expanded);
			}

			if (addPath && selectedObject != null)
			{
				// The first outline is taken as it is; later ones are appended only if their
				// bounds have both width and height.
				if (_selectedBorderPath.Path == null)
				{
					_selectedBorderPath.Path = selectedObject.GetBorderPath(DrawingUtils.Pens.SelectionBorder);
				}
				else
				{
					// seems that we cannot add an path without dimension
					GraphicsPath newPath = selectedObject.GetBorderPath(DrawingUtils.Pens.SelectionBorder); 
					RectangleF rect = newPath.GetBounds();
					if (rect.Width > 0 && rect.Height > 0)
					{
						_selectedBorderPath.Path.AddPath(newPath, false);
					}
				}
			}
		}

		private Region ClearSelectionPath()
		{
			// Returns the old selection border area, widened for the pen, and disposes the path.
			// The region is empty if there was no path.
			Region updateRegion = new Region();
			updateRegion.MakeEmpty();

			if (_selectedBorderPath.Path != null)
			{
				RectangleF bounds = ((RectangleF)_selectedBorderPath.DestRect);
				updateRegion.Union(DrawingUtils.GetBoundingRect(bounds, DrawingUtils.Pens.SelectionBorder)); 
				
				_selectedBorderPath.Path.Dispose();
				_selectedBorderPath.Visible = false;
				_selectedBorderPath.Path = null;
			}

			return updateRegion;
		}

		private void HandleSelection()
		{
			// Rebuilds the selection border from scratch: clears the old path, adds the outline of
			// each selected object's representation, then invalidates the union of the old and new
			// areas once. A representation that is not IPickable becomes null, which
			// AddSelectionPath ignores.
			using (Region updateRegion = new Region())
			{
				updateRegion.MakeEmpty();
				updateRegion.Union(ClearSelectionPath());

				IList selectedObjects = _editorController.GetSelectedObjects(true);
				for (int cnt = 0; cnt < selectedObjects.Count; cnt++)
				{
					ShowObjectBase obj = selectedObjects[cnt] as ShowObjectBase;
					IPickable objRep = _show.GetRepresentation(obj) as IPickable;
					AddSelectionPath(objRep);
				}

				if (_selectedBorderPath.Path != null)
				{
					_selectedBorderPath.Visible = true;
					RectangleF bounds = ((RectangleF)_selectedBorderPath.DestRect);
					updateRegion.Union(DrawingUtils.GetBoundingRect(bounds, DrawingUtils.Pens.SelectionBorder));
				}
				else
				{
					_selectedBorderPath.Visible = false;
				}

				this.Invalidate(updateRegion);	
			}
		}

		private bool InitPseudoDragDrop(IPickable pickedObject, Point mousePosition)
		{
			// A start handle drags start times and a duration handle drags durations. The drag
			// starts only if every selected object has a start time and duration, and it then
			// covers the whole selection. Returns whether it started.
			PseudoDragDropType pseudoDragDropType = PseudoDragDropType.None;
			if (pickedObject is StartTimeRepresentation)
			{
				pseudoDragDropType = PseudoDragDropType.StartTime;
			}
			else if (pickedObject is DurationRepresentation)
			{
				pseudoDragDropType = PseudoDragDropType.Duration;
			}
			
			if (pseudoDragDropType != PseudoDragDropType.None 
				&& _editorController.AllSelectedTypeOfGiven(typeof(IHasStartTimeAndDuration), true, false))
			{
				_pseudoDragDropHandler.InitPseudoDragDrop(_editorController.GetSelectedObjects(false), 
					pseudoDragDropType, mousePosition);
				return true;
			}
			else
			{
				return false;
			}
		}

		private void HandleCursors(bool invalidPseudoDrag, IPickable pickedObject)
		{
			// Cursor priority: No for an invalid time drag, horizontal resize over a time handle,
			// move over a media object when no time drag is running, and otherwise the default
			// arrow.
			if (invalidPseudoDrag)
			{
				this.Cursor = Cursors.No;
			}
			else if (pickedObject is StartTimeRepresentation || pickedObject is DurationRepresentation)
			{
				this.Cursor = Cursors.SizeWE;
			}
			else if (!WithinPseudoDragDropOperation 
				&& pickedObject is MediaObjectRepresentation)
			{
				this.Cursor = Cursors.SizeAll;
			}
			else
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void SelectControl()
		{
			// Focuses the panel without letting the focus change scroll the parent.
			if (this.Parent is ScrollableControl)
			{
				ScrollableControl parent = (this.Parent as ScrollableControl);
				SelectControl(parent, parent.AutoScrollPosition);
			}
			else
			{
				this.Select();
			}
		}

		private void SelectControl(ScrollableControl scrollableParent, Point originalAutoScrollPosition)
		{
			// AutoScrollPosition reads back negative offsets but must be set with positive ones,
			// so the saved point is negated. A read of (-120, -40) is restored by assigning (120,
			// 40).
			originalAutoScrollPosition.X *= - 1;
			originalAutoScrollPosition.Y *= - 1;

			this.Select();
			// restore the original auto-scroll position
			scrollableParent.AutoScrollPosition = originalAutoScrollPosition;
		}

		private void RemoveSelectedObjectsAndSelectControl()
		{
			// Saves the scroll position before deleting and restores it while refocusing
			// afterwards.
			if (this.Parent is ScrollableControl)
			{
				ScrollableControl parent = (this.Parent as ScrollableControl);
				Point pos = parent.AutoScrollPosition;

				_editorController.DeleteSelectedObjects();

				SelectControl(parent, pos);
			}
			else
			{
				_editorController.DeleteSelectedObjects();
			}
		}

		private DialogResult ShowMessageBoxAndSelectControl(string msg, string title, MessageBoxButtons buttons, MessageBoxIcon icon)
		{
			DialogResult tmp;

			// Shows the box, then refocuses the panel at the scroll position it had before, and
			// returns the user's answer.
			if (this.Parent is ScrollableControl)
			{
				ScrollableControl parent = (this.Parent as ScrollableControl);
				Point pos = parent.AutoScrollPosition;

				tmp = MessageBox.Show(msg, title, buttons, icon);

				SelectControl(parent, pos);
			}
			else
			{
				tmp = MessageBox.Show(msg, title, buttons, icon);
			}

			return tmp;
		}

		private string GetContextMenuString(MenuItem item)
		{
			// Pairs each menu item with a localization key and a default text for
			// App.I18nHelper.GetStringIfDefined. An item not listed gets a null key and an empty
			// default.
			string tag = null;
			string defaultString = "";
			if (item == menuItemAddTrack)
			{
				tag = "chapterPanel.contextMenu.add.track";
				defaultString = "&Add new Track";
			}
			else if (item == menuItemRemoveLayer)
			{
				tag = "chapterPanel.contextMenu.remove.layer";
				defaultString = "Remove Layer";
			}
			else if (item == menuItemRemoveTrack)
			{
				tag = "chapterPanel.contextMenu.remove.track";
				defaultString = "&Remove Track";
			}
			else if (item == menuItemMoveMediaObjectToPlayCursor)
			{
				tag = "chapterPanel.contextMenu.mediaObject.move.to.playCursor";
				defaultString = "Move to &play-cursor";
			}
			else if (item == menuItemMediaObjectEditAnimations)
			{
				tag = "chapterPanel.contextMenu.mediaObject.edit.animations";
				defaultString = "Edit &Animations";
			}
			else if (item == menuItemMediaObjectCopyAnimations)
			{
				tag = "chapterPanel.contextMenu.mediaObject.copy.animations";
				defaultString = "&Copy Animations";
			}
			else if (item == menuItemMediaObjectPasteAnimations)
			{
				tag = "chapterPanel.contextMenu.mediaObject.paste.animations";
				defaultString = "&Paste Animations";
			}
			else if (item == menuItemMediaObjectAddToGroup)
			{
				tag = "chapterPanel.contextMenu.mediaObject.group.selected.objects";
				defaultString = "&Group selected objects";
			}
			else if (item == menuItemMediaObjectRemoveFromGroup)
			{
				tag = "chapterPanel.contextMenu.mediaObject.remove.object.from.group";
				defaultString = "Remove object from group";
			}
			else if (item == menuItemRemoveMediaObject)
			{
				tag = "chapterPanel.contextMenu.mediaObject.remove.objects";
				defaultString = "Remove Object(s)";
			}

			return App.I18nHelper.GetStringIfDefined(tag, defaultString);
		}


		#region Windows Form Designer generated code

		private System.Windows.Forms.ContextMenu contextMenuLayer;
		private System.Windows.Forms.MenuItem menuItemAddTrack;
		private System.Windows.Forms.ContextMenu contextMenuTrack;
		private System.Windows.Forms.MenuItem menuSeperator1;
		private System.Windows.Forms.MenuItem menuItemRemoveLayer;
		private System.Windows.Forms.ContextMenu contextMenuMediaObejct;
		private System.Windows.Forms.MenuItem menuItemRemoveMediaObject;
		private System.Windows.Forms.MenuItem menuSeperator2;
		private System.Windows.Forms.MenuItem menuItemMoveMediaObjectToPlayCursor;
		private System.Windows.Forms.MenuItem menuItemMediaObjectEditAnimations;
		private System.Windows.Forms.MenuItem menuSeperator3;
		private System.Windows.Forms.MenuItem menuItemMediaObjectCopyAnimations;
		private System.Windows.Forms.MenuItem menuItemMediaObjectPasteAnimations;
		private System.Windows.Forms.MenuItem menuSeperator4;
		private System.Windows.Forms.MenuItem menuItemMediaObjectAddToGroup;
		private System.Windows.Forms.MenuItem menuItemMediaObjectRemoveFromGroup;
		private System.Windows.Forms.MenuItem menuItemRemoveTrack;

		/// <summary>
		/// Builds the three context menus after the base components. The remove layer, remove track
		/// and remove object items share OnMenuItemRemoveObjectClicked, which deletes the whole
		/// selection, not only the clicked item. Paste and remove-from-group start disabled;
		/// OnMouseUp sets them from the selection before showing the media object menu.
		/// </summary>
		protected override void InitializeComponent()
		{
			base.InitializeComponent();
			
			this.contextMenuLayer = new System.Windows.Forms.ContextMenu();
			this.menuItemAddTrack = new System.Windows.Forms.MenuItem();
			this.menuSeperator1 = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveLayer = new System.Windows.Forms.MenuItem();
			this.contextMenuTrack = new System.Windows.Forms.ContextMenu();
			this.menuItemRemoveTrack = new System.Windows.Forms.MenuItem();
			this.contextMenuMediaObejct = new System.Windows.Forms.ContextMenu();
			this.menuItemMoveMediaObjectToPlayCursor = new System.Windows.Forms.MenuItem();
			this.menuItemMediaObjectEditAnimations = new System.Windows.Forms.MenuItem();
			this.menuItemMediaObjectCopyAnimations = new System.Windows.Forms.MenuItem();
			this.menuItemMediaObjectPasteAnimations = new System.Windows.Forms.MenuItem();
			this.menuItemMediaObjectAddToGroup = new System.Windows.Forms.MenuItem();
			this.menuItemMediaObjectRemoveFromGroup = new System.Windows.Forms.MenuItem();
			this.menuSeperator2 = new System.Windows.Forms.MenuItem();
			this.menuSeperator3 = new System.Windows.Forms.MenuItem();
			this.menuSeperator4 = new System.Windows.Forms.MenuItem();
			this.menuItemRemoveMediaObject = new System.Windows.Forms.MenuItem();
			
			// 
			// contextMenuLayer
			// 
			this.contextMenuLayer.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemAddTrack,
																							 this.menuSeperator1,
																							 this.menuItemRemoveLayer});
			// 
			// menuItemAddTrack
			// 
			this.menuItemAddTrack.Index = 0;
			this.menuItemAddTrack.Text = this.GetContextMenuString(this.menuItemAddTrack);
			this.menuItemAddTrack.Click += new System.EventHandler(this.OnMenuItemAddTrackClicked);

			// 
			// menuSeperator1
			// 
			this.menuSeperator1.Index = 1;
			this.menuSeperator1.Text = "-";
			// 
			// menuItemRemoveLayer
			// 
			this.menuItemRemoveLayer.Index = 2;
			this.menuItemRemoveLayer.Text = this.GetContextMenuString(this.menuItemRemoveLayer);
			this.menuItemRemoveLayer.Click += new System.EventHandler(this.OnMenuItemRemoveObjectClicked);
			// 
			// contextMenuTrack
			// 
			this.contextMenuTrack.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																							 this.menuItemRemoveTrack});
			// 
			// menuItemRemoveTrack
			// 
			this.menuItemRemoveTrack.Index = 0;
			this.menuItemRemoveTrack.Text = this.GetContextMenuString(this.menuItemRemoveTrack);
			this.menuItemRemoveTrack.Click += new System.EventHandler(this.OnMenuItemRemoveObjectClicked);

			// 
			// contextMenuMediaObejct
			// 
			this.contextMenuMediaObejct.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																								   this.menuItemMoveMediaObjectToPlayCursor,
																								   this.menuItemMediaObjectEditAnimations,
																								   this.menuSeperator2,
																								   this.menuItemMediaObjectCopyAnimations,
																								   this.menuItemMediaObjectPasteAnimations,
																								   this.menuSeperator3,
																								   this.menuItemMediaObjectAddToGroup,
																								   this.menuItemMediaObjectRemoveFromGroup,
																								   this.menuSeperator4,
																								   this.menuItemRemoveMediaObject});
			// 
			// menuItemMoveMediaObjectToPlayCursor
			// 
			this.menuItemMoveMediaObjectToPlayCursor.Index = 0;
			this.menuItemMoveMediaObjectToPlayCursor.Text = this.GetContextMenuString(this.menuItemMoveMediaObjectToPlayCursor);
			this.menuItemMoveMediaObjectToPlayCursor.Click += new System.EventHandler(this.OnMenuItemMoveMediaObjectToPlayCursorClicked);
			// 
			// menuItemMediaObjectEditAnimations
			// 
			this.menuItemMediaObjectEditAnimations.Index = 1;
			this.menuItemMediaObjectEditAnimations.Text = this.GetContextMenuString(menuItemMediaObjectEditAnimations);
			this.menuItemMediaObjectEditAnimations.Click += new EventHandler(this.OnMenuItemMediaObjectEditAnimationsClicked);
			// 
			// menuSeperator2
			// 
			this.menuSeperator2.Index = 2;
			this.menuSeperator2.Text = "-";
			// 
			// menuItemMediaObjectCopyAnimations
			// 
			this.menuItemMediaObjectCopyAnimations.Index = 3;
			this.menuItemMediaObjectCopyAnimations.Text = this.GetContextMenuString(menuItemMediaObjectCopyAnimations);
			this.menuItemMediaObjectCopyAnimations.Click += new EventHandler(this.OnMenuItemMediaObjectCopyAnimationsClicked);
			// 
			// menuItemMediaObjectPasteAnimations
			// 
			this.menuItemMediaObjectPasteAnimations.Index = 4;
			this.menuItemMediaObjectPasteAnimations.Text = this.GetContextMenuString(menuItemMediaObjectPasteAnimations); 
			this.menuItemMediaObjectPasteAnimations.Click += new EventHandler(this.OnMenuItemMediaObjectPasteAnimationsClicked);
			this.menuItemMediaObjectPasteAnimations.Enabled = false;
			// 
			// menuSeperator3
			// 
			this.menuSeperator3.Index = 5;
			this.menuSeperator3.Text = "-";
			// 
			// menuItemMediaObjectAddToGroup
			// 
			this.menuItemMediaObjectAddToGroup.Index = 6;
			this.menuItemMediaObjectAddToGroup.Text = this.GetContextMenuString(this.menuItemMediaObjectAddToGroup);
			this.menuItemMediaObjectAddToGroup.Click += new System.EventHandler(this.OnMenuItemMediaObjectAddToGroupClicked);
			// 
			// menuItemMediaObjectRemoveFromGroup
			// 
			this.menuItemMediaObjectRemoveFromGroup.Index = 7;
			this.menuItemMediaObjectRemoveFromGroup.Text = this.GetContextMenuString(this.menuItemMediaObjectRemoveFromGroup);
			this.menuItemMediaObjectRemoveFromGroup.Click += new System.EventHandler(this.OnMenuItemMediaObjectRemoveFromGroupClicked);
			this.menuItemMediaObjectRemoveFromGroup.Enabled = false;
			// 
			// menuSeperator4
			// 
			this.menuSeperator4.Index = 8;
			this.menuSeperator4.Text = "-";
			// 
			// menuItemRemoveMediaObject
			// 
			this.menuItemRemoveMediaObject.Index = 9;
			this.menuItemRemoveMediaObject.Text = this.GetContextMenuString(this.menuItemRemoveMediaObject);
			this.menuItemRemoveMediaObject.Click += new System.EventHandler(this.OnMenuItemRemoveObjectClicked);
		}
		#endregion		
	}
}
