/*
 * Describes one player command as stored in XML, with display name, command template, icon path,
 * shortcut and parameters, and builds the command text by filling the template with the
 * parameters' current values.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Control
{
    [Serializable()]
	public class PlayerCommand
	{
		private IList _parameters = new ArrayList();
		private string _displayName;
		private string _command;
		private string _iconPath;
		private string _shortCut;

		[XmlAttribute("displayName")]
		public string DisplayName
		{
			get
			{
				return _displayName;
			}
			set
			{
				_displayName = value;
			}
		}

		[XmlAttribute("command")]
		public string CommandTemplate
		{
			get
			{
				return _command;
			}
			set
			{
				_command = value;
			}
		}

		[XmlIgnore]
		public string Command
		{
			// Example: template "goto {0} {1}" with values "10" and "fast" gives "goto 10 fast";
			// with no parameters the template comes back as is, braces included.
			get
			{
				if(_parameters.Count > 0)
				{
					string[] values = new string[_parameters.Count];
					for(int i = 0; i < values.Length; i++)
					{
						values[i] = ((PlayerCommandParameter)_parameters[i]).Value;
					}
					// Saved XML holds the template through CommandTemplate, not this filled
					// text.
					return string.Format(_command, values);
				}
				return _command;
			}
			// Setting Command writes the same field as CommandTemplate, replacing the template.
			set
			{
				_command = value;
			}
		}

		[XmlAttribute("iconPath")]
		public string IconPath
		{
			get
			{
				return _iconPath;
			}
			set
			{
				_iconPath = value;
			}
		}

		[XmlAttribute("shortCut")]
		public string ShortCut
		{
			get
			{
				return _shortCut;
			}
			set
			{
				_shortCut = value;
			}
		}

		[XmlElement("Parameter", Type=typeof(PlayerCommandParameter))]
		public IList Parameters
		{
			get
			{
				return _parameters;
			}
		}
	}
}
