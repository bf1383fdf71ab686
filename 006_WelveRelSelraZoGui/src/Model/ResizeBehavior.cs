/*
 * How an object may be resized; XML uses camel-case names such as "autoResizing".
 */
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public enum ResizeBehavior
	{
		[XmlEnum("unmodifiable")]
		Unmodifiable,
		[XmlEnum("autoResizing")]
		AutoResizing,
		[XmlEnum("fixedInTime")]
		FixedInTime
	}
}
