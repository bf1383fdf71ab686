using System;
using PropertyGridUtils;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Ordered list of media objects within a chapter and layer. It owns their Track back-reference
	/// and raises events on add, replace and remove.
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertiesDeluxeTypeConverter)), ClonableType]
	public class Track : ShowObjectWithId
	{
		// Constants...
		public const string PROPERTY_NAME = "Name";
		public const string PROPERTY_COMMENT = "Comment";
		public const string METHOD_ADD_MEDIAOBJECT = "AddMediaObject";

		// Fields...
		[ClonableField] private string _name;
		[ClonableField] private string _comment;
		/// <summary>
		/// Not cloned, so a clone is not attached to any chapter or layer.
		/// </summary>
		[ClonableField(false)] private Chapter _chapter;
		[ClonableField(false)] private Layer _layer;
		
		// Private fields...
		private IList _mediaObjects = new ArrayList();
		
		// Events...
		public event MediaObjectAddedDelegate MediaObjectAdded;
		public event MediaObjectReplacedDelegate MediaObjectReplaced;
		public event MediaObjectRemovedDelegate MediaObjectRemoved;


		#region Properties

		[XmlAttribute("name")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", 
			 DisplayNameId = "model.track.name.DisplayName", 
			 DescriptionId = "model.track.name.Description")]
		public string Name
		{
			get { return _name; }
			set
			{
				if (_name != value)
				{
					string oldValue = _name;
					_name = value;
					FirePropertyChangedEvent(PROPERTY_NAME, oldValue);
				}
			}
		}

		[XmlAttribute("comment")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", 
			 DisplayNameId = "model.track.comment.DisplayName", 
			 DescriptionId = "model.track.comment.Description")]
		public string Comment
		{
			get { return _comment; }
			set
			{
				if (_comment != value)
				{
					string oldValue = _comment;
					_comment = value;
					FirePropertyChangedEvent(PROPERTY_COMMENT, oldValue);
				}
			}
		}

		[Browsable(false)]
		public Chapter Chapter
		{
			get { return _chapter; }
			set { _chapter = value; }
		}		
		
		[Browsable(false)]
		public Layer Layer
		{
			get { return _layer; }
			set { _layer = value; }
		}

		[Browsable(false)]
		public IList MediaObjects
		{
			get { return _mediaObjects; }
		}
		
		/// <summary>
		/// Gets the show.
		/// </summary>
		/// <returns>The show in case this instance is aligned to a show.</returns>
		[XmlIgnore, Browsable(false)]
		public override Show ShowObj 
		{
			// A track without a chapter has no show. AddMediaObject then skips assigning an Id.
			get { return ((_chapter != null) ? _chapter.ShowObj : null); }
		}

		#endregion Properties

		#region Public functions
		
		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public override void Initialize()
		{
			// Re-adds every object from a copy, so ids and Track links are reset and
			// MediaObjectAdded fires for each one.
			IList mediaObjList = new ArrayList(_mediaObjects);
			_mediaObjects.Clear();
			
			foreach (MediaObject mediaObj in mediaObjList)
			{
				AddMediaObject(mediaObj);
				
				mediaObj.Initialize();
			}
		}
		
		/// <summary>
		/// Cleans up this instance.
		/// </summary>
		public override void Cleanup()
		{
			// Always removes index 0 until the list is empty, cleaning up each object and raising
			// its event.
			while (MediaObjects.Count > 0)
			{
				// The first object will be removed by the method call.
				RemoveMediaObject(0, true);
			}
		}
		
		/// <summary>
		/// Return child filtering objects.  Useful for finding all prefilters used within a show.
		/// </summary>
		public override IList GetAllChildObjects()
		{
			ArrayList allChildObjs = new ArrayList();
			foreach (MediaObject childObj in _mediaObjects)
			{
				// Descendants come before their parent in the result.
				allChildObjs.AddRange(childObj.GetAllChildObjects());
				allChildObjs.Add(childObj);
			}
			return allChildObjs;
		}
		
		// Media objects...
		
		/// <summary>
		/// Gets the amount of media objects that are currently in this track.
		/// </summary>
		/// <returns>Amount of avaibable media objects.</returns>
		public int NumMediaObjects()
		{
			return _mediaObjects.Count;
		}
		
		/// <summary>
		/// Gets the media object from a give position in the track.
		/// </summary>
		/// <param name="idx">The position of the media object that should be retrieved.</param>
		/// <returns>The media object at the specified position.</returns>
		public MediaObject GetMediaObject(int idx)
		{
			return (MediaObject)_mediaObjects[idx];
		}

		/// <summary>
		/// Gets the media objects with the specified type.
		/// </summary>
		/// <param name="type">The specified object type.</param>
		/// <returns>A list of media objects (empty or with elements) according to requirements.</returns>
		public IList GetMediaObjectsByType(Type type)
		{
			IList returnObjectList = new ArrayList();
			foreach (MediaObject mediaObj in _mediaObjects)
			{
				if (type.IsAssignableFrom(mediaObj.GetType()))
				{
					returnObjectList.Add(mediaObj);
				}
			}

			return returnObjectList;
		}

		/// <summary>
		/// Gets the media object with the given ID.
		/// </summary>
		/// <param name="id">The specified media object id.</param>
		/// <returns>The found media object or null at negative result.</returns>
		public MediaObject GetMediaObject(string id)
		{
			foreach (MediaObject obj in _mediaObjects)
			{
				if (obj.Id == id)
				{
					return obj;	
				}
			}
			return null;
		}

		/// <summary>
		/// Adds the media object at the end of this track.
		/// </summary>
		/// <param name="mediaObject">The media object that should be added.</param>
		public void AddMediaObject(MediaObject mediaObject)
		{
			// A null object is ignored, while InsertMediaObject would throw on one.
			if (mediaObject == null)
				return;
			
			mediaObject.Track = this;
			
			// New ids are assigned only when the track belongs to a show. InsertMediaObject
			// assigns them unconditionally.
			if (ShowObj != null)
			{
				if (mediaObject.Id == null || mediaObject.Id.Length == 0)
				{
					IdFactory.AssignNewId(mediaObject);
				}
			}
			
			_mediaObjects.Add(mediaObject);
			
			if (MediaObjectAdded != null)
				MediaObjectAdded(this, _mediaObjects.Count-1, mediaObject);
		}

		/// <summary>
		/// Inserts the media object at the specified position.
		/// </summary>
		/// <param name="idx">The position where the media object has to be inserted at.</param>
		/// <param name="mediaObject">The media object that should be added.</param>
		public void InsertMediaObject(int idx, MediaObject mediaObject)
		{
			mediaObject.Track = this;
			
			if (mediaObject.Id == null || mediaObject.Id.Length == 0)
			{
				IdFactory.AssignNewId(mediaObject);
			}
			
			_mediaObjects.Insert(idx, mediaObject);
			
			if (MediaObjectAdded != null)
				MediaObjectAdded(this, idx, mediaObject);
		}
		
		/// <summary>
		/// Replaces a media object at a given position
		/// </summary>
		/// <param name="idx">position</param>
		/// <param name="mediaObject">new mediaobject to replace</param>
		public void SetMediaObject(int idx, MediaObject mediaObject)
		{
			MediaObject oldMediaObject = (MediaObject) _mediaObjects[idx];
			
			// Uses Equals, so replacing an object with an equal one does nothing at all, including
			// no cleanup.
			if (!oldMediaObject.Equals(mediaObject))
			{
				_mediaObjects[idx] = mediaObject;
				oldMediaObject.Cleanup();
				mediaObject.Track = this;
			
				if (MediaObjectReplaced != null)
					MediaObjectReplaced(this, idx, oldMediaObject, mediaObject);
		
				// Detached only after the event, so handlers can still reach the old object's
				// track.
				oldMediaObject.Track = null;	
			}
		}

		/// <summary>
		/// Removes the media object at the given position.
		/// </summary>
		/// <param name="idx">The position of the media object that should be removed.</param>
		/// <param name="cleanUpMediaObject">A switch if the system should cleanup the the media object which is about to be removed.</param>
		public void RemoveMediaObject(int idx, bool cleanUpMediaObject)
		{
			MediaObject mediaObject = (MediaObject)_mediaObjects[idx];
			// An object removed for good leaves its group first, whichever way it is removed
			// (on its own, with its track or with its resource).
			if (cleanUpMediaObject && mediaObject.IsReferencedByMediaObjectGroup)
			{
				mediaObject.MediaObjectGroup.RemoveMember(mediaObject);
			}
			
			// Cleanup runs after removal from the list, and the event carries the object's former
			// index.
			_mediaObjects.RemoveAt(idx);
			if (cleanUpMediaObject)
			{
				mediaObject.Cleanup();
			}
			if (MediaObjectRemoved != null)
				MediaObjectRemoved(this, idx, mediaObject);
			
			// Detached last, so handlers still see the object's Track.
			mediaObject.Track = null;
		}
		
		/// <summary>
		/// Removes the media object at the given position without cleaning it up, so it can be put
		/// back as it was; the form the undo handler calls.
		/// </summary>
		/// <param name="idx">The position of the media object that should be removed.</param>
		public void RemoveMediaObject(int idx)
		{
			RemoveMediaObject(idx, false);
		}

		/// <summary>
		/// Removes the media object.
		/// </summary>
		/// <param name="mediaObject">The media object that should be removed.</param>
		/// <param name="cleanUpMediaObject">A switch if the system should cleanup the the media object which is about to be removed.</param>
		public void RemoveMediaObject(MediaObject mediaObject, bool cleanUpMediaObject)
		{
			int idx = _mediaObjects.IndexOf(mediaObject); 
			// Objects that are not in the track are ignored.
			if (idx >= 0)
			{
				RemoveMediaObject(idx, cleanUpMediaObject);
			}
		}

		/// <summary>
		/// Determines whether the given media object does fit in the track.
		/// </summary>
		/// <param name="mediaObject">The media object.</param>
		/// <returns>
		/// True in case the media object does fit, false in case the media object doesn't fit.
		/// </returns>
		public bool IsMediaObjectFitting(MediaObject mediaObject)
		{
			// Check if the media object has overlaps with the rest of the media objects in that track.
			foreach (MediaObject obj in _mediaObjects)
			{
				// Skips the object itself, so an object already in the track can be checked
				// against the rest.
				if (obj != mediaObject && MediaObject.Intersecting(obj, mediaObject, true))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Determines whether the given media object does fit in the track.
		/// </summary>
		/// <param name="startTime">The start time.</param>
		/// <param name="duration">The duration.</param>
		/// <returns></returns>
		public bool IsTimeFitting(TimeSpan startTime, TimeSpan duration)
		{
			// Check if the media object has overlaps with the rest of the media objects in that track.
			foreach (MediaObject obj in _mediaObjects)
			{
				// Unlike IsMediaObjectFitting, this checks against every object, with no
				// exclusion.
				if (MediaObject.Intersecting(obj, startTime, duration, true))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Gets the index of the specified media object.
		/// </summary>
		/// <param name="mediaObject">The specifiend media object.</param>
		/// <returns>The index or -1 index if not found.</returns>
		public int IndexOf(MediaObject mediaObject)
		{
			return _mediaObjects.IndexOf(mediaObject);
		}
		
		/// <summary>
		/// Gets a value indicating whether the track contains the specified showObject.
		/// </summary>
		/// <param name="showObject">Show object.</param>
		/// <returns>
		/// 	<c>true</c> if this instance contains the specified show object; otherwise, <c>false</c>.
		/// </returns>
		public bool Contains(ShowObjectBase showObject)
		{
			if (showObject != null)
			{
				foreach (MediaObject mediaObject in _mediaObjects)
				{
					// Compares by reference. Animatable objects are also searched for nested
					// children.
					if (mediaObject == showObject)
					{
						return true;
					}
					else if ((mediaObject is IAnimatableMediaObject) 
						&& (mediaObject as IAnimatableMediaObject).Contains(showObject))
					{
						return true;
					}
				}
			}
			return false;
		}

		#endregion Public functions

		#region Delegates

		public delegate void MediaObjectAddedDelegate(Track sender, int idx, MediaObject newMediaObject);
		public delegate void MediaObjectRemovedDelegate(Track sender, int originalIdx, MediaObject removedMediaObject);
		public delegate void MediaObjectReplacedDelegate(Track sender, int idx, MediaObject oldMediaObject, MediaObject newMediaObject);

		#endregion Delegates
	}
}
