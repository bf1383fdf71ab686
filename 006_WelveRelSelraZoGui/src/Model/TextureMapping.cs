/*
 * How a texture is mapped; Unspecified has XmlIgnore instead of an XML name.
 */
using System.Xml.Serialization;

namespace  WelveRel.SelraZo.Gui.Model
{
	public enum TextureMapping
	{
		[XmlEnum("dome")]
		Dome,
		[XmlEnum("panorama")]
		Panorama,
		[XmlEnum("planar")]
		Planar,
		[XmlEnum("cube")]
		Cube,
		[XmlIgnore]
		Unspecified
	}
}
