/*
 * Coordinate systems a media object can use; XmlSerializer writes None as "none" and the others
 * unchanged.
 */
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public enum CoordinateSystemType
	{
		[XmlEnum(Name = "none")]
		None,
		[XmlEnum(Name = "AZI")]
		AZI,
		[XmlEnum(Name = "POL")]
		POL,
		[XmlEnum(Name = "DIUR")]
		DIUR,
		[XmlEnum(Name = "PREC")]
		PREC
	}
}
