using System;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// Builds and reads the byte frames of the Sony projectors. A frame is FRAME_LENGTH bytes: a
	/// header (bytes 0 to 20, taken over from the byte commands of the "Sony" device in Config.xml),
	/// the group at 21, the subgroup at 22, the item at 28 and the data at 29. Power commands are
	/// group 0x17 with data 0x2E (on) or 0x2F (off); brightness is group 0, item 0x40 with the
	/// percentage as data.
	/// </summary>
	public class SonyHandler
	{
		public const int FRAME_LENGTH = 30;
		public const int INDEX_GROUP = 21;
		public const int INDEX_SUBGROUP = 22;
		public const int INDEX_ITEM = 28;
		public const int INDEX_DATA = 29;

		public const byte GROUP_CONTROL = 0x17;
		public const byte GROUP_PICTURE = 0x00;
		public const byte ITEM_POWER = 0x00;
		public const byte ITEM_SHUTTER = 0x01;
		public const byte ITEM_STATUS = 0x02;
		public const byte ITEM_BRIGHTNESS = 0x40;

		public const byte POWER_ON = 0x2E;
		public const byte POWER_OFF = 0x2F;
		public const byte POWER_STARTUP = 0x30;
		public const byte POWER_COOLING = 0x31;
		public const byte SHUTTER_OPEN = 0x01;
		public const byte SHUTTER_CLOSED = 0x00;

		/// <summary>
		/// The command that sets the brightness of all projectors.
		/// </summary>
		/// <param name="brightnessPercentage">0 to 100; other values are clamped</param>
		public byte[] GetBrightnessCommand(int brightnessPercentage)
		{
			int percentage = Math.Max(0, Math.Min(100, brightnessPercentage));
			return BuildFrame(GROUP_PICTURE, ITEM_BRIGHTNESS, (byte)percentage);
		}

		/// <summary>
		/// The command that switches the projectors on or off.
		/// </summary>
		public byte[] GetPowerCommand(bool on)
		{
			return BuildFrame(GROUP_CONTROL, ITEM_POWER, on ? POWER_ON : POWER_OFF);
		}

		/// <summary>
		/// The command that opens or closes the shutters.
		/// </summary>
		public byte[] GetShutterCommand(bool open)
		{
			return BuildFrame(GROUP_CONTROL, ITEM_SHUTTER, open ? SHUTTER_OPEN : SHUTTER_CLOSED);
		}

		/// <summary>
		/// The query a projector answers with its status frame.
		/// </summary>
		public byte[] GetStatusCommand()
		{
			return BuildFrame(GROUP_CONTROL, ITEM_STATUS, 0x00);
		}

		/// <summary>
		/// Reads a status reply: the power state at the item byte, the shutter at the data byte.
		/// </summary>
		/// <returns>the state, or null for a reply that is no status frame</returns>
		public SonyStatus ParseStatus(byte[] reply)
		{
			if (reply == null || reply.Length < FRAME_LENGTH || reply[INDEX_GROUP] != GROUP_CONTROL)
			{
				return null;
			}
			SonyStatus status = new SonyStatus();
			switch (reply[INDEX_ITEM])
			{
				case POWER_ON:
					status.power = PowerStates.ON;
					break;
				case POWER_STARTUP:
					status.power = PowerStates.STARTUP;
					break;
				case POWER_COOLING:
					status.power = PowerStates.COOLING;
					break;
				default:
					status.power = PowerStates.OFF;
					break;
			}
			status.shutter = (reply[INDEX_DATA] == SHUTTER_OPEN) ? ShutterStates.OPEN : ShutterStates.CLOSED;
			return status;
		}

		/// <summary>
		/// A frame with the configured header and the given group, item and data.
		/// </summary>
		private byte[] BuildFrame(byte group, byte item, byte data)
		{
			byte[] frame = new byte[FRAME_LENGTH];
			byte[] header = GetConfiguredHeader();
			if (header != null)
			{
				Array.Copy(header, frame, INDEX_GROUP);
			}
			frame[INDEX_GROUP] = group;
			frame[INDEX_ITEM] = item;
			frame[INDEX_DATA] = data;
			return frame;
		}

		/// <summary>
		/// The first byte command of the "Sony" device that is a whole frame, or null.
		/// </summary>
		private byte[] GetConfiguredHeader()
		{
			AnalogDevice sony = GuiHelper.Instance.GetAnalogDeviceByName("Sony");
			if (sony == null)
			{
				return null;
			}
			foreach (Cmd cmd in sony.commands)
			{
				if (cmd.ByteCommand != null && cmd.ByteCommand.Length >= FRAME_LENGTH)
				{
					return cmd.ByteCommand;
				}
			}
			return null;
		}
	}
}
