using System;
using System.ComponentModel;
using System.Xml.Serialization;
using log4net;
using PropertyGridUtils;


namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Playable resource whose duration is read lazily from media info.
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertiesDeluxeTypeConverter)), ClonableType]
	public class UniviewResource : PlayableResource, IResourceWithDuration
	{
		// Constants...
		public static readonly TimeSpan UNINITIALIZED_DURATION = new TimeSpan(-1, 0, 0, 0, 0);
		
		// Fields...
		[ClonableField] private bool _mediaChecked = false;
		[ClonableField] private TimeSpan _duration = UNINITIALIZED_DURATION;

		/// <summary>
		/// Initializes a new instance of the <see cref="UniviewResource"/> class.
		/// </summary>
		public UniviewResource()
		{		
			// This resource has no preroll. The Preroll property is read-only in the grid.
			_preroll = 0;
		}

		/// <summary>
		/// Gets the duration of the video resource. Before calling this property, <see
		/// cref="ResourceObject.Initialize"/> must be called. This property returns values according
		/// to the in- and out-point as defined for that resource.
		/// </summary>
		[TypeConverter(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.TimeSpanTypeConverter))]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", 
			 DisplayNameId = "model.univiewResource.duration.DisplayName", 
			 DescriptionId = "model.univiewResource.duration.Description")]
		[ReadOnly(true), XmlIgnore]
		public TimeSpan Duration
		{
			get
			{
				// Safety precaution: In case of non-initialized duration property, try to load the
				// media info...
				if (_duration < TimeSpan.Zero)
				{
					// Media info is read at most once, so if reading it fails the sentinel can
					// stay and be returned.
					CheckMediaInfo();
				}
				return _duration;
			}
			set
			{
				if (_duration != value)
				{
					_duration = value;
				}
			}
		}
		
		#region Temporal

		[XmlAttribute("loadOnDemand")]
		[ReadOnly(true)]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.file", 
			 DisplayNameId = "model.playableResource.loadOnDemand.DisplayName", 
			 DescriptionId = "model.playableResource.loadOnDemand.Description")]
		public override bool LoadOnDemand
		{
			get
			{
				return _loadOnDemand;
			}
			set
			{
				if (_loadOnDemand != value)
				{
					bool oldValue = _loadOnDemand;
					_loadOnDemand = value;
					FirePropertyChangedEvent(PROPERTY_LOAD_ON_DEMAND, oldValue);
				}
			}
		}

		[XmlAttribute("preroll")]
		[ReadOnly(true)]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.file", 
			 DisplayNameId = "model.playableResource.preroll.DisplayName", 
			 DescriptionId = "model.playableResource.preroll.Description")]
		public override double Preroll
		{
			get { return _preroll; }
			set
			{
				if (_preroll != value)
				{
					double oldValue = _preroll;
					_preroll = value;
					FirePropertyChangedEvent(PROPERTY_PREROLL, oldValue);
				}
			}
		}

		#endregion Temporal

		#region Functionalities

		/// <summary>
		/// Initializes this instance, so it is prepared e.g. to be played back.
		/// </summary>
		public override void Initialize()
		{
		}

		/// <summary>
		/// Reads media info if not done before.
		/// </summary>
		public override void CheckMediaInfo()
		{
			if (!_mediaChecked)
			{
				ResourceHelper.ReadMediaInfo(this);
				// The flag is set only after ReadMediaInfo returns, so an exception lets a later
				// call try again.
				_mediaChecked = true;
			}
		}

		#endregion Functionalities
	}
}
