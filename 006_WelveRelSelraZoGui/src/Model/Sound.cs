/*
 * A media object that plays a linked resource with a start offset and a volume. The resource is
 * held both as an object and as an id string, and XML carries only the id. Initialize resolves the
 * id through the show's resource list into Resource, whose setter renames the object after the
 * file and tells texture resources to refresh their mappings. Volume, offset and resource changes
 * raise property-changed events with the old value.
 */
using System;
using System.Xml.Serialization;
using System.Drawing.Design;
using System.ComponentModel;
using PropertyGridUtils;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[ClonableType]
	[System.ComponentModel.TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class Sound : AnimatableMediaObjectBase, IMediaObjectWithPlayableResource, IMediaObjectWithResource
	{
		public const string PROPERTY_RESOURCE = "Resource";
		[ClonableField(false)]
		private Resource _resource;
		[ClonableField]
		private string _resourceId;
		[XmlAttribute("resourceRef")]
		[System.ComponentModel.Browsable(false)]
		public string ResourceId
		{
			get
			{
				// While a resource is linked, its own Id wins over the stored string; setting
				// ResourceId does not relink Resource.
				if(_resource == null)
                {
					return _resourceId;
                }
				return _resource.Id;
			}
			set
			{
				_resourceId = value;
			}
		}

        [System.ComponentModel.Browsable(false)]
		[XmlIgnore]
		public Resource Resource
		{
			get
			{
				return _resource;
			}
			set
			{
				if(_resource != value)
				{
					Resource oldValue = _resource;
					_resource = value;
					LoadableResource loadableResource = _resource as LoadableResource;
					if(loadableResource != null)
					{
						// Names the sound after the last backslash-separated part of the URL, e.g.
						// C:\media\intro.wav gives intro.wav; a URL without backslashes is used
						// whole.
						string[] resourceNameArray = loadableResource.URL.Split(@"\".ToCharArray());
						Name = resourceNameArray[resourceNameArray.Length - 1];
					}

					// make it finally known to the texture resources that UV fitting etc can change their value
					if(oldValue is TextureResource)
					{
						(oldValue as TextureResource).UpdateValidTextureMappings();
					}
					if(_resource is TextureResource)
					{
						(_resource as TextureResource).UpdateValidTextureMappings();
					}

					// The event fires after the texture mappings are refreshed, so listeners see
					// them already updated.
					FirePropertyChangedEvent(PROPERTY_RESOURCE, oldValue);
				}
			}
		}

		public const string PROPERTY_PLAY_OFFSET = "PlayOffset";
		[ClonableField]
		private TimeSpan _playOffset;
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal",
		DisplayNameId = "model.sound.playOffset.DisplayName", DescriptionId = "model.sound.playOffset.Description")]
		[TypeConverter(typeof(TimeSpanTypeConverter))]
        [XmlIgnore]
		public TimeSpan PlayOffset
		{
			get
			{
				return _playOffset;
			}
			set
			{
				if(_playOffset != value)
				{
					TimeSpan oldValue = _playOffset;
					_playOffset = value;
					FirePropertyChangedEvent(PROPERTY_PLAY_OFFSET, oldValue);
				}
			}
		}


		
		public const string PROPERTY_VOLUME = "Volume";
		[ClonableField]
		double _volume = 1.0;
		[Animatable]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.acoustical",
			DisplayNameId = "model.sound.volume.DisplayName", DescriptionId = "model.sound.volume.Description")]
		[XmlAttribute("volume")]
		public double Volume
		{
			get
			{
				return _volume;
			}
			set
			{
                // Clamps to the range 0 to 1, e.g. 1.5 becomes 1 and -0.2 becomes 0; no event
                // fires when the clamped value equals the current one.
                double m_value = value < 0 ? 0 : value > 1 ? 1 : value;
				if(_volume != m_value)
				{
					double oldValue = _volume;
					_volume = m_value;
					FirePropertyChangedEvent(PROPERTY_VOLUME, oldValue);
				}
			}
		}
        
		[XmlAttribute("playOffset")]
		[Browsable(false)]
		[PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_PLAYOFFSET)]
		public string XmlPlayOffset
		{
			get
			{
				return SerializationHelper.TimeSpanToString(PlayOffset);
			}
			set
			{
				// Routes through PlayOffset, so loading also raises the change event when the
				// offset differs.
				PlayOffset = SerializationHelper.TimeSpanFromString(value);
			}
		}

		public override void Initialize()
		{
			// An already linked resource is kept; without a show, the id stays unresolved.
			if(Resource == null && ShowObj != null)
			{
				Resource = ShowObj.ResourceList.GetResource(ResourceId);
			}
			base.Initialize();
		}
	}
}
