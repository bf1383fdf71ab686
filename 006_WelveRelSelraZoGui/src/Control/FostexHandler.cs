/*
 * Builds the seven-byte cue-with-data command from time code text and reads the device's reply
 * from the serial port. GetCueWithDataCommand stores the bytes in the command's ByteCommand, with
 * the last byte computed by FostexChecksum. HandleResponse reads the reply from the device's COM
 * port and shows a message box when the reply signals an error.
 */
using System;
using WelveRel.SelraZo.Gui.Model;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.Control
{
	public class FostexHandler
	{
		public bool GetCueWithDataCommand(Cmd command)
		{
			byte[] fostexCommand = new byte[7];
			string[] tcParts;
			string[] tcFraqs;
			// Each field is parsed as hexadecimal, so decimal digits land one per nibble:
			// "08:59:59.29" gives hours 0x08, minutes 0x59, seconds 0x59, frames 0x29. Missing
			// parts, a missing '.' or non-hex digits throw and reach the catch.
			try
			{
				tcParts = command.Parameter.Split(':');
				tcFraqs = tcParts[2].Split('.');
                				
				fostexCommand[0] = 0x24;//always 24
				fostexCommand[1] = 0x31;// 31 is cue with data command
				fostexCommand[2] = Convert.ToByte(tcFraqs[1], 16);//frames
				fostexCommand[3] = Convert.ToByte(tcFraqs[0], 16);//seconds
				fostexCommand[4] = Convert.ToByte(tcParts[1], 16);//minutes
				fostexCommand[5] = Convert.ToByte(tcParts[0], 16);//hours
				fostexCommand[6] = this.FostexChecksum(fostexCommand);//checksum
			}
			catch(Exception )
			{
				MessageBox.Show("Parameter was in an invalid format. Please enter the parameter in the format hh:mm:ss.ff, e.g. 08:59:59.29", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				return false;
			}
			// ByteCommand is set only on success; after the error message the command is left as
			// it was.
			command.ByteCommand = fostexCommand;
			return true;
		}

		public void HandleResponse(AnalogDevice ad, string cmdName)
		{
			int bufferSizeRead = -1;
			byte[] responseBuffer = ad.comPort.ReceiveBytesOverCOM(2, ref bufferSizeRead);
			if(responseBuffer.Length > 0)
			{
				if (responseBuffer[0] == 0x10 && responseBuffer[1] == 0x01)
				{
					return;
				}
				else if (responseBuffer[0] == 0x11 && responseBuffer[1] == 0x12)
				{
					string errorMsg = string.Format("Error while sending the Fostex {0} command: ", cmdName);
					byte[] responseBuffer2 = ad.comPort.ReceiveBytesOverCOM(1, ref bufferSizeRead);
					// The extra byte is compared to one single-bit value at a time, so a byte with
					// several bits set adds no reason to the message.
					if(responseBuffer2.Length > 0)
					{
						if(responseBuffer2[0] == 0x80)
							errorMsg += "Time Out";
						else if(responseBuffer2[0] == 0x40)
							errorMsg += "Framing Error";
						else if(responseBuffer2[0] == 0x20)
							errorMsg += "Overrun Error";
						else if(responseBuffer2[0] == 0x10)
							errorMsg += "Parity Error";
						else if(responseBuffer2[0] == 0x8)
							errorMsg += "X (bit 3)";
						else if(responseBuffer2[0] == 0x4)
							errorMsg += "Checksum Error";
						else if(responseBuffer2[0] == 0x2)
							errorMsg += "X (bit 1)";
						else if(responseBuffer2[0] == 0x1)
							errorMsg += "Undefined Command";
					}
					MessageBox.Show(errorMsg, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error );
				}
			}
		}

		/// <summary>
		/// Returns the low eight bits of the sum of the first six bytes: for the example above,
		/// 0x24+0x31+0x29+0x59+0x59+0x08 = 312, and 312 - 256 = 56 (0x38).
		/// </summary>
		private byte FostexChecksum(byte[] fostexCommand)
		{
			int sum = 0;
			for(int i = 0; i < 6; i++)
			{
				sum += Convert.ToInt32(fostexCommand[i]);
			}
			string binarySum = Convert.ToString(sum, 2);
			string paddedBinarySum = "";
			if(binarySum.Length < 8)
			{
				for(int i = 0; i < 8-binarySum.Length; i++)
				{
					paddedBinarySum += "0";
				}
			}
			paddedBinarySum += binarySum;
			string lowEightBits = binarySum.Substring(paddedBinarySum.Length-8);
			return Convert.ToByte(lowEightBits, 2);
		}
	}
}
