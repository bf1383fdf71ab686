/*
 * Repeat modes with no XmlEnum attributes, so XML holds the member names unchanged.
 */
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public enum RepeatType
	{
		NOT_REPEATED,
		REPEATED_FINITELY,
		REPEATED_INFINITELY
	}
}
