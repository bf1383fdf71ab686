using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using PropertyGridUtils;
using System.Xml.Serialization;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// An audio resource, represents an audio file. Part of the Object Model.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class AudioResource : PlayableResource, IResourceWithDuration
	{
		#region Properties

		[ClonableField]
		private String _audioRendererId = null;

		[ClonableField]
		private IList _predefinedAudioRendererIds = null;

		[ClonableField]
		private int _channelIdx = 0;

		public const string PROPERTY_AUDIO_RENDERER_ID = "AudioRendererId";
		/// <summary>
		/// Gets or sets the audio renderer identifier.
		/// </summary>
		/// <value>The audio renderer id.</value>
		[XmlAttribute("audioRendererId")]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.acoustical", DisplayNameId="model.audioResource.audioRendererId.DisplayName", DescriptionId="model.audioResource.audioRendererId.Description")]
		[Editor(typeof(AudioRendererIdPropertyEditor), typeof(UITypeEditor))]
		public string AudioRendererId
		{
			get { return _audioRendererId; }
			set 
			{ 
				if (_audioRendererId != value)
				{
					String oldValue = _audioRendererId;
					_audioRendererId = value;
					FirePropertyChangedEvent(PROPERTY_AUDIO_RENDERER_ID, oldValue);
				}
			}
		}

		public const string PROPERTY_CHANNEL_IDX = "ChannelIdx";
		/// <summary>
		/// Gets or sets the channel index.
		/// </summary>
		/// <value>The channel index.</value>
		[XmlAttribute("channelIndex")]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.acoustical", DisplayNameId="model.audioResource.channelIdx.DisplayName", DescriptionId="model.audioResource.channelIdx.Description")]
		public int ChannelIdx
		{
			get { return _channelIdx; }
			set 
			{	
				if (_channelIdx != value)
				{
					int oldValue = _channelIdx;
					_channelIdx = value;
					FirePropertyChangedEvent(PROPERTY_CHANNEL_IDX, oldValue);
				}
			}
		}

		/// <summary>
		/// Gets the duration. The initial duration is -1, this will be set as soon as media info is retrieved from the resource url.
		/// </summary>
		/// <value>The duration.</value>
		[XmlIgnore]
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", DisplayNameId="model.audioResource.duration.DisplayName", DescriptionId="model.audioResource.duration.Description")]
		[ReadOnly(true)]
		public TimeSpan Duration
		{
			get
			{

				// A negative value marks a duration not read yet; reading it then fetches media
				// info first.
				if (_duration < TimeSpan.Zero)
				{
					//for Resource that should be updated by us automatically we
					//do it here when the user requests the duration of the resource
					//if the update has not been done automatically before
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

		/// <summary>
		/// Negative on purpose so it cannot be a real media length.
		/// </summary>
		public static readonly TimeSpan UNINITIALIZED_DURATION = TimeSpan.FromMilliseconds (-1);
		[ClonableField]
		private TimeSpan _duration = UNINITIALIZED_DURATION;

		[ClonableField]
		private bool _mediaChecked = false;

		[XmlIgnore]
		[Browsable(false)]
		public IList PredefinedAudioRendererIds
		{
			get { return _predefinedAudioRendererIds; }
			set { _predefinedAudioRendererIds = value; }
		}
		#endregion

		#region Constructor

		/// <summary>
		/// Creates a new audio resource and sets load-on-demand to <c>true</c>.
		/// </summary>
		public AudioResource()
		{
			// Goes through the property setter, so a change event is raised during construction.
			LoadOnDemand = true;
		}

		#endregion

		#region Implementation of ShowObjectBase (initialize and cleanup will be overwritten in subclasses)

		/// <summary>
		/// Initializes this instance.
		/// </summary>
		public override void Initialize()
		{
		}


		#endregion

		public override void CheckMediaInfo()
		{
			// Media info is read at most once per instance, even when reading leaves the duration
			// negative.
			if (!this._mediaChecked)
			{
				ResourceHelper.ReadMediaInfo (this);
				_mediaChecked = true;
			}
		}
	}
}
