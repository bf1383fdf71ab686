/*
 * Describes a video resource by whether its audio is used, which audio channel to use and its
 * duration, which is read lazily. The Audio and AudioChannelIndex setters fire a change event with
 * the previous value, but only when the new value differs. Duration starts at a negative marker.
 * The first read of it sets the duration to zero and calls CheckMediaInfo, so reading Duration can
 * start media inspection. Duration is not written to XML, so a loaded resource measures its
 * duration again the first time it is read.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Resource for a video located somewhere in the file system.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class FixedVideoResource : VideoResource, IResourceWithDuration
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region fields

		// serializable properties
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		
		[ClonableField]
		private bool _audio = true;
		/// <summary>
		/// No range check is made anywhere here, so any int, including a negative one, is stored as
		/// given.
		/// </summary>
		[ClonableField]
		private int _audioChannelIndex = 0;
		[ClonableField]
		private TimeSpan _duration = UNINITIALIZED_DURATION;

		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		
		#region attributes

		[XmlAttribute(AttributeName="audio")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.acoustical", DisplayNameId = "model.videoResource.audio.DisplayName", DescriptionId="model.videoResource.audio.Description")]
		public bool Audio
		{
			get { return _audio;}
			set
			{ 
				// Assigning the current value again is a no-op and fires no event.
				if (_audio!=value)
				{ 
					bool old = _audio;
					_audio = value;
					// The old value goes with the event, so listeners get both the before and the
					// after state.
					FirePropertyChangedEvent(PROPERTY_AUDIO,old);
				}
			}
		}
		
		[XmlAttribute(AttributeName="audioChannelIndex")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.acoustical", DisplayNameId = "model.videoResource.audioChannelIndex.DisplayName", DescriptionId="model.videoResource.audioChannelIndex.Description")]
		public int AudioChannelIndex
		{
			get { return _audioChannelIndex;}
			set
			{
				if (_audioChannelIndex!=value)
				{ 
					int old = _audioChannelIndex;
					_audioChannelIndex = value;
					FirePropertyChangedEvent(PROPERTY_AUDIO_CHANNEL_INDEX,old);
				}
			}
		}

		/// <summary>
		/// The duration is not serialized, so after loading it keeps the negative marker set by the
		/// field initializer until its first read.
		/// </summary>
		[XmlIgnore]
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", DisplayNameId = "model.videoResource.duration.DisplayName", DescriptionId="model.videoResource.duration.Description")]
		[ReadOnly(true)]
		public TimeSpan Duration 
		{
			get 
			{
				// Any negative value triggers the check: the MinValue marker, or a negative value
				// passed to the setter.
				if (_duration < TimeSpan.Zero)
				{
					// A check that cannot read the duration leaves it zero, which callers take as unknown.
					_duration = TimeSpan.Zero;
					// Zero is stored before this call, so if the check itself reads Duration it
					// gets zero back and does not recurse into another check.
					CheckMediaInfo();
				}
				return _duration; 
			}
			set 
			{ 
				// No change event is fired and no guard is applied here; storing a negative value
				// makes the next read run the media check again.
				_duration = value; 
			}
		}
		

		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region constructors, destructors
		
		public static readonly TimeSpan UNINITIALIZED_DURATION = TimeSpan.MinValue; 
		/// <summary>
		/// Set to TimeSpan.MinValue, which is negative, so the lazy check in Duration
		/// triggers for it.
		/// </summary>
		public const string PROPERTY_AUDIO = "Audio";
		public const string PROPERTY_AUDIO_CHANNEL_INDEX = "AudioChannelIndex";

		/// <summary>
		/// Field initializers supply all defaults: audio on, channel 0, duration not yet known.
		/// </summary>
		public FixedVideoResource()
		{			
		}

		#endregion
	}
}
