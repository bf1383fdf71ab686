/*
 * Model object for a sphere media item that adds a playback offset and two animatable acoustic
 * values, audio volume and distance, to its visual base class. Each setter stores the new value
 * and hands the previous one to FirePropertyChangedEvent under the matching PROPERTY_ constant.
 * The offset is kept out of XML directly and round-trips through the string property
 * XmlPlayOffset.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable, TypeConverter(typeof(PropertiesDeluxeTypeConverter)), ClonableType]
	public class Sphere : VisualMediaObjectWithResourceBase, IMediaObjectWithPlayableResource, IMediaObjectWithResource
	{
		// Constants...
		public const string PROPERTY_AUDIO_VOLUME	= "AudioVolume";
		public const string PROPERTY_DISTANCE 		= "Distance";
		public const string PROPERTY_PLAY_OFFSET	= "PlayOffset";


		// Fields...
		[ClonableField] private TimeSpan _playOffset;
		/// <summary>
		/// Volume starts at 1.0 and distance at 0.0 for a new sphere.
		/// </summary>
		[ClonableField] private double _audioVolume = 1.0;

		[ClonableField] private double _distance = 0.0;

		#region Playback

		/// <summary>
		/// Time offset in the resource (relative to the in-point).
		/// </summary>
		[XmlIgnore, GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", 
			 DisplayNameId = "model.sphere.playOffset.DisplayName",
			 DescriptionId = "model.sphere.playOffset.Description")]
		[TypeConverter(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.TimeSpanTypeConverter))]
		[PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_PLAYOFFSET)]
		public TimeSpan PlayOffset
		{
			get { return _playOffset; }
			set
			{
				// Unlike AudioVolume and Distance, this setter raises the change event on every
				// assignment, even when the value is the same.
				TimeSpan oldValue = _playOffset;
				_playOffset = value;
				FirePropertyChangedEvent(PROPERTY_PLAY_OFFSET, oldValue);
			}
		}

		#endregion Playback

		#region Acoustical

		[XmlAttribute("audioVolume")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.acoustical", 
			 DisplayNameId = "model.sphere.audioVolume.DisplayName", 
			 DescriptionId = "model.sphere.audioVolume.Description")]
		[Animatable]
		public double AudioVolume 
		{
			get
			{
				return _audioVolume;
			}
			set
			{
				// Assigning the current value again raises no event.
				if (_audioVolume != value)
				{
					double oldValue = _audioVolume;
					_audioVolume = value;
					FirePropertyChangedEvent(PROPERTY_AUDIO_VOLUME, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.acoustical", 
			 DisplayNameId = "model.sphere.distance.DisplayName", 
			 DescriptionId = "model.sphere.distance.Description")]
		[Animatable]
		[XmlAttribute("distance")]
		public double Distance
		{
			get
			{
				return _distance;
			}
			set
			{
				if (_distance != value)
				{
					double oldValue = _distance;
					_distance = value;
					FirePropertyChangedEvent(PROPERTY_DISTANCE, oldValue);
				}
			}
		}

		#endregion Acoustical

		/// <summary>
		/// Hidden from the property grid; it lets the TimeSpan offset be written as the playOffset
		/// XML attribute.
		/// </summary>
		[Browsable(false)]
		[XmlAttribute("playOffset")]
		public string XmlPlayOffset
		{
			get
			{
				return SerializationHelper.TimeSpanToString(PlayOffset);
			}

			set
			{
				// Parsing goes through PlayOffset, so loading from XML also raises the offset
				// change event.
				PlayOffset = SerializationHelper.TimeSpanFromString(value);
			}
		}
	}
}
