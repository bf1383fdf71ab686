using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Xml;
using PropertyGridUtils;
using log4net;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// The Show class represents a fulldome presenation.
	/// A presentation may be compiled out of several Chapters.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableTypeAttribute]
	[XmlRoot("Show")]
	public class Show : ShowObjectWithId, IHasNameProperty
	{
		/// <summary>
		/// Default file extension for show files.
		/// </summary>
		public const string DEFAULT_FILE_EXTENSION = ".show.xml";

		/// <summary>
		/// ResourceList notification property.
		/// </summary>
		public const string PROPERTY_RESOURCE_LIST = "ResourceList";
		/// <summary>
		/// LayerList notification property.
		/// </summary>
		public const string PROPERTY_LAYER_LIST = "LayerList";
		/// <summary>
		/// Chapters notification property.
		/// </summary>
		public const string PROPERTY_CHAPTERS = "Chapters";
		/// <summary>
		/// Comment notification property.
		/// </summary>
		public const string PROPERTY_COMMENT = "Comment";
		/// <summary>
		/// Name notification property.
		/// </summary>
		public const string PROPERTY_NAME = "Name";
		/// <summary>
		/// Looped notification property.
		/// </summary>
		public const string PROPERTY_LOOPED = "Looped";
		/// <summary>
		/// LocalizationBasePath notification property.
		/// </summary>
		public const string PROPERTY_LOCALIZATION_BASE_PATH = "LocalizationBasePath";
		/// <summary>
		/// Version notification property.
		/// </summary>
		public const string PROPERTY_VERSION = "Version";
		/// <summary>
		/// AddChapter method name.
		/// </summary>
		public const string METHOD_ADD_CHAPTER = "AddChapter";

		[ClonableField]
        private VirtualMediaType _virtualMediaType = VirtualMediaType.NONE;

		/// <summary>
		/// The comment property.
		/// </summary>
		[ClonableField]
		private string _comment;
		/// <summary>
		/// The localizationBasePath property.
		/// </summary>
		[ClonableField]
		private string _localizationBasePath;
		/// <summary>
		/// The name property.
		/// </summary>
		[ClonableField]
		private string _name = App.I18nHelper.GetString("model.show.default.name");
		/// <summary>
		/// The version property. READ ONLY!
		/// </summary>
		[ClonableField]
		private string _version = App.ApplicationVersion;
		/// <summary>
		/// The looped property.
		/// </summary>
		[ClonableField]
		private bool _looped = false;
		/// <summary>
		/// The resourceList property.
		/// </summary>
		private ResourceList _resources = new ResourceList();
		/// <summary>
		/// The LayerList property.
		/// </summary>
		private LayerList _layers = new LayerList();
		/// <summary>
		/// The chapters property.
		/// </summary>
		private IList _chapters = new ArrayList();

		/// <summary>
		/// Creates a new show and assigns ids to its layer and resource lists.
		/// </summary>
		public Show()
		{
			// Links both lists back to this show before they get ids, so anything they do with
			// their owner already sees this show.
			_layers.SetShow(this);
			_resources.SetShow(this);
			// The two new ids are handed out between BeginLog and EndLog, so they form one logged
			// group in the IdFactory.
			IdFactory.BeginLog();
			IdFactory.AssignNewId(_layers);
			IdFactory.AssignNewId(_resources);
			IdFactory.EndLog();
		}

        #region ChapterAdded

		/// <summary>
		/// This delegate describes the form of ChapterAdded events.
		/// </summary>
		public delegate void ChapterAddedDelegate(Show sender, int idx, Chapter newChapter);

		/// <summary>
		/// This event is raised when a chapter has been added to the Chapter list.
		/// </summary>
		public event ChapterAddedDelegate ChapterAdded;

        #endregion

        #region ChapterReplaced

		/// <summary>
		/// This delegate describes the form of ChapterReplaced events.
		/// </summary>
		public delegate void ChapterReplacedDelegate(Show sender, int idx, Chapter oldChapter, Chapter newChapter);
		/// <summary>
		/// This event is raised when a chapter has been replaced in the Chapter list.
		/// </summary>
		public event ChapterReplacedDelegate ChapterReplaced;

        #endregion

        #region ChapterSwapped

		/// <summary>
		/// This delegate describes the form of ChapterSwapped events.
		/// </summary>
		public delegate void ChapterSwappedDelegate(Show sender, Chapter chapter1, Chapter chapter2, int oldIndex1, int oldIndex2);
		/// <summary>
		/// This event is raised when two chapters have been swapped in the Chapter list.
		/// </summary>
		public event ChapterSwappedDelegate ChapterSwapped;
        
        #endregion

        #region ChapterRemoved

		/// <summary>
		/// This delegate describes the form of ChapterRemoved events.
		/// </summary>
        public delegate void ChapterRemovedDelegate(Show sender, int originalIdx, Chapter removedChapter);

		/// <summary>
		/// This event is raised when Chapter has been removed from the Chapter List.
		/// </summary>
		public event ChapterRemovedDelegate ChapterRemoved;
        
        #endregion
        
		/// <summary>
		/// Has this Show any Tracks with Media objects?
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public bool HasMediaObjects
		{
			get
			{
				// Counts media objects in every chapter, whether or not it is enabled. An empty
				// chapter list gives false.
				foreach (Chapter chapter in Chapters)
				{
					foreach (Track track in chapter.Tracks)
					{
						if (track.MediaObjects.Count > 0) {

							return true;
						}
					}
				}

				return false;
			}
		}

        /// <summary>
        /// Used when cluster runs in projector mode and can receive video/movie from renderers
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public VirtualMediaType VirtualMediaType
        {
            get { return _virtualMediaType; }
            set { _virtualMediaType = value; }
        }

		/// <summary>
		/// The optional comment attribute.
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", DisplayNameId="model.show.comment.DisplayName", DescriptionId="model.show.comment.Description")]
		[XmlAttribute("comment")]
		public string Comment
		{
			get { return _comment; }
			set
			{
				// The event fires only on a real change. Setting the same text again raises no
				// notification.
				if (_comment != value)
				{
					string oldValue=_comment;
					_comment = value; 
					FirePropertyChangedEvent(PROPERTY_COMMENT, oldValue);
				}
			}
		}
		
		/// <summary>
		/// Used to serialize this Show to an XmlElement object.
		/// </summary>
		[XmlAttribute("localizationBasePath")]
		[Browsable(false)]
		public string LocalizationBasePath
		{
			get { return _localizationBasePath; }
			set
			{
				if(_localizationBasePath != value)
				{
					string oldValue=_localizationBasePath;
					_localizationBasePath=value; 
					FirePropertyChangedEvent(PROPERTY_LOCALIZATION_BASE_PATH,oldValue);
				}
			}
		}

		/// <summary>
		/// The name of the show
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", DisplayNameId="model.show.name.DisplayName", DescriptionId="model.show.name.Description")]
		[XmlAttribute("name")]
		public string Name
		{
			get { return _name; }
			set
			{
				if(_name != value)
				{
					string oldValue=_name;
					_name=value; 
					FirePropertyChangedEvent(PROPERTY_NAME,oldValue);
				}
			}
		}

		/// <summary>
		/// Used to serialize this Show to an XmlElement object.
		/// This field denotes the version of i4D this show was created with
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", DisplayNameId="model.show.version.DisplayName", DescriptionId="model.show.version.Description")]
		[XmlAttribute("version")]
		[ReadOnly(true)]
		public string Version
		{
			get { return _version; }
			set
			{
				// There is no change check and no event here. The setter exists so the XML
				// serializer can restore the stored value.
				_version=value;
				// READ ONLY!
			}
		}

		/// <summary>
		/// Specifies whether this show should be replayed continuously (looped).
		/// </summary>
		[XmlAttribute("looped")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", DisplayNameId="model.show.looped.DisplayName", DescriptionId="model.show.looped.Description")]
		public bool Looped
		{
			get { return _looped; }
			set
			{
				// Unlike the other setters, this one fires PROPERTY_LOOPED even when the value
				// stays the same.
				bool oldValue=_looped;
				_looped=value;
				FirePropertyChangedEvent(PROPERTY_LOOPED,oldValue);
			}
		}
        
		/// <summary>
		/// Used to serialize this Show to an XmlElement object.
		/// </summary>
		[XmlElement("Resources")]
		[Browsable(false)]
		public ResourceList ResourceList
		{
			get { return _resources; }
			set
			{
                if (_resources != value)
                {
                    ResourceList oldValue = _resources;
                    // Assigning null puts an empty list in place, so ResourceList is never null
                    // afterwards.
                    _resources = value == null ? new ResourceList() : value;
                    _resources.SetShow(this);
                    // A list loaded from a file keeps its stored id. Only a missing or empty id
                    // gets a new one.
                    if ((_resources.Id == null) || (_resources.Id == ""))
                    {
                        IdFactory.AssignNewId(_resources);
                    }
                    FirePropertyChangedEvent(PROPERTY_RESOURCE_LIST, oldValue);
                }
			}
		}

		/// <summary>
		/// Used to serialize this Show to an XmlElement object.
		/// </summary>
		[XmlElement("Layers")]
		[Browsable(false)]
		public LayerList LayerList
		{
			get { return _layers; }
			set
			{
				// Equals is called on the current list, so assigning null still reaches the null
				// branch and gets an empty LayerList.
				if(!_layers.Equals(value))
				{
					LayerList oldValue=_layers;

					_layers = value==null ? new LayerList() : value;
					_layers.SetShow(this);
					if((_layers.Id==null) || (_layers.Id==""))
					{
						IdFactory.AssignNewId(_layers);
					}

					FirePropertyChangedEvent(PROPERTY_LAYER_LIST,oldValue);
				}
			}
		}

		/// <summary>
		/// Used to serialize this Show to an XmlElement object.
		/// </summary>
		[XmlElement("Chapter", Type=typeof(Chapter))]
		[Browsable(false)]
		public IList Chapters
		{
			get { return _chapters; }
		}

		/// <summary>
		/// The total time duration of this show as a TimeSpan object.
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public TimeSpan TotalDuration
		{
			get
			{
				// Sum up the duration of all chapters.
				TimeSpan duration=TimeSpan.Zero;
				// Disabled chapters add nothing. With three enabled chapters of 2, 3 and 5 minutes
				// and a disabled one of 4, the total is 10 minutes.
				foreach(Chapter chapter in _chapters)
				{
					if(chapter.Enabled)
					{
						duration+=chapter.DurationAbsolute;
					}
				}

				return duration;
			}
		}
        
		/// <summary>
		/// Convenience method. Returns itself in all cases
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override Show ShowObj
		{
			get	{ return this; }
		}

		/// <summary>
		/// Returns the file filter string used for saving and loading this type of file
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public static string FileFilter
		{
			get
			{
				return App.I18nHelper.GetStringIfDefined("model.show.fileFilter", "Show files (show.xml)|*.show.xml");
			}
		}

		/// <summary>
		/// Called after unserialization for (re)initializing the links
		/// between chapters, layers and resource
		/// </summary>
		public override void Initialize()
		{
			_layers.SetShow(this);
			_resources.SetShow(this);
			
			if((_layers.Id==null) || (_layers.Id==""))
			{
				IdFactory.AssignNewId(_layers);
			}

			if((_resources.Id==null) || (_resources.Id==""))
			{
				IdFactory.AssignNewId(_resources);
			}

			_layers.Initialize();
			_resources.Initialize();

			// Deserialization fills _chapters directly, bypassing AddChapter. Copying and clearing
			// the list, then adding each chapter again, links each one to this show and subscribes
			// to its track events.
			IList chapters = new ArrayList(_chapters);
			_chapters.Clear();

			foreach(Chapter chapter in chapters)
			{
				AddChapter(chapter);
				// Each chapter is initialized only after AddChapter has set its show and id.
				chapter.Initialize();				
			}
		}

		/// <summary>
		/// Returns all child objects of this Show
		/// </summary>
		/// <returns>all child objects</returns>
		public override IList GetAllChildObjects()
		{
			ArrayList allObjects = new ArrayList();
			foreach (Layer layer in _layers.Layers)
			{
				allObjects.Add(layer);
			}
			foreach (Resource resource in _resources.Resources)
			{
				allObjects.Add(resource);
			}
			foreach (Chapter chapter in _chapters)
			{
				// A chapter's children are listed before the chapter itself. Layers come first,
				// then resources, then chapters.
				allObjects.AddRange(chapter.GetAllChildObjects());
				allObjects.Add(chapter);
			}
			return allObjects;
		}

		/// <summary>
		/// The number of chapters present in this show.		
		/// </summary>
		/// <returns>The number of chapters.</returns>
		public int NumChapters()
		{
			return _chapters.Count;
		}

		/// <summary>
		/// Gets the chapter object at the given index.		
		/// </summary>
		/// <param name="idx">The chapter index [0, NumChapters[.</param>
		/// <returns>The chapter.</returns>
		public Chapter GetChapter(int idx)
		{
			return (Chapter)_chapters[idx];
		}

		/// <summary>
		/// Gets the chapter object with the given id.		
		/// </summary>
		/// <param name="id">The chapter id</param>
		/// <returns>The chapter or null if no chapter with the given id exists.</returns>
		public Chapter GetChapter(string id)
		{
			foreach (Chapter chapter in _chapters)
			{
				if (chapter.Id == id)
				{
					return chapter;

				}
			}
			return null;
		}

		/// <summary>
		/// Appends the Chapter object to the end of the Chapters List.		
		/// </summary>
		/// <param name="chapter">The chapter to add.</param>
		public void AddChapter(Chapter chapter)
		{
			// A null chapter is ignored with no event. InsertChapter has no such check.
			if (chapter == null) return;

			// Add a reference to this show to the chapter.
			chapter.SetShow(this);

			// Register for events this chapter raises
			chapter.TrackAdded += new Chapter.TrackAddedDelegate(OnTrackAdded);
			chapter.TrackRemoved += new Chapter.TrackRemovedDelegate(OnTrackRemoved);
			chapter.TrackReplaced += new Chapter.TrackReplacedDelegate(OnTrackReplaced);

			// Assign unique id
			if ((chapter.Id == null) || (chapter.Id == ""))
			{
				IdFactory.AssignNewId(chapter);
			}

			// Auto-generate chapter name if the user has not assigned one manually
			if ((chapter.Name == null) || (chapter.Name == ""))
			{
				// Names are numbered from 1 by position at the end of the list. With two chapters
				// already present, the new one becomes IdPrefix_3. RemoveChapter relies on this
				// pattern.
				chapter.Name = chapter.IdPrefix + "_" + (_chapters.Count + 1);
			}
			
			// Not undoable -> no OperationHistory event fired
			_chapters.Add(chapter);

			if (ChapterAdded != null)
			{
				ChapterAdded(this, _chapters.Count-1, chapter);
			}
		}

		/// <summary>
		/// Inserts a chapter element at the given index
		/// </summary>
		/// <param name="idx">the chapters's new index</param>
		/// <param name="chapter">the chapter to insert</param>
		public void InsertChapter(int idx, Chapter chapter)
		{
			// Add a reference to this Show to the chapter.
			chapter.SetShow(this);

			// Register for events this chapter raises
			chapter.TrackAdded += new Chapter.TrackAddedDelegate(OnTrackAdded);
			chapter.TrackRemoved += new Chapter.TrackRemovedDelegate(OnTrackRemoved);
			chapter.TrackReplaced += new Chapter.TrackReplacedDelegate(OnTrackReplaced);

			if ((chapter.Id == null) || (chapter.Id == ""))
			{
				IdFactory.AssignNewId(chapter);
			}

			// Auto-generate chapter name if the user has not assigned one manually
			if ((chapter.Name == null) || (chapter.Name == ""))
			{
				// Unlike AddChapter, a blank name is filled with the id, so it is never renumbered
				// by RemoveChapter.
				chapter.Name = chapter.Id;
			}
			
			// Not undoable -> no OperationHistory event fired
			_chapters.Insert(idx, chapter);

			if (ChapterAdded != null)
			{
				ChapterAdded(this, idx, chapter);
			}
		}

		/// <summary>
		/// Replaces a chapter element at the given index with a new one
		/// </summary>		
		/// <param name="idx">the chapter's index</param>		
		/// <param name="chapter">the new chapter</param>
		public void SetChapter(int idx, Chapter chapter)
		{
			// Throws if idx is outside [0, NumChapters[.
			Chapter oldChapter = (Chapter)_chapters[idx];

			// Do nothing when both chapters are the same
			if (oldChapter.Equals(chapter))
			{
				return;
			}

			_chapters[idx] = chapter;
			// The list already holds the new chapter when the old one is cleaned up.
			oldChapter.Cleanup();

			// Add a reference to this Show to the new chapter
			// and remove the reference from the old chapter
			chapter.SetShow(this);

			// Connect and disconnect to/from the tracks
			oldChapter.TrackAdded -= new Chapter.TrackAddedDelegate(OnTrackAdded);
			oldChapter.TrackRemoved -= new Chapter.TrackRemovedDelegate(OnTrackRemoved);
			oldChapter.TrackReplaced -= new Chapter.TrackReplacedDelegate(OnTrackReplaced);

			chapter.TrackAdded += new Chapter.TrackAddedDelegate(OnTrackAdded);
			chapter.TrackRemoved += new Chapter.TrackRemovedDelegate(OnTrackRemoved);
			chapter.TrackReplaced += new Chapter.TrackReplacedDelegate(OnTrackReplaced);

			// Handlers receive the old chapter while it still points to this show. The link is cut
			// only afterwards.
			if (ChapterReplaced != null)
				ChapterReplaced(this, idx, oldChapter, chapter);
			
			oldChapter.SetShow(null);
		}
		
		/// <summary>
		/// Exchange the positions of two chapters given their indices in the list		
		/// </summary>		
		/// <param name="index1">the position of the first chapter [0...NumChapters[</param>
		/// <param name="index2">the position of the second chapter [0...NumChapters[</param>
		/// <returns>Whether the given arguments were valid and the chapters were swapped</returns>
		public bool SwapChapters(int index1, int index2)
		{

			// give up if parameters are invalid
			if 
				(
				index1 < 0 ||
				index1 >= NumChapters() ||
				index2 < 0 ||
				index2 >= NumChapters()
				)

			{
				// Swapping an index with itself passes this check and leaves the order unchanged,
				// but still raises ChapterSwapped.
				return false;
			}

			// cast to (Chapter)
			Chapter ch1 = _chapters[index1] as Chapter;
			Chapter ch2 = _chapters[index2] as Chapter;

			// remove and reinsert chapters
			_chapters.RemoveAt(index1);
			// Each position is removed and reinserted in place, so the list length stays the same
			// between steps. For [A,B,C] with indices 0 and 2: [B,B,C] after this line, then
			// [B,B,A].
			_chapters.Insert(index1, ch2);
			_chapters.RemoveAt(index2);
			_chapters.Insert(index2, ch1);
			
			// notification
			if (ChapterSwapped != null)
				ChapterSwapped(this, ch1, ch2, index1, index2);

			return true;

		}

		/// <summary>
		/// Removes a chapter from the Chapter List.
		/// </summary>
		/// <param name="idx">The index of the chapter to remove [0, NumChapters[.</param>
		public void RemoveChapter(int idx)
		{
			Chapter removedChapter = (Chapter)_chapters[idx];

			// Not undoable -> no OperationHistory event fired
			_chapters.RemoveAt(idx);

			// default names of chapters have to be "linearized"
			for(int i = idx; i < _chapters.Count; i++)
			{
				// cast
				Chapter t = (Chapter)_chapters[i];

				// if name equals default name
				if (t.Name == String.Format("{0}_{1}", t.IdPrefix, i + 2))
				{
					// update to correct default name
					t.Name = String.Format("{0}_{1}", t.IdPrefix, i + 1);
				}

			}
			
			// Remove the link to this show from the chapter
			removedChapter.Cleanup();
			
			// Unregister events
			removedChapter.TrackAdded -= new Chapter.TrackAddedDelegate(OnTrackAdded);
			removedChapter.TrackRemoved -= new Chapter.TrackRemovedDelegate(OnTrackRemoved);
			removedChapter.TrackReplaced -= new Chapter.TrackReplacedDelegate(OnTrackReplaced);

			// As in SetChapter, handlers see the removed chapter while it still points to this
			// show.
			if (ChapterRemoved != null)
				ChapterRemoved(this, idx, removedChapter);
			
			removedChapter.SetShow(null);
		}

		/// <summary>
		/// Removes the given chapter
		/// </summary>
		/// <param name="chapter">The chapter to remove.</param>
		public void RemoveChapter(Chapter chapter)
		{
			int idx = _chapters.IndexOf(chapter);
			// A chapter that is not in the list is ignored.
			if(idx >= 0)
			{
				RemoveChapter(idx);
			}
		}

		
		/// <summary>
		/// Returns the index of a given Chapter.
		/// </summary>
		/// <param name="chapter">The chapter.</param>
		/// <returns>The index of the given chapter.</returns>
		public int IndexOf(Chapter chapter)
		{
			return _chapters.IndexOf(chapter);
		}

		/// <summary>
		/// Returns the chapter for the the given point in time.		
		/// </summary>
		/// <param name="timeInShow">The time to scan the whole show for.</param>
		/// <returns>The chapter for the given time or null.</returns>
		public Chapter GetChapterByTime(TimeSpan timeInShow)
		{
			foreach (Chapter chapter in _chapters)
			{
				// The start time counts as inside and the end time does not, so at a boundary the
				// later chapter is returned. Disabled chapters are skipped.
				if ((timeInShow >= chapter.AbsoluteStartTime) &&
					(timeInShow < chapter.EndTimeAbsolute) &&
					chapter.Enabled)
				{
					return chapter;
				}
			}
			return null;
		}

		public IList GetMediaObjectsByType(Type type)
		{
			ArrayList result=new ArrayList();
			foreach(Chapter chapter in _chapters)
			{
				result.AddRange(chapter.GetMediaObjectsByType(type));
			}

			return result;
		}

		/// <summary>
		/// Hooks into the Track events.
		/// Updates all references to it.
		/// </summary>
		/// <param name="sender">The chapter.</param>
		/// <param name="idx">The index.</param>
		/// <param name="newTrack">The new track.</param>
		private void OnTrackAdded(Chapter sender, int idx, Track newTrack)
		{
			// A track added or removed can change which layer types and texture mappings are
			// valid, so both are recomputed.
			newTrack.Layer.UpdateValidLayerTypes();
			UpdateMediaObjectResources(newTrack);
		}

		/// <summary>
		/// Hooks into the Track events.
		/// Updates all references to it.
		/// </summary>
		/// <param name="sender">The chapter.</param>
		/// <param name="originalIdx">The original index.</param>
		/// <param name="removedTrack">The removed track.</param>
		private void OnTrackRemoved(Chapter sender, int originalIdx, Track removedTrack)
		{
			removedTrack.Layer.UpdateValidLayerTypes();
			UpdateMediaObjectResources(removedTrack);
		}

		/// <summary>
		/// Hooks into the Track events.
		/// Updates all references to it.
		/// </summary>
		/// <param name="sender">The chapter.</param>
		/// <param name="idx">The idx.</param>
		/// <param name="oldTrack">The old track.</param>
		/// <param name="newTrack">The new track.</param>
		private void OnTrackReplaced(Chapter sender, int idx, Track oldTrack, Track newTrack)
		{
			oldTrack.Layer.UpdateValidLayerTypes();
			newTrack.Layer.UpdateValidLayerTypes();
			UpdateMediaObjectResources(oldTrack);
			UpdateMediaObjectResources(newTrack);
		}

		/// <summary>
		/// Updates the media object resources.
		/// </summary>
		/// <param name="track">The track.</param>
		private void UpdateMediaObjectResources(Track track)
		{
			foreach (MediaObject mediaObject in track.MediaObjects)
			{
				// Only media objects whose resource is a TextureResource have their valid mappings
				// refreshed.
				if ((mediaObject is IMediaObjectWithResource) &&
					((mediaObject as IMediaObjectWithResource).Resource is TextureResource))
				{
					((mediaObject as IMediaObjectWithResource).Resource as TextureResource).UpdateValidTextureMappings();
				}
			}
		}        
	}
}
