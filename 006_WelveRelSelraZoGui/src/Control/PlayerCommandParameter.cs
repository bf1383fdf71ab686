/*
 * Describes one named parameter of a player command, with its type and default as read from XML,
 * plus a current Value that PlayerCommand puts into the command text.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Control
{
    [Serializable()]
	public class PlayerCommandParameter
	{
		private string _defaultValue;
		private string _name;
		private string _description;
		private string _value;
		/// <summary>
		/// Used when the XML has no type attribute.
		/// </summary>
		private PlayerCommandParameterType _type = PlayerCommandParameterType.STRING;

		[XmlAttribute("name")]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[XmlAttribute("description")]
		public string Description
		{
			get
			{
				return _description;
			}
			set
			{
				_description = value;
			}
		}

		[XmlAttribute("type")]
		public PlayerCommandParameterType Type
		{
			get
			{
				return _type;
			}
			set
			{
				_type = value;
			}
		}

		[XmlAttribute("default")]
		public string DefaultValue
		{
			get
			{
				return _defaultValue;
			}
			set
			{
				_defaultValue = value;
				// Setting the default also resets the current value, so a freshly read parameter
				// starts at its default.
				_value = value;
			}
		}

		[XmlIgnore]
		public string Value
		{
			get
			{
				return _value;
			}
			set
			{
				_value = value;
			}
		}
	}
}
