/*
 * Converts between byte arrays and text such as "0x0A,0xFF", where each byte is 0x plus two
 * uppercase hex digits and bytes are joined by a separator.
 */
using System;
using System.Globalization;

namespace WelveRel.SelraZo.Gui.Control
{
	internal class HexConverter
	{
		public string ConvertBytesToString (byte [] bytesToConvert, string separator)
		{
			string resultString = "";
            for (int i = 0; i < bytesToConvert.Length ; i++)
            {
                // For {10, 255} with the default separator this gives "0x0A,0xFF". No separator
                // follows the last byte, and an empty array gives an empty string.
                resultString += String.Format("0x{0:X2}", bytesToConvert[i]);
                if (i < (bytesToConvert.Length - 1))
                {
                    resultString += separator;
                }
            }
            return resultString;
		}
		public string ConvertBytesToString (byte [] bytesToConvert)
		{
			return ConvertBytesToString(bytesToConvert, ",");
		}
		public byte [] ConvertStringToBytes (string stringToConvert, string separator)
		{
			// split stringToConvert to an array of strings
			string [] hexStringBytes = stringToConvert.Split( separator.ToCharArray() );
			// prepare byte array for returning
			byte [] resultBytes = new byte[hexStringBytes.Length];
			// Each token loses its first two characters, so every token needs a two-character
			// prefix. Empty input or a value over 255 makes the parse or byte conversion throw.
			// Split treats each character of the separator as a delimiter.
			for (int i = 0;i < hexStringBytes.Length;i++)
			{
				// convert 0xXX to X
				int convertedResult = Int32.Parse( hexStringBytes[i].Substring(2), NumberStyles.AllowHexSpecifier );
				// convert to byte via string
				resultBytes[i] = Convert.ToByte(convertedResult.ToString());
			}
			return resultBytes;
		}
		public byte [] ConvertStringToBytes (string stringToConvert)
		{
			return ConvertStringToBytes(stringToConvert, ",");
		}
	}
}
