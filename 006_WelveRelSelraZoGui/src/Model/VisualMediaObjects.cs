/*
 * Builds the model classes for media objects rendered as visuals, in layers. A base class holds
 * color, opacity and Z order. The next class links the object to a show resource by id, the next
 * adds a coordinate system, and Billboard adds size, play offset, audio volume, vertical alignment
 * and mask. Every typed setter compares with the stored value and calls FirePropertyChangedEvent
 * with the old value only on a real change. Typed values excluded from XML travel as string
 * attributes whose setters route through the typed properties. Resources are saved as ids, and
 * Initialize resolves them into Resource objects.
 */
using System;
using System.Drawing;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Drawing.Design;

using WelveRel.SelraZo.Gui.View.TimelineEditor;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
    /// <summary>
    /// Describes the base class for all media objects whose renderings are represented by visuals in the output device.
    /// </summary>
    /// <remarks>
    /// This base class defines properties for position, orientation, scaling, Z order and color of a media object.
    /// </remarks>
    public abstract class VisualMediaObjectBase : PositionalMediaObjectBase, IVisualMediaObject
    {
        /// <summary>
        /// Property names handed to FirePropertyChangedEvent; listeners match on these strings.
        /// </summary>
        public const string PROPERTY_COLOR					= "Color";
	    public const string PROPERTY_OPACITY				= "Opacity";
	    public const string PROPERTY_Z_INDEX				= "ZIndex";

        /// <summary>
        /// Stores the Z order for the output of this object
        /// </summary>
        [ClonableField]
        private double _zIndex = 0;

        /// <summary>
        /// Stores the color
        /// </summary>
        [ClonableField]
        private System.Drawing.Color _color = System.Drawing.Color.White;

        /// <summary>
        /// Stores the opacity
        /// </summary>
        [ClonableField]
        private double _opacity = 1.0;
        
        /// <summary>
        /// Constructor of VisualMediaObjectBase
        /// </summary>
        public VisualMediaObjectBase()
        {
        }

        /// <summary>
        /// Create an PositionMediaObject with the given initial position
        /// </summary>
        /// <param name="initialPosition">position to use for initialization</param>
        public VisualMediaObjectBase(Position initialPosition) : base(initialPosition)
        {
        }

        [XmlIgnore]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", 
            DisplayNameId = "model.visualMediaObjectBase.color.DisplayName",
            DescriptionId = "model.visualMediaObjectBase.color.Description")]
        [AnimatableAttribute()]
        public virtual System.Drawing.Color Color
        {
            get
            {
                return _color;
            }

            set
            {
                // Equals on System.Drawing.Color also tells named colors apart from unnamed ones.
                // Replacing White with a color built from the same ARGB numbers therefore still
                // counts as a change and fires the event.
                if ( ! _color.Equals(value) )
                {
                    System.Drawing.Color oldValue = _color;
                    _color = value;
                    FirePropertyChangedEvent( PROPERTY_COLOR, oldValue );
                }
            }
        }

        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", 
            DisplayNameId = "model.visualMediaObjectBase.opacity.DisplayName",
            DescriptionId = "model.visualMediaObjectBase.opacity.Description")]
        [XmlAttribute("opacity")]
        [AnimatableAttribute()]
        public virtual double Opacity
        {
            get
            {
                return _opacity;
            }

            set
            {
                // Opacity starts at 1.0 and is stored as given, with no range check in this
                // setter. Only an unequal value raises the notification.
                if ( _opacity != value )
                {
                    double oldValue = _opacity;
                    _opacity = value;
                    FirePropertyChangedEvent( PROPERTY_OPACITY, oldValue );
                }
            }
        }

        /// <summary>
        /// Get or set the Z order, lower values are behind higher ones.
        /// </summary>
        [XmlAttribute("zindex")]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", 
            DisplayNameId = "model.visualMediaObjectBase.zIndex.DisplayName",
            DescriptionId = "model.visualMediaObjectBase.zIndex.Description")]
        
        public double ZIndex
        {
            get
            {
                return _zIndex;
            }

            set
            {
                // Z order starts at 0. Because it is a double, an object can be placed between two
                // others without renumbering, for example 1.5 between 1 and 2.
                if ( _zIndex != value )
                {
                    double oldValue = _zIndex;
                    _zIndex = value;
                    FirePropertyChangedEvent( PROPERTY_Z_INDEX, oldValue );
                }
            }
        }

        [XmlAttribute("color")]
        [Browsable(false)]
        public virtual string XmlColor
        {
            get
            {
                // Color is marked XmlIgnore, so this string attribute carries it. The setter
                // assigns through Color, so loading raises the same change notification as an
                // edit.
                return SerializationHelper.ColorToString(Color);
            }

            set
            {
                Color = SerializationHelper.ColorFromString(value);
            }
        }
    }

    /// <summary>
    ///  Base class for all media objects whose renderings are represented by visuals in the output device, and are based on a resource.
    /// </summary>
    public abstract class VisualMediaObjectWithResourceBase : VisualMediaObjectBase, IMediaObjectWithResource
    {
        /// <summary>
        /// Name passed to FirePropertyChangedEvent when the Resource property changes.
        /// </summary>
        public const string PROPERTY_RESOURCE = "Resource";
        /// <summary>
        /// Constructor of VisualMediaObjectWithResourceBase
        /// </summary>
        public VisualMediaObjectWithResourceBase() : base() {}

        /// <summary>
        /// Create an PositionMediaObject with the given initial position
        /// </summary>
        /// <param name="initialPosition">position to use for initialization</param>
        public VisualMediaObjectWithResourceBase(Position initialPosition) : base(initialPosition) {}

        /// <summary>
        /// Stores the reference to the resource, this is a dummy attribute for auto-cloning
        /// </summary>
        [ClonableField(false)]
        private Resource _resource = null;

        /// <summary>
        /// Stores the actual ID of the Resource object associated with this MediaObject,
        /// this attribute is necessary for resolving of the actual resource 
        /// </summary>
        [ClonableField]
        private string _resourceId = null;

        /// <summary>
        /// Gets/sets the ID of the Resource object associated with this MediaObject
        /// </summary>
        [XmlAttribute("resourceRef")]
        [Browsable(false)]
        public virtual string ResourceId
        {
            get 
            {
                // While no real resource is attached (null or a NullResource placeholder), the id
                // stored from XML or the setter is reported. Once a real resource is attached, its
                // own Id wins, so setting ResourceId afterwards does not change what this getter
                // returns.
                if(_resource == null || _resource is NullResource)
                    return _resourceId;
                else
                    return _resource.Id;
            }

            set
            {
                // Only the id is recorded, with no notification. It becomes a Resource object
                // later, when Initialize looks it up.
                _resourceId = value;
            }
        }

        /// <summary>
        /// Gets the Resource object associated with this MediaObject
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public virtual Resource Resource
        {
            get
            {
                return _resource;
            }
            set
            {
                // Assigning the same resource again does nothing: no renaming, no mapping update
                // and no event.
                if(_resource != value)
                {
                    Resource oldValue = _resource;
                    _resource = value;

                    try
                    {
                        // An unnamed object takes the last backslash-separated segment of its
                        // resource URL. For example, a URL of C:\media\clip.avi gives the name
                        // clip.avi, and a URL with no backslash is used whole.
                        if(Name == null)
                        {
                            // This line throws if the new resource is null, is not a
                            // LoadableResource, or has a null URL. The empty catch swallows the
                            // exception, Name stays null, and the rest of the setter still runs.
                            string[] name = (((LoadableResource) _resource).URL).Split(new char[]{'\\'});
                            this.Name = name[name.Length-1];
                        }
                    }
                    catch(Exception)
                    {
                    }

                    // Texture mappings are recomputed on both the detached and the attached
                    // resource, the old one first. Both updates happen before listeners are
                    // notified.
                    if(oldValue is TextureResource)
                        ((TextureResource) oldValue).UpdateValidTextureMappings();

                    if(_resource is TextureResource)
                        ((TextureResource) _resource).UpdateValidTextureMappings();

                    // The event fires last, after renaming and mapping updates, and carries the
                    // previous resource.
                    FirePropertyChangedEvent(PROPERTY_RESOURCE, oldValue);
                }
            }
        }


        /// <summary>
        /// Initialize the object, resolving the resource reference
        /// </summary>
        public override void Initialize()
        {
            // Resolution runs only while no real resource is attached. The stored id is looked up
            // in the show's resource list, and an object not yet attached to a show skips the
            // lookup.
            if(Resource == null || Resource is NullResource)
            {
                if(ShowObj != null)
                    Resource = ShowObj.ResourceList.GetResource(this.ResourceId);
            }
            
            // Whether the lookup was skipped or returned nothing, a missing resource is replaced
            // by a NullResource, so base.Initialize and later code see a non-null Resource.
            // Assigning through the Resource setter also applies the naming, mapping and
            // notification steps.
            if(Resource == null)
                Resource = new NullResource();
            
            base.Initialize();
        }
    }


    /// <summary>
    /// Provides base properties for mediaobjects which are based on textures and should be placed in a coordination system.
    /// </summary>
    public class VisualMediaObjectWithResourceAndSystemBase : VisualMediaObjectWithResourceBase, IMediaObjectWithSystem
    {
        /// <summary>
        /// Name used when CoordinateSystem changes; a new object starts with
        /// CoordinateSystemType.None.
        /// </summary>
        public const string PROPERTY_COORDINATE_SYSTEM		= "CoordinateSystem";

        /// <summary>
        ///  Coordinate system to use
        /// </summary>
        [ClonableField]
        private CoordinateSystemType _coordinateSystem = CoordinateSystemType.None;

        /// <summary>
        /// Constructor of VisualMediaObjectWithResourceAndSystemBase
        /// </summary>
        public VisualMediaObjectWithResourceAndSystemBase()
        {
        }
        /// <summary>
        /// Create an PositionMediaObject with the given initial position
        /// </summary>
        /// <param name="initialPosition">position to use for initialization</param>
        public VisualMediaObjectWithResourceAndSystemBase(Position initialPosition) : base(initialPosition)
        {
        }

        /// <summary>
        /// Get or set the used coordinate system
        /// </summary>
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", 
            DisplayNameId = "model.mediaObjectWithSystem.coordinateSystem.DisplayName",
            DescriptionId = "model.mediaObjectWithSystem.coordinateSystem.Description")]
        [XmlAttribute("system")]
        public CoordinateSystemType CoordinateSystem
        {
            get
            {
                return _coordinateSystem;
            }

            set
            {
                if ( _coordinateSystem != value )
                {
                    CoordinateSystemType oldValue = _coordinateSystem;
                    _coordinateSystem = value;
                    FirePropertyChangedEvent( PROPERTY_COORDINATE_SYSTEM, oldValue );
                }
            }
        }
    }

    /// <summary>
    /// Describes a billboard media object, e.g. a texture or a video.
    /// </summary>
    [Serializable]
    [ClonableType]
    [TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class Billboard : VisualMediaObjectWithResourceAndSystemBase, IMediaObjectWithPlayableResource, IMediaObjectWithResource
    {
        /// <summary>
        /// Property names passed to FirePropertyChangedEvent by the Billboard setters.
        /// </summary>
        public const string PROPERTY_AUDIO_VOLUME			= "AudioVolume";
	    public const string PROPERTY_HEIGHT					= "Height";
	    public const string PROPERTY_MASK					= "Mask";
	    public const string PROPERTY_OFFSET_AZIMUTH			= "OffsetAzimuth";
	    public const string PROPERTY_OFFSET_HEIGHT			= "OffsetHeight";
	    public const string PROPERTY_PLANAR					= "Planar";
	    public const string PROPERTY_PLAY_OFFSET			= "PlayOffset";
	    public const string PROPERTY_WIDTH					= "Width";
        public const string PROPERTY_VERTICAL_ALIGNMENT     = "VerticalAlignment";


        /// <summary>
        /// DEFAULT_EXTENT is the starting width and height of a billboard. It is also the side that
        /// ExtractDimensionsFromResource keeps fixed, while the derived side is rounded to
        /// ROUNDED_DECIMAL_PLACES digits.
        /// </summary>
        public const double DEFAULT_EXTENT                  = 40;
        public const int    ROUNDED_DECIMAL_PLACES          =  2;

        /// <summary>
        /// null, if no mask is used
        /// </summary>
        [ClonableField]
        private ImageResource _mask = null;
        /// <summary>
        /// Mask id as read from XML. MaskId reports it only while no ImageResource is assigned.
        /// </summary>
        [ClonableField]
        private string _maskId = null;
        /// <summary>
        /// Start offset into the played resource, zero ticks by default, serialized through
        /// XmlPlayOffset.
        /// </summary>
        [ClonableField]
        private TimeSpan _playOffset = new TimeSpan(0);
        /// <summary>
        /// Volume starts at 1.0. The setter stores any double without limits, and the property is
        /// marked Animatable like width and height.
        /// </summary>
        [ClonableField]
        private double _audioVolume = 1.0;
        [ClonableField]
        private double _height = DEFAULT_EXTENT;
        [ClonableField]
        private double _width = DEFAULT_EXTENT;

        /// <summary>
        /// Vertical alignment starts at Center and is saved as the verticalAlign attribute.
        /// </summary>
        [ClonableField]
        private VerticalAlignment _verticalAlignment = VerticalAlignment.Center;

        /// <summary>
        /// constructor of a default billboard
        /// </summary>
        public Billboard() : base(new Position(0, 45.0, 1, 0))
        {
        }

        [XmlIgnore]
        [Browsable(false)]
        public override Resource Resource
        {
            get
            {
                return base.Resource;
            }
            set
            {
                // Delegates to the base setter, so the name derivation, texture-mapping refresh
                // and change event still run for billboards.
                base.Resource = value;
            }
        }

        [PropertyOrderAttribute(4)]
        [TypeConverter(typeof(TimeSpanTypeConverter))]
        [XmlIgnore]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", 
            DisplayNameId = "model.billboard.playOffset.DisplayName",
            DescriptionId = "model.billboard.playOffset.Description")]
        public TimeSpan PlayOffset
        {
            get
            {
                return _playOffset;
            }

            set
            {
                // TimeSpan equality compares ticks, so any nonzero difference is a change and
                // fires the event.
                if (_playOffset != value)
                {
                    System.TimeSpan oldValue = _playOffset;
                    _playOffset = value;
                    FirePropertyChangedEvent(PROPERTY_PLAY_OFFSET, oldValue);
                }
            }
        }

        [PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_WIDTH)]
        [Animatable]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", 
            DisplayNameId = "model.billboard.width.DisplayName",
            DescriptionId = "model.billboard.width.Description")]
        [XmlAttribute("width")]
        public double Width
        {
            get
            {
                return _width;
            }

            set
            {
                // Width is stored as given. ExtractDimensionsFromResource assigns through this
                // setter, so an aspect fit raises one event for each side it changes.
                if ( _width != value )
                {
                    double oldValue = _width;
                    _width = value;
                    FirePropertyChangedEvent( PROPERTY_WIDTH, oldValue );
                }
            }
        }

        [XmlAttribute("height")]
        [Animatable]
        [PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_HEIGHT)]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", 
            DisplayNameId = "model.billboard.height.DisplayName",
            DescriptionId = "model.billboard.height.Description")]
        public double Height
        {
            get
            {
                return _height;
            }

            set
            {
                // An equal height, such as DEFAULT_EXTENT assigned again during an aspect fit,
                // stores nothing and raises no event.
                if ( _height != value )
                {
                    double oldValue = _height;
                    _height = value;
                    FirePropertyChangedEvent( PROPERTY_HEIGHT, oldValue );
                }
            }
        }

        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.acoustical", 
            DisplayNameId = "model.billboard.audioVolume.DisplayName",
            DescriptionId = "model.billboard.audioVolume.Description")]
        [XmlAttribute("audioVolume")]
        [Animatable]
        public double AudioVolume
        {
            get
            {
                return _audioVolume;
            }

            set
            {
                if ( _audioVolume != value )
                {
                    double oldValue = _audioVolume;
                    _audioVolume = value;
                    FirePropertyChangedEvent(PROPERTY_AUDIO_VOLUME, oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the image used for masking all colors
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public ImageResource Mask
        {
            get
            {
                return _mask;
            }

            set
            {
                // Mask changes are detected by reference. The mask itself is excluded from XML and
                // saved only through MaskId.
                if(_mask != value)
                {
                    ImageResource oldValue = _mask;
                    _mask = value;
                    FirePropertyChangedEvent(PROPERTY_MASK, oldValue);
                }
            }
        }

        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", 
            DisplayNameId = "model.billboard.verticalAlignment.DisplayName",
            DescriptionId = "model.billboard.verticalAlignment.Description")]
        [XmlAttribute("verticalAlign")]
        public VerticalAlignment VerticalAlignment
        {
            get
            {
                return this._verticalAlignment;
            }

            set
            {
                // Only a different enum value is stored and reported, together with the previous
                // alignment.
                if (this._verticalAlignment != value)
                {
                    VerticalAlignment oldValue = this._verticalAlignment;
                    this._verticalAlignment = value;
                    this.FirePropertyChangedEvent(PROPERTY_VERTICAL_ALIGNMENT, oldValue);
                }
            }
        }

        [Browsable(false)]
        [XmlAttribute("maskRef")]
        public string MaskId
        {
            get
            {
                // Unlike ResourceId, this has no NullResource case: any assigned mask reports its
                // own Id; otherwise the id read from XML is returned.
                if(_mask == null)
                    return _maskId;
                else
                    return _mask.Id;
            }

            set
            {
                // Setting the id leaves any assigned mask untouched and raises no event.
                _maskId = value;
            }
        }

        [PropertyOrderAttribute(4)]
        [Browsable(false)]
        [XmlAttribute("playOffset")]
        public string XmlPlayOffset
        {
            get
            {
                // PlayOffset is excluded from XML, so this string attribute carries it. Its setter
                // assigns through PlayOffset, so the change event also fires on load.
                return SerializationHelper.TimeSpanToString(PlayOffset);
            }

            set
            {
                PlayOffset = SerializationHelper.TimeSpanFromString(value);
            }
        }


        /// <summary>
        /// Adapts the dimensions of the billboard according to the resource
        /// </summary>
        public void ExtractDimensionsFromResource()
        {
            // Only texture resources supply pixel dimensions here. For any other resource, or
            // none, the billboard keeps its current size.
            if (this.Resource is TextureResource)
            {
                TextureResource res = (this.Resource as TextureResource);

                // Both sides must be positive. A zero height would make the ratio below divide by
                // zero.
                if ((res.Width > 0) && (res.Height > 0))
                {
                    // Width over height in floating point; for example, 1920 by 1080 gives 1.777….
                    double ratio = (double)res.Width / (double)res.Height;

                    // The shorter side is pinned to DEFAULT_EXTENT and the longer side is scaled.
                    // For example, 1920 by 1080 gives width Math.Round(40 × 1.777…, 2) = 71.11 and
                    // height 40.
                    if (res.Width > res.Height)
                    {
                        // Math.Round with only a digit count rounds midpoints to even. Width is
                        // set before Height, so a listener on Width briefly sees the new width
                        // alongside the old height.
                        this.Width = Math.Round(DEFAULT_EXTENT * ratio, ROUNDED_DECIMAL_PLACES);
                        this.Height = DEFAULT_EXTENT;
                    }
                    else
                    {
                        // Portrait and square textures land here. For example, 1080 by 1920 (ratio
                        // 0.5625) gives width 40 and height Math.Round(40 / 0.5625, 2) = 71.11,
                        // while a square texture gives 40 by 40.
                        this.Width = DEFAULT_EXTENT;
                        this.Height = Math.Round(DEFAULT_EXTENT / ratio, ROUNDED_DECIMAL_PLACES);
                    }
                }
            }
        }
    }
}
