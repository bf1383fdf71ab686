/*
 * Drives a Crestron controller over a serial port from the player view. Buttons, menu items and
 * the brightness box become bracketed ASCII commands passed to WriteToResource. A background
 * status thread sends pending commands to the port and polls connection, power and shutter state.
 * That thread starts once the port is opened when the control becomes visible, and is aborted,
 * with the port closed, when the control is hidden or disposed. Replies are split into lines and
 * mapped by fixed child index onto each projector node, with UI updates marshalled back through
 * BeginInvoke.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;
using System.Threading;
using System.Text;
using WelveRel.SelraZo.Gui.Model;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;

namespace WelveRel.SelraZo.Gui.View.Player
{
	/// <summary>
	/// Summary description for CrestronControl.
	/// </summary>
	public class CrestronControl : ProjectorControl
	{
		private System.Windows.Forms.Button findTargetButton;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Device whose comPort carries every command and reply of this control; it comes from the
		/// constructor argument, not from the Globals lookup below.
		/// </summary>
		private AnalogDevice crestron = null;
		/// <summary>
		/// Counts 100 ms ticks of the status loop; a status poll runs whenever it is a multiple of
		/// the poll frequency, and CheckStatus also advances it on unusable replies.
		/// </summary>
		private int m_currentRun = 0;
		/// <summary>
		/// False during the lockout after a confirmed on/off; it blocks another power-on and stops
		/// shutter-open replies from changing the shutter images.
		/// </summary>
		private bool m_activatable = true;
		/// <summary>
		/// Lockout length in seconds: 600, so the power buttons stay disabled for ten minutes.
		/// </summary>
		private int m_waitTimeSecs = 600;
		/// <summary>
		/// Runs ActivateProc; each confirmed on/off replaces it, and Dispose aborts it.
		/// </summary>
		private System.Threading.Thread activateThread = null;

		public CrestronControl(AnalogDevice crestron)
		{
			this.crestron = crestron;
			// Required for Windows Form Designer support
			InitializeComponent();
			InitControls();

			// Ermittle die Schnittstelle, an der der Crestron Controller angeschlossen
			// ist
			System.Collections.ArrayList devs = Globals.analogDevices;
			// If several registered devices are named Crestron, the last one's port and settings
			// win; if none is, port and settings keep their prior values.
			for (int i=0; i<devs.Count; i++)
			{
				AnalogDevice ad = (AnalogDevice) devs[i];
				if (ad.Device == "Crestron")
				{
					port = ad.Port;
					settings = ad.Settings;
				}
			}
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
			// Closes the port opened in CrestronControl_VisibleChanged, then aborts the polling
			// thread, whose loop has no exit of its own.
			if (statusThread != null)
			{
				crestron.comPort.Close();
				statusThread.Abort();
				statusThread = null;
			}
			// Aborting a pending lockout stops ActivateProc from later calling BeginInvoke on this
			// disposed control.
			if (activateThread != null)
			{
				activateThread.Abort();
				activateThread = null;
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(CrestronControl));
			this.findTargetButton = new System.Windows.Forms.Button();
			this.shutterGroupBox.SuspendLayout();
			this.projectorGroupBox.SuspendLayout();
			this.calibrationGroupBox.SuspendLayout();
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
			// projectorsGroupBox
			// 
			this.projectorsGroupBox.Name = "projectorsGroupBox";
			// 
			// shutterGroupBox
			// 
			this.shutterGroupBox.Name = "shutterGroupBox";
			// 
			// projectorGroupBox
			// 
			this.projectorGroupBox.Name = "projectorGroupBox";
			// 
			// contrastLabel
			// 
			this.contrastLabel.Name = "contrastLabel";
			this.contrastLabel.Visible = false;
			// 
			// contrastBox
			// 
			this.contrastBox.Items.AddRange(new object[] {
															  "100%",
															  "90%",
															  "80%",
															  "70%",
															  "60%",
															  "50%"});
			this.contrastBox.Name = "contrastBox";
			this.contrastBox.Size = new System.Drawing.Size(80, 21);
			this.contrastBox.Visible = false;
			// 
			// calibrationGroupBox
			// 
			this.calibrationGroupBox.Controls.Add(this.findTargetButton);
			this.calibrationGroupBox.Location = new System.Drawing.Point(240, 24);
			this.calibrationGroupBox.Name = "calibrationGroupBox";
			this.calibrationGroupBox.Size = new System.Drawing.Size(288, 64);
			this.calibrationGroupBox.Controls.SetChildIndex(this.findTargetButton, 0);
			this.calibrationGroupBox.Controls.SetChildIndex(this.startCalibrationButton, 0);
			// 
			// startCalibrationButton
			// 
			this.startCalibrationButton.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.startCalibrationButton.Name = "startCalibrationButton";
			this.startCalibrationButton.Size = new System.Drawing.Size(160, 23);
			this.startCalibrationButton.Text = "Read Projector Values";
			this.startCalibrationButton.Click += new System.EventHandler(this.startCalibrationButton_Click);
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			// 
			// closeButton
			// 
			this.closeButton.Name = "closeButton";
			this.closeButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.closeButton_MouseDown);
			// 
			// openButton
			// 
			this.openButton.Name = "openButton";
			this.openButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.openButton_MouseDown);
			// 
			// offButton
			// 
			this.offButton.Name = "offButton";
			this.offButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.offButton_MouseDown);
			// 
			// onButton
			// 
			this.onButton.Name = "onButton";
			this.onButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.onButton_MouseDown);
			// 
			// brightnessBox
			// 
			this.brightnessBox.Enabled = false;
			this.brightnessBox.Items.AddRange(new object[] {
															   "100%",
															   "90%",
															   "80%",
															   "70%",
															   "60%",
															   "50%"});
			this.brightnessBox.Name = "brightnessBox";
			this.brightnessBox.Size = new System.Drawing.Size(80, 21);
			this.brightnessBox.Visible = false;
			this.brightnessBox.SelectionChangeCommitted += new System.EventHandler(this.brightnessBox_SelectionChangeCommitted);
			// 
			// brightnessLabel
			// 
			this.brightnessLabel.Enabled = false;
			this.brightnessLabel.Name = "brightnessLabel";
			this.brightnessLabel.Visible = false;
			// 
			// findTargetButton
			// 
			this.findTargetButton.Location = new System.Drawing.Point(192, 24);
			this.findTargetButton.Name = "findTargetButton";
			this.findTargetButton.TabIndex = 2;
			this.findTargetButton.Text = "Find Target";
			this.findTargetButton.Click += new System.EventHandler(this.findTargetButton_Click);
			// 
			// CrestronControl
			// 
			this.DockPadding.All = 5;
			this.Name = "CrestronControl";
			this.VisibleChanged += new System.EventHandler(this.CrestronControl_VisibleChanged);
			this.shutterGroupBox.ResumeLayout(false);
			this.projectorGroupBox.ResumeLayout(false);
			this.calibrationGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// After confirmation it sends [PON0], shows image 4 in every node's shutter picture and
		/// disables both power buttons for m_waitTimeSecs.
		/// </summary>
		private void onButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// A click during the lockout of an earlier on/off does nothing.
			if (m_activatable)
			{
				string msg = App.I18nHelper.GetString("controller.crestron.switch.on", new object[0]);
				string caption = App.I18nHelper.GetString("messageBox.title.information", new object[0]);
				DialogResult result = MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
				if (result == DialogResult.Yes)
				{
					m_activatable = false;
					WriteToResource(ConvertToBytes("[PON0]"), 100);
					ProjectorNodeControl node = null;
					// Walks the first numProjectors children of projectorsGroupBox; child 4 of
					// each node is its shutterBox, given the order ProjectorNodeControl adds its
					// controls in.
					for (int i=0; i<numProjectors; i++)
					{
						node = projectorsGroupBox.Controls[i] as ProjectorNodeControl;
						PictureBox statusPictureBox = node.Controls[4] as PictureBox;
						statusPictureBox.Image = imageList.Images[4];
					}
					onButton.Enabled = false;
					offButton.Enabled = false;
					// ActivateProc waits off the UI thread and re-enables the buttons through
					// BeginInvoke.
					this.activateThread = new System.Threading.Thread(new ThreadStart(this.ActivateProc));
					this.activateThread.Start();
				}
			}
		}
		/// <summary>
		/// Same flow as power-on, but with [POFF0] and image 5, the image CheckStatus shows for a
		/// closed shutter.
		/// </summary>
		private void offButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			string msg = App.I18nHelper.GetString("controller.crestron.switch.off", new object[0]);
			string caption = App.I18nHelper.GetString("messageBox.title.information", new object[0]);
			DialogResult result = MessageBox.Show(msg, caption, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
			if (result == DialogResult.Yes)
			{
				m_activatable = false;
				WriteToResource(ConvertToBytes("[POFF0]"), 100);
				ProjectorNodeControl node = null;
				for (int i=0; i<numProjectors; i++)
				{
					node = projectorsGroupBox.Controls[i] as ProjectorNodeControl;
					PictureBox statusPictureBox = node.Controls[4] as PictureBox;
					statusPictureBox.Image = imageList.Images[5];
				}
				onButton.Enabled = false;
				offButton.Enabled = false;
				this.activateThread = new System.Threading.Thread(new ThreadStart(this.ActivateProc));
				this.activateThread.Start();
			}
		}
		/// <summary>
		/// Shutter open and close carry no lockout; the shutter images change only when later
		/// status replies arrive.
		/// </summary>
		private void openButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			WriteToResource(ConvertToBytes("[SO0]"), 100);
		}
		private void closeButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			WriteToResource(ConvertToBytes("[SC0]"), 100);
		}
		private void startCalibrationButton_Click(object sender, System.EventArgs e)
		{
			WriteToResource(ConvertToBytes("[CLO_CALIBRATE]"), 100);
		}
		private void findTargetButton_Click(object sender, System.EventArgs e)
		{
			WriteToResource(ConvertToBytes("[CLO_FIND_TARGET]"), 100);
		}
		private void brightnessBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			string selItem = brightnessBox.SelectedItem.ToString();
			// Strips the percent sign, so 80% becomes 80; with numProjectors 3 the message is
			// [BRI1 80][BRI2 80][BRI3 80], sent as a single write.
			string str = selItem.Substring(0, selItem.IndexOf('%'));
			string brightnessMsg = "";
			for (int i=1; i<=numProjectors; i++)
			{
				brightnessMsg += String.Format("[BRI{0} {1}]", i, str);
			}
			WriteToResource(ConvertToBytes(brightnessMsg), 100);
		}
		/// <summary>
		/// Context-menu commands address only the node number in selectedNode; for example, 2 gives
		/// [PON2].
		/// </summary>
		private void startItem_Click(object sender, System.EventArgs e)
		{
			WriteToResource(ConvertToBytes("[PON" + selectedNode.ToString() + "]"), 100);
		}
		private void endItem_Click(object sender, System.EventArgs e)
		{
			WriteToResource(ConvertToBytes("[POFF" + selectedNode.ToString() + "]"), 100);
		}
		private void openItem_Click(object sender, System.EventArgs e)
		{
			WriteToResource(ConvertToBytes("[SO" + selectedNode.ToString() + "]"), 100);
		}
		private void closeItem_Click(object sender, System.EventArgs e)
		{
			WriteToResource(ConvertToBytes("[SC" + selectedNode.ToString() + "]"), 100);
		}
		private void CrestronControl_VisibleChanged(object sender, System.EventArgs e)
		{
			// Each time the control is shown, the port is opened and a fresh polling thread is
			// started.
			if (Visible)
			{
				statusVisible = true;
				crestron.comPort.Open(port, settings);
				this.statusThread = new System.Threading.Thread (new ThreadStart(this.SendAndCheckStatusProc));
				this.statusThread.Start();
			}
			else
			{
				if (this.statusThread != null)
				{
					statusVisible = false;
					if (statusThread != null)
					{
						crestron.comPort.Close();
						this.statusThread.Abort();
						statusThread = null;
					}
				}
			}
		}

		// Sende einen Befehl, um Statusinformationen der Shutter und Leuchten des
		// Crestron-Controllers abzufragen. Rufe anschließend Empfangsmethode auf.
		protected void CheckLightAndShutters()
		{
			string statusMsg = "";
			// Sends one query per projector, numbered from 1; with three projectors the command is
			// [STAT1?][STAT2?][STAT3?].
			for (int i=1; i<=numProjectors; i++)
			{
				statusMsg += "[STAT" + i.ToString() + "?]";
			}
			crestron.comPort.SendBytesOverCOM(ConvertToBytes(statusMsg));

			// The reply is read and applied on this same thread, so each poll holds up the loop
			// for at least CheckStatus's 500 ms wait.
			CheckStatus();
		}
		
		// Sendet Befehl zum Abfragen der aktuellen Helligkeit
		protected override void CheckBrightness()
		{
			// Only sends the query; this method does not read the reply.
			crestron.comPort.SendBytesOverCOM(ConvertToBytes("[BRI0?]"));			
		}

		// Prozedur zum Senden von Informationen bzw. Überprüfen des Controller-/Leuchten-/
		// Shutterstatus
		protected override void SendAndCheckStatusProc()
		{
			// Checke Netzwerkverbindungen
			CheckConnections();

			// Checke Shutter/Leuchtenstatus
			CheckLightAndShutters();

			// Schalte Polling-Frequenz runter
			int frequency = 45;
			// Reset after the initial checks, so the loop polls again on its first pass (0 % 45 is
			// 0) and then every 45 ticks: about 4.5 s plus the time the poll itself takes.
			m_currentRun = 0;

			while(true)
			{
				// A pending command is read back from the shared resource and sent to the port
				// from this thread, between polls; clearing currentCommand marks it handled.
				if (currentCommand != null)
				{
					byte[] buf = new byte[8];
					ReadFromResource(ref buf, 100);				
					crestron.comPort.SendBytesOverCOM(buf);
					currentCommand = null;
				}

				// Polls only while statusVisible is set. The loop never exits on its own and ends
				// only through Abort.
				if (this.statusVisible && m_currentRun % frequency == 0)
					CheckLightAndShutters();

				Thread.Sleep(100);
				m_currentRun++;
			}	
		}
		
		// Prozedur zum Aktivieren der On-/Off-Buttons (Proc auf eigenem Thread)
		private void ActivateProc()
		{
			// Blocks this thread for the whole lockout (600 s by default); only an Abort cuts it
			// short.
			Thread.Sleep(m_waitTimeSecs * 1000);
			// BeginInvoke runs EnableOnOff on the UI thread, which owns the buttons.
			this.BeginInvoke(new MethodInvoker(this.EnableOnOff));
		}

		private void EnableOnOff()
		{
			onButton.Enabled = true;
			offButton.Enabled = true;
			m_activatable = true;
		}

		private delegate void SetImageHandler(PictureBox box, int index);

		/// <summary>
		/// Can be called from the polling thread: it re-posts itself to the box's UI thread, where
		/// InvokeRequired is false and the image gets set.
		/// </summary>
		private void SetImage(PictureBox box, int index)
		{
			if (box.InvokeRequired)
				box.BeginInvoke(new SetImageHandler(SetImage), new object[] {box, index});
			else
				box.Image = imageList.Images[index];
		}

		private delegate void SetTextHandler(Label label, string text);

		/// <summary>
		/// Same marshalling as SetImage, for label text.
		/// </summary>
		private void SetText(Label label, string text)
		{
			if (label.InvokeRequired)
				label.BeginInvoke(new SetTextHandler(SetText), new object[] {label, text});
			else
				label.Text = text;
		}

		// Prozedur zum Empfangen des Controller-/Lichtstatus
		private void CheckStatus()
		{
			// Gives the controller 500 ms to answer the STAT queries before reading up to 512
			// bytes.
			Thread.Sleep(500);
			byte[] buf = new byte[512];
			int bytesRead = 0;
			buf = crestron.comPort.ReceiveBytesOverCOM(512, ref bytesRead);
			if (buf != null)
			{
				string rcvMsg;
				ASCIIEncoding enc = new ASCIIEncoding();
				rcvMsg = enc.GetString(buf);
				if (rcvMsg != null && rcvMsg.Length > 0)
				{
					int projectorNum;
					ProjectorNodeControl node;
					PictureBox statusPictureBox;
					// Lines are split on LF (char 10) only, so a CR, if any, stays as the last
					// character of each line.
					string[] strs = rcvMsg.Split(Convert.ToChar(10));
					foreach (string str in strs)
					{
						if (str != null && str.Length > 0)
						{
							// A line containing both PON and STAT is handled as a power line,
							// because PON is tested first.
							if (str.IndexOf("PON") > -1 || str.IndexOf("STAT") > -1)
							{
								projectorNum = 0;
								if (str.IndexOf("PON") > -1)
								{
									// Reads single digits only: for a line PON2 1 followed by one
									// trailing character, the projector is 2 (index 3) and the
									// state is 1 (second-to-last character).
									projectorNum = Convert.ToInt32(str.Substring(3, 1));
								}
								else if (str.IndexOf("STAT") > -1)
								{
									// For STAT lines the projector digit is the second-to-last
									// character.
									projectorNum = Convert.ToInt32(str.Substring(str.Length - 2, 1));
								}
								// Projector numbers are 1-based; 0, or a number above the node
								// count, gives an index outside projectorsGroupBox.Controls.
								node = projectorsGroupBox.Controls[projectorNum-1] as ProjectorNodeControl;
								
								if (str.IndexOf("PON") > -1)
								{
									// Child 5 is powerBox. State 1 shows image 2, state 0 shows
									// image 3, and any other digit leaves the picture unchanged.
									statusPictureBox = node.Controls[5] as PictureBox;
									int powerStatus = Convert.ToInt32(str.Substring(str.Length-2, 1));
									if (powerStatus == 1)
									{
										SetImage(statusPictureBox, 2);
									}
									else if (powerStatus == 0)
									{
										SetImage(statusPictureBox, 3);
									}	
								}
								else if (str.IndexOf("STAT") > -1)
								{
									// Child 4 is shutterBox. SO shows image 4 only outside the
									// lockout, while SC always shows image 5; SC is tested second,
									// so it wins when both appear.
									statusPictureBox = node.Controls[4] as PictureBox;
									if (str.IndexOf("SO") > -1)
									{
										if (m_activatable)
										{
											SetImage(statusPictureBox, 4);
										}
									}
									if (str.IndexOf("SC") > -1)
									{
										SetImage(statusPictureBox, 5);
									}
								}
							}
							else
							{
								// Unrecognised lines, an empty reply and a null read each advance
								// the tick counter, so the next scheduled poll comes one tick
								// sooner.
								m_currentRun++;
							}
						}
					}
				}
				else
				{
					m_currentRun++;
				}
			}
			else
			{
				m_currentRun++;
			}
		}
		
		// Prozedur zum Überprüfen der Statusinformationen der Controller-Netzwerkverbindungen
		private void CheckConnections()
		{
			// Asks for each projector's network state and, after 500 ms, reads up to 128 bytes.
			crestron.comPort.SendBytesOverCOM(ConvertToBytes("[TCP?]"));
			Thread.Sleep(500);
			byte[] buf = new byte[128];
			int bytesRead = 0;
			buf = crestron.comPort.ReceiveBytesOverCOM(128, ref bytesRead);
			if (buf != null)
			{
				string rcvMsg;
				ASCIIEncoding enc = new ASCIIEncoding();
				rcvMsg = enc.GetString(buf);
				string[] strs = rcvMsg.Split(Convert.ToChar(10));
				foreach (string str in strs)
				{
					if (str != null && str.Length > 0)
					{
						// Each non-empty line needs at least 3 characters, and a TCP line at least
						// 6, or Substring throws.
						string strProjectorConn = str.Substring(0, 3);
						if (strProjectorConn == "TCP")
						{
							// For example, TCP1 1 gives projector 1 (index 3) and state 1 (index
							// 5).
							int projNum = Convert.ToInt32(str.Substring(3, 1));
							int connStatus = Convert.ToInt32(str.Substring(5, 1));
							ProjectorNodeControl node = projectorsGroupBox.Controls[Convert.ToInt32(projNum-1)] as ProjectorNodeControl;
							// Child 8 is statusBox and child 6 is connectedLabel. State 1 shows
							// image 1 and "connected", state 0 shows image 0 and "not configured",
							// and other digits change nothing.
							PictureBox statusPictureBox = node.Controls[8] as PictureBox;
							Label label = node.Controls[6] as Label;
							if (connStatus == 1)
							{
								SetImage(statusPictureBox, 1);
								SetText(label, "connected");
							}
							else if (connStatus == 0)
							{
								SetImage(statusPictureBox, 0);
								SetText(label, "not configured");
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Encodes as ASCII; ASCIIEncoding's default fallback turns any character outside ASCII
		/// into '?'.
		/// </summary>
		private byte[] ConvertToBytes(String cmd)
		{
			byte[] buf = new byte[cmd.Length];
			ASCIIEncoding enc = new ASCIIEncoding();
			buf = enc.GetBytes(cmd);
			return buf;
		}		
	}
}
