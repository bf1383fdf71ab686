/*
 * Holds one device's settings: a command list, a serial port object and TCP endpoints. It sends
 * raw bytes to those endpoints and reads replies. The Addresses setter parses endpoints into
 * tcpConnectionInfos and sizes tcpConnections to match. OpenTCPConnections must run before
 * SendOverTCPAll, ReceiveOverTCP or CloseTCPConnections, because those index the socket array
 * directly. SendOverTCPComplete and SendOverTCPSingleComplete wrap the open, send and close steps.
 */
using System;

namespace WelveRel.SelraZo.Gui.Model
{
	using System.Collections;
	using System.Windows.Forms;
	using System.Net;
	using System.Net.Sockets;
	using WelveRel.SelraZo.Gui.Control;

	public class AnalogDevice
	{
		// ### Fields

		public ArrayList commands;
		/// <summary>
		/// GetIndexOfCommand compares each entry's ToString() with a command name and returns the
		/// position of the first match.
		/// </summary>
		public ArrayList commandIndices;

		protected string device			= null;
		protected string command		= null;
		protected string parameter		= null;
		protected string port			= null;
		protected string settings		= null;
		protected string addresses		= null;
		/// <summary>
		/// One TCPConnectionInfo per address entry, in the same order as the tcpConnections slots.
		/// </summary>
		protected ArrayList tcpConnectionInfos = new ArrayList();
		protected string crlfRequired	= null;
		protected string waitForResponse= null;

		// ### Members

		public ComPort comPort = new ComPort();
		protected Socket[] tcpConnections = null;

		// ### Constructors/Destructors

		public AnalogDevice()
		{
			commands		= new ArrayList();
			commandIndices	= new ArrayList();
		}

		// Properties

		public string Device
		{
			get{ return device;}
			set{ device = value;}
		}

		public string Command
		{
			get{ return command;}
			set{ command = value;}
		}
		public string Parameter
		{
			get{ return parameter;}
			set{parameter = value;}
		}

		public string Port
		{
			get{ return port;}
			set{ port = value;}
		}

		public string Settings
		{
			get{ return settings;}
			set{ settings = value;}
		}

		public string Addresses
		{
			get{ return addresses;}
			set
			{
				// we must parse the adresses....
				addresses = value;
				// An empty string returns here, leaving the lists parsed from any earlier value as
				// they were.
				if(addresses == "") return;
				
				// ... split at ";" and
				// look for IP, then port ":"
				string[] connections = addresses.Split(new char[] {';'}, StringSplitOptions.RemoveEmptyEntries);
				// Setting this again replaces both the socket array and tcpConnectionInfos,
				// so the two stay in step.
				tcpConnections = new Socket[connections.Length];
				tcpConnectionInfos.Clear();
				for(int i=0; i<connections.Length; i++)
				{
					TCPConnectionInfo ci = new TCPConnectionInfo();
					ci.address = connections[i].Substring(0, connections[i].IndexOf(":"));
					ci.port = Convert.ToInt32(connections[i].Substring(connections[i].IndexOf(":")+1, connections[i].Length-connections[i].IndexOf(":")-1));
					tcpConnectionInfos.Add(ci);
				}
			}
		}

		public string CrlfRequired
		{
			get
			{
				return crlfRequired;
			}
			set
			{
				crlfRequired = value;
			}
		}

		public string WaitForResponse
		{
			get
			{
				return waitForResponse;
			}
			set
			{
				waitForResponse = value;
			}
		}

		public int GetIndexOfCommand(string commandName)
		{
			int index = -1;
			// Returns -1 if no name matches.
			for (int i=0; i<commandIndices.Count; i++)
			{
				if(commandIndices[i].ToString() == commandName)
				{
					index = i;
					break;
				}
			}
			return index;
		}

		public Cmd GetCommandByName(string name)
		{
			// If no name matches, a new empty Cmd is returned.
			Cmd cmd = new Cmd();
			for(int i=0; i<commands.Count; i++)
			{
				cmd = (Cmd)commands[i];
				if(cmd.Name == name) return cmd;
			}
			// A fresh Cmd is returned here, not the last one examined in the loop.
			return new Cmd();
		}

