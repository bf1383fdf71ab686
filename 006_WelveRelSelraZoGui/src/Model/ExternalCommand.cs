using System;
using System.ComponentModel;
using System.Xml.Serialization;
using PropertyGridUtils;

using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Timeline bookmark that sends a command of an external device (as configured in the
	/// cluster's Config.xml) at its time; the player executes it while the chapter runs.
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertiesDeluxeTypeConverter)), ClonableType]
	public class ExternalCommand : Bookmark
	{
		// Constants
		public const string PROPERTY_DEVICE = "Device";
		public const string PROPERTY_COMMAND = "Command";
		public const string PROPERTY_PARAMETER = "Parameter";

		// Fields
		[ClonableField] private string _device;
		[ClonableField] private string _command;
		[ClonableField] private string _parameter;

		/// <summary>
		/// Name of the device the command belongs to, one of the devices of Config.xml.
		/// </summary>
		[XmlAttribute("device")]
		[TypeConverter(typeof(DeviceConverter))]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", 
			 DisplayNameId = "model.externalCommand.device.DisplayName", 
			 DescriptionId = "model.externalCommand.device.Description")]
		public string Device
		{
			get
			{
				return _device;
			}
			set
			{
				if (_device != value)
				{
					string oldValue = _device;
					_device = value;
					// The command drop-down lists the commands of this device.
					App.CurrentDevice = _device;
					FirePropertyChangedEvent(PROPERTY_DEVICE, oldValue);
				}
			}
		}

		/// <summary>
		/// Name of the command of the device; null until one is chosen.
		/// </summary>
		[XmlAttribute("command")]
		[TypeConverter(typeof(CommandConverter))]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", 
			 DisplayNameId = "model.externalCommand.command.DisplayName", 
			 DescriptionId = "model.externalCommand.command.Description")]
		public string Command
		{
			get
			{
				// The property grid reads the value before it opens the command drop-down, which
				// lists the commands of the current device.
				App.CurrentDevice = _device;
				return _command;
			}
			set
			{
				if (_command != value)
				{
					string oldValue = _command;
					_command = value;
					FirePropertyChangedEvent(PROPERTY_COMMAND, oldValue);
				}
			}
		}

		/// <summary>
		/// Parameter sent with the command, for commands that take one.
		/// </summary>
		[XmlAttribute("parameter")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", 
			 DisplayNameId = "model.externalCommand.parameter.DisplayName", 
			 DescriptionId = "model.externalCommand.parameter.Description")]
		public string Parameter
		{
			get
			{
				return _parameter;
			}
			set
			{
				if (_parameter != value)
				{
					string oldValue = _parameter;
					_parameter = value;
					FirePropertyChangedEvent(PROPERTY_PARAMETER, oldValue);
				}
			}
		}

		/// <summary>
		/// True when the configured command of the device is marked parameter="true".
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public bool parameterRequired
		{
			get
			{
				foreach (AnalogDevice device in Globals.analogDevices)
				{
					if (device.Device == _device)
					{
						foreach (Cmd cmd in device.commands)
						{
							if (cmd.Name == _command)
							{
								return cmd.HasParameter;
							}
						}
					}
				}
				return false;
			}
		}
	}
}
