using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace WelveRel.SelraZo.Gui.Control
{
	public class ComPort
	{
        // Constants
		private const uint GENERIC_READ = 0x80000000;
        private const uint GENERIC_WRITE = 0x40000000;
        /// <summary>
        /// This has the same bit value as GENERIC_READ, but it is a file-attribute flag and is not
        /// used in Open.
        /// </summary>
        private const uint FILE_FLAG_WRITE_THROUGH = 0x80000000;
        private const int OPEN_EXISTING = 3;
        private const int INVALID_HANDLE_VALUE = -1;

		public int PortNum;
        public  int BaudRate;    //Baud Rate of the port
		public  byte ByteSize;   //ByteSize of the port
		public  byte Parity;     //Parity of the port
		public  byte StopBits;   //StopBits of the port
		/// <summary>
		/// -1 equals INVALID_HANDLE_VALUE, so "not yet opened" and "open failed" look the same to
		/// Read and Write. The handle is stored in an int, which assumes the 32-bit marshaling
		/// declared below.
		/// </summary>
		int hComm = -1;
        public bool Opened = false;

        //Declare the major function we use from Kernal32.dll
		[DllImport("kernel32.dll")]
		private static extern int CreateFile(
        string lpFileName,           // Name of the file or device to open
        uint dwDesiredAccess,        // Access mode
        int dwShareMode,             // Share-mode options
        int lpSecurityAttributes,    // Ignored, set to NULL
        int dwCreationDisposition,   // How to create or open the file
        uint dwFlagsAndAttributes,   // File attributes
        int hTemplateFile            // Ignored, set to NULL
        );

		[DllImport("kernel32.dll")]
        private static extern bool GetCommState
        (int hFile, 				  // Handle to communications port
        ref DCB lpDCB    			  // Device-control block
        );

		[DllImport("kernel32.dll")]
        private static extern bool BuildCommDCB
        (string lpDef,			  // Device-control string
        ref DCB lpDCB    		  // Device-control block
        );

		[DllImport("kernel32.dll")]
        private static extern bool SetCommState
        (int hFile, 				  // Handle to communications port
        ref DCB lpDCB    		  // Device-control block
        );

		/// <summary>
		/// Field order and sizes must match the Win32 DCB layout exactly. The flags word holds the
		/// packed bit fields.
		/// </summary>
		[StructLayout(LayoutKind.Sequential)]
		public struct DCB
		{
			public int DCBlength;
			public int BaudRate;
            public uint flags;
			public ushort wReserved;
			public ushort XonLim;
			public ushort XoffLim;
			public byte ByteSize;
			public byte Parity;
			public byte StopBits;
			public char XonChar;
			public char XoffChar;
			public char ErrorChar;
			public char EofChar;
			public char EvtChar;
			public ushort wReserved1;
		}

		[StructLayout(LayoutKind.Sequential)]
		private struct COMMTIMEOUTS
		{
			public int ReadIntervalTimeout;
			public int ReadTotalTimeoutMultiplier;
			public int ReadTotalTimeoutConstant;
			public int WriteTotalTimeoutMultiplier;
			public int WriteTotalTimeoutConstant;
		}

		[DllImport("kernel32.dll")]
		private static extern bool GetCommTimeouts( 
												int hFile, 						//handle to comm device
												ref COMMTIMEOUTS lpCommTimeouts  // time-out values
												);

		[DllImport("kernel32.dll")]
		private static extern bool SetCommTimeouts(
												int hFile, 						//handle to comm device
												ref COMMTIMEOUTS lpCommTimeouts  // time-out values
												);

        /*  MSDN:

            The ReadFile function returns when one of the following 
            conditions occurs: 
            * The number of characters requested has been read. 
            * The read operation has been canceled by a call to the 
            CancelIo function. 
            * The operation has completed successfully. 
            * A specified application-defined event occurs. 

            ... In the case of serial ports, ReadFile can also return 
            when one of the following conditions occurs: 
            * A specified time-out occurred. For more information about
            time-outs, see COMMTIMEOUTS. 
            * A break was detected on input. 
            * A character was received and placed in the input buffer 
            when the EV_RXCHAR event was enabled. For more information 
            about this event, see WaitCommEvent. 
            * An error was detected. For more information about errors,
            see ClearCommError (Win32). 

        */
		[DllImport("kernel32.dll")]
		private static extern bool ReadFile(
            int hFile,                    		// handle to file
            byte [] lpBuffer,      		        // data buffer
            int nNumberOfBytesToRead,   		// number of bytes to read
            ref int lpNumberOfBytesRead,	    // number of bytes read
            ref OVERLAPPED lpOverlapped  		// overlapped buffer
            );

        /* 	MSDN:

        The WriteFile function returns when one of the following 
        events occurs: 
        * The number of bytes requested has been written to the 
        output buffer for the file or device associated with 
        hFile. 
        * The operation has been canceled by using the 
        CancelIo function. 
        * An error occurred while writing (reference 
        ClearCommError)
        * If an application-by-application synchronization event 
        has been specified, the specified event is set. 
        */
		[DllImport("kernel32.dll")]
		private static extern bool WriteFile(
            int hFile,              		// handle to file
            byte [] lpBuffer,      			// data buffer
            int nNumberOfBytesToWrite,   	// number of bytes to write
            ref int lpNumberOfBytesWritten,	// number of bytes written
            ref OVERLAPPED lpOverlapped  	// overlapped buffer
            );

		[StructLayout(LayoutKind.Sequential)]
		private struct OVERLAPPED 
		{
			public int Internal; 
			public int InternalHigh; 
			public int Offset;
			public int OffsetHigh;
			public int hEvent;
		}

		[DllImport("kernel32.dll")]
		private static extern bool CloseHandle(int hObject);

		[DllImport("kernel32.dll")]
		private static extern uint GetLastError();

		public void Open(
            string port, 	// port name as string "COM1","COM2" etc
			string settings	
            )
		{
            // if port is already open, we're done
			if(Opened == true) {return;}
			// The port number is taken from the text after the first three characters. For
			// example, "COM12" gives 12, which is rebuilt below as \\.\COM12 so that ports above 9
			// also open.
			PortNum = Convert.ToInt32(port.Substring(3,port.Length-3));
			string[] args;
			//analyse settings
			args = settings.Split(new char[] {','});
			BaudRate = Convert.ToInt32(args[0]);
			if (args[1] == "n") Parity = 0;
			if (args[1] == "o") Parity = 1;
			if (args[1] == "e") Parity = 2;
			if (args[1] == "m") Parity = 3;
			if (args[1] == "s") Parity = 4;
			ByteSize = Convert.ToByte(args[2]);
			float f = Convert.ToSingle(args[3]);
			if (f == 1) StopBits = 0;
			// 1.5 can be represented exactly as a float, so this equality test holds for the input
			// "1.5".
			if (f == 1.5) StopBits = 1;
			if (f == 2) StopBits = 2;
            
            // Open the serial port
			string PortName = @"\\.\COM" + PortNum.ToString();

			hComm = CreateFile(PortName,
                GENERIC_READ | GENERIC_WRITE, 
                0,                             // must be opened with exclusive-access
                0,                             // default security attributes
                OPEN_EXISTING,                 // must use OPEN_EXISTING
                0,                             // not overlapped I/O
                0                              // hTemplate must be NULL for comm devices
                );

			// If CreateFile fails, show a warning. CreateFile will
            // fail if the port does not exist, or is unavailable.
			if(hComm == INVALID_HANDLE_VALUE)
			{
				string message = 
                    String.Format("{0}{1}", 
                    PortName, 
                    App.I18nHelper.GetString(
                        "comport.cannot.be.opened"));
				string caption = App.I18nHelper.GetString("messageBox.title.warning");
				MessageBox.Show(message, 
                    caption,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
				return;
			}

            // Get the current configuration of the serial port
			COMMTIMEOUTS TOut = new COMMTIMEOUTS();
			GetCommTimeouts(hComm, ref TOut);
			// A read waits at most 1000 ms plus 1 ms per requested byte, then returns with
			// whatever has arrived.
			TOut.ReadTotalTimeoutConstant = 1000;
			TOut.ReadTotalTimeoutMultiplier = 1;
			TOut.WriteTotalTimeoutMultiplier = 1;
			TOut.WriteTotalTimeoutConstant = 0;
			SetCommTimeouts(hComm, ref TOut);

			DCB dcb = new DCB();
			GetCommState(hComm, ref dcb);
			dcb.BaudRate = BaudRate;
			dcb.flags = 0x0;
            // Bit 0 is fBinary, which Windows requires to be set. Bit 1 is fParity, which is
            // enabled only when a parity mode is chosen. All handshaking bits are cleared.
            dcb.flags |= 0x1;
			if(Parity > 0) dcb.flags |= 0x2;
			dcb.Parity = Parity;
			dcb.ByteSize = ByteSize;
			dcb.StopBits = StopBits;

			if (! SetCommState(hComm, ref dcb))
			{
				CloseHandle(hComm);
				hComm = INVALID_HANDLE_VALUE;
				throw new ApplicationException("SetCommState() failed while opening " + 
                    PortName );
			}

			// Opened successfully
            Opened = true;
		}
		
        public void Close()
		{
			// The handle is closed but not reset, so a second Close calls CloseHandle on a handle
			// that is already closed.
			Opened = false;
			if(hComm != INVALID_HANDLE_VALUE) 
				CloseHandle(hComm);
		}
			
		private bool SendByte(byte data)
		{
			byte[] buf = new byte[1];
			buf[0] = data;
			int absWrittenBytes = 0;
			OVERLAPPED overlapped = new OVERLAPPED();
			return WriteFile(hComm, buf ,1, ref absWrittenBytes, ref overlapped);
		}

        /*
         * SendBytes
         * only sends the first size bytes!
         * */
        private bool SendBytes(byte[] data, int size)
        {
            int absWrittenBytes = 0;
            OVERLAPPED overlapped = new OVERLAPPED();
            // A negative size, or a size past the end of the buffer, falls back to sending the
            // whole array.
            int count = (size >= 0 && size < data.Length) ? size : data.Length;
            return WriteFile(hComm, data, count, ref absWrittenBytes, ref overlapped);
        }

        /*
         * SendDMXData Send custom packet over COM with custom DMX data
         * */
        public bool SendDMXData(byte label, byte[] data, int length)
        {
            // The frame is 0x7E, then label, then the length as two bytes with the low byte first,
            // then the data, then 0xE7. For example, length 513 is sent as 0x01 0x02. Each send
            // overwrites success, so the result reflects only the final 0xE7 byte. Convert.ToByte
            // throws if length is greater than 65535 or negative.
            bool success = SendByte(0x7E);
            success = SendByte(label);
            success = SendByte(Convert.ToByte(length & 0xFF));
            success = SendByte(Convert.ToByte(length >> 8));
            if (length != 0) success = SendBytes(data, length);
            success = SendByte(0xE7);
            return success;
        }

        public byte[] Read(int NumBytes, ref int bytesRead)
        {
			// Create a byte array buffer
            byte[] inBuffer = new byte[NumBytes];

			byte[] rtnBuf;
			if (hComm != INVALID_HANDLE_VALUE)
			{
                // Create an overlapped object that contains information
                // about how long the port should wait when unable to read a byte.
				OVERLAPPED overlapped = new OVERLAPPED();
				// Perform the read and get the number of bytes actually read
				int nBytesRead = 0;

				// A read that times out still succeeds, returning fewer bytes than asked for, or
				// none at all. The caller sees this through bytesRead and the length of the array.
				bool result = ReadFile(hComm, inBuffer, NumBytes, ref nBytesRead, ref overlapped);
				bytesRead = nBytesRead;
				if (result == false)
				{
					return null;
				}
				else
				{
					// Copy the read bytes into another new array for return
					rtnBuf = new byte[ nBytesRead ];
					Array.Copy(inBuffer, rtnBuf, nBytesRead);
				}
			}
			else
			{
				throw new ApplicationException("COM Port Not Open");
			}

			return rtnBuf;
		}

        public void Write(byte [] WriteBytes)
        {
			if(hComm != INVALID_HANDLE_VALUE) 
			{ 
				//This structure contains information used in asynchronous (or overlapped) input and output (I/O).
				OVERLAPPED ovlCommPort = new OVERLAPPED();
				int intBytesWritten =0;
                
                //Always just pass the byte array
				WriteFile(hComm, WriteBytes ,WriteBytes.Length , 
                    ref intBytesWritten, ref ovlCommPort);

				return;
			}
			else
			{
				throw new ApplicationException("COM Port Not Open");
			}
		}

        /// <summary>
        /// Send and receive failures, including the not-open exceptions, are swallowed here.
        /// Callers cannot tell a failed transfer from a successful one.
        /// </summary>
        public void SendBytesOverCOM(byte[] bytes)
        {
            try
            {
                if (Opened) Write(bytes);
            }
            catch (Exception)
            {
                // ignore it... could not send over COM port
            }
        }

        public byte[] ReceiveBytesOverCOM(int numBytes, ref int bytesRead)
        {
            byte[] receivedBytes = null;
            try
            {
                if (Opened)
                {
                    receivedBytes = Read(numBytes, ref bytesRead);
                    if (receivedBytes == null) return null; // no response
                }
            }
            catch (Exception)
            {
                // ignore it... could not receive from this COM port
            }
            return receivedBytes;
        }

        public void SendOverCOM(string text)
        {
            try
            {
                if (Opened)
                {
                    // convert the string to a byte array and send
                    byte[] strByte = StrToByteArray(text);
                    Write(strByte);
                }
                return;
            }
            catch (Exception)
            {
                // ignore it... could not send over COM port
            }
        }

        // Machine code expectes ascii encoding
        static byte[] StrToByteArray(string str)
        {
            // Characters outside the ASCII range are encoded as '?'.
            System.Text.ASCIIEncoding  encoding=new System.Text.ASCIIEncoding();
            return encoding.GetBytes(str);
        }
	}
}
