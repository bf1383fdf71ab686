using System;
using System.Collections;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

using log4net;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.Player
{
	/// <summary>
	/// Projector page for Sony projectors, reached over TCP at the addresses of the "Sony" device
	/// (one "ip:port" per projector, in node order). While the page is shown a thread forwards the
	/// commands written to the resource to all projectors and polls their power and shutter state.
	/// </summary>
	public class SonyControl : ProjectorControl
	{
		/// <summary>The Logger.</summary>
		private static ILog _log = LogManager.GetLogger(typeof(SonyControl));

		/// <summary>
		/// Milliseconds a projector has to accept a connection or to answer.
		/// </summary>
		private const int TCP_TIMEOUT = 2000;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		private AnalogDevice _sony = null;
		private SonyHandler _sonyHandler = new SonyHandler();
		private ArrayList _statusInfo = new ArrayList();
		/// <summary>
		/// For each projector, whether it answered the last GetStatus.
		/// </summary>
		private bool[] _answered = new bool[0];
		/// <summary>
		/// 0x01 opens, 0x00 closes the shutters with the next command sent; -1 for none.
		/// </summary>
		private int _shutterAction = -1;
		private object _tcpLock = new object();

		/// <summary>
		/// Creates the page for the Sony device of Config.xml.
		/// </summary>
		public SonyControl(AnalogDevice sony)
		{
			_sony = sony;
			// Required for Windows Form Designer support
			InitializeComponent();
			InitControls();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			StopPolling();
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// startItem
			// 
			this.startItem.Click += new System.EventHandler(this.startItem_Click);
			// 
			// endItem
			// 
			this.endItem.Click += new System.EventHandler(this.endItem_Click);
			// 
			// openItem
			// 
			this.openItem.Click += new System.EventHandler(this.openItem_Click);
			// 
			// closeItem
			// 
			this.closeItem.Click += new System.EventHandler(this.closeItem_Click);
			// 
			// contrastLabel
			// 
			this.contrastLabel.Visible = false;
			// 
			// contrastBox
			// 
			this.contrastBox.Visible = false;
			// 
			// calibrationGroupBox
			// 
			this.calibrationGroupBox.Visible = false;
			// 
			// closeButton
			// 
			this.closeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.closeButton_MouseDown);
			// 
			// openButton
			// 
			this.openButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.openButton_MouseDown);
			// 
			// offButton
			// 
			this.offButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.offButton_MouseDown);
			// 
			// onButton
			// 
			this.onButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onButton_MouseDown);
			// 
			// brightnessBox
			// 
			this.brightnessBox.Items.AddRange(new object[] {
															   "100%",
															   "90%",
															   "80%",
															   "70%",
															   "60%",
															   "50%"});
			this.brightnessBox.SelectionChangeCommitted += new System.EventHandler(this.brightnessBox_SelectionChangeCommitted);
			// 
			// SonyControl
			// 
			this.DockPadding.All = 5;
			this.Name = "SonyControl";
			this.VisibleChanged += new System.EventHandler(this.SonyControl_VisibleChanged);
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties

		/// <summary>
		/// The state of each projector (SonyStatus) as read by the last GetStatus.
		/// </summary>
		public ArrayList SonyStatusInfo
		{
			get { return _statusInfo; }
		}

		/// <summary>
		/// The number of projectors the Sony device names addresses for.
		/// </summary>
		public int NumProjectors
		{
			get { return GetAddresses().Length; }
		}

		/// <summary>
		/// Set before a shutter command is written to the resource: 0x01 for open, 0x00 for close,
		/// so the page shows the new state as soon as the command is sent.
		/// </summary>
		public int ShutterAction
		{
			get { return _shutterAction; }
			set { _shutterAction = value; }
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Asks each projector for its state and fills SonyStatusInfo in projector order; a
		/// projector that does not answer counts as off with closed shutters.
		/// </summary>
		public void GetStatus()
		{
			string[] addresses = GetAddresses();
			ArrayList statusInfo = new ArrayList();
			bool[] answered = new bool[addresses.Length];
			for (int i = 0; i < addresses.Length; i++)
			{
				SonyStatus status = _sonyHandler.ParseStatus(Exchange(addresses[i], _sonyHandler.GetStatusCommand(), true));
				answered[i] = (status != null);
				if (status == null)
				{
					status = new SonyStatus();
				}
				statusInfo.Add(status);
			}
			_answered = answered;
			_statusInfo = statusInfo;
		}

		#endregion

		#region Event handlers

		private void onButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			WriteToResource(_sonyHandler.GetPowerCommand(true), 100);
		}

		private void offButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			WriteToResource(_sonyHandler.GetPowerCommand(false), 100);
		}

		private void openButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_shutterAction = SonyHandler.SHUTTER_OPEN;
			WriteToResource(_sonyHandler.GetShutterCommand(true), 100);
		}

		private void closeButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			_shutterAction = SonyHandler.SHUTTER_CLOSED;
			WriteToResource(_sonyHandler.GetShutterCommand(false), 100);
		}

		private void brightnessBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			// "90%" gives 90.
			string selItem = brightnessBox.SelectedItem.ToString();
			WriteToResource(_sonyHandler.GetBrightnessCommand(Convert.ToInt32(selItem.Substring(0, selItem.IndexOf('%')))), 100);
		}

		// The context menu of a node acts on that projector only; selectedNode is 1-based.
		private void startItem_Click(object sender, System.EventArgs e)
		{
			SendToNode(_sonyHandler.GetPowerCommand(true));
		}

		private void endItem_Click(object sender, System.EventArgs e)
		{
			SendToNode(_sonyHandler.GetPowerCommand(false));
		}

		private void openItem_Click(object sender, System.EventArgs e)
		{
			SendToNode(_sonyHandler.GetShutterCommand(true));
		}

		private void closeItem_Click(object sender, System.EventArgs e)
		{
			SendToNode(_sonyHandler.GetShutterCommand(false));
		}

		private void SonyControl_VisibleChanged(object sender, System.EventArgs e)
		{
			// Each show starts a new polling thread, each hide ends it.
			if (Visible)
			{
				statusVisible = true;
				if (statusThread == null)
				{
					statusThread = new System.Threading.Thread(new ThreadStart(this.SendAndCheckStatusProc));
					statusThread.IsBackground = true;
					statusThread.Start();
				}
			}
			else
			{
				StopPolling();
			}
		}

		#endregion

		#region Polling

		/// <summary>
		/// Forwards the commands written to the resource to all projectors and polls their state
		/// about every 5 seconds.
		/// </summary>
		protected override void SendAndCheckStatusProc()
		{
			int currentRun = 0;
			while (statusVisible)
			{
				if (currentCommand != null)
				{
					byte[] command = null;
					ReadFromResource(ref command, 100);
					currentCommand = null;
					if (command != null)
					{
						foreach (string address in GetAddresses())
						{
							Exchange(address, command, false);
						}
						if (_shutterAction >= 0)
						{
							ShowShutters(_shutterAction == SonyHandler.SHUTTER_OPEN);
							_shutterAction = -1;
						}
					}
				}

				if (currentRun % 50 == 0)
				{
					GetStatus();
					ShowStatus();
				}

				Thread.Sleep(100);
				currentRun++;
			}
		}

		private void StopPolling()
		{
			statusVisible = false;
			if (statusThread != null)
			{
				statusThread.Join(TCP_TIMEOUT * 2);
				statusThread = null;
			}
		}

		/// <summary>
		/// Shows the polled state in the node rows: Controls[8] is the status icon, [6] the
		/// connection label, [5] the power icon and [4] the shutter icon.
		/// </summary>
		private void ShowStatus()
		{
			if (InvokeRequired)
			{
				BeginInvoke(new MethodInvoker(ShowStatus));
				return;
			}
			ArrayList statusInfo = _statusInfo;
			bool[] answered = _answered;
			for (int i = 0; i < numProjectors && i < statusInfo.Count && i < answered.Length; i++)
			{
				ProjectorNodeControl node = projectorsGroupBox.Controls[i] as ProjectorNodeControl;
				SonyStatus status = statusInfo[i] as SonyStatus;
				(node.Controls[8] as PictureBox).Image = imageList.Images[answered[i] ? 1 : 0];
				(node.Controls[6] as System.Windows.Forms.Label).Text = answered[i] ? "connected" : "not connected";
				(node.Controls[5] as PictureBox).Image = imageList.Images[(status.power == PowerStates.ON) ? 2 : 3];
				(node.Controls[4] as PictureBox).Image = imageList.Images[(status.shutter == ShutterStates.OPEN) ? 4 : 5];
			}
		}

		private void ShowShutters(bool open)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new ShowShuttersDelegate(ShowShutters), new object[] { open });
				return;
			}
			for (int i = 0; i < numProjectors; i++)
			{
				ProjectorNodeControl node = projectorsGroupBox.Controls[i] as ProjectorNodeControl;
				(node.Controls[4] as PictureBox).Image = imageList.Images[open ? 4 : 5];
			}
		}

		private delegate void ShowShuttersDelegate(bool open);

		#endregion

		#region TCP

		/// <summary>
		/// The "ip:port" entries of the Sony device, one per projector.
		/// </summary>
		private string[] GetAddresses()
		{
			if (_sony == null || _sony.Addresses == null || _sony.Addresses.Length == 0)
			{
				return new string[0];
			}
			return _sony.Addresses.Split(';');
		}

		private void SendToNode(byte[] command)
		{
			string[] addresses = GetAddresses();
			if (selectedNode >= 1 && selectedNode <= addresses.Length)
			{
				Exchange(addresses[selectedNode - 1], command, false);
			}
		}

		/// <summary>
		/// Sends a frame to one projector over a connection of its own and, if asked, reads its
		/// reply; null when the projector cannot be reached or does not answer in time.
		/// </summary>
		private byte[] Exchange(string address, byte[] frame, bool readReply)
		{
			lock (_tcpLock)
			{
				TcpClient client = new TcpClient();
				try
				{
					int colon = address.IndexOf(':');
					IAsyncResult connecting = client.BeginConnect(address.Substring(0, colon), Convert.ToInt32(address.Substring(colon + 1)), null, null);
					if (!connecting.AsyncWaitHandle.WaitOne(TCP_TIMEOUT, false))
					{
						return null;
					}
					client.EndConnect(connecting);
					client.ReceiveTimeout = TCP_TIMEOUT;
					NetworkStream stream = client.GetStream();
					stream.Write(frame, 0, frame.Length);
					if (!readReply)
					{
						return null;
					}
					byte[] reply = new byte[SonyHandler.FRAME_LENGTH];
					int read = 0;
					while (read < reply.Length)
					{
						int count = stream.Read(reply, read, reply.Length - read);
						if (count == 0)
						{
							break;
						}
						read += count;
					}
					return reply;
				}
				catch (Exception e)
				{
					_log.Warn("No answer from the Sony projector at " + address, e);
					return null;
				}
				finally
				{
					client.Close();
				}
			}
		}

		#endregion
	}
}
