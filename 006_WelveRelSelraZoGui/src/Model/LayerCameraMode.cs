/*
 * Layer camera modes, written to XML as "fixed" or "global".
 */
using System.Xml.Serialization;

namespace  WelveRel.SelraZo.Gui.Model
{
	public enum  LayerCameraMode
	{
		[XmlEnum("fixed")]
		Fixed,
		[XmlEnum("global")]
		Global
	}
}
