/*
 * Describes a dome media object that plays a resource, with an animatable audio volume starting at
 * 1.0 and a play offset starting at zero. Position is overridden to be empty: it always reads
 * null, ignores assignments and stays out of both the property grid and XML. The offset is kept in
 * XML as the playOffset string attribute through XmlPlayOffset, which converts to and from
 * TimeSpan via SerializationHelper, while PlayOffset itself is XmlIgnore.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using WelveRel.SelraZo.Gui.View.TimelineEditor;

using PropertyGridUtils;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[ClonableType()]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class Dome : VisualMediaObjectWithResourceBase, IMediaObjectWithPlayableResource, IMediaObjectWithResource
    {
        [XmlIgnore]
        [Browsable(false)]
        public override Position Position
        {
            get
            {
                return null;
            }
            set
            {
                //do nothing
            }
        }

		#region Properties & Fields

		public const string PROPERTY_AUDIO_VOLUME = "AudioVolume";
		public const string PROPERTY_PLAY_OFFSET = "PlayOffset";

		/// <summary>
		/// Both fields are ClonableField, so CloneVisitor copies volume and offset into clones.
		/// </summary>
		[ClonableField]
		private double _audioVolume = 1.0;

 		[ClonableField]
		private TimeSpan _playOffset = new TimeSpan(0);

		/// <summary>
		/// Gets or sets the play offset.
		/// </summary>
		/// <value>
		/// The play offset.
		/// </value>
		[XmlIgnore]
		[PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_PLAYOFFSET)]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", DisplayNameId = "model.dome.playOffset.DisplayName", DescriptionId = "model.dome.playOffset.Description")]
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		public TimeSpan PlayOffset
		{
			get { return _playOffset; }
			// Unlike the other setters this one has no equality check, so assigning the current
			// offset still raises the change event.
			set
			{
				TimeSpan oldValue = _playOffset;
				_playOffset = value;
				FirePropertyChangedEvent(PROPERTY_PLAY_OFFSET, oldValue);
			}
		}

		/// <summary>
		/// Gets or sets the audio volume.
		/// </summary>
		/// <value>
		/// The audio volume.
		/// </value>
		[XmlAttribute("audioVolume")]
		[Animatable]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.acoustical", DisplayNameId = "model.dome.audioVolume.DisplayName", DescriptionId = "model.dome.audioVolume.Description")]
        public double AudioVolume
		{
			get { return _audioVolume; }
			set
			{
				if (_audioVolume != value)
				{
					double oldValue = _audioVolume;
					_audioVolume = value;
					FirePropertyChangedEvent(PROPERTY_AUDIO_VOLUME, oldValue);
				}
			}
		}
		#endregion Properties & Fields
        // helper, needed to serialize object of type TimeSpan
        [XmlAttribute("playOffset")]
        [Browsable(false)]
        public string XmlPlayOffset
        {
            get
            {
                return SerializationHelper.TimeSpanToString(PlayOffset);
            }
            set
            {
                // Going through PlayOffset means loading the attribute from XML also raises a
                // change event.
                PlayOffset = SerializationHelper.TimeSpanFromString(value);
            }
        }
	}
}
