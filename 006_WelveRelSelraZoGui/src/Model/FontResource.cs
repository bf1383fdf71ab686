/*
 * Wraps a System.Drawing Font as a resource. The Font setter stores its own copy with the size
 * rounded to a whole number, and fires a change event only when that copy differs by value from
 * the stored font. For XML, the font is split into four attributes: family name, size, bold and
 * italic. The name and size setters rebuild the font from the current one, or from DEFAULT_FONT if
 * none is set, and fire no events. Initialized turns true once any font is stored. ToString builds
 * a display string from the same four parts, with localized style words.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class FontResource : Resource
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region fields

		// serializable properties
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		
		[ClonableField]
		private Font _font;

		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region attributes

		[XmlIgnore]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.fontResource.font.DisplayName", DescriptionId="model.fontResource.font.Description")]
		public Font Font
		{
			get { return _font; }
			set 
			{
				// Math.Round uses banker's rounding by default: 10.4 becomes 10, 10.5 becomes 10
				// and 11.5 becomes 12. A null value throws a NullReferenceException here.
				Font ownFont = new Font(value.FontFamily,(float)Math.Round(value.Size),value.Style,value.Unit,value.GdiCharSet,value.GdiVerticalFont);
				if (_font!=ownFont)
				{
					// Equals compares the font values, so assigning an equal font keeps the stored
					// instance and fires no event.
					if (_font==null || !_font.Equals(ownFont))
					{
						Font oldFont = _font;
						_font = ownFont;
						FirePropertyChangedEvent(PROPERTY_FONT,oldFont);
					}
				}
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public override bool Initialized
		{
			// A resource counts as initialized once any path has stored a font, whether the Font
			// setter or an Xml setter.
			get { return (_font!=null);}
		}

		[XmlAttribute(AttributeName="fontname")]
		[Browsable(false)]
		public string XmlFontName
		{
			get 
			{
				// This needs a font to be set; with _font null it throws.
				return _font.FontFamily.Name;
			}
			set
			{
				// Keeps the current size and style and replaces only the family. On an empty
				// resource, loading "Verdana" gives Verdana, size 10, regular style, taken from
				// DEFAULT_FONT.
				_font = new Font(value,
					(_font == null ? DEFAULT_FONT.Size : _font.Size),
					(_font == null ? DEFAULT_FONT.Style : _font.Style));
			}
		}

		[XmlAttribute(AttributeName="sizeInPoints")]
		[Browsable(false)]
		public float XmlFontHeight
		{
			get { return _font.Size; }
			set
			{
				// The size is taken as given here, without the rounding that the Font setter
				// applies.
				_font = new Font((_font == null ? DEFAULT_FONT.Name : _font.Name),
					value,
					(_font == null ? DEFAULT_FONT.Style : _font.Style));
			}
		}

		[XmlAttribute(AttributeName="bold")]
		[Browsable(false)]
		public bool XmlFontIsBold
		{
			get { return _font.Bold; }
			set
			{
				// Unlike the name and size setters, this one reads _font before any null check, so
				// a font must already exist.
				if (value != _font.Bold)
				{
					_font = new Font((_font == null ? DEFAULT_FONT.Name : _font.Name),
						(_font == null ? DEFAULT_FONT.Size : _font.Size),
						(value ? (_font.Style | FontStyle.Bold) : (_font.Style & ~(FontStyle.Bold))));
				}
			}
		}

		[XmlAttribute(AttributeName="italic")]
		[Browsable(false)]
		public bool XmlFontIsItalic
		{
			get { return _font.Italic; }
			set
			{
				if (value != _font.Italic)
				{
					_font = new Font((_font == null ? DEFAULT_FONT.Name : _font.Name),
						(_font == null ? DEFAULT_FONT.Size : _font.Size),
						(value ? (_font.Style | FontStyle.Italic) : (_font.Style & ~(FontStyle.Italic))));
				}
			}
		}

		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region constructor, destructor
		
		public const string PROPERTY_FONT = "Font";
		/// <summary>
		/// The fallback that the Xml setters use for whatever parts are missing while _font is
		/// still null.
		/// </summary>
		public static readonly Font DEFAULT_FONT = new Font("Arial",10.0f);

		public FontResource() 
		{
		}
		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region methods

		public override string ToString()
		{
			string boldText = App.I18nHelper.GetString("model.fontResource.fontStyle.bold");
			string italicText = App.I18nHelper.GetString("model.fontResource.fontStyle.italic");
			// For example, Arial at size 10, bold, gives "Arial; 10; " followed by the localized
			// bold word.
			return XmlFontName+"; "+XmlFontHeight + (XmlFontIsBold ? "; "+boldText : "") + (XmlFontIsItalic ? "; "+italicText : "");
		}

		#endregion
	}
}
