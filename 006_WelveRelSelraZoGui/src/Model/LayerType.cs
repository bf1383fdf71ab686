/*
 * Layer shapes, written to XML as "dome" or "plain".
 */
using System.Xml.Serialization;

namespace  WelveRel.SelraZo.Gui.Model
{
	public enum  LayerType
	{
		[XmlEnum("dome")]
		Dome,
		[XmlEnum("plain")]
		Plain
	}
}
