/*
 * Label alignment options: none, or aligned to the horizon.
 */
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public enum LabelAlignment
	{
		[XmlEnum(Name = "none")]
		None,
		[XmlEnum(Name = "horizon")]
		Horizon
	}
}
