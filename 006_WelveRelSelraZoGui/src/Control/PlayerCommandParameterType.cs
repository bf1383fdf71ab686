using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// The types a player command parameter can have
	/// </summary>
	public enum PlayerCommandParameterType
	{
		/// <summary>
		/// The XmlEnum names are the lowercase strings written to and read from show XML.
		/// </summary>
		[XmlEnum(Name = "color")]
		COLOR,
		[XmlEnum(Name = "double")]
		DOUBLE,
		[XmlEnum(Name = "string")]
		STRING
	}
}
