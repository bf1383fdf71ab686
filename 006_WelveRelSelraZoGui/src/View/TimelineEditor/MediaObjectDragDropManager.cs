/*
 * Moves or copies timeline media objects dragged onto a chapter panel, and hooks the panel's drag
 * events in its constructor. The drag data is a list of containers, one per dragged object, each
 * holding its ghost representation, current rectangle, mouse state and snap state. On each
 * drag-over every container is shifted horizontally with snapping, given a track and tested for
 * overlap; a move or copy is allowed, and the ghosts are shown, only when all of them fit. On drop
 * each object is placed at its start time rounded down to 100 ms and is copied when Ctrl is held,
 * and cloned groups are rebuilt around the copies.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{

	public class MediaObjectDragDropManager
	{	
		/// <summary>
		/// The modifier that turns a drag into a copy. IsInCopyMode requires all of its bits to be
		/// set in the drag key state.
		/// </summary>
		public const DragDropModifierBits MODIFIER_KEY_MASK_COPY_MEDIA_OBJECT = DragDropModifierBits.CtrlKey;
		
		
		/// <summary>
		/// The panel whose drag events are handled. It supplies picking, snapping, the chapter, the
		/// selection and the begin and end notifications.
		/// </summary>
		private EditableChapterPanel _parentPanel;
		
		public MediaObjectDragDropManager(EditableChapterPanel parentPanel)
		{	
			_parentPanel = parentPanel;
			
			_parentPanel.DragOver += new DragEventHandler(OnDragOver);
			_parentPanel.DragDrop += new DragEventHandler(OnDragDrop);
			_parentPanel.DragEnter += new DragEventHandler(OnDragEnter);
			_parentPanel.DragLeave += new EventHandler(OnDragLeave);
		}
		
		
// ---------------------------------------------------------------------------------
// Event handlers
// ---------------------------------------------------------------------------------
	
		private void OnDragOver(object sender, DragEventArgs drgevent)
		{
			// Drags carrying any other data are ignored, and the effect is left untouched.
			if(!drgevent.Data.GetDataPresent(typeof(MediaObjectDragDropContainerList)))
			{
				return;
			}
			
			// Drag coordinates arrive in screen space and are converted to panel client
			// coordinates before picking.
			Point mouseCoords = _parentPanel.PointToClient(new Point(drgevent.X, drgevent.Y));
			
			IPickable pickedObject = _parentPanel.ShowRepresentation.PickObject(mouseCoords, EditableChapterPanel.PERMITTED_PICKING_TYPES_DRAG_DROP);
			
			bool inCopyMode = IsInCopyMode(drgevent.KeyState);
			
			Region invalidateRegion = new Region();
			invalidateRegion.MakeEmpty();
			
			
			MediaObjectDragDropContainerList containerList = (MediaObjectDragDropContainerList) drgevent.Data.GetData(typeof(MediaObjectDragDropContainerList));
			
			bool allFittingInTracks = true;
			bool objAtThisPositionFitsInTracks;
			
			// Every container is processed even after one fails, so each one gets its position
			// updated. The group fits only if all of them fit.
			foreach(MediaObjectDragDropContainer container in containerList.Containers)
			{				
				PerformDragOver(container, mouseCoords, pickedObject, invalidateRegion, inCopyMode, out objAtThisPositionFitsInTracks);
			
				if(!objAtThisPositionFitsInTracks)
				{
					allFittingInTracks = false;
				}
			}			
			
			// Ghosts are shown or hidden together, so a partly placeable group never looks
			// droppable.
			foreach(MediaObjectDragDropContainer container in containerList.Containers)
			{	
				container.DraggedMediaObject.Visible = allFittingInTracks;
			}
			
			if(allFittingInTracks)
			{	
				if(inCopyMode)
				{	
					drgevent.Effect = DragDropEffects.Copy;
				}
				else
				{
					drgevent.Effect = DragDropEffects.Move;	
				}
			}
			else
			{	
				drgevent.Effect = DragDropEffects.None;
			}
			
			// Moves the panel's time cursor to the start of the earliest dragged object, so the
			// cursor follows the group's leading edge.
			_parentPanel.ZoomTimeManager.UserTimePosition = containerList.EarliestContainer.MediaObjectCurrentStartTime;
			
			_parentPanel.Invalidate();	
			
			invalidateRegion.Dispose();		
		}
		
		private void OnDragDrop(object sender, DragEventArgs drgevent)
		{
			Point mouseCoords = _parentPanel.PointToClient(new Point(drgevent.X, drgevent.Y));
			
			bool inCopyMode = IsInCopyMode(drgevent.KeyState);
						
			
			
			if(drgevent.Data.GetDataPresent(typeof(MediaObjectDragDropContainerList)))
			{
				MediaObjectDragDropContainerList containerList = (MediaObjectDragDropContainerList) drgevent.Data.GetData(typeof(MediaObjectDragDropContainerList));				
				
				
				// mapping old media object groups to cloned ones: created during copymode
				Hashtable oldMediaObjectGroups2cloneMediaObjectGroups = new Hashtable();
				// One visitor and one map serve the whole drop, so all copies made from the same
				// old group end up in a single new group.
				CloneVisitor visitor = new CloneVisitor(false, true);
				
				
				foreach(MediaObjectDragDropContainer container in containerList.Containers)
				{	
					MediaObject newMediaObject = PerformDragDrop(container, mouseCoords, inCopyMode);
					
					// newMediaObject is non-null only for a copy that passed the overlap check, so
					// groups are rebuilt only in copy mode.
					if(newMediaObject != null && container.MediaObject.RepresentedMediaObject.IsReferencedByMediaObjectGroup)
					{
						MediaObjectGroup oldMediaObjectGroup = container.MediaObject.RepresentedMediaObject.MediaObjectGroup;
						
						// The first copy from an old group clones that group into its chapter and
						// empties the clone's members, so the clone ends up holding only the new
						// copies.
						if(!oldMediaObjectGroups2cloneMediaObjectGroups.ContainsKey(oldMediaObjectGroup))
						{
							MediaObjectGroup clonedMediaObjectGroup = visitor.CloneMediaObjectGroup(oldMediaObjectGroup, false);
							clonedMediaObjectGroup.OwningChapter.AddMediaObjectGroup(clonedMediaObjectGroup);
							
							clonedMediaObjectGroup.XmlMember.Clear();
							while(clonedMediaObjectGroup.NumMember() > 0)
							{
								clonedMediaObjectGroup.RemoveMember(0);
							}
							
							oldMediaObjectGroups2cloneMediaObjectGroups[oldMediaObjectGroup] = clonedMediaObjectGroup;
						}
						
						MediaObjectGroup cloneMediaObjectGroup = oldMediaObjectGroups2cloneMediaObjectGroups[oldMediaObjectGroup] as MediaObjectGroup;
						
						// Adds the copy to the cloned group by its id and clears the copy's own
						// group reference.
						cloneMediaObjectGroup.XmlMember.Add(new MediaObjectGroup.Member(newMediaObject.Id));
						newMediaObject.MediaObjectGroup = null;
					}
				}
				
				// Groups are initialised only after every container has been dropped, when their
				// member lists are complete.
				foreach(MediaObjectGroup cloneMediaObjectGroup in oldMediaObjectGroups2cloneMediaObjectGroups.Values)
				{
					cloneMediaObjectGroup.Initialize();
				}
				
				_parentPanel.FireMediaObjectDragOperationEndsEvent();
			}
		}
		
		private void OnDragEnter(object sender, DragEventArgs drgevent)
		{
			// Announces the start of a drag; OnDragDrop and OnDragLeave send the matching end.
			_parentPanel.FireMediaObjectDragOperationBeginsEvent();
		}
		
		private void OnDragLeave(object sender, EventArgs e)
		{
			_parentPanel.FireMediaObjectDragOperationEndsEvent();		
			
			// Rebuilds the buffered view and repaints at once, to clear the ghosts of the
			// abandoned drag.
			_parentPanel.UpdateDoubleBuffer();
			_parentPanel.Invalidate();
			_parentPanel.Update();
		}
		
// ---------------------------------------------------------------------------------
// Helper methods                                        
// ---------------------------------------------------------------------------------
		
		
		private bool IsInCopyMode(int dragEventKeyState)
		{	
			// When the mask has several bits, all of them must be set; any other keys held at the
			// same time do not matter.
			if((dragEventKeyState & (int) MODIFIER_KEY_MASK_COPY_MEDIA_OBJECT) == (int) MODIFIER_KEY_MASK_COPY_MEDIA_OBJECT)
			{    
				return true;
			}
			else
			{
				return false;
			}
		}
		
// ------------------------ methods called by drag_drop event handlers ---------------

		private void PerformDragOver(MediaObjectDragDropContainer container, Point mouseCoords, IPickable pickedObject, Region invalidateRegion, bool inCopyMode, out bool objIsFitting)
		{
			// Starts as not fitting, so any path that finds no track reports failure.
			objIsFitting = false;

			DraggedMediaObjectRepresentation draggedMediaObject = container.DraggedMediaObject;
			MediaObjectRepresentation mediaObject = container.MediaObject;
			MediaObject reprMediaObject = mediaObject.RepresentedMediaObject;
		
			// remember old x pos
			
			
			Rectangle oldMediaObjectRepresentationBounds = new Rectangle(container.MediaObjectCurrentRect.Location, container.MediaObjectSize);
			// The old rectangle, expanded by 2, is added to the region before the object moves.
			oldMediaObjectRepresentationBounds = DrawingUtils.GetExpandedRect(oldMediaObjectRepresentationBounds, 2); // expanding bounds; experimental
			invalidateRegion.Union(oldMediaObjectRepresentationBounds);
			
			// ************
			// snap to function
			// check if mouse has left the snapped mode

			
			if(container.IsSnappedToObject)
			{
				// is object already snapped
				int difference = mouseCoords.X - container.SnapMousePosition.X;
				// A snapped object stays put while the mouse stays within 7 pixels, plus the size
				// of the snap jump, of where the snap happened.
				int tolerance = 7 + Math.Abs(container.SnapOffset);
				
				// Snapping is left when snap-to is enabled or the mouse passes the tolerance.
				// Example: with SnapOffset 5 the tolerance is 12; a mouse move of +15 gives diff 3
				// with matching signs, so the shift is +10, while -15 gives -(12+5+3) = -20. With
				// no movement diff is -12 and the shift is -5, which undoes the snap. A zero sign
				// counts as positive.
				if(_parentPanel.SnapToEnabled() || Math.Abs(difference) > tolerance)
				{
					int multiplier;
					
					int diff = Math.Abs(difference) - tolerance;
					int signSnapOffset = Math.Sign(container.SnapOffset) < 0 ? -1 : 1;
					int signDifference = Math.Sign(difference) < 0 ? -1 : 1;
		
					if(signSnapOffset == signDifference)
					{
						multiplier = (7 + diff) * signSnapOffset;
					}
					else
					{
						multiplier = (tolerance + Math.Abs(container.SnapOffset) + diff) * signDifference;
					}
	
					// After the jump, tracking restarts from the current mouse position instead of
					// the snap point.
					container.SetCurrentX(container.MediaObjectCurrentRect.Left + multiplier);
					
					container.IsSnappedToObject = false;
					container.MouseCurrentPoint = mouseCoords;
				}
			}
			else
			{
				// is object not already snapped
				int intMouseDiff = mouseCoords.X - container.MouseCurrentPoint.X;
					
				// While not snapped, the object follows the mouse's horizontal change since the
				// last event.
				container.SetCurrentX(container.MediaObjectCurrentRect.Left + intMouseDiff);
				container.MouseCurrentPoint = mouseCoords;
				
				// check for snapping
				int newOffset = _parentPanel.GetSnapToOffset(container);
				
				// A non-zero offset from the panel means a snap target is near. The object jumps
				// by that offset, and the mouse position and offset are stored for the tolerance
				// test above.
				if(newOffset != 0)
				{
					container.SetCurrentX(container.MediaObjectCurrentRect.Left + newOffset);
					container.IsSnappedToObject = true;
					container.SnapMousePosition = mouseCoords;
					container.SnapOffset = newOffset;
				}
			}
			


			// ****************
			// y stuff
			// pickedObject can be of type null
						

			Point positionOfHandlePoint = new Point(mouseCoords.X - container.OffsetMediaObjectStartRectMouseStart.X, 
				mouseCoords.Y - container.OffsetMediaObjectStartRectMouseStart.Y);
					
			// The target track is the one under the point the user grabbed, not the one under the
			// mouse itself.
			TrackRepresentation newTrackRepr = _parentPanel.ChapterRepresentation.PickTrack(positionOfHandlePoint);
			// Over its own object (grab point off the tracks) the item stays on its current track.
			if(newTrackRepr == null && pickedObject == container.MediaObject)
			{
				newTrackRepr = draggedMediaObject.CurrentTrack;
			}
			
			// two conditions indicate that y-pos needs checking:
			//    - are we over a base track?
			//    - are we over a media object? (occurs automatically with above)

			if(newTrackRepr != null || pickedObject == container.MediaObject)
			{
				// media object start/end time
				TimeSpan mediaObjectCandidateStartTime = container.MediaObjectCurrentStartTime;
				// The candidate's start comes from its current drag position, and its length comes
				// from the model.
				TimeSpan mediaObjectCandidateDuration = reprMediaObject.DurationAbsolute;

				// The object is assumed to fit until a negative start, a missing track or an
				// overlap says otherwise.
				objIsFitting = true;
				
				// is no media object stepping outside the chapter bounds
				if(mediaObjectCandidateStartTime < TimeSpan.Zero || newTrackRepr == null)
				{
					objIsFitting = false;
				}
				else
				{
					TimeSpan chapterEndTime = _parentPanel.ChapterRepresentation.RepresentedChapter.EndTime;
					
					// If the dragged object runs past the chapter end, its later end becomes the
					// limit for endless objects, so it still collides with them.
					if(container.MediaObjectCurrentEndTime > chapterEndTime)
					{
						chapterEndTime = container.MediaObjectCurrentEndTime;
					}
				
					for(int j = 0; j < newTrackRepr.RepresentedTrack.NumMediaObjects(); ++j)
					{
						MediaObject otherTrackMediaObject = newTrackRepr.RepresentedTrack.GetMediaObject(j);
						
						// When moving, the original is skipped because it leaves its slot; when
						// copying, it counts because it stays.
						if(inCopyMode || otherTrackMediaObject != reprMediaObject)
						{
							TimeSpan otherMediaObjectStartTime = otherTrackMediaObject.StartTime;
							TimeSpan otherMediaObjectDuration = otherTrackMediaObject.DurationAbsolute;

							if(ModelUtils.RepeatsInfinitely(otherTrackMediaObject))
							{
								// An endlessly repeating object is treated as lasting until
								// chapterEndTime.
								otherMediaObjectDuration = chapterEndTime.Subtract(otherMediaObjectStartTime); 
							}
							

							if(MediaObject.Intersecting(mediaObjectCandidateStartTime, mediaObjectCandidateDuration, 
								otherMediaObjectStartTime, otherMediaObjectDuration))
							{
								objIsFitting = false;
								break;
							}
						}	
					}
				}
			}

			
			// A track change is applied only when the new spot fits; otherwise the ghost stays on
			// its last track.
			if(objIsFitting && newTrackRepr != draggedMediaObject.CurrentTrack)
			{
				// at the moment we snap at the bottom of each track
				int newY = newTrackRepr.Position.Y + 1; // snap to bottom

				// Places the object one pixel past the new track's Y position.
				container.SetCurrentY(newY);
				draggedMediaObject.CurrentTrack = newTrackRepr;
			}
	
			// invalidate new coordinates
			Rectangle newMediaObjectRepresentationBounds = new Rectangle(container.MediaObjectCurrentRect.Location, container.MediaObjectSize);
			newMediaObjectRepresentationBounds = DrawingUtils.GetExpandedRect(newMediaObjectRepresentationBounds, 2); // expanding bounds; experimental
			
			// The new bounds, expanded the same way, join the region.
			invalidateRegion.Union(newMediaObjectRepresentationBounds);

		}
		
		
		
		private MediaObject PerformDragDrop(MediaObjectDragDropContainer container, Point mouseCoords, bool inCopyMode)
		{
		
			MediaObject clonedMediaObject = null;
			
	
			// The selection is copied before the model changes, so the later check sees the
			// selection as it was at drop time.
			IList selectedShowObjects = new ArrayList(_parentPanel.EditorController.GetSelectedObjects(true));
			
			bool reAddToSelection = false;
			
			// calculate handle point (point the user is holding) from mouse coords and original mouse position
			Point positionOfHandlePoint = new Point(mouseCoords.X - container.OffsetMediaObjectStartRectMouseStart.X, 
				mouseCoords.Y - container.OffsetMediaObjectStartRectMouseStart.Y);
			
			
			MediaObject mediaObject = container.MediaObject.RepresentedMediaObject;
			
			TrackRepresentation trackRepr = _parentPanel.ChapterRepresentation.PickTrack(positionOfHandlePoint);
			// A drop is only accepted where it fitted while dragging: on the track the item is shown on.
			if(trackRepr == null)
			{
				// With no track under the grab point, the object goes to the track its ghost was
				// last placed on during the drag.
				trackRepr = container.DraggedMediaObject.CurrentTrack;
			}
			
			Chapter chapter = _parentPanel.Chapter;
			
			MediaObject oldMediaObject = mediaObject;
			
			container.DraggedMediaObject.Visible = false;
			
			// The start is rounded down to a whole multiple of 100 ms; for example, 12 345 ms
			// becomes 12 300 ms.
			TimeSpan absoluteCandidateStartTime = container.MediaObjectCurrentStartTime;
						
			// snap to 100 ms
			TimeSpan newStartTime = TimeSpan.FromMilliseconds(
				(((int) absoluteCandidateStartTime.TotalMilliseconds) / 100) * 100);
			
			
			if(inCopyMode)
			{
				// A copy gets the target track and is initialised before the checks, but it joins
				// the track only if those checks pass.
				CloneVisitor cloneVisitor = new CloneVisitor(false, true);
				mediaObject = cloneVisitor.CloneMediaObject(mediaObject, true);
				mediaObject.Track = trackRepr.RepresentedTrack;
				mediaObject.Initialize();
				clonedMediaObject = mediaObject;
			}
								
			
			// uniview and external devices: check for overlapping objects
			if((mediaObject.TypeName == "UniviewRef" || mediaObject.TypeName == "ExternalDevice") &&
				CheckForOverlaps(mediaObject.TypeName, mediaObject, chapter, newStartTime))
			{
				// When objects of these two types would overlap, the user is told and nothing
				// changes: a moved object stays where it was, a copy is discarded, and null is
				// returned.
				string messageText = System.String.Format("{0} {1} {2} {3}", mediaObject.TypeName,
					App.I18nHelper.GetString("chapterpanel.replace.mediaobject.overlap1", new object[0]),
					mediaObject.TypeName,
					App.I18nHelper.GetString("chapterpanel.replace.mediaobject.overlap2", new object[0]));
				
				string messageCaption = App.I18nHelper.GetString("messageBox.title.information", new object[0]);
						
				System.Windows.Forms.MessageBox.Show(messageText, messageCaption, 
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
				return null;
			}
			
			Track oldTrack = null;
			
			// remove from original track when not in copy mode and was over a different
			// track when releasing mouse button
			if(!inCopyMode && trackRepr != null && (trackRepr.RepresentedTrack != mediaObject.Track))
			{
				// Moving to another track removes the object from its old track first and marks it
				// for reselection.
				oldTrack = mediaObject.Track;
				bool notifyNow = (trackRepr != null) ? false : true;
				oldTrack.RemoveMediaObject(mediaObject, notifyNow);
				reAddToSelection = true;
			}
			
			// The rounded start is applied in every remaining case, so a move within the same
			// track changes only the time.
			mediaObject.StartTime = newStartTime;
			
			
			if(inCopyMode || (trackRepr != null && trackRepr.RepresentedTrack != mediaObject.Track))
			{
				// A copy always joins the target track, while a moved object joins it only when
				// the track changed.
				trackRepr.RepresentedTrack.AddMediaObject(mediaObject);
			}
			
			if(inCopyMode || (reAddToSelection && selectedShowObjects.Contains(oldMediaObject)))
			{
				// original selection
				_parentPanel.EditorController.DeselectObject(oldMediaObject);
			
				// select before but re-added media object
				_parentPanel.EditorController.DeselectObject(mediaObject);
				// The selection moves to the placed object: the original is deselected and the
				// moved object or copy is selected.
				_parentPanel.EditorController.SelectObject(mediaObject, false);
			}
			
			// Non-null only for a copy; OnDragDrop uses it to rebuild groups.
			return clonedMediaObject;
		}
		
		private bool CheckForOverlaps(string type, MediaObject mediaObject, Chapter chapter, TimeSpan newStartTime)
		{
			TimeSpan newEndTime = (newStartTime + mediaObject.Duration);
			
			// Objects of the same type on every track of the chapter are checked, excluding the
			// object itself.
			foreach(Track track in chapter.Tracks)
			{
				foreach(MediaObject item in track.MediaObjects)
				{
					if(item.TypeName == type && item != mediaObject)
					{
						
						// An overlap means the new start lies in [start, end) or the new end lies
						// in (start, end] of an existing item, or the new item encloses it. An
						// existing item at 10–20 s and a new one at 20–25 s do not overlap.
						if( (newStartTime >= item.StartTime && newStartTime < item.EndTimeAbsolute) ||
							(newEndTime > item.StartTime && newEndTime <= item.EndTimeAbsolute) ||
							(newStartTime < item.StartTime && newEndTime > item.EndTimeAbsolute) )
						{	
							return true;
						}
					}
				}
			}
			// Returns false when no object of the same type overlaps the new time span.
			return false;
		}
	}
}
