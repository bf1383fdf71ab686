/*
 * Panorama projections, written to XML as "cylindrical" or "spherical".
 */
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public enum PanoramaType
	{
		[XmlEnum("cylindrical")]
		Cylindrical,
		[XmlEnum("spherical")]
		Spherical
	}
}
