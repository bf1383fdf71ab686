/*
 * Drives an external timecode device by sending fixed byte frames over the serial port inherited
 * from AnalogDevice. Init opens the port, then sends a stop frame, a zero start-time frame and the
 * frame-rate frame with short pauses between them, and closes the port. SetTimecodeFPS stores the
 * chosen rate in fps. IncludeTimeInByteStream uses that rate as the upper bound for the frame
 * field when it turns an hh:mm:ss:ff or hhmmssff string into a seven-byte frame of packed digits
 * plus a checksum. Invalid input is reported to the user in an error message box.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;

using WelveRel.SelraZo.Gui.View;

namespace WelveRel.SelraZo.Gui.Model
{
	public class TimeCodeGenerator : AnalogDevice
	{
		/// <summary>
		/// Frame rate in frames per second. It bounds the frame field in IncludeTimeInByteStream
		/// and is replaced by every SetTimecodeFPS call.
		/// </summary>
		public int fps = 30;
		
		public TimeCodeGenerator()
		{
		}

		public void Init(int fps)
		{
			// The port stays open only for the three sends below and is closed again at the end.
			comPort.Open(port, settings);
			TimecodeSendStop();
			Thread.Sleep(100);
			TimecodeSendStarttimeZero();
			Thread.Sleep(100);
			SetTimecodeFPS(fps);
			comPort.Close();
		}

		public void SetTimecodeFPS(int fps)
		{
			byte[] bytes = new byte[4];
			bytes[0] = 0x41;
			bytes[1] = 0x82;
			
			// Stored for any value passed, including rates not matched below.
			this.fps = fps;
			
			if (fps == 30)
			{	
				 bytes[2] = 0x30;
				 bytes[3] = 0xF3;
			}
			else if (fps == 25)
			{
				 bytes[2] = 0x25;
				 bytes[3] = 0xE8;
			}			
			else if (fps == 24)
			{
				 bytes[2] = 0x24;
				 bytes[3] = 0xE7;
			}			
			Thread.Sleep(200);
			comPort.SendBytesOverCOM(bytes);
		}

		public void TimecodeSendStop()
		{
			byte[] bytes = new byte[4];
			bytes[0] = 0x41;
			bytes[1] = 0xC5;
			bytes[2] = 0x00;
			bytes[3] = 0x06;//always
			comPort.SendBytesOverCOM(bytes);
		}
		
		public void TimecodeSendStarttimeZero()
		{
			byte[] bytes = new byte[7];
			bytes[0] = 0x44;
			bytes[1] = 0x04;
			bytes[2] = 0x00;
			bytes[3] = 0x00;
			bytes[4] = 0x00;
			bytes[5] = 0x00;
			bytes[6] = 0x48;
			
			comPort.SendBytesOverCOM(bytes);
		}
		
		public bool IncludeTimeInByteStream(Cmd command)
		{
			// Accepts only the 11-character form with colons or the 8-character form with two
			// digits per field.
			if ((command.Parameter.Length != 11) && (command.Parameter.Length != 8))
			{
				string mess1 = App.I18nHelper.GetString("controller.smpte.time.invalid");
				string title = App.I18nHelper.GetString("messageBox.title.error");
				MessageBox.Show(mess1, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}

			byte[] bytesToSend = new byte[7];
			
			bytesToSend[0] = command.ByteCommand[0];//With these bytes always the same and setted from the SELRAZO
			bytesToSend[1] = command.ByteCommand[1];//With these bytes always the same and setted from the SELRAZO

			string[] zahlen = null;
			if (command.Parameter.IndexOf(':') != -1)
			{
				zahlen = command.Parameter.Split(':');
				if (zahlen.Length != 4 || zahlen[0].Length != 2 || zahlen[1].Length != 2 || zahlen[2].Length != 2 || zahlen[3].Length != 2)
				{
					string mess1 = App.I18nHelper.GetString("controller.smpte.time.invalid");
					string title = App.I18nHelper.GetString("messageBox.title.error");
					MessageBox.Show(mess1, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// The colons are stripped from the command's Parameter here, before the digit
				// checks, so it stays rewritten even if a later check returns false.
				command.Parameter = string.Format("{0}{1}{2}{3}", zahlen[0],zahlen[1],zahlen[2],zahlen[3]);
			}
			else
			{
				zahlen = new string[4];
				zahlen[0] = command.Parameter.Substring(0, 2);
				zahlen[1] = command.Parameter.Substring(2, 2);
				zahlen[2] = command.Parameter.Substring(4, 2);
				zahlen[3] = command.Parameter.Substring(6, 2);
			}
	
			//check characters
			int ten = 0, one = 0;
			for (int i = 0; i < 4; i++) 
			{				
				if ((!CheckNumber(command.Parameter[2*i])) || (!CheckNumber(command.Parameter[2*i+1])))
				{
					string mess1 = App.I18nHelper.GetString("controller.smpte.time.invalidcharacters");
					string title = App.I18nHelper.GetString("messageBox.title.error");
					MessageBox.Show(mess1, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}
				// Subtracting 48, the code of '0', turns each checked digit character into its
				// value.
				ten = Convert.ToInt32(command.Parameter[2*i]) - 48; //to int
				one = Convert.ToInt32(command.Parameter[2*i+1]) - 48;

				int b = Convert.ToInt32(zahlen[i]);
				// Hours must be 0 to 23, minutes and seconds 0 to 59, and frames 0 to fps-1, e.g.
				// 0 to 24 at 25 fps.
				if ((i == 0 && b > 23) || (i == 1 && b > 59) || (i == 2 && b > 59) || (i == 3 && b > (fps-1)))
				{
					string mess1 = App.I18nHelper.GetString("controller.smpte.number.toobig");
					string title = App.I18nHelper.GetString("messageBox.title.error");
					mess1 = String.Format("{0}{1} ({2} FPS)", mess1, fps-1, fps);
					MessageBox.Show(mess1, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
					return false;
				}

				//convert to byte
				byte byteNumber = Convert.ToByte(ten);
				byteNumber <<= 4; //ten 2 binary and shift
				byteNumber |= Convert.ToByte(one); //combine one and ten
				// Each field becomes one byte with its tens digit in the high nibble;
				// "01:02:03:04" gives 0x01 at index 5 for hours down to 0x04 at index 2 for
				// frames.
				bytesToSend[5 - i] = byteNumber; //reverse order (2x 0-3 eq 3-0) 
			}
			// CHECKSUM Byte
		    int checksum = bytesToSend[0]+bytesToSend[1]+bytesToSend[2]+bytesToSend[3]+bytesToSend[4]+bytesToSend[5];
			// The checksum is the low byte of the sum of bytes 0 to 5; if those sum to 0x10A,
			// bytes[6] becomes 0x0A.
			bytesToSend[6] = Convert.ToByte(checksum & 0xFF);
		    command.ByteCommand = bytesToSend;
			return true;
		}
		
		private bool CheckNumber(char c)
		{
			// Only the ASCII digits '0' to '9' pass.
			if ((c != '0') && (c != '1') && (c != '2') && (c != '3') && (c != '4') && (c != '5') && (c != '6') && (c != '7') && (c != '8') && (c != '9'))
				return false;
			return true;
		}
	}
}
