/*
 * Holds the settings of a panorama media object: play offset, type, width, height, azimuth and
 * height offsets, radius, audio volume and vertical alignment. Each is a cloneable field behind a
 * property that passes the name and old value to FirePropertyChangedEvent only when the value
 * differs. Height is normally derived: setting Width or OffsetHeight calls CalculateHeight, which
 * scales the width by the texture's aspect ratio and by the cosine of the height offset in
 * degrees. The result then goes through the Height setter, so the 180 cap and notification still
 * apply. PlayOffset reaches XML as a string through XmlPlayOffset.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using WelveRel.SelraZo.Gui.View.TimelineEditor;

using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[ClonableType]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class Panorama : VisualMediaObjectWithResourceBase, IMediaObjectWithPlayableResource
	{
		#region Constants

		public const string PROPERTY_AUDIO_VOLUME = "AudioVolume";
		public const string PROPERTY_HEIGHT = "Height";
		public const string PROPERTY_OFFSET_AZIMUTH = "OffsetAzimuth";
		public const string PROPERTY_OFFSET_HEIGHT = "OffsetHeight";
		public const string PROPERTY_PLAY_OFFSET = "PlayOffset";
		public const string PROPERTY_RADIUS = "Radius";
		public const string PROPERTY_TYPE = "Type";

		public const string PROPERTY_WIDTH = "Width";
		public const string PROPERTY_VERTICAL_ALIGNMENT = "VerticalAlignment";

		public const int ROUNDED_DECIMAL_PLACES = 2;

		#endregion Constants

		#region Constructors

		public Panorama() : base()
		{
		}

		#endregion // Constructors

		#region XMLData definition
		[ClonableField]
		private double _audioVolume = 1.0;
		/// <summary>
		/// The initial height of 40 is not derived from the initial width of 360; it stays until
		/// CalculateHeight or the Height setter replaces it.
		/// </summary>
		[ClonableField]
		private double _height = 40;
		[ClonableField]
		private double _offsetAzimuth = 0;
		[ClonableField]
		private double _offsetHeight = 0;
		[ClonableField]
		private double _radius = 1.0;
		[ClonableField]
		private PanoramaType _type = PanoramaType.Spherical;
		[ClonableField]
		private double _width = 360;
		[ClonableField]
		private VerticalAlignment _verticalAlignment = Model.VerticalAlignment.Bottom;

		[ClonableField]
		private TimeSpan _playOffset = TimeSpan.Zero;

		/// <summary>
		/// This property is kept out of XML; the playOffset attribute is written and read through
		/// XmlPlayOffset, which converts to and from a string.
		/// </summary>
		[XmlIgnore]
		[GlobalizedProperty(BaseName = "resources.Messages",
		CategoryId = "model.propertyCategory.temporal",
		DisplayNameId = "model.panorama.playOffset.DisplayName",
		DescriptionId = "model.panorama.playOffset.Description")]
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		[PropertyOrderAttribute(ModelUtils.PROPERTYGRID_ORDERINDEX_PLAYOFFSET)]
		public TimeSpan PlayOffset
		{
			get
			{
				return _playOffset;
			}
			set
			{
				// Assigning the value already stored returns without any event, so repeated
				// identical edits stay silent.
				if (_playOffset != value)
				{
					TimeSpan oldValue = _playOffset;
					_playOffset = value;
					FirePropertyChangedEvent(PROPERTY_PLAY_OFFSET, oldValue);
				}
			}
		}

		[XmlAttribute("type")]
		[GlobalizedProperty(BaseName = "resources.Messages",
		CategoryId = "model.propertyCategory.general",
		DisplayNameId = "model.panorama.type.DisplayName",
		DescriptionId = "model.panorama.type.Description")]
		public PanoramaType Type
		{
			get
			{
				return _type;
			}
			set
			{
				if (_type != value)
				{
					PanoramaType oldValue = _type;
					_type = value;
					FirePropertyChangedEvent(PROPERTY_TYPE, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName="resources.Messages",
		CategoryId="model.propertyCategory.locationAndSize",
		DisplayNameId="model.panorama.width.DisplayName",
		DescriptionId="model.panorama.width.Description")]
		[PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_WIDTH)]
		[XmlAttribute("width")]
		public double Width
		{
			get
			{
				return _width;
			}
			set
			{
				if (_width != value)
				{
					double oldValue = _width;
					_width = value;
					// The new width is stored before CalculateHeight because the calculation reads
					// _width. Any height notification from that call therefore comes before the
					// width notification.
					CalculateHeight();
					FirePropertyChangedEvent(PROPERTY_WIDTH, oldValue);
				}
			}
		}

		[PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_HEIGHT)]
		[GlobalizedProperty(BaseName = "resources.Messages",
		CategoryId = "model.propertyCategory.locationAndSize",
		DisplayNameId = "model.panorama.height.DisplayName",
		DescriptionId = "model.panorama.height.Description")]
		[XmlAttribute("height")]
		public double Height
		{
			get
			{
				return _height;
			}
			set
			{
				if (_height != value)
				{
					double oldValue = _height;
                    // Values above 180 are stored as 180, e.g. 200 becomes 180. There is no lower
                    // bound, so negative values are kept.
                    if (value > 180.0)
                    {
                        value = 180.0;
                    }
					_height = value;
					FirePropertyChangedEvent(PROPERTY_HEIGHT, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages",
		CategoryId = "model.propertyCategory.locationAndSize",
		DisplayNameId = "model.panorama.offsetAzimuth.DisplayName",
		DescriptionId = "model.panorama.offsetAzimuth.Description")]
		[XmlAttribute("offsetAzimuth")]
		public double OffsetAzimuth
		{
			get
			{
				return _offsetAzimuth;
			}
			set
			{
				if (_offsetAzimuth != value)
				{
					double oldValue = _offsetAzimuth;
					_offsetAzimuth = value;
					FirePropertyChangedEvent(PROPERTY_OFFSET_AZIMUTH, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages",
		CategoryId = "model.propertyCategory.locationAndSize",
		DisplayNameId = "model.panorama.offsetHeight.DisplayName",
		DescriptionId = "model.panorama.offsetHeight.Description")]
		[XmlAttribute("offsetHeight")]
		public double OffsetHeight
		{
			get
			{
				return _offsetHeight;
			}
			set
			{
				if (_offsetHeight != value)
				{
					double oldValue = _offsetHeight;
					_offsetHeight = value;
					// The offset enters the height through its cosine; e.g. an offset of 60 halves
					// the derived height.
					CalculateHeight();
					FirePropertyChangedEvent(PROPERTY_OFFSET_HEIGHT, oldValue);
				}
			}
		}

		[XmlAttribute("radius")]
		[GlobalizedProperty(BaseName = "resources.Messages",
		CategoryId = "model.propertyCategory.locationAndSize",
		DisplayNameId = "model.panorama.radius.DisplayName",
		DescriptionId = "model.panorama.radius.Description")]
		public double Radius
		{
			get
			{
				return _radius;
			}
			set
			{
				if (_radius != value)
				{
					double oldValue = _radius;
					_radius = value;

					FirePropertyChangedEvent(PROPERTY_RADIUS, oldValue);
				}
			}
		}


		[XmlAttribute("audioVolume")]
		[Animatable]
		[GlobalizedProperty(BaseName = "resources.Messages",
		CategoryId = "model.propertyCategory.acoustical",
		DisplayNameId = "model.panorama.audioVolume.DisplayName",
		DescriptionId = "model.panorama.audioVolume.Description")]
		public double AudioVolume
		{
			get
			{
				return _audioVolume;
			}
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


		[XmlAttribute("verticalAlign")]
		[GlobalizedProperty(BaseName = "resources.Messages",
		CategoryId = "model.propertyCategory.locationAndSize",
		DisplayNameId = "model.panorama.verticalAlignment.DisplayName",
		DescriptionId = "model.panorama.verticalAlignment.Description")]
		public VerticalAlignment VerticalAlignment
		{
			get
			{
				return _verticalAlignment;
			}
			set
			{
				if (_verticalAlignment != value)
				{
					VerticalAlignment oldValue = _verticalAlignment;
					_verticalAlignment = value;
					FirePropertyChangedEvent(PROPERTY_VERTICAL_ALIGNMENT, oldValue);
				}
			}
		}

		#endregion // XMLData definition

		#region helper members for serialization

		[XmlAttribute("playOffset")]
		[Browsable(false)]
		public string XmlPlayOffset
		{
			get
			{
				// Both directions go through PlayOffset, so loading a differing value from XML
				// raises the same change event as an edit.
				return SerializationHelper.TimeSpanToString(this.PlayOffset);
			}
			set
			{
				this.PlayOffset = SerializationHelper.TimeSpanFromString(value);
			}
		}

		#endregion helper members for serialization

		#region XML

		/// <summary>
		/// Returns false only for a texture with positive width and height that is not wider than
		/// tall, e.g. 1000x1000 or 800x1200. A wider texture recomputes the height and returns
		/// true. No resource, another resource type, or a texture with a zero dimension returns
		/// true and changes nothing.
		/// </summary>
		public bool ExtractDimensionsFromResource()
		{
			if (this.Resource is TextureResource)
			{
				TextureResource textureResource = this.Resource as TextureResource;
				if ((textureResource.Width > 0) && (textureResource.Height > 0))
				{
					if (textureResource.Width > textureResource.Height)
					{
						CalculateHeight();
					}
					else
					{
						return false;
					}
				}
			}
			return true;
		}

		#endregion XML

		#region methods

		public void CalculateHeight()
		{
			// Live video resources leave the height as it is.
			if (this.Resource is LiveVideoResource)
			{
				return;
			}
			if ((this.Resource != null) && (this.Resource is TextureResource))
			{
				TextureResource textureResource = this.Resource as TextureResource;
				// Example: width 360 on a 4000x1000 texture gives 360*1000/4000 = 90; with offset
				// height 60, cos is 0.5, so Height becomes 45. A 1000x4000 texture at offset 0
				// gives 1440, which the setter caps to 180.
				double heightAngle = _width * textureResource.Height / textureResource.Width;
				this.Height = Math.Round(heightAngle * Math.Cos(_offsetHeight * Math.PI / 180.0), ROUNDED_DECIMAL_PLACES);
			}
		}

		#endregion methods
	}
}
