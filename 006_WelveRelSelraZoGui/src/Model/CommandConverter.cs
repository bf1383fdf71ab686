/*
 * Feeds the property grid a drop-down of command names for the device in App.CurrentDevice, read
 * from the shared DeviceList.devices. The choice is exclusive, so only listed names can be
 * entered.
 */
using System;
using System.Collections;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;

namespace WelveRel.SelraZo.Gui.Model
{
	public class CommandConverter : System.ComponentModel.StringConverter
	{
		private ArrayList commands;

		public CommandConverter()
		{
			commands = new ArrayList();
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
			commands.Clear();

			DeviceCommands devs = null;
			for(int i=0 ;i< DeviceList.devices.Count;i++)
			{
				DeviceCommands candidate = (DeviceCommands)DeviceList.devices[i];
				// The first entry whose Device equals the current device wins; with no match the
				// list comes back empty.
				if(candidate.Device == App.CurrentDevice)
				{
					devs = candidate;
					break;
				}
			}
			if(devs != null)
			{
				for(int j=0;j<devs.Commands.Count;j++)
				{
					string com = (string)devs.Commands[j];
					// Commands starting with x_ are hidden: x_test is dropped, while test_x_
					// (IndexOf gives 5) is kept.
					if(com.IndexOf("x_") != 0)
					{
						commands.Add(com);
					}
				}
			}
			return new System.ComponentModel.TypeConverter.StandardValuesCollection(commands);
		}
	}
}
