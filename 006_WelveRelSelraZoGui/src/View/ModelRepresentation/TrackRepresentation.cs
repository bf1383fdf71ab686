using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// The TrackRepresentation class is used to control the representation
	/// of a Track and its media objects.
	/// </summary>
	public class TrackRepresentation : ShowObjectBaseRepresentation, IPickable
	{
		#region fields
		/// <summary>
		/// Represents the delegate type for event
		/// MediaObjectRepresentationAdded.
		/// </summary>
		public delegate void MediaObjectRepresentationAddedDelegate(TrackRepresentation sender, int idx, MediaObjectRepresentation newMediaObject);
		/// <summary>
		/// The MediaObjectRepresentationAdded event is occurred when a new
		/// MediaObjectRepresentation has been added.
		/// </summary>
		public event MediaObjectRepresentationAddedDelegate MediaObjectRepresentationAdded;

		/// <summary>
		/// Represents the delegate type for event
		/// MediaObjectRepresentationReplaced.
		/// </summary>
		public delegate void MediaObjectRepresentationReplacedDelegate(TrackRepresentation sender, int idx, MediaObjectRepresentation oldMediaObject, MediaObjectRepresentation newMediaObject);
		/// <summary>
		/// The MediaObjectRepresentationReplaced event occurs when a MediaObjectRepresentation is replaced by another MediaObjectRepresentation.
		/// </summary>
		public event MediaObjectRepresentationReplacedDelegate MediaObjectRepresentationReplaced;

		/// <summary>
		/// Represents the delegate type for event
		/// MediaObjectRepresentationRemoved.
		/// </summary>
		public delegate void MediaObjectRepresentationRemovedDelegate(TrackRepresentation sender, int originalIdx, MediaObjectRepresentation removedMediaObject);
		/// <summary>
		/// The MediaObjectRepresentationRemoved event is occurred when a
		/// MediaObjectRepresentation has been removed from a
		/// TrackRepresentation.
		/// </summary>
		public event MediaObjectRepresentationRemovedDelegate MediaObjectRepresentationRemoved;

		private Track _representedTrack;
		private LayerRepresentation _owningLayer;
		private Chapter _owningChapter;

		// Dimensions of this Track
		private int _width;
		private int _height;

		// Position of this Track
		private Point _pos;

		// List with MediaObjectRepresentations belonging to this
		// TrackRepresentation.
		private IList _mediaObjects = new ArrayList();
        #endregion fields

		#region Constructors and Destructor
		/// <summary>
		/// Constructor.
		/// </summary>
		public TrackRepresentation(Track representedTrack, LayerRepresentation owner, Chapter owningChapter)
		{
			_representedTrack = representedTrack;
			_owningLayer = owner;
			_owningChapter = owningChapter;

			// Initial construction
			if (_representedTrack != null)
			{
				// Items already on the track are mirrored before the handlers are attached, so
				// each item is added exactly once and in track order.
				for (int i = 0; i < _representedTrack.NumMediaObjects(); ++i)
				{
					OnMediaObjectAdded(_representedTrack, i, _representedTrack.GetMediaObject(i));
				}

				// Handlers are attached only when a track is given, so a track representation
				// without a track stays empty and never changes.
				_representedTrack.MediaObjectAdded += new Track.MediaObjectAddedDelegate(OnMediaObjectAdded);
				_representedTrack.MediaObjectRemoved += new Track.MediaObjectRemovedDelegate(OnMediaObjectRemoved);
				_representedTrack.MediaObjectReplaced += new Track.MediaObjectReplacedDelegate(OnMediaObjectReplaced);
			}
		}

		/// <summary>
		/// Destructor.
		/// </summary>
		~TrackRepresentation()
		{
			UnregisterEventHandlers();
		}

		/// <summary>
		/// Detaches the handlers attached to the represented model object.
		/// </summary>
		private void UnregisterEventHandlers()
		{
			if (_representedTrack != null)
			{
				// Removing a newly created delegate works because delegates bound to the same
				// method and target compare equal. A finalizer only runs once the track no longer
				// reaches this object through its events, though.
				_representedTrack.MediaObjectAdded -= new Track.MediaObjectAddedDelegate(OnMediaObjectAdded);
				_representedTrack.MediaObjectRemoved -= new Track.MediaObjectRemovedDelegate(OnMediaObjectRemoved);
				_representedTrack.MediaObjectReplaced -= new Track.MediaObjectReplacedDelegate(OnMediaObjectReplaced);
			}
		}
		#endregion Constructors and Destructor

		#region Properties

		/// <summary>
		/// Gets the Track that is represented by this
		/// TrackRepresentation.
		/// </summary>
		public Track RepresentedTrack
		{
			get
			{
				return _representedTrack;
			}
		}

		/// <summary>
		/// Gets the ShowObjectBase that is represented by this ShowObjectBaseRepresentation
		/// </summary>
		public override ShowObjectBase RepresentedObject
		{
			get
			{
				return _representedTrack;
			}
		}

		/// <summary>
		/// Gets the Layer that owns this Track
		/// TrackRepresentation.
		/// </summary>
		/// <returns>Returns null if there is no owning Layer
		/// TrackRepresentation.</returns>
		public LayerRepresentation Layer
		{
			get
			{
				return _owningLayer;
			}
		}

		/// <summary>
		/// Gets the Chapter that owns this Track and indirectly its
		/// MediaObjects.
		/// </summary>
		/// <returns>Returns null if there is no owning Chapter.</returns>
		public Chapter OwningChapter
		{
			get
			{
				return _owningChapter;
			}
		}

		/// <summary>
		/// Gets or sets the width of this TrackRepresentation.
		/// </summary>
		public int Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of this TrackRepresentation.
		/// </summary>
		public int Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
			}
		}

		/// <summary>
		/// Gets or sets the position of this TrackRepresentation.
		/// </summary>
		public Point Position
		{
			get
			{
				return _pos;
			}
			set
			{
				_pos = value;
			}
		}

		/// <summary>
		/// Gets the rectangle occupied by this TrackRepresentation.
		/// </summary>
		public Rectangle Rect
		{
			get
			{
				return new Rectangle(_pos, new Size(_width, _height));
			}
		}

		/// <summary>
		/// Gets the number of MediaObjectRepresentations that belong to
		/// this TrackRepresentation.
		/// </summary>
		public int CountMediaObjectRepresentations
		{
			get
			{
				return _mediaObjects.Count;
			}
		}
		#endregion Properties

		#region Public Methods

		/// <summary>
		/// Retrieves the representation of the given object.
		/// </summary>
		public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj)
		{
			// Reference identity is used here, so an equal but distinct track object is not
			// treated as this track.
			if (ReferenceEquals(obj, _representedTrack))
			{
				return this;
			}

			// The first item representation that recognizes the object wins, and items are
			// searched in track order.
			foreach(MediaObjectRepresentation rep in _mediaObjects)
			{
				ShowObjectBaseRepresentation subRep = rep.GetRepresentation(obj);
				if (subRep != null)
					return subRep;
			}
			return null;
		}

		/// <summary>
		/// Retrieves the MediaObjectRepresentation at a specified index.
		/// MediaObjectRepresentations are ordered by their appearance in the Track.
		/// </summary>
		/// <param name="index"></param>
		/// <returns></returns>
		public MediaObjectRepresentation GetMediaObjectRepresentation(int index)
		{
			// The list holds only shown items, so this index can differ from the track's index
			// when items were skipped on add.
			return _mediaObjects[index] as MediaObjectRepresentation;
		}

		/// <summary>
		/// Disposes the representation and all internal resources.
		/// </summary>
		public override void Dispose()
		{
			// The item representations are disposed and the event handlers on the track are
			// detached.
			UnregisterEventHandlers();
			foreach(MediaObjectRepresentation rep in _mediaObjects)
			{
				rep.Dispose();
			}
		}
		#endregion Public Methods

		#region Picking

		/// <summary>
		/// Picking method
		/// </summary>
		/// <param name="coordinates">Coordinates of mouse click on the model surface relative to parent container.</param>
		/// <param name="permittedTypes">Object types that are permitted to be picked.</param>
		/// <returns>Returns the representation picked by a mouse
		/// click. Returns null if there is no representation / no
		/// TrackRepresentation at the picked point.</returns>
		public IPickable PickObject(Point coordinates, Type[] permittedTypes)
		{
			// Tracks that aren't expanded doesn't get picked.
			if(!_owningLayer.Expanded)
				return null;

			// Does one of the MediaObjectRepresentations match?
			foreach (MediaObjectRepresentation rep in _mediaObjects)
			{
				// Items are tested before the track itself, so a click on an item returns the item
				// even though it also lies inside the track's rectangle.
				IPickable subRep = rep.PickObject(coordinates, permittedTypes);

				if (subRep != null) return subRep;
			}

			// Test permitted types
			if (!Permitted(permittedTypes, GetType()))
				return null;

			// Test whether we're captured by this Track's representation (not any MediaObject representation).
			if (DrawingUtils.LaysInRect(coordinates, Rect, true))
				return this;

			return null;
		}

		/// <summary>
		/// Retrieves the border path for drawing a MediaObjectRepresentation selection frame.
		/// </summary>
		/// <param name="drawingPen">Pen to use for drawing.</param>
		/// <returns></returns>
		public GraphicsPath GetBorderPath(Pen drawingPen)
		{
			return null;	// Track does not appear in any selection frame
		}
		#endregion Picking

		#region Helper Methods

		/// <summary>
		/// Determines the correct type of MediaObjectRepresentation from a MediaObject and creates it.
		/// </summary>
		/// <param name="mediaObject"></param>
		/// <returns></returns>
		private MediaObjectRepresentation CreateRepresentation(MediaObject mediaObject)
		{
			if (mediaObject is IAnimatableMediaObject)
			{
				return new AnimatableMediaObjectRepresentation(mediaObject, this);
			}
			else
			{
				return new MediaObjectRepresentation(mediaObject, this);
			}
		}

		/// <summary>
		/// This function tests if the chapter contains graphic elements
		/// </summary>
		/// <returns></returns>
		private bool ChapterContainsGraphicElements()
		{
			// Type names are compared as plain strings; a media object whose TypeName matches none
			// of these counts as non-graphic.
			bool containsMOs = false;
			foreach(Track t in _owningChapter.Tracks) {
				foreach(MediaObject mO in t.MediaObjects) {
					if(mO.TypeName == "Billboard" || mO.TypeName == "Panorama" || 
						mO.TypeName == "Dome" || mO.TypeName == "Label" ||
                        mO.TypeName == "PlanetariumRef" || mO.TypeName == "Circle" ||
                        mO.TypeName == "Scale" || mO.TypeName == "Sphere" || 
						mO.TypeName == "Grid" || mO.TypeName == "LineSet" ) 
					{
						containsMOs = true;
						return containsMOs;
					}
				}
			}
			return containsMOs;
		}

		/// <summary>
		/// This function tests if the chapter contains UniviewRef node
		/// </summary>
		/// <returns></returns>
		private bool ChapterContainsUniview()
		{
			bool containsMOs = false;
			foreach(Track t in _owningChapter.Tracks) {
				foreach(MediaObject mO in t.MediaObjects) {
					if(mO.TypeName == "UniviewRef") {  
						containsMOs = true;
						return containsMOs;
					}
				}
			}
			return containsMOs;
		}

		/// <summary>
		/// Maps a track index to the list index by counting earlier items that have a representation.
		/// </summary>
		private int ListIndex(Track track, int trackIdx)
		{
			int listIdx = 0;
			for (int i = 0; i < trackIdx; ++i)
			{
				MediaObject mo = track.GetMediaObject(i);
				foreach (MediaObjectRepresentation rep in _mediaObjects)
				{
					if (ReferenceEquals(rep.RepresentedMediaObject, mo))
					{
						++listIdx;
						break;
					}
				}
			}
			return listIdx;
		}

		private void OnMediaObjectAdded(Track sender, int idx, MediaObject newMediaObject)
		{
			// An item gets a representation when it is not a Uniview and the chapter holds no
			// UniviewRef, or when it is a Uniview and the chapter holds no graphic element. Sound
			// and ExternalDevice items always get one. Any other item is skipped, and its index
			// never enters the list.
			if ((newMediaObject.GetType().ToString() != "WelveRel.SelraZo.Gui.Model.Uniview" &&
				ChapterContainsUniview() != true) ||
				(newMediaObject.GetType().ToString() == "WelveRel.SelraZo.Gui.Model.Uniview" &&
				ChapterContainsGraphicElements() != true) ||
				  newMediaObject.GetType().ToString() == "WelveRel.SelraZo.Gui.Model.Sound" ||
				  newMediaObject.GetType().ToString() == "WelveRel.SelraZo.Gui.Model.ExternalDevice")
			{
				MediaObjectRepresentation r = CreateRepresentation(newMediaObject);

				if (r != null)
				{
					// Inserting after the shown earlier items keeps the track order even when
					// some earlier items were skipped.
					_mediaObjects.Insert(ListIndex(sender, idx), r);

					if (MediaObjectRepresentationAdded != null)
					{
						MediaObjectRepresentationAdded(this, idx, r);
					}
				}
			}
		}

		private void OnMediaObjectRemoved(Track sender, int originalIdx, MediaObject removedMediaObject)
		{
			// An item that never got a representation yields null here. Remove(null) then does
			// nothing, and listeners are still told, with null as the removed representation.
			MediaObjectRepresentation r = GetRepresentation(removedMediaObject) as MediaObjectRepresentation;

			_mediaObjects.Remove(r);

			if (MediaObjectRepresentationRemoved != null)
			{
				MediaObjectRepresentationRemoved(this, originalIdx, r);
			}
		}

		private void OnMediaObjectReplaced(Track sender, int idx, MediaObject oldMediaObject, MediaObject newMediaObject)
		{
			// The list index is found by counting the shown earlier items, so skipped items are
			// accounted for.
			int listIdx = ListIndex(sender, idx);
			MediaObjectRepresentation r = listIdx < _mediaObjects.Count ? _mediaObjects[listIdx] as MediaObjectRepresentation : null;
			
			// Nothing changes and no event is raised unless the entry at this index really shows
			// the old item.
			if (r != null && r.RepresentedMediaObject.Equals(oldMediaObject))
			{
				MediaObjectRepresentation rNew = GetRepresentation(newMediaObject) as MediaObjectRepresentation;

				if (rNew != null)	// Representation already exists
				{
					// An existing representation is moved rather than duplicated. Removing it
					// first shifts later entries, so listIdx follows when it sat before it.
					int oldPos = _mediaObjects.IndexOf(rNew);
					_mediaObjects.Remove(rNew);		// remove it from it's old place
					if (oldPos >= 0 && oldPos < listIdx)
						--listIdx;
				}
				else
				{
					rNew = CreateRepresentation(newMediaObject);
				}

				// The old representation is dropped from the list but not disposed; listeners
				// receive it through the event.
				_mediaObjects[listIdx] = rNew;

				if (MediaObjectRepresentationReplaced != null)
				{
					MediaObjectRepresentationReplaced(this, idx, r, rNew);
				}
			}
		}
		#endregion Helper Methods
	}
}
