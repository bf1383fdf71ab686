using System;
using System.Collections;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Root of an external-device XML file:
	/// &lt;ExternalConfig&gt;&lt;Device id="LIGHTS" name="Lights"&gt;&lt;Parameter name="Red" controlParameter="1,2" value="0"/&gt;&lt;/Device&gt;&lt;/ExternalConfig&gt;.
	/// </summary>
	[Serializable]
	[XmlRoot("ExternalConfig")]
	public class ExternalConfigDescriptor
	{
		private IList _devices = new ArrayList();

		/// <summary>
		/// The devices of the file, as ExternalDeviceDescriptor.
		/// </summary>
		[XmlElement("Device", typeof(ExternalDeviceDescriptor))]
		public IList Devices
		{
			get
			{
				return _devices;
			}
		}

		/// <summary>
		/// The device with the given id, or null.
		/// </summary>
		public ExternalDeviceDescriptor GetDevice(string id)
		{
			foreach (ExternalDeviceDescriptor device in _devices)
			{
				if (device.Id == id)
				{
					return device;
				}
			}
			return null;
		}
	}
}
