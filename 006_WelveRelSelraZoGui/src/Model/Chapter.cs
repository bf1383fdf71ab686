#pragma warning disable 1591

using System;
using System.ComponentModel;
using System.Collections;
using System.Xml;
using System.Xml.Serialization;

using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Implements a Chapter-Object with all it's properties
	/// </summary>
	[System.Serializable()]
	[TypeConverter(typeof(PropertyGridUtils.PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class Chapter : ShowObjectWithId, WelveRel.SelraZo.Gui.Model.IHasNameProperty
	{
		#region PropertyNames
		public const string PROPERTY_BOOKMARKS = "Bookmarks";
		public const string PROPERTY_ENABLED = "Enabled";
		public const string PROPERTY_NAME = "Name";
		public const string PROPERTY_COMMENT = "Comment";
		public const string PROPERTY_NUM_REPEATS = "NumRepeats";
		#endregion PropertyNames


		#region MethodNames
		public const string METHOD_ADD_TRACK = "AddTrack";
		public const string METHOD_ADD_TRIGGER = "AddTrigger";
		public const string METHOD_ADD_BOOKMARK	 = "AddBookmark";
		public const string METHOD_ADD_EXTERNALCOMMAND = "AddExternalCommand";
		#endregion MethodNames

		#region private fields

		/// <summary>
		/// Null until SetShow is called. AbsoluteStartTime then reports zero, and Initialize cannot
		/// bind layers or resources because MediaObjects2Tracks reads _show without a null check.
		/// </summary>
		private Show _show;
		/// <summary>
		/// Stores the name of this object
		/// </summary>
		[ClonableField]
		private string _name;
		/// <summary>
		/// Stores the comment of this object
		/// </summary>
		[ClonableField]
		private string _comment;
		/// <summary>
		/// Enabled this Chapter or not?
		/// </summary>
		[ClonableField]
		private bool _enabled = true;
		/// <summary>
		/// Number of repetitions of the Chapter
		/// </summary>
		[ClonableField]
		private double _numRepeats = 0;

		//List of bookmarks
		private IList _bookmarks = new ArrayList();
		//List of triggers
		private IList _triggers = new ArrayList();
		//List of ExternalCommands
		private IList _externalCommands = new ArrayList();
		//List of Groups
		private IList _mediaObjectGroups = new ArrayList();
		//List of tracks
		private IList _tracks = new ArrayList();
		//Binding Array for serialization, will not be regenerated
		private IList _mediaObjects = new ArrayList();

		/// <summary>
		/// Last duration reported by CheckDurationChange. It is cloned with the chapter, so a copy
		/// compares against the duration of its source until its first change.
		/// </summary>
		[ClonableField]
		private TimeSpan _lastDuration = TimeSpan.Zero;
		#endregion private fields

		#region Events

		/// <summary>
		/// Will be fired when a bookmark was added
		/// </summary>
		public event BookmarkAddedDelegate BookmarkAdded;

		/// <summary>
		/// Signature of events that will be fired when a bookmark was added.
		/// These events can be observed with BookmarkAddedEventHandler.
		/// </summary>
		public delegate void BookmarkAddedDelegate( Chapter sender, int idx, Bookmark newBookmark );

		/// <summary>
		/// Will be fired when a bookmark was replced
		/// </summary>
		public event BookmarkReplacedDelegate BookmarkReplaced;

		/// <summary>
		/// Signature of events that will be fired when a bookmark was replced.
		/// These events can be observed with BookmarkReplacedEventHandler.
		/// </summary>
		public delegate void BookmarkReplacedDelegate(
			   Chapter sender, int idx,
			   Bookmark oldBookmark, Bookmark newBookmark );

		/// <summary>
		/// Will be fired when a bookmark was removed
		/// </summary>
		public event BookmarkRemovedDelegate BookmarkRemoved;

		/// <summary>
		/// Signature of events that will be fired when a bookmark was removed.
		/// These events can be observed with BookmarkRemovedEventHandler.
		/// </summary>
		public delegate void BookmarkRemovedDelegate( Chapter sender, int originalIdx, Bookmark removedBookmark );

		/// <summary>
		/// Will be fired when a trigger was added
		/// </summary>
		public event TriggerAddedDelegate TriggerAdded;

		/// <summary>
		/// Signature of events that will be fired when a trigger was added.
		/// These events can be observed with TriggerAddedEventHandler.
		/// </summary>
		public delegate void TriggerAddedDelegate( Chapter sender, int idx, Trigger newTrigger );

		/// <summary>
		/// Will be fired when a trigger was replced
		/// </summary>
		public event TriggerReplacedDelegate TriggerReplaced;

		/// <summary>
		/// Signature of events that will be fired when a trigger was replced.
		/// These events can be observed with TriggerReplacedEventHandler.
		/// </summary>
		public delegate void TriggerReplacedDelegate(
			   Chapter sender, int idx,
			   Trigger oldTrigger, Trigger newTrigger );

		/// <summary>
		/// Will be fired when a trigger was removed
		/// </summary>
		public event TriggerRemovedDelegate TriggerRemoved;

		/// <summary>
		/// Signature of events that will be fired when a trigger was removed.
		/// These events can be observed with TriggerRemovedEventHandler.
		/// </summary>
		public delegate void TriggerRemovedDelegate( Chapter sender, int originalIdx, Trigger removedTrigger );

		/// <summary>
		/// Will be fired when a external command was added
		/// </summary>
		public event ExternalCommandAddedDelegate ExternalCommandAdded;

		/// <summary>
		/// Signature of events that will be fired when a external command was added.
		/// These events can be observed with ExternalCommandAddedEventHandler.
		/// </summary>
		public delegate void ExternalCommandAddedDelegate(
			   Chapter sender, int idx,
			   ExternalCommand newExternalCommand );

		/// <summary>
		/// Will be fired when a external command was replced
		/// </summary>
		public event ExternalCommandReplacedDelegate ExternalCommandReplaced;

		/// <summary>
		/// Signature of events that will be fired when a external command was replced.
		/// These events can be observed with ExternalCommandReplacedEventHandler.
		/// </summary>
		public delegate void ExternalCommandReplacedDelegate(
			   Chapter sender, int idx,
			   ExternalCommand oldExternalCommand,
			   ExternalCommand newExternalCommand );

		/// <summary>
		/// Will be fired when a extern command was removed
		/// </summary>
		public event ExternalCommandRemovedDelegate ExternalCommandRemoved;

		/// <summary>
		/// Signature of events that will be fired when a extern command was removed.
		/// These events can be observed with ExternalCommandRemovedEventHandler.
		/// </summary>
		public delegate void ExternalCommandRemovedDelegate(
			   Chapter sender, int originalIdx,
			   ExternalCommand removedExternalCommand );

		/// <summary>
		/// Will be fired when a media object group was added
		/// </summary>
		public event MediaObjectGroupAddedDelegate MediaObjectGroupAdded;

		/// <summary>
		/// Signature of events that will be fired when a media object group was added.
		/// These events can be observed with MediaObjectGroupAddedEventHandler.
		/// </summary>
		public delegate void MediaObjectGroupAddedDelegate(
			   Chapter sender, int idx,
			   MediaObjectGroup newMediaObjectGroup );

		/// <summary>
		/// Will be fired when a media object group was replced
		/// </summary>
		public event MediaObjectGroupReplacedDelegate MediaObjectGroupReplaced;

		/// <summary>
		/// Signature of events that will be fired when a media object group was replced.
		/// These events can be observed with MediaObjectGroupReplacedEventHandler.
		/// </summary>
		public delegate void MediaObjectGroupReplacedDelegate(
			   Chapter sender, int idx,
			   MediaObjectGroup oldMediaObjectGroup,
			   MediaObjectGroup newMediaObjectGroup );

		/// <summary>
		/// Will be fired when a media object group was removed
		/// </summary>
		public event MediaObjectGroupRemovedDelegate MediaObjectGroupRemoved;

		/// <summary>
		/// Signature of events that will be fired when a media object group was removed.
		/// These events can be observed with MediaObjectGroupRemovedEventHandler.
		/// </summary>
		public delegate void MediaObjectGroupRemovedDelegate(
			   Chapter sender, int originalIdx,
			   MediaObjectGroup removedMediaObjectGroup );



		/// <summary>
		/// Will be fired when a track was added
		/// </summary>
		public event TrackAddedDelegate TrackAdded;

		/// <summary>
		/// Signature of events that will be fired when a track was added.
		/// These events can be observed with TrackAddedEventHandler.
		/// </summary>
		public delegate void TrackAddedDelegate( Chapter sender, int idx, Track newTrack );

		/// <summary>
		/// Will be fired when a track was replced
		/// </summary>
		public event TrackReplacedDelegate TrackReplaced;

		/// <summary>
		/// Signature of events that will be fired when a track was replced.
		/// These events can be observed with TrackReplacedEventHandler.
		/// </summary>
		public delegate void TrackReplacedDelegate(
			   Chapter sender, int idx,
			   Track oldTrack, Track newTrack );

		/// <summary>
		/// Will be fired when a track was removed
		/// </summary>
		public event TrackRemovedDelegate TrackRemoved;

		/// <summary>
		/// Signature of events that will be fired when a track was removed.
		/// These events can be observed with TrackRemovedEventHandler.
		/// </summary>
		public delegate void TrackRemovedDelegate( Chapter sender, int originalIdx, Track removedTrack );

		/// <summary>
		/// Will be fired when the chapter duration changed
		/// </summary>
		public event DurationChangedDelegate DurationChanged;

		/// <summary>
		/// Signature of events that will be fired when the chapter duration changed.
		/// These events can be observed with DurationChangedEventHandler.
		/// </summary>
		public delegate void DurationChangedDelegate( Chapter sender, TimeSpan oldDuration );

		#endregion Events

		#region Properties

		/// <summary>
		/// Name of this object
		/// </summary>
		[XmlAttribute("name")]
		[PropertyGridUtils.GlobalizedPropertyAttribute("resources.Messages","model.propertyCategory.general","model.chapter.name.DisplayName","model.chapter.name.Description")]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				// Only a real change fires PropertyChanged. The old value is captured before
				// assignment so listeners receive it while the field already holds the new one.
				if(_name != value)
				{
					string oldValue = _name;

					_name = value;

					FirePropertyChangedEvent(PROPERTY_NAME, oldValue);
				}
			}
		}


		/// <summary>
		/// Comment of this object
		/// </summary>
		[XmlAttribute("comment")]
		[PropertyGridUtils.GlobalizedPropertyAttribute("resources.Messages","model.propertyCategory.general","model.chapter.comment.DisplayName","model.chapter.comment.Description")]
		public string Comment
		{
			get
			{
				return _comment;
			}
			set
			{
				if(_comment != value)
				{
					string oldValue = _comment;

					_comment = value;

					FirePropertyChangedEvent(PROPERTY_COMMENT, oldValue);
				}
			}
		}

		/// <summary>
		/// NumRepeats of this object
		/// </summary>
		[TypeConverter(typeof(RepeatTypeConverter))]
		[System.ComponentModel.Editor(typeof(RepeatPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[PropertyGridUtils.GlobalizedPropertyAttribute("resources.Messages","model.propertyCategory.temporal","model.chapter.numRepeats.DisplayName","model.chapter.numRepeats.Description")]
		[XmlAttribute("numRepeats")]

		public double NumRepeats
		{
			get
			{
				return _numRepeats;
			}
			set
			{
				// Does not call CheckDurationChange, because Duration ignores the chapter's own
				// repeats. Only DurationAbsolute and the start times of later chapters depend on
				// this value.
				if(_numRepeats != value)
				{
					double oldValue = _numRepeats;

					_numRepeats = value;

					FirePropertyChangedEvent(PROPERTY_NUM_REPEATS, oldValue);
				}
			}
		}

		/// <summary>
		/// Enable this object
		/// </summary>
		[XmlAttribute("enabled")]
		[PropertyGridUtils.GlobalizedPropertyAttribute("resources.Messages","model.propertyCategory.general","model.chapter.enabled.DisplayName","model.chapter.enabled.Description")]
		public bool Enabled
		{
			get
			{
				return _enabled;
			}
			set
			{
				if(_enabled != value)
				{
					//store old value
					bool oldValue = _enabled;

					_enabled = value;

					FirePropertyChangedEvent(PROPERTY_ENABLED, oldValue);
				}
			}
		}


		/// <summary>
		/// All Bookmarks
		/// </summary>
		[XmlElement("Bookmark",typeof(Bookmark))]
		[Browsable( false )]
		public IList Bookmarks
		{
			get
			{
				return _bookmarks;
			}
		}

		/// <summary>
		/// All Triggers
		/// </summary>
		[Browsable( false )]
		[XmlElement("Trigger",typeof(Trigger))]
		public IList Triggers
		{
			get
			{
				return _triggers;
			}
		}

		/// <summary>
		/// All external commands
		/// </summary>
		[Browsable( false )]
		[XmlElement("ExternalCommand",typeof(ExternalCommand))]
		public IList ExternalCommands
		{
			get
			{
				return _externalCommands;
			}
		}

		/// <summary>
		/// All Groups
		/// </summary>
		[XmlElement("MediaObjectGroup",typeof(MediaObjectGroup))]
		[Browsable( false )]
		public IList MediaObjectGroups
		{
			get
			{
				return _mediaObjectGroups;
			}
		}

		/// <summary>
		/// Fully Duration of this object
		///</summary> 
		[Browsable( false )]
		[XmlIgnore()]
		public TimeSpan Duration
		{
			get
			{
				// Returns zero for a chapter with no tracks or no media objects.
				TimeSpan durationT = TimeSpan.Zero;
				// The chapter length is the latest end point of any media object on any track, not
				// the sum of the tracks.
				foreach( Track track in _tracks )
				{
					for( int i = 0; i < track.NumMediaObjects(); ++i )
					{
						MediaObject mediaObject = track.GetMediaObject( i );
						TimeSpan chapterOffset;

						// For a finite repeat count the object ends at start + duration ×
						// (NumRepeats + 1). For example, a start of 10 s, a duration of 5 s and
						// NumRepeats 2 give 10 s + 15 s = 25 s. A fractional count such as 0.5
						// yields 1.5 passes, truncated to whole ticks by the long cast.
						if ( ModelUtils.RepeatsFinitely(mediaObject) )
						{
							double repeats = mediaObject.NumRepeats + 1.0;
							chapterOffset = new TimeSpan( mediaObject.StartTime.Ticks + (long)(mediaObject.Duration.Ticks * repeats) );
						}
						else
						{
							// An object that does not repeat finitely counts with a single pass,
							// so it cannot make the chapter endless.
							chapterOffset = mediaObject.EndTimeNoRepeat;
						}
						
						if ( durationT < chapterOffset ) durationT = chapterOffset;
					}
				}

				return durationT;
			}
		}

		/// <summary>
		/// Fully Duration of this object
		///</summary> 
		[Browsable( false )]
		[XmlIgnore()]
		public TimeSpan DurationAbsolute
		{
			get
			{
				TimeSpan ret;
				// Held as a double so that fractional chapter repeats scale the length without
				// integer truncation until the final cast.
				double ticks = Duration.Ticks;
				
				double rep;
				// An infinitely repeating chapter counts once. Otherwise the length is Duration ×
				// (NumRepeats + 1); for example, 30 s with NumRepeats 1 gives 60 s.
				if ( ModelUtils.RepeatsInfinitely(this) )
				{
					rep = 1.0;
				}
				else
				{
					rep = this.NumRepeats + 1.0;
				}

				ret = new TimeSpan( (long)(ticks * rep) );

				return ret;
			}
		}

		/// <summary>
		/// End time of this object
		/// </summary>
		[Browsable( false )]
		[XmlIgnore()]
		public TimeSpan EndTime
		{
			get
			{
				// Uses the single-pass Duration, so this is the end of the first pass.
				// EndTimeAbsolute includes the repeats.
				return AbsoluteStartTime.Add( Duration );
			}
		}

		/// <summary>
		/// End time of this object
		/// </summary>
		[XmlIgnore()]
		[Browsable( false )]
		public TimeSpan EndTimeAbsolute
		{
			get
			{
				return AbsoluteStartTime.Add( DurationAbsolute );
			}
		}

		/// <summary>
		/// Start time of this object
		/// </summary>
		[Browsable( false )]
		[XmlIgnore()]
		public TimeSpan AbsoluteStartTime
		{
			get
			{
				// Recomputed on every read by walking all earlier chapters, so the cost grows with
				// the number of chapters and media objects.
				TimeSpan chapterOffset = TimeSpan.Zero;

				if( _show != null )
				{
					for (int i = 0; i < _show.NumChapters(); ++i)
					{
						Chapter chapterT = _show.GetChapter( i );

						// Only chapters listed before this one add to the offset. If this chapter
						// is not in the show's list, all enabled chapters are summed.
						if ( chapterT == this ) break;

						// Disabled chapters take no time in the show. For example, with earlier
						// chapters of 20 s (enabled) and 40 s (disabled), this chapter starts at
						// 20 s.
						if ( chapterT.Enabled )
						{
							// Uses each earlier chapter's repeated length, not its single-pass
							// Duration.
							chapterOffset = chapterOffset.Add( chapterT.DurationAbsolute );
						}
					}
				}

				return chapterOffset;
			}
		}

		/// <summary>
		/// reference to all tracks within this chapter
		/// </summary>
		[Browsable( false )]
		[XmlIgnore()]
		public IList Tracks
		{
			get
			{
				return _tracks;
			}
		}

		/// <summary>
		/// gets the show object
		/// </summary>
		[Browsable( false )]
		[XmlIgnore()]
		public override Show ShowObj
		{
			get
			{
				return _show;
			}
		}

		/// <summary>
		/// Used for serialiation/deserialization process
		/// Delegates serialization tasks to other classes
		/// </summary>
		[Browsable( false )]
		[XmlIgnore()]
		public IList MediaObjects
		{
			get
			{
				// Binding list for XML only. It is filled during load and emptied by Initialize,
				// so after loading it is not a live view of the tracks.
				return _mediaObjects;
			}
		}

		#endregion Properties

		#region XmlReading
		/// <summary>
		/// Used for serialiation/deserialization process
		/// Delegates serialization tasks to other classes
		/// </summary>
		[Browsable( false )]
		[XmlElement("Scale",typeof(Scale))]
		[XmlElement("Label",typeof(Label))]
		[XmlElement("Sound",typeof(Sound))]
		[XmlElement("Circle",typeof(Circle))]
		[XmlElement("LineSet",typeof(LineSet))]
		[XmlElement("Dome",typeof(Dome))]
		[XmlElement("Sphere",typeof(Sphere))]
		[XmlElement("Grid",typeof(Grid))]
		[XmlElement("Billboard",typeof(Billboard))]
		[XmlElement("Panorama",typeof(Panorama))]
		[XmlElement("PlanetariumRef",typeof(Planetarium))]
		[XmlElement("UniviewRef",typeof(Uniview))]
		[XmlElement("External",typeof(ExternalDevice))]
		public IList XmlMediaObjects
		{
			get 
			{
				// While loading there are no tracks yet, so the serializer receives the raw list
				// and appends the parsed media objects to it. Once tracks exist, every read
				// rebuilds the list from the tracks, which serialization relies on.
				if(_tracks.Count != 0)
					Tracks2MediaObjects();
				return _mediaObjects;
			}
		}

		/// <summary>
		/// Sets the show object for this chapter
		/// </summary>
		/// <param name="show"></param>
		public void SetShow(Show show)
		{
			// Must be called before Initialize, because layer and resource lookups go through the
			// show.
			_show = show;
		}

		#endregion XmlReading

		#region Init-Cleanup

		/// <summary>
		/// Initialize this Chapter (will be called when the file was read)
		/// </summary>
		public override void Initialize()
		{
			// Order matters. Media objects must be bound to tracks (which creates them through
			// AddTrack) before the binding list is cleared and before the tracks are initialized.
			MediaObjects2Tracks();

			// Cleared so the loaded objects live only in their tracks. A later read of
			// XmlMediaObjects rebuilds the list from the tracks.
			_mediaObjects.Clear();

			foreach( Track track in _tracks )
			{
				// Tracks created in MediaObjects2Tracks already have this chapter, but setting it
				// again keeps the back-reference for every track before Initialize runs.
				track.Chapter = this;
				track.Initialize();
			}

			IList tmpBookmarks = new ArrayList( _bookmarks ); // Copy of Collection _bookmarks to avoid a collection change of an iterated collection
			// The items are re-added through AddBookmark so they get the owner back-reference,
			// missing ids and BookmarkAdded events, exactly as with interactive additions. Each
			// item is initialized only after it is attached.
			_bookmarks.Clear();
			foreach(Bookmark bookmark in tmpBookmarks)
			{
				AddBookmark( bookmark );
				bookmark.Initialize();
			}

			// Same re-add pattern as for bookmarks, for the same reasons.
			IList tmpTriggers = new ArrayList( _triggers );
			_triggers.Clear();
			foreach( Trigger trigger in tmpTriggers )
			{
				AddTrigger( trigger );
				trigger.Initialize();
			}

			// Same re-add pattern as for bookmarks, for the same reasons.
			IList tmpExternalCommands = new ArrayList( _externalCommands );
			_externalCommands.Clear();
			foreach( ExternalCommand externalCommand in tmpExternalCommands )
			{
				AddExternalCommand( externalCommand );
				externalCommand.Initialize();
			}

			// Same re-add pattern as for bookmarks, for the same reasons.
			IList tmpMOG = new ArrayList( _mediaObjectGroups );
			_mediaObjectGroups.Clear();
			foreach( MediaObjectGroup mediaObjectGroup in tmpMOG )
			{
				AddMediaObjectGroup( mediaObjectGroup );
				mediaObjectGroup.Initialize();
			}
		}

		/// <summary>
		/// Removes all sub-objects before deletion
		/// </summary>
		public override void Cleanup()
		{
			// actually all sub-objects and child-objects are removed from the parent object. As a backref is made in the 
			// sub-object to it's new parent it has to remove itself from the list it is element of
			while( Tracks.Count > 0 ) RemoveTrack( 0 );
			while( Bookmarks.Count > 0 ) RemoveBookmark( 0 );
			while( Triggers.Count > 0) RemoveTrigger( 0 );
			while( ExternalCommands.Count > 0 ) RemoveExternalCommand( 0 );
			while( MediaObjectGroups.Count > 0 ) RemoveMediaObjectGroup( 0 );
		}

		#endregion Cleanup

		#region GetAllChildObjects

		/// <summary>
		/// Gets all child objects within this chapter
		/// </summary>
		/// <returns></returns>
		public override IList GetAllChildObjects()
		{
			// Each child's own descendants come before the child itself. Media object groups are
			// not included in this list.
			ArrayList list = new ArrayList();

			foreach( Track track in _tracks )
			{
				list.AddRange( track.GetAllChildObjects() );
				list.Add( track );
			}

			foreach( Bookmark bookmark in _bookmarks )
			{
				list.AddRange( bookmark.GetAllChildObjects() );
				list.Add( bookmark );
			}

			foreach( Trigger trigger in _triggers )
			{
				list.AddRange( trigger.GetAllChildObjects() );
				list.Add( trigger );
			}

			foreach( ExternalCommand externalCommand in _externalCommands )
			{
				list.AddRange( externalCommand.GetAllChildObjects() );
				list.Add( externalCommand );
			}

			return list;
		}

		#endregion GetAllChildObjects

		#region Bookmarks

		/// <summary>
		/// Number of Bookmarks in this chapter
		/// </summary>
		/// <returns></returns>
		public int NumBookmarks()
		{
			return _bookmarks.Count;
		}

		/// <summary>
		/// Gets a specific bookmar
		/// </summary>
		/// <param name="idx"></param>
		/// <returns></returns>
		public Bookmark GetBookmark( int idx )
		{
			return (Bookmark)_bookmarks[idx];
		}

		/// <summary>
		/// Adds a bookmark at the end
		/// </summary>
		/// <param name="bookmark"></param>
		public void AddBookmark( Bookmark bookmark )
		{
			if( bookmark == null )
			{
				return;
			}

			// The owner is set before the id is assigned and before the event fires, so handlers
			// see a fully attached bookmark. A null argument is ignored.
			bookmark.OwningChapter = this;

			// assing new ID to all Media Objects that do not have a valid id
			if( ( bookmark.Id == null ) || ( bookmark.Id == string.Empty ) )
			{
				IdFactory.AssignNewId( bookmark );
			}

			_bookmarks.Add( bookmark );

			// The index passed is the last position, because the item was appended.
			if( BookmarkAdded != null ) BookmarkAdded( this, _bookmarks.Count - 1, bookmark );
		}

		/// <summary>
		/// Inserts a bookmark before all other bookmark but after bookmarks with idx smaller than the sleceted
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="bookmark"></param>
		public void InsertBookmark( int idx, Bookmark bookmark )
		{
			// Unlike AddBookmark there is no null check, so a null bookmark throws before anything
			// is inserted. The index must be in the range 0 to Count inclusive.
			bookmark.OwningChapter = this;

			// assing new ID to all Media Objects that do not have a valid id
			if ((bookmark.Id == null) || (bookmark.Id == string.Empty))
			{
				IdFactory.AssignNewId(bookmark);
			}

			_bookmarks.Insert( idx, bookmark );

			if ( BookmarkAdded != null ) BookmarkAdded( this, idx, bookmark );
		}

		/// <summary>
		/// Replaces a bookmar by another bookmar
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="bookmark"></param>
		public void SetBookmark( int idx, Bookmark bookmark )
		{
			Bookmark oldBookmark = (Bookmark)_bookmarks[idx];

			// Equality goes through Bookmark.Equals. When it reports the new bookmark as equal to
			// the one at idx, nothing changes and no event fires.
			if ( !oldBookmark.Equals( bookmark ) )
			{
				// The old bookmark is cleaned up before it leaves the list. It keeps its
				// OwningChapter until after the event, so handlers can still reach the chapter
				// through it.
				oldBookmark.Cleanup();

				bookmark.OwningChapter = this;

				_bookmarks[idx] = bookmark;

				// assing new ID to all bookmars that do not have a valid id
				if ( ( bookmark.Id == null ) || ( bookmark.Id == string.Empty ) )
				{
					IdFactory.AssignNewId( bookmark );
				}

				if ( BookmarkReplaced != null ) BookmarkReplaced( this, idx, oldBookmark, bookmark );

				oldBookmark.OwningChapter = null;
			}
		}

		/// <summary>
		/// Removes a bookmark from the bookmar-list and fires also all 
		/// necessary events.
		/// </summary>
		/// <param name="idx">The idx of the bookmark that is to be removed</param>
		public void RemoveBookmark( int idx )
		{
			Bookmark bookmark = (Bookmark)_bookmarks[idx];

			// removed the given bookmar will be cleanuped befor it is removed.
			// this is necessary because this cleanup-mechanism could not be 
			// applied on children of this chapter, so explicitly do it here.
			bookmark.Cleanup();

			_bookmarks.RemoveAt( idx );

			// The event reports the bookmark's former index, which is no longer valid in the list.
			if ( BookmarkRemoved != null ) BookmarkRemoved( this, idx, bookmark );
			bookmark.OwningChapter = null;
		}

		/// <summary>
		/// Removes a bookmark from the bookmar-list and fires also all 
		/// necessary events.
		/// </summary>
		/// <param name="bookmark">The bookmark that is to be removed</param>
		public void RemoveBookmark( Bookmark bookmark )
		{
			// A bookmark that is not in this chapter is ignored.
			int idx = _bookmarks.IndexOf( bookmark );
			if ( idx >= 0 )
			{
				RemoveBookmark( idx );
			}
		}

		#endregion Bookmarks 

		#region Triggers

		/// <summary>
		/// Number of Triggers in this chapter
		/// </summary>
		/// <returns></returns>
		public int NumTriggers()
		{
			return _triggers.Count; ;
		}

		/// <summary>
		/// Gets a specific trigger
		/// </summary>
		/// <param name="idx"></param>
		/// <returns></returns>
		public Trigger GetTrigger( int idx )
		{
			return (Trigger)_triggers[idx];
		}

		/// <summary>
		/// Adds a trigger at the end
		/// </summary>
		/// <param name="trigger"></param>
		public void AddTrigger( Trigger trigger )
		{
			if( trigger == null )
			{
				return;
			}

			// The owner is set before the id is assigned and before the event fires. A null
			// argument is ignored.
			trigger.OwningChapter = this;

			// assing new ID to all Media Objects that do not have a valid id
			if( ( trigger.Id == null ) || ( trigger.Id == string.Empty ) )
			{
				IdFactory.AssignNewId( trigger );
			}

			_triggers.Add( trigger );

			if( TriggerAdded != null ) TriggerAdded( this, _triggers.Count - 1, trigger );
		}

		/// <summary>
		/// Inserts a trigger before all other trigger but after triggers with idx smaller than the sleceted
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="trigger"></param>
		public void InsertTrigger( int idx, Trigger trigger )
		{
			// There is no null check here, so a null trigger throws. The index must be in the
			// range 0 to Count inclusive.
			trigger.OwningChapter = this;

			// assing new ID to all Media Objects that do not have a valid id
			if ((trigger.Id == null) || (trigger.Id == string.Empty))
			{
				IdFactory.AssignNewId(trigger);
			}

			_triggers.Insert( idx, trigger );

			if ( TriggerAdded != null ) TriggerAdded( this, idx, trigger );
		}

		/// <summary>
		/// Replaces a trigger by another trigger
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="trigger"></param>
		public void SetTrigger( int idx, Trigger trigger )
		{
			Trigger oldTrigger = (Trigger)_triggers[idx];

			if ( !oldTrigger.Equals( trigger ) )
			{
				// The old trigger keeps its owner until TriggerReplaced has fired, and is detached
				// afterwards.
				oldTrigger.Cleanup();

				trigger.OwningChapter = this;

				_triggers[idx] = trigger;

				// assing new ID to all triggers that do not have a valid id
				if ( ( trigger.Id == null ) || ( trigger.Id == string.Empty ) )
				{
					IdFactory.AssignNewId( trigger );
				}

				if ( TriggerReplaced != null ) TriggerReplaced( this, idx, oldTrigger, trigger );

				oldTrigger.OwningChapter = null;
			}
		}

		/// <summary>
		/// Removes a trigger from the trigger-list and fires also all 
		/// necessary events.
		/// </summary>
		/// <param name="idx">The idx of the trigger that is to be removed</param>
		public void RemoveTrigger( int idx )
		{
			Trigger trigger = (Trigger)_triggers[idx];

			// removed the given trigger will be cleanuped befor it is removed.
			// this is necessary because this cleanup-mechanism could not be 
			// applied on children of this chapter, so explicitly do it here.
			trigger.Cleanup();

			_triggers.RemoveAt( idx );

			if ( TriggerRemoved != null ) TriggerRemoved( this, idx, trigger );
			trigger.OwningChapter = null;
		}

		/// <summary>
		/// Removes a trigger from the trigger-list and fires also all 
		/// necessary events.
		/// </summary>
		/// <param name="bookmark">The trigger that is to be removed</param>
		public void RemoveTrigger( Trigger bookmark )
		{
			// A trigger that is not in this chapter is ignored.
			int idx = _triggers.IndexOf( bookmark );
			if ( idx >= 0 )
			{
				RemoveTrigger( idx );
			}
		}

		#endregion Triggers

		#region ExternalCommands

		/// <summary>
		/// Number of ExternalCommands in this chapter
		/// </summary>
		/// <returns></returns>
		public int NumExternalCommands()
		{
			return _externalCommands.Count;
		}

		/// <summary>
		/// Gets a specific externalCommand
		/// </summary>
		/// <param name="idx"></param>
		/// <returns></returns>
		public ExternalCommand GetExternalCommand( int idx )
		{
			return (ExternalCommand)_externalCommands[idx];
		}

		/// <summary>
		/// Adds a externalCommand at the end
		/// </summary>
		/// <param name="externalCommand"></param>
		public void AddExternalCommand( ExternalCommand externalCommand )
		{
			if( externalCommand == null )
			{
				return;
			}

			// The owner is set before the id is assigned and before the event fires. A null
			// argument is ignored.
			externalCommand.OwningChapter = this;

			// assing new ID to all Media Objects that do not have a valid id
			if( ( externalCommand.Id == null ) || ( externalCommand.Id == string.Empty ) )
			{
				IdFactory.AssignNewId( externalCommand );
			}

			_externalCommands.Add( externalCommand );

			if( ExternalCommandAdded != null ) ExternalCommandAdded( this, _externalCommands.Count - 1, externalCommand );
		}

		/// <summary>
		/// Inserts a externalCommand before all other externalCommands but after externalCommands with idx smaller than the sleceted
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="externalCommand"></param>
		public void InsertExternalCommand( int idx, ExternalCommand externalCommand )
		{
			// There is no null check here, so a null command throws. The index must be in the
			// range 0 to Count inclusive.
			externalCommand.OwningChapter = this;

			// assing new ID to all Media Objects that do not have a valid id
			if ((externalCommand.Id == null) || (externalCommand.Id == string.Empty))
			{
				IdFactory.AssignNewId(externalCommand);
			}

			_externalCommands.Insert( idx, externalCommand );

			if ( ExternalCommandAdded != null ) ExternalCommandAdded( this, idx, externalCommand );
		}

		/// <summary>
		/// Replaces a externalCommand by another externalCommand
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="externalCommand"></param>
		public void SetExternalCommand( int idx, ExternalCommand externalCommand )
		{
			ExternalCommand oldExternalCommand = (ExternalCommand)_externalCommands[idx];

			if ( !oldExternalCommand.Equals( externalCommand ) )
			{
				// The old command keeps its owner until ExternalCommandReplaced has fired, and is
				// detached afterwards.
				oldExternalCommand.Cleanup();

				externalCommand.OwningChapter = this;

				_externalCommands[idx] = externalCommand;

				// assing new ID to all external commands that do not have a valid id
				if ( ( externalCommand.Id == null ) || ( externalCommand.Id == string.Empty ) )
				{
					IdFactory.AssignNewId( externalCommand );
				}

				if ( ExternalCommandReplaced != null ) ExternalCommandReplaced( this, idx, oldExternalCommand, externalCommand );

				oldExternalCommand.OwningChapter = null;
			}
		}

		/// <summary>
		/// Removes a externalCommand from the externalCommand-list and fires also all 
		/// necessary events.
		/// </summary>
		/// <param name="idx">The idx of the externalCommand that is to be removed</param>
		public void RemoveExternalCommand( int idx )
		{
			ExternalCommand externalCommand = (ExternalCommand)_externalCommands[idx];

			// removed the given externalCommand will be cleanuped befor it is removed.
			// this is necessary because this cleanup-mechanism could not be 
			// applied on children of this chapter, so explicitly do it here.
			externalCommand.Cleanup();

			_externalCommands.RemoveAt( idx );

			if ( ExternalCommandRemoved != null ) ExternalCommandRemoved( this, idx, externalCommand );
			externalCommand.OwningChapter = null;
		}

		/// <summary>
		/// Removes a externalCommand from the externalCommand-list and fires also all 
		/// necessary events.
		/// </summary>
		/// <param name="bookmark">The externalCommand that is to be removed</param>
		public void RemoveExternalCommand( ExternalCommand bookmark )
		{
			// A command that is not in this chapter is ignored.
			int idx = _externalCommands.IndexOf( bookmark );
			if ( idx >= 0 )
			{
				RemoveExternalCommand( idx );
			}
		}

		#endregion ExternalCommands

		#region MediaObjectGroups

		/// <summary>
		/// Number of MediaObjectGroups in this chapter
		/// </summary>
		/// <returns></returns>
		public int NumMediaObjectGroups()
		{
			return _mediaObjectGroups.Count; ;
		}

		/// <summary>
		/// Gets a specific mediaObjectGroup
		/// </summary>
		/// <param name="idx"></param>
		/// <returns></returns>
		public MediaObjectGroup GetMediaObjectGroup( int idx )
		{
			return (MediaObjectGroup)_mediaObjectGroups[idx];
		}

		/// <summary>
		/// Adds a mediaObjectGroup at the end
		/// </summary>
		/// <param name="mediaObjectGroup"></param>
		public void AddMediaObjectGroup( MediaObjectGroup mediaObjectGroup )
		{
			if( mediaObjectGroup == null )
			{
				return;
			}

			// The owner is set before the id is assigned and before the event fires. A null
			// argument is ignored.
			mediaObjectGroup.OwningChapter = this;

			// assing new ID to all Media Objects that do not have a valid id
			if( ( mediaObjectGroup.Id == null ) || ( mediaObjectGroup.Id == string.Empty ) )
			{
				IdFactory.AssignNewId( mediaObjectGroup );
			}

			_mediaObjectGroups.Add( mediaObjectGroup );

			if( MediaObjectGroupAdded != null ) MediaObjectGroupAdded( this, _mediaObjectGroups.Count - 1, mediaObjectGroup );
		}

		/// <summary>
		/// Adds a mediaObject to the XmlMediaObjects-Collection at the end
		/// </summary>
		/// <param name="mediaObject"></param>
		public void AddMediaObject( MediaObject mediaObject )
		{
			// Only fills the XML binding list. The object is not placed on a track until
			// Initialize runs MediaObjects2Tracks, and no event fires.
			if( mediaObject == null )
			{
				return;
			}
			_mediaObjects.Add( mediaObject );
		}

		/// <summary>
		/// Inserts a mediaObjectGroup before all other mediaObjectGroups but after mediaObjectGroups with idx smaller than the sleceted
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="mediaObjectGroup"></param>
		public void InsertMediaObjectGroup( int idx, MediaObjectGroup mediaObjectGroup )
		{
			// There is no null check here, so a null group throws. The index must be in the range
			// 0 to Count inclusive.
			mediaObjectGroup.OwningChapter = this;

			// assing new ID to all Media Objects that do not have a valid id
			if ((mediaObjectGroup.Id == null) || (mediaObjectGroup.Id == string.Empty))
			{
				IdFactory.AssignNewId(mediaObjectGroup);
			}

			_mediaObjectGroups.Insert( idx, mediaObjectGroup );

			if ( MediaObjectGroupAdded != null ) MediaObjectGroupAdded( this, idx, mediaObjectGroup );
		}

		/// <summary>
		/// Replaces a mediaObjectGroup by another mediaObjectGroup
		/// </summary>
		/// <param name="idx"></param>
		/// <param name="mediaObjectGroup"></param>
		public void SetMediaObjectGroup( int idx, MediaObjectGroup mediaObjectGroup )
		{
			MediaObjectGroup oldMediaObjectGroup = (MediaObjectGroup)_mediaObjectGroups[idx];

			if ( !oldMediaObjectGroup.Equals( mediaObjectGroup ) )
			{
				// The old group keeps its owner until MediaObjectGroupReplaced has fired, and is
				// detached afterwards.
				oldMediaObjectGroup.Cleanup();

				mediaObjectGroup.OwningChapter = this;

				_mediaObjectGroups[idx] = mediaObjectGroup;

				// assing new ID to all mediaObjectGroups that do not have a valid id
				if ( ( mediaObjectGroup.Id == null ) || ( mediaObjectGroup.Id == string.Empty ) )
				{
					IdFactory.AssignNewId( mediaObjectGroup );
				}

				if ( MediaObjectGroupReplaced != null ) MediaObjectGroupReplaced( this, idx, oldMediaObjectGroup, mediaObjectGroup );

				oldMediaObjectGroup.OwningChapter = null;
			}
		}

		/// <summary>
		/// Removes a mediaObjectGroup from the mediaObjectGroup-list and fires also all 
		/// necessary events.
		/// </summary>
		/// <param name="idx">The idx of the mediaObjectGroup that is to be removed</param>
		public void RemoveMediaObjectGroup( int idx )
		{
			// Unlike the other Remove methods, an out-of-range index is silently ignored.
			if ( (idx < _mediaObjectGroups.Count) && (idx >= 0) )
			{
				MediaObjectGroup mediaObjectGroup = (MediaObjectGroup)_mediaObjectGroups[idx];

				// Here the group leaves the list before its Cleanup runs, which is the reverse of
				// the bookmark, trigger and command order.
				_mediaObjectGroups.RemoveAt( idx );

				// removed the given mediaObjectGroup will be cleanuped befor it is removed.
				// this is necessary because this cleanup-mechanism could not be 
				// applied on children of this chapter, so explicitly do it here.
				mediaObjectGroup.Cleanup();

				if ( MediaObjectGroupRemoved != null ) MediaObjectGroupRemoved( this, idx, mediaObjectGroup );
				mediaObjectGroup.OwningChapter = null;
			}
		}

		/// <summary>
		/// Removes a mediaObjectGroup from the mediaObjectGroup-list and fires also all 
		/// necessary events.
		/// </summary>
		/// <param name="group">The mediaObjectGroup that is to be removed</param>
		public void RemoveMediaObjectGroup( MediaObjectGroup group )
		{
			int idx = _mediaObjectGroups.IndexOf( group );
			if ( idx >= 0 )
			{
				RemoveMediaObjectGroup( idx );
			}
		}

		#endregion MediaObjectGroups

		#region tracks

		/// <summary>
		/// Number of tracks belonging to this chapter
		///</summary>
		/// <returns>number of tracks</returns>
		public int NumTracks()
		{
			return _tracks.Count;
		}

		/// <summary>
		/// Returns the track by index
		///</summary> 
		/// <param name="idx">index of the track</param>
		/// <returns>track by index</returns>
		public Track GetTrack( int idx )
		{
			return (Track)_tracks[idx];
		}

		/// <summary>
		/// Returns track by id
		///</summary> 
		/// <param name="id">id of the track</param>
		/// <returns>track by id</returns>
		public Track GetTrack( string id )
		{
			// The first track with a matching id wins. The result is null when no track matches or
			// when id is null and every track has an id.
			foreach( Track track in _tracks )
			{
				if( track.Id == id )
				{
					return track;
				}
			}
			return null;
		}

		/// <summary>
		/// Adds a track at the end
		///</summary> 
		/// <param name="track">track</param>
		public void AddTrack( Track track )
		{
			if( track == null )
			{
				return;
			}

			// The back-reference and the event subscriptions are set up before the track enters
			// the list, so media object changes are tracked from the start.
			track.Chapter = this;

			track.MediaObjectAdded += OnMediaObjectAdded;
			track.MediaObjectRemoved += OnMediaObjectRemoved;
			track.MediaObjectReplaced += OnMediaObjectReplaced;

			if ( ( track.Id == null ) || ( track.Id == string.Empty ) )
			{
				IdFactory.AssignNewId(track);
			}

			_tracks.Add( track );

			// A track that already carries media objects can change the chapter length, so the
			// check runs before TrackAdded fires.
			CheckDurationChange();

			if( TrackAdded != null ) TrackAdded( this, _tracks.Count - 1, track );
		}

		/// <summary>
		/// Inserts a track before all other tracks but after tracks with idx smaller than the sleceted
		///</summary> 
		/// <param name="idx">index of before what track should be inserted</param>
		/// <param name="track">track</param>
		public void InsertTrack( int idx, Track track )
		{
			// There is no null check here, so a null track throws. The index must be in the range
			// 0 to Count inclusive.
			track.Chapter = this;

			track.MediaObjectAdded += OnMediaObjectAdded;
			track.MediaObjectRemoved += OnMediaObjectRemoved;
			track.MediaObjectReplaced += OnMediaObjectReplaced;

			if ( ( track.Id == null ) || ( track.Id == string.Empty ) )
			{
				IdFactory.AssignNewId(track);
			}

			_tracks.Insert( idx, track );

			CheckDurationChange();

			if( TrackAdded != null ) TrackAdded( this, idx, track );
		}

		/// <summary>
		/// Replaces a track by another track
		///</summary> 
		/// <param name="idx">index of track</param>
		/// <param name="track">track</param>
		public void SetTrack( int idx, Track track )
		{
			Track oldTrack = (Track)_tracks[idx];

			if( !oldTrack.Equals( track ) )
			{
				// The list slot is swapped before the old track is cleaned up. Unlike Add and
				// Insert, this path does not assign an id to the new track.
				_tracks[idx] = track;

				oldTrack.Cleanup();

				track.Chapter = this;

				// Handlers move from the old track to the new one, so only tracks in the list
				// notify this chapter.
				oldTrack.MediaObjectAdded -= OnMediaObjectAdded;
				oldTrack.MediaObjectRemoved -= OnMediaObjectRemoved;
				oldTrack.MediaObjectReplaced -= OnMediaObjectReplaced;

				track.MediaObjectAdded += OnMediaObjectAdded;
				track.MediaObjectRemoved += OnMediaObjectRemoved;
				track.MediaObjectReplaced += OnMediaObjectReplaced;

				CheckDurationChange();

				if( TrackReplaced != null ) TrackReplaced( this, idx, oldTrack, track );

				oldTrack.Chapter = null;
			}
		}

		/// <summary>
		/// Removes a track and fires also all necessary events
		///</summary> 
		/// <param name="idx">index of track</param>
		public void RemoveTrack( int idx )
		{
			Track oldTrack = (Track)_tracks[idx];

			// Unsubscribed before Cleanup, so media object removals that the track's cleanup may
			// raise do not reach this chapter's handlers.
			oldTrack.MediaObjectAdded -= OnMediaObjectAdded;
			oldTrack.MediaObjectRemoved -= OnMediaObjectRemoved;
			oldTrack.MediaObjectReplaced -= OnMediaObjectReplaced;

			_tracks.RemoveAt( idx );

			oldTrack.Cleanup();

			// The duration is rechecked once after the track is gone, rather than once for every
			// object it held.
			CheckDurationChange();

			if( TrackRemoved != null ) TrackRemoved( this, idx, oldTrack );

			oldTrack.Chapter = null;
		}

		/// <summary>
		/// Removes a track and fires also all necessary events
		///</summary> 
		/// <param name="track">track</param>
		public void RemoveTrack( Track track )
		{
			int idx = _tracks.IndexOf( track );
			if( idx >= 0 )
			{
				RemoveTrack( idx );
			}
		}

		/// <summary>
		/// Gets a subset of all tracks assigned to a given layer
		///</summary> 
		/// <param name="layer">layer for tracks</param>
		/// <returns>tracks for layer</returns>
		public IList GetTracksForLayer( Layer layer )
		{
			IList list = new ArrayList();

			foreach ( Track track in _tracks )
			{
				// Compared by reference, so only the same Layer instance matches.
				if ( track.Layer == layer ) list.Add( track );
			}

			return list;
		}

		#endregion tracks

		#region getters

		/// <summary>
		/// Gets a media object by id
		///</summary> 
		/// <param name="id">id</param>
		/// <returns>MediaObject</returns>
		public MediaObject GetMediaObjectById( string id )
		{
			// Reading XmlMediaObjects rebuilds the binding list from the tracks once any track
			// exists, so the search is over current track contents. Before Initialize it searches
			// the loaded list instead.
			foreach( MediaObject o in XmlMediaObjects )
			{
				if( o.Id == id )
				{
					return o;
				}
			}

			return null;
		}

		#endregion getters

		#region Misc
		/// <summary>
		/// Diagnosis string
		/// </summary>
		/// <returns></returns>
		public override string ToString()
		{
			// Falls back to the id when the name is null or empty.
			if( Name != null && Name.Length > 0 )
			{
				return Name;
			}
			else
			{
				return Id;
			}
		}

		/// <summary>
		/// Object equality
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override bool Equals( object obj )
		{
			if( !( obj is Chapter ) )
			{
				return false;
			}

			Chapter chapter = (Chapter)obj;

			// Chapters are equal exactly when their ids are equal. Name and contents are not
			// compared.
			if( chapter.Id != Id )
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hash code for this object
		/// </summary>
		/// <returns></returns>
		public override int GetHashCode()
		{
			// Consistent with Equals, which compares only Id. A null Id throws here.
			return Id.GetHashCode();
		}


		/// <summary>
		/// calculates chapter time offset for an percentages position
		///</summary> 
		/// <param name="percentage">percentage</param>
		/// <returns>time offset</returns>
		public TimeSpan GetTimeOffset( double percentage )
		{
			// Scales the repeated length. For example, 0.25 of a 60 s DurationAbsolute gives 15 s.
			// Values outside 0 to 1 are not clamped.
			double ms = DurationAbsolute.TotalMilliseconds * percentage;

			return TimeSpan.FromMilliseconds( ms );
		}



		/// <summary>
		/// calculates the percentage offset for an timeOffset
		///</summary> 
		/// <param name="timeOffset">time offset</param>
		/// <returns>percentage </returns>
		public double GetPercentageOffset( TimeSpan timeOffset )
		{
			// Guards against division by zero for an empty chapter. DurationAbsolute is computed
			// twice per call.
			if( DurationAbsolute == TimeSpan.Zero )
			{
				return 0;
			}

			// Inverse of GetTimeOffset. For example, 15 s of a 60 s chapter gives 0.25.
			return timeOffset.TotalMilliseconds / DurationAbsolute.TotalMilliseconds;
		}

		/// <summary>
		/// checks if a chapter contains a given showObject (used when reverting non-undoable commands like selection/deselection)
		/// </summary>
		/// <param name="showObject"></param>
		/// <returns></returns>
		public bool Contains( ShowObjectBase showObject )
		{
			// Compares references only. Media objects count through Track.Contains, and a null
			// argument gives false.
			if( showObject != null )
			{
				foreach( Bookmark bookmarks in _bookmarks )
				{
					if( bookmarks == showObject )
						return true;
				}

				foreach( Track track in _tracks )
				{
					if( track == showObject )
					{
						return true;
					}
					else
					{
						if( track.Contains( showObject ) )
							return true;
					}
				}

				foreach( Trigger triggers in _triggers )
				{
					if( triggers == showObject )
						return true;
				}

				foreach( ExternalCommand externalCommand in _externalCommands )
				{
					if( externalCommand == showObject )
						return true;
				}

				foreach( MediaObjectGroup group in _mediaObjectGroups )
				{
					if( group == showObject )
						return true;
				}
			}

			return false;
		}

		/// <summary>
		/// gets all media objects of a given type
		///</summary> 
		/// <param name="type">type</param>
		/// <returns>media objects of the type</returns>
		public IList GetMediaObjectsByType( Type type )
		{
			ArrayList res = new ArrayList();

			foreach( Track track in _tracks )
			{
				// Results are grouped by track, in track order.
				res.AddRange( track.GetMediaObjectsByType( type ) );
			}

			return res;
		}

		/// <summary>
		/// Checks if the chapter contains objects of the given type
		/// </summary>
		/// <param name="objectType"></param>
		/// <returns></returns>
		public bool Contains( string objectType )
		{
			bool ret = false;
			// The three named kinds answer from their own lists. Any other string is matched
			// against the TypeName of media objects, so a name such as "MediaObjectGroup" is also
			// looked up among media objects.
			if( objectType == "Bookmark" )
			{
				if( _bookmarks.Count > 0 )
					return true;
			}
			else if( objectType == "Trigger" )
			{
				if( _triggers.Count > 0 )
					return true;
			}
			else if( objectType == "ExternalCommand" )
			{
				if( _externalCommands.Count > 0 )
					return true;
			}
			else
			{
				foreach( Track t in Tracks )
				{
					foreach( MediaObject m in t.MediaObjects )
					{
						if( m.TypeName == objectType )
						{
							ret = true;
							// Leaves only the inner loop. The remaining tracks are still scanned,
							// but ret stays true.
							break;
						}
					}
				}
			}

			return ret;
		}

		#endregion Misc

		#region private

		/// <summary>
		/// Binds the media objects of the binding array to tracks
		/// </summary>
		private void MediaObjects2Tracks()
		{
			// Each loaded media object is bound in file order. The first failure throws
			// XmlException and leaves the objects bound so far on their tracks.
			foreach( MediaObject mo in _mediaObjects )
			{
				Track track = GetTrack( mo.TrackId );

				// Every media object must reference a layer defined in the show. Otherwise loading
				// fails.
				Layer layer = _show.LayerList.GetLayer( mo.LayerId );

				if( layer == null )
				{
					throw new XmlException( App.I18nHelper.GetString( "exception.xml.undefined.layer.referenced", mo.Id, mo.LayerId ) );
				}

				if( track == null )
				{
					// An explicit track id that is not yet known creates that track on the
					// object's layer. Later objects with the same id then find it through
					// GetTrack.
					if(mo.TrackId != null)
					{
						track = new Track();
						track.Id = mo.TrackId;
						track.Layer = layer;
						AddTrack(track);
					}
					else
					{
						bool ok = false;
						// allow tracks with the same layer if the time frame is empty
						foreach ( Track t in _tracks )
						{
							// Without a track id, the object joins the first track on its layer
							// where it fits. Later objects therefore fill earlier tracks first.
							if ( ( t.Layer == layer ) && ( t.IsMediaObjectFitting( mo ) ) )
							{
								// tracks with the same layer were found
								track = t;
								ok = true;
								break;
							}
						}

						// we found no track, so create a new one for this media object
						if ( !ok )
						{
							track = new Track();
							track.Layer = layer;
							AddTrack(track);
						}
					}
				}
				else if( track.Layer != layer )
				{
					throw new XmlException( App.I18nHelper.GetString( "exception.xml.wrong.track.for.layer", mo.Id, track.Id, mo.LayerId ) );
				}

				// Added through the track, so the chapter's OnMediaObjectAdded handler subscribes
				// to the object and rechecks the duration.
				track.AddMediaObject( mo );

				if( mo is IMediaObjectWithResource )
				{
					string resourceId = ( mo as IMediaObjectWithResource ).ResourceId;
					Resource resource = _show.ResourceList.GetResource( resourceId );

					// A missing main resource is replaced by a NullResource rather than failing
					// the load.
					if (resource == null )
					{
						resource = new NullResource();
					}

					( mo as IMediaObjectWithResource ).Resource = resource;

					// special resource binding for billboards
					if( mo is Billboard)
					{
						resourceId = ((Billboard)mo).MaskId;
						// A billboard mask is optional, but when it is given it must exist and be
						// an ImageResource. Otherwise loading fails.
						if ( (resourceId != null) && (resourceId != string.Empty) )
						{
							resource = _show.ResourceList.GetResource(resourceId);
							if (resource == null || !(resource is ImageResource))
							{
								throw new XmlException(App.I18nHelper.GetString("exception.xml.undefined.resource.referenced", mo.Id, resourceId));
							}

							((Billboard)mo).Mask = resource as ImageResource;
						}
					}
				}

				// Initialized last, after the track, layer, resource and mask bindings are in
				// place.
				mo.Initialize();
			}
		}

		/// <summary>
		/// Binding xml media objects on track objects in advance
		/// </summary>
		private void Tracks2MediaObjects()
		{
			// Rebuilt from scratch on every call, in track order and then in each track's object
			// order.
			_mediaObjects.Clear();

			foreach( Track track in _tracks )
			{
				for( int i = 0; i < track.NumMediaObjects(); ++i )
				{
					track.GetMediaObject( i );
					
					_mediaObjects.Add( track.GetMediaObject( i ) );
				}
			}
		}

		/// <summary>
		/// Checks if the chapter-duration has changed
		/// </summary>
		private void CheckDurationChange()
		{
			// Duration is computed again after the event, so handlers receive the old value while
			// _lastDuration still holds it.
			if ( _lastDuration != Duration )
			{
				if ( DurationChanged != null ) DurationChanged( this, _lastDuration );
				_lastDuration = Duration;
			}
		}

		/// <summary>
		/// Checks if the resource for the layout of a media object has to be updated
		/// </summary>
		/// <param name="mediaObject"></param>
		private void CheckResourceOfMediaObject( MediaObject mediaObject )
		{
			if ( mediaObject is IMediaObjectWithResource )
			{
				IMediaObjectWithResource mediaObjectWithResource = mediaObject as IMediaObjectWithResource;
				// Only texture resources keep mapping state that depends on which media objects
				// use them.
				if ( mediaObjectWithResource.Resource is TextureResource )
				{
					( mediaObjectWithResource.Resource as TextureResource ).UpdateValidTextureMappings();
				}
			}
		}

		/// <summary>
		/// Used to handle the event when a new media object was added to the parent track
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="idx"></param>
		/// <param name="newMediaObject"></param>
		private void OnMediaObjectAdded( Track sender, int idx, MediaObject newMediaObject )
		{
			// monitor the changes of the media object
			newMediaObject.PropertyChanged += OnPropertyChanged;
			// Subscribes so that later time, duration or repeat changes of the object update the
			// chapter length. The sender track must have a non-null Layer.
			newMediaObject.TimeChanged += OnMediaObjectTimeChanged;

			CheckDurationChange();

			// update the list with valid empty layer<-> texture mappings
			sender.Layer.UpdateValidLayerTypes();

			CheckResourceOfMediaObject(newMediaObject);
		}

		/// <summary>
		/// Used when a media object has been removed (this method is called by the track)
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="originalIdx"></param>
		/// <param name="removedMediaObject"></param>
		private void OnMediaObjectRemoved( Track sender, int originalIdx, MediaObject removedMediaObject )
		{
			// Unsubscribes so that a removed object no longer affects this chapter's duration.
			removedMediaObject.PropertyChanged -= OnPropertyChanged;
			removedMediaObject.TimeChanged -= OnMediaObjectTimeChanged;

			CheckDurationChange();

			// update the list with valid empty layer<-> texture mappings
			sender.Layer.UpdateValidLayerTypes();

			// The resource of the removed object is still checked, because its mappings may depend
			// on the object that just left.
			CheckResourceOfMediaObject(removedMediaObject);
		}

		/// <summary>
		/// Used when a media object has been replaced
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="idx"></param>
		/// <param name="oldMediaObject"></param>
		/// <param name="newMediaObject"></param>
		private void OnMediaObjectReplaced( Track sender, int idx, MediaObject oldMediaObject, MediaObject newMediaObject )
		{
			// stop monitoring the old media object
			oldMediaObject.PropertyChanged -= OnPropertyChanged;
			oldMediaObject.TimeChanged -= OnMediaObjectTimeChanged;

			// monitor the changes of the new media object
			newMediaObject.PropertyChanged += OnPropertyChanged;
			newMediaObject.TimeChanged += OnMediaObjectTimeChanged;

			CheckDurationChange();
			
			// update the list with valid empty layer<-> texture mappings
			sender.Layer.UpdateValidLayerTypes();

			// Both resources are updated, because the old and the new object may use different
			// textures.
			CheckResourceOfMediaObject(oldMediaObject);
			CheckResourceOfMediaObject(newMediaObject);
		}

		/// <summary>
		/// Used when a media object has been changed
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="propDesc"></param>
		private void OnPropertyChanged( ShowObjectBase sender, PropertyDescriptor propDesc )
		{
			if( sender is MediaObject )
			{
				// The repeat count is compared against the chapter's constant. Only these three
				// properties affect Duration.
				if( propDesc.Name == MediaObject.PROPERTY_START_TIME
					|| propDesc.Name == MediaObject.PROPERTY_DURATION
					|| propDesc.Name == Chapter.PROPERTY_NUM_REPEATS )
				{
					CheckDurationChange();
				}
			}
		}

		/// <summary>
		/// Used when the time of a media object changes
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="oldStartTime"></param>
		/// <param name="oldDuration"></param>
		private void OnMediaObjectTimeChanged( MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration )
		{
			CheckDurationChange();
		}

		#endregion private
	}
}
