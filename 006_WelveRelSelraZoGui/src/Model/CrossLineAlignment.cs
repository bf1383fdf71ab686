/*
 * Vertical placement of a cross line; Centered is written as "center".
 */
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public enum CrossLineAlignment
	{
		[XmlEnum(Name = "top")]
		Top,
		[XmlEnum(Name = "center")]
		Centered,
		[XmlEnum(Name = "bottom")]
		Bottom
	}
}
