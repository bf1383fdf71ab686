/*
 * Abstract base for resources drawn as textures. It stores a texture mapping, a pixel width and
 * height, a gamma value, a preview URL and a cached list of the mappings allowed for the resource.
 * The Mapping setter asks ShowConstraints first and throws a ShowConstraintException if the change
 * is refused. ValidMappings is filled on first read from LayerMediaObjectHelper and refreshed by
 * UpdateValidTextureMappings, which fires an event only when the set of mappings has changed.
 * CheckMediaInfo reads media information through ResourceHelper until one read succeeds, then
 * skips further reads.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Base class for all texture based resources
	/// </summary>
	public abstract class TextureResource : PlayableResource
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region fields

		// serializable properties
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		[ClonableField]
		private double _gamma = 1.8;
		/// <summary>
		/// Starts as Unspecified, which is not the same value as DEFAULT_MAPPING (Planar).
		/// </summary>
		[ClonableField]
		private TextureMapping _mapping = TextureMapping.Unspecified;
		[ClonableField]
		private int _height = 0;
		[ClonableField]
		private int _width = 0;
		/// <summary>
		/// Becomes true only after ReadMediaInfo returns. If ReadMediaInfo throws, the flag stays
		/// false and the next CheckMediaInfo call tries again.
		/// </summary>
		[ClonableField]
		private bool _mediaChecked = false;
		/// <summary>
		/// This class only stores the flag and never reads it itself.
		/// </summary>
		[ClonableField]
		private bool _recalculateHeight = false;

		// non-serializable properties
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		/// <summary>
		/// the url of the preview
		/// </summary>
		[ClonableField]
		private string _previewUrl;

		/// <summary>
		/// the mappings appropriate for this resource
		/// </summary>
		private IList _validMappings;

		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region attributes

		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.textureResource.mapping.DisplayName", DescriptionId="model.textureResource.mapping.Description")]
		[XmlAttribute(AttributeName="mapping")]
		[Editor(typeof(TextureMappingPropertyEditor), typeof(UITypeEditor))]
		public TextureMapping Mapping
		{
			get { return _mapping; }
			set
			{
				if (_mapping != value)
				{
					// The constraint is checked before anything is stored, so a refused value
					// leaves _mapping unchanged and fires no event.
					ShowConstraintResult test = ShowConstraints.TextureMappingChangePossible(this, value);
					if (test == ShowConstraintResult.OK)
					{
						TextureMapping oldValue = _mapping;
						_mapping = value;
						FirePropertyChangedEvent(PROPERTY_MAPPING, oldValue);
					}
					else
					{
						// For any refusal other than ResourceReferenced, the exception carries an
						// empty message.
						string msg = "";
						if (test == ShowConstraintResult.ResourceReferenced)
							msg = App.I18nHelper.GetString("model.textureresource.mapping.change.invalid.resource.referenced");

						// Throwing from a setter means a property grid edit or an XML load that
						// sets this property receives the exception.
						throw new ShowConstraintException(msg, test);
					}
				}
			}
		}
		
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.textureResource.width.DisplayName", DescriptionId="model.textureResource.width.Description")] 
		[XmlAttribute(AttributeName="width")]
		[PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_WIDTH)]
		public virtual int Width
		{
			get { return _width;}
			set 
			{ 
				if (_width!=value)
				{
					int oldValue = _width;
					_width = value;
					FirePropertyChangedEvent(PROPERTY_WIDTH, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.textureResource.height.DisplayName", DescriptionId="model.textureResource.height.Description")] 
		[XmlAttribute(AttributeName="height")]
		[PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_HEIGHT)]
		public virtual int Height
		{
			get { return _height;}
			set
			{ 
				// Same compare, store and notify pattern as Width.
				if (_height!=value)
				{
					int oldValue = _height;
					_height = value;
					FirePropertyChangedEvent(PROPERTY_HEIGHT, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.textureResource.gamma.DisplayName", DescriptionId="model.textureResource.gamma.Description")]
		[XmlAttribute(AttributeName="gamma")]
		public double Gamma
		{
			get { return _gamma; }
			set 
			{
				// Exact double comparison; the default is 1.8.
				if (_gamma!=value)
				{
					double oldValue = _gamma;
					_gamma = value;
					FirePropertyChangedEvent(PROPERTY_GAMMA, oldValue);
				}
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public string PreviewUrl
		{
			// Neither serialized nor announced by an event.
			get { return _previewUrl; }
			set { _previewUrl = value; }
		}

		[Browsable(false)]
		[XmlIgnore]
		public IList ValidMappings
		{
			get
			{ 
				// The first read computes the list and also fires a change event through
				// UpdateValidTextureMappings.
				if (_validMappings==null) 
					UpdateValidTextureMappings();
				return _validMappings; 
			}
		}


		/// <summary>
		/// flags if the height needs to be updated due to a change of the 
		/// width in the timeline
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public bool RecalculateHeight
		{
			get { return _recalculateHeight; }
			set { _recalculateHeight = value; }
		}


		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region constructors, destructors

		public const string PROPERTY_MAPPING = "Mapping";
		public const string PROPERTY_GAMMA = "Gamma";
		public const string PROPERTY_VALID_TEXTUREMAPPINGS = "ValidMappings";

		public const TextureMapping DEFAULT_MAPPING = TextureMapping.Planar;

		public const string PROPERTY_WIDTH = "Width";
		public const string PROPERTY_HEIGHT = "Height";
		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region methods

		/// <summary>
		/// Recalculates the list of available texture mappings,
		/// fires a change event of the valid mapping list has changed.
		/// </summary>
		public void UpdateValidTextureMappings()
		{
			IList valid = LayerMediaObjectHelper.GetValidTextureMappings(this);
			
			// On the first fill, the event's old-value argument is the new list itself, unlike on
			// later changes.
			if (_validMappings==null)
			{
				_validMappings = valid;	
				// inform the property grid
				FirePropertyChangedEvent(PROPERTY_VALID_TEXTUREMAPPINGS,_validMappings);
				return;
			}
			
			bool changed = false;
			// Lists of different length count as changed; for equal lengths, containment is
			// checked in both directions.
			if (valid.Count!=_validMappings.Count)
				changed = true;
			else
			{
				// lists are of same length - compare the lists
				foreach (TextureMapping type in valid)
				{
					if (!_validMappings.Contains(type))
					{
						changed = true;
						break;
					}
				}
				
				// The second direction catches duplicates: new [Planar, Planar] against old
				// [Planar, Sphere] passes the first loop, but Sphere is missing from the new list.
				// Order alone does not count, so [A, B] against [B, A] fires nothing.
				foreach (TextureMapping type in _validMappings)
				{
					if (!valid.Contains(type))
					{
						changed = true;
						break;
					}
				}
			}
			
			if (changed)
			{
				// update the list and inform the property grid
				IList oldValue = _validMappings;
				// The reference is replaced rather than the list being edited, so the old list
				// stays intact for the event.
				_validMappings = valid;	
				FirePropertyChangedEvent(PROPERTY_VALID_TEXTUREMAPPINGS,oldValue);
			}
		}

		/// <summary>
		/// Overrides the base hook with a no-op.
		/// </summary>
		public override void Initialize()
		{
			// has no lazy initialization
		}

		public override void CheckMediaInfo()
		{
			if (!_mediaChecked)
			{
				// The flag is set only after this call, so a failed read is retried on the next
				// call.
				ResourceHelper.ReadMediaInfo(this);
				_mediaChecked = true; 
			}			
		}

		#endregion

	}
}
