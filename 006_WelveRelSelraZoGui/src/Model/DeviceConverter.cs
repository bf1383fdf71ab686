/*
 * Supplies the property grid with an exclusive drop-down of the Device value of each entry in
 * DeviceList.devices, in list order.
 */
using System.Collections;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;

namespace WelveRel.SelraZo.Gui.Model
{
	public class DeviceConverter : System.ComponentModel.StringConverter
	{
		private ArrayList devices;

		public DeviceConverter()
		{
			devices = new ArrayList();
		}

		public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
		{
			return true;
		}

		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
		{
			// The list is rebuilt from DeviceList.devices on every request, so devices added or
			// removed since the last call show up; duplicates are kept.
			devices.Clear();
			for(int i =0; i< DeviceList.devices.Count;i++)
			{
                DeviceCommands devGui = (DeviceCommands)DeviceList.devices[i];
				devices.Add(devGui.Device);
			}
			return new System.ComponentModel.TypeConverter.StandardValuesCollection(devices);
		}
	}
}
