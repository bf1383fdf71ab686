/*
 * Adds a texture format, a mip level count and a transparent colour to a texture resource. Each
 * setter raises a property-changed event carrying the old value, and only when the value actually
 * changes. The colour is kept out of XML as a Color and instead travels as a string attribute that
 * SerializationHelper converts.
 */
using System;
using System.Xml.Serialization;
using System.Drawing;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[ClonableType]
	[System.ComponentModel.TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class ImageResource : TextureResource
	{
		public const string PROPERTY_FORMAT = "Format";
		[ClonableField]
		private DirectXTextureFormat _format = DirectXTextureFormat.UNKNOWN;

		public const string PROPERTY_MIP_LEVELS = "MipLevels";
		[ClonableField]
		private int _mipLevels = 1;

		public const string PROPERTY_TRANSPARENT_COLOR = "TransparentColor";
		[ClonableField]
        private Color _transparentColor;

        [XmlAttribute("mipLevels")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual",
			DisplayNameId = "model.imageResource.mipLevels.DisplayName", DescriptionId = "model.imageResource.mipLevels.Description")]
		public int MipLevels
		{
			get
			{
				return _mipLevels;
			}
			set
			{
				// The mip level count is stored as given, with no lower or upper bound check.
				if(_mipLevels != value)
				{
					int oldVal = _mipLevels;
					_mipLevels = value;
					FirePropertyChangedEvent(PROPERTY_MIP_LEVELS, oldVal);
				}
			}
		}

		[XmlAttribute("format")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual",
			DisplayNameId = "model.imageResource.format.DisplayName", DescriptionId = "model.imageResource.format.Description")]
		public DirectXTextureFormat Format
		{
			get
			{
				return _format;
			}
			set
			{
				if(_format != value)
				{
					DirectXTextureFormat oldVal = _format;
					_format = value;
					FirePropertyChangedEvent(PROPERTY_FORMAT, oldVal);
				}
			}
		}

        [XmlIgnore]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual",
			DisplayNameId = "model.imageResource.transparentColor.DisplayName", DescriptionId = "model.imageResource.transparentColor.Description")]
		public Color TransparentColor
		{
			get
			{
				return _transparentColor;
			}
			set
			{
				// Color.Equals also compares name and known-colour state, so a named colour and
				// the same ARGB value built another way count as a change.
				if(!_transparentColor.Equals(value))
				{
					Color oldVal = _transparentColor;
					_transparentColor = value;
					FirePropertyChangedEvent(PROPERTY_TRANSPARENT_COLOR, oldVal);
				}
			}
		}

		[XmlAttribute("colorKey")]
		[System.ComponentModel.Browsable(false)]
		public string XmlTransparentColor
		{
			get
			{
				return SerializationHelper.ColorToString(TransparentColor);
			}
			set
			{
				// Goes through TransparentColor, so loading a value also raises the change event
				// when it differs from the current colour.
				TransparentColor = SerializationHelper.ColorFromString(value);
			}
		}
	}
}
