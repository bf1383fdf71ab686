/*
 * Vertical alignment options, written to XML in lowercase.
 */
using System.Xml.Serialization;

namespace  WelveRel.SelraZo.Gui.Model
{
	public enum  VerticalAlignment
	{
		[XmlEnum("top")]
		Top,
		[XmlEnum("center")]
		Center,
		[XmlEnum("bottom")]
		Bottom
	}
}
