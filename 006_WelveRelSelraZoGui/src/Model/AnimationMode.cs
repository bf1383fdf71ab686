/*
 * Animation interpolation modes, each written to XML by its lowercase name.
 */
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public enum AnimationMode
	{
		[XmlEnum("linear")]
		Linear,
		[XmlEnum("set")]
		Set,
		[XmlEnum("smooth")]
		Smooth,
		[XmlEnum("spline")]
		Spline
	}
}
