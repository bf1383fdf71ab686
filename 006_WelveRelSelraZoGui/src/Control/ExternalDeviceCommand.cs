/*
 * Holds one external device command as mapped to and from XML: a display name and command text as
 * attributes, plus repeated Parameter elements.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Control
{
	[Serializable()]
	public class ExternalDeviceCommand
	{
		private IList _parameters = new ArrayList();
		private string _displayName;
		private string _command;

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
		public string Command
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

		/// <summary>
		/// Get-only; XmlSerializer adds each Parameter element to this existing list as a
		/// PlayerCommandParameter.
		/// </summary>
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
