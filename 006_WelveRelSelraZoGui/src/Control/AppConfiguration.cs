/*
 * Holds the application's settings in a form XmlSerializer can read and write. Simple flags and
 * numbers map to elements named after their properties. The default media duration travels as text
 * through a companion string property. The two untyped lists take their element types from
 * XmlElement attributes, and because they exist from construction, deserialization appends into
 * them.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Control
{
	[Serializable()]
	public class AppConfiguration
	{
		private bool _autoSaveForSync;
		private int  _maxNumLinesInConsole;
		private TimeSpan _mediaObjectDefaultDuration;
		private IList _planetariumObjectTypes = new ArrayList();
		private IList _playerCommands = new ArrayList();
		private bool _validateXml;
		private string _xmlEncoding;

		public bool AutoSaveForSync 
		{
			get { return _autoSaveForSync; }
			set { _autoSaveForSync = value;}
		}

		public int MaxNumLinesInConsole
		{
			get { return _maxNumLinesInConsole; }
			set { _maxNumLinesInConsole = value; }
		}

		/// <summary>
		/// Wehter the xml files should be validated with a schema.
		/// </summary>
		public bool ValidateXml
		{
			get { return _validateXml; }
			set { _validateXml = value; }
		}

		/// <summary>
		/// Kept out of the XML; the string property below reads and writes the same field.
		/// </summary>
		[XmlIgnore]
		public TimeSpan MediaObjectDefaultDuration
		{
			get { return _mediaObjectDefaultDuration; }
			set { _mediaObjectDefaultDuration = value; }
		}

		[XmlElement("MediaObjectDefaultDuration")]
		public string XmlMediaObjectDefaultDuration
		{
			get
			{
				return _mediaObjectDefaultDuration.ToString();
			}
			set
			{
				// Parse throws on malformed text, and only a positive result is stored. "00:00:05"
				// sets five seconds, while "00:00:00" or a negative span keeps the previous value.
				TimeSpan duration = TimeSpan.Parse(value);
				if (duration>TimeSpan.Zero)
				{
					_mediaObjectDefaultDuration=duration;
				}
			}
		}

		/// <summary>
		/// These lists have no setter. They start empty and the serializer adds the configured
		/// elements to them.
		/// </summary>
		[XmlElement("PlanetariumObjectType", Type=typeof(PlanetariumObjectTypeDescriptor))]
		public IList PlanetariumObjectTypes
		{
			get { return _planetariumObjectTypes; }
		}
        
		[XmlElement("PlayerCommand", Type=typeof(PlayerCommand))]
		public IList PlayerCommands
		{
			get { return _playerCommands; }
		}

		public string XmlEncoding
		{
			get { return _xmlEncoding; }
			set { _xmlEncoding = value; }
		}
	}
}