		public void Print(int index)
		{
			string buf = "index=" + index +
				"\r\ndevice = " + device +
				"\r\nport = " + port +
				"\r\nsettings = " + settings +
				"\r\n\r\ncommands:\r\n";
			for(int i=0; i<commands.Count; i++)
			{
				Cmd cmd = (Cmd)commands[i];
				buf += cmd.Name+" "+cmd.Command+"\r\n";
			}
			MessageBox.Show(buf);
		}

		public bool OpenTCPConnections()
		{
			// Only the empty string is rejected here; the loop then connects each parsed endpoint
			// in order.
			if (addresses == "") return false;
			TCPConnectionInfo currentConnection = null;
			try
			{
				for(int i=0; i<tcpConnectionInfos.Count; i++)
				{
					currentConnection = tcpConnectionInfos[i] as TCPConnectionInfo;
					IPAddress ip = IPAddress.Parse(currentConnection.address);
					IPEndPoint ep = new IPEndPoint(ip, currentConnection.port);
					tcpConnections[i] = new Socket(AddressFamily.InterNetwork,
						SocketType.Stream, ProtocolType.Tcp);
					tcpConnections[i].Connect(ep);
				}
			}
				// catch exception
			catch (SocketException e)
			{
				// Reports the endpoint whose connection failed and returns false. Sockets opened
				// earlier in the loop are not closed here.
				string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
				string errMsg = string.Format("Connection to {0}:{1} could not be established. " +
					"Please check, if the connection exists! The error message was:\r\n{2}", 
					currentConnection.address, currentConnection.port, e.Message);
				MessageBox.Show(errMsg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}

		public void CloseTCPConnections()
		{
			for(int i=0; i<tcpConnections.Length; i++)
			{
				tcpConnections[i].Close();
				tcpConnections[i] = null;
			}
		}

		public int SendOverTCPAll(byte[] data)
		{
			int retVal = -1;
			for(int i=0; i<tcpConnections.Length; i++)
			{
				// Only the first connection's sent-byte count is returned; with no connections the
				// result stays -1.
				if(i==0){ retVal = tcpConnections[i].Send(data);}
				else tcpConnections[i].Send(data);
			}
			return retVal;
		}

		public int SendOverTCPSingle(int index, byte[] data)
		{
			return tcpConnections[index].Send(data);
		}

		public void SendOverTCPComplete(byte[] data)
		{
			// Nothing is sent if the address string is empty or any connection fails.
			if (!OpenTCPConnections()) return;
			SendOverTCPAll(data);
			CloseTCPConnections();
		}

		public void SendOverTCPSingleComplete(int index, byte[] data)
		{
			// Opens its own socket for this one slot, so no prior OpenTCPConnections call is
			// needed. The index must lie within the parsed address list.
			TCPConnectionInfo currentConnection = tcpConnectionInfos[index] as TCPConnectionInfo; 
			IPAddress ip = IPAddress.Parse(currentConnection.address);
			IPEndPoint ep = new IPEndPoint(ip, currentConnection.port);
			tcpConnections[index] = new Socket(AddressFamily.InterNetwork,
				SocketType.Stream, ProtocolType.Tcp);
			tcpConnections[index].Connect(ep);
			SendOverTCPSingle(index, data);
			tcpConnections[index].Close();
			tcpConnections[index]= null;
		}

		public int ReceiveOverTCP(ref ArrayList responses)
		{
			int retVal = -1;
			// One 100-byte buffer is reused. It is cleared before each read and cloned when
			// stored, so every response is an independent copy of at most 100 bytes.
			byte[] data = new byte[100];
			responses.Clear();
			for(int i=0; i<tcpConnections.Length; i++)
			{
				Array.Clear(data, 0, data.Length);
				// As with sending, only the first connection's received-byte count is returned.
				if(i==0){ retVal = tcpConnections[i].Receive(data);}
				else tcpConnections[i].Receive(data);
				// store data
				responses.Add(data.Clone());
			}
			return retVal;
		}

		public byte[] ReceiveOverTCPSingle(int index)
		{
			// The whole 100-byte buffer is returned whatever the count received, so unused bytes
			// at the end stay zero.
			byte[] data = new byte[100];
			tcpConnections[index].Receive(data);
			return data;
		}
	}
}
