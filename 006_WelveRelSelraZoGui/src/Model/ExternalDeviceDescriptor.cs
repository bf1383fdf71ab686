using System;
using System.Collections;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// One device of an external-device XML file with its parameters and their default values.
	/// </summary>
	[Serializable]
	public class ExternalDeviceDescriptor
	{
		private string _id;
		private string _name;
		private IList _parameters = new ArrayList();

		/// <summary>
		/// Id of the device; "LIGHTS" is sent live as DMX while editing.
		/// </summary>
		[XmlAttribute("id")]
		public string Id
		{
			get
			{
				return _id;
			}
			set
			{
				_id = value;
			}
		}

		/// <summary>
		/// Name shown in the device selection.
		/// </summary>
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

		/// <summary>
		/// The parameters of the device, as ExternalDeviceParameter.
		/// </summary>
		[XmlElement("Parameter", typeof(ExternalDeviceParameter))]
		public IList Parameters
		{
			get
			{
				return _parameters;
			}
		}
	}
}
