/*
 * Horizontal text alignment; Centered is written as "center".
 */
using System.Xml.Serialization;

namespace  WelveRel.SelraZo.Gui.Model
{
	public enum  TextAlignment
	{
		[XmlEnum("left")]
		Left,
		[XmlEnum("right")]
		Right,
		[XmlEnum("center")]
		Centered
	}
}
