using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using Label = System.Windows.Forms.Label;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.Player
{
	/// <summary>
	/// Panel for the Spacegate unit: all commands are 8-byte frames of 0xFE, command, subcommand,
	/// bytes 3 to 5, checksum, 0xFF stop byte.
	/// </summary>
	public class SpacegateControl : ProjectorControl
	{
		private System.ComponentModel.Container components = null;
		private Spacegate spacegate = null;

		public SpacegateControl(Spacegate spacegate)
		{
			this.spacegate = spacegate;
			InitializeComponent();

			// some extra init stuff
			InitControls();

			// to get currently selected port
			ArrayList arAd = CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster.Globals.analogDevices;
			// Every entry whose Device is "Spacegate" overwrites port and settings, so the last
			// match wins; with no match both keep their prior values.
			for(int i = 0; i < arAd.Count; i++)
			{
				AnalogDevice currAD = (AnalogDevice)arAd[i];
				if(currAD.Device == "Spacegate")
				{
					port = currAD.Port;
					settings = currAD.Settings;
				}

			}
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			// Closing the port before aborting the thread means the loop may be mid-call on a
			// closed port when the abort lands.
			if (statusThread != null)
			{
				spacegate.comPort.Close();
				statusThread.Abort();
				statusThread = null;
			}

			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SpacegateControl));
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
			this.contrastBox.SelectionChangeCommitted += new System.EventHandler(this.contrastBox_SelectionChangeCommitted);
			// 
			// calibrationGroupBox
			// 
			this.calibrationGroupBox.Name = "calibrationGroupBox";
			this.calibrationGroupBox.Visible = false;
			// 
			// startCalibrationButton
			// 
			this.startCalibrationButton.Name = "startCalibrationButton";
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
			this.brightnessBox.Items.AddRange(new object[] {
															   "100%",
															   "90%",
															   "80%",
															   "70%",
															   "60%",
															   "50%"});
			this.brightnessBox.Name = "brightnessBox";
			this.brightnessBox.Size = new System.Drawing.Size(80, 21);
			this.brightnessBox.SelectionChangeCommitted += new System.EventHandler(this.brightnessBox_SelectionChangeCommitted);
			// 
			// SpacegateControl
			// 
			this.DockPadding.All = 5;
			this.Name = "SpacegateControl";
			this.VisibleChanged += new System.EventHandler(this.SpacegateControl_VisibleChanged);
			this.shutterGroupBox.ResumeLayout(false);
			this.projectorGroupBox.ResumeLayout(false);
			this.calibrationGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Frames from the buttons leave byte 3 at 0 and so address all projectors at once; they
		/// are handed to WriteToResource for the status loop to send.
		/// </summary>
		private void openButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows
			
			// command shutters (2)
			chCommand[1] = 2;

			// sub command open
			chCommand[2] = 0;

			// 0 beaming fragment number
			chCommand[3] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// 5 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[5] = 0;

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void closeButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows
			
			// command shutters (2)
			chCommand[1] = 2;

			// sub command close
			chCommand[2] = 1;

			// 0 beaming fragment number
			chCommand[3] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// 5 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[5] = 0;

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void onButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows
			
			// command light engine (1)
			chCommand[1] = 1;

			// sub command on
			chCommand[2] = 0;

			// 0 beaming fragment number
			chCommand[3] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// 5 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[5] = 0;

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void offButton_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			byte[] chCommand = new byte[8];
			
			// set command id
			chCommand[0] = 254; // 0xFE -> command follows
			
			// command light engine (1)
			chCommand[1] = 1;

			// sub command off
			chCommand[2] = 1;

			// 0 beaming fragment number
			chCommand[3] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// 5 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[5] = 0;

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void brightnessBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows

			// corresponding command number
			chCommand[1] = 3;

			// Subcommand stays 0; the level travels in byte 5.
			chCommand[2] = 0;

			// 0 beaming fragment number
			chCommand[3] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// extract value of chosen brightness
			string strTmpBrightness = brightnessBox.SelectedItem.ToString();
			// Takes the text before '%', so "90%" becomes 90; items without '%' would make IndexOf
			// return -1 and Substring throw.
			chCommand[5] = Convert.ToByte(strTmpBrightness.Substring(0, strTmpBrightness.IndexOf('%')));

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void contrastBox_SelectionChangeCommitted(object sender, System.EventArgs e)
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows

			// corresponding command number
			chCommand[1] = 4;

			chCommand[2] = 0;

			// 0 beaming fragment number
			chCommand[3] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// extract value of chosen contrast
			string strTmpContrast = contrastBox.SelectedItem.ToString();
			chCommand[5] = Convert.ToByte(strTmpContrast.Substring(0, strTmpContrast.IndexOf('%')));

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void openItem_Click(object sender, System.EventArgs e)
		{
			// Only bytes 0, 1, 3, 6 and 7 are set; a new array is all zero, so subcommand 0 (open)
			// is implied here.
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows

			// command shutters (2)
			chCommand[1] = 2;

			// 3 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[3] = Convert.ToByte(selectedNode);

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void closeItem_Click(object sender, System.EventArgs e)
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows
			
			// command shutters (2)
			chCommand[1] = 2;
			
			// sub command close
			chCommand[2] = 1;

			// 3 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[3] = Convert.ToByte(selectedNode);

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void startItem_Click(object sender, System.EventArgs e)
		{
			// Subcommand byte left at 0, meaning light engine on, as with the on button.
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows

			// command light engine (1)
			chCommand[1] = 1;

			// 3 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[3] = Convert.ToByte(selectedNode);

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		private void endItem_Click(object sender, System.EventArgs e)
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows
			
			// command light engine (1)
			chCommand[1] = 1;

			// sub command off
			chCommand[2] = 1;

			// 3 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[3] = Convert.ToByte(selectedNode);

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			ProjectorControl.WriteToResource(chCommand, 100);
		}

		/// <summary>
		/// Showing the control opens the port and starts a fresh polling thread; hiding it stops
		/// polling, closes the port and aborts the thread.
		/// </summary>
		private void SpacegateControl_VisibleChanged(object sender, System.EventArgs e)
		{
			if(Visible)
			{
                statusVisible = true;
				spacegate.comPort.Open(port, settings);				
                statusThread = new System.Threading.Thread(new System.Threading.ThreadStart(SendAndCheckStatusProc));	
                statusThread.Start();
			}
			else
			{
				if (statusThread != null)
				{
				    statusVisible = false;

					if (statusThread != null)
					{
						spacegate.comPort.Close();
						statusThread.Abort();
						statusThread = null;
					}
				}
			}

		}
		
		protected override void CheckLightEngines()
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows

			// command light engine status (129)
			chCommand[1] = 129;

            chCommand[2] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// terminate command
			// 7 = stop
			chCommand[7] = 0xFF;

			// Projector ids on the wire are 1-based, so index 0 is sent as id 1; the checksum must
			// be recomputed per id since byte 3 is part of it.
			for(int i = 0; i < numProjectors; i++)
			{
				chCommand[3] = Convert.ToByte(Convert.ToInt32(i+1));

                // 6 = checksum
                chCommand[6] = CalcCheckSum(chCommand);

				spacegate.comPort.SendBytesOverCOM(chCommand);
			}
		}
		
		protected override void CheckShutters()
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows

			// command shutter status 130
			chCommand[1] = 130;

            chCommand[2] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// terminate command
			// 7 = stop
			chCommand[7] = 0xFF;

			for(int i = 0; i < numProjectors; i++)
			{
				chCommand[3] = Convert.ToByte(Convert.ToInt32(i+1));

				// 6 = checksum
				chCommand[6] = CalcCheckSum(chCommand);

				spacegate.comPort.SendBytesOverCOM(chCommand);
			}
		}
		
		/// <summary>
		/// Brightness and contrast are queried once for the whole wall, not per projector.
		/// </summary>
		protected override void CheckBrightness()
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows

			// command brightness 131
			chCommand[1] = 131;

			chCommand[2] = 0;

			// 0 beaming fragment number
			chCommand[3] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// 5 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[5] = 0;

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;
		
			spacegate.comPort.SendBytesOverCOM(chCommand);
		}
		
		protected override void CheckContrast()
		{
			byte[] chCommand = new byte[8];

			// set command id
			chCommand[0] = 254; // 0xFE -> command follows

			// command contrast 132
			chCommand[1] = 132;

			chCommand[2] = 0;

			// 0 beaming fragment number
			chCommand[3] = 0;

			// 4 calibration point number
			chCommand[4] = 0;

			// 5 = projecor/shutter id or brightness/contrast value, 0 if not needed
			chCommand[5] = 0;

			// 6 = checksum
			chCommand[6] = CalcCheckSum(chCommand);

			// 7 = stop
			chCommand[7] = 0xFF;

			spacegate.comPort.SendBytesOverCOM(chCommand);
		}
		
		protected override void SendAndCheckStatusProc()
		{
			// every 2.5 seconds
			int statusWait = 50/2;
			int checkCounter = 0;

			while(true)
			{
				// send pending command
				if(currentCommand != null)
				{
					// A pending command is sent before any status poll so user actions do not wait
					// for the next poll cycle.
					spacegate.CheckAndOpenSpacegateControl();
				
					byte[] outCommand = new byte[8];
				
					ReadFromResource(ref outCommand, 100);
					spacegate.comPort.SendBytesOverCOM(outCommand);

					currentCommand = null;
				}

				// get status for all projectors
				if((statusVisible == true) && ((checkCounter % statusWait) == 0))
				{		
					// check all light engines
					CheckLightEngines();

					// check all shutters
					CheckShutters();
					
					// check brightness
					CheckBrightness();

					// check contrast
					CheckContrast();


					// get states from messages

					System.Threading.Thread.Sleep(500);

					byte[] rcvCommand = new byte[8];

					// get updates for all projectors
					for(int n = 0; n < 2*numProjectors; n++)
					{
				        int rxBytes = 0;

						// get response on light engine or shutter status
                        rcvCommand = spacegate.comPort.ReceiveBytesOverCOM(8, ref rxBytes);

						if((rcvCommand == null) || (rcvCommand.Length < 8))
							continue;
						// A nonzero byte 4 marks a frame that is not a plain status reply, so it
						// is skipped.
						if(rcvCommand[4] != 0)
							continue;

                        // Replies are mapped by arrival order, not by the id in the frame: with 4
                        // projectors, n = 5 maps to node 1. A lost reply shifts later ones onto
                        // the wrong node.
                        int tmpId = n;
                        if(n >= numProjectors)
                            tmpId = n % numProjectors;

                        // Child index order of each node control is fixed: 4 shutter icon, 5 lamp
                        // icon, 6 connection label, 8 connection icon.
                        ProjectorNodeControl tmpProNode = projectorsGroupBox.Controls[Convert.ToInt32(tmpId)] as ProjectorNodeControl;

						// check for beamer status
						if(rcvCommand[1] == 129)
						{
							// display status information
							if((rcvCommand[5] == 0) || (rcvCommand[5] == 2) || (rcvCommand[5] == 4))
							{
								// light engine is off
								PictureBox tmpPb = tmpProNode.Controls[5] as PictureBox;
								SetImage(tmpPb, 2);
							}
							else if((rcvCommand[5] == 1) || (rcvCommand[5] == 3))
							{			
								// light engine is on
								PictureBox tmpPb = tmpProNode.Controls[5] as PictureBox;
								SetImage(tmpPb, 3);
							}
							
							// 16 in byte 5 means the projector is not configured; any other value
							// counts as connected.
							if(rcvCommand[5] != 16) // beamer is connected
							{
								PictureBox tmpPb = tmpProNode.Controls[8] as PictureBox;
								SetImage(tmpPb, 1);

								Label tmpLabel = tmpProNode.Controls[6] as Label;
								SetText(tmpLabel, "connected");
							}
							else // beamer is not configured - not connected
							{
								PictureBox tmpPb = tmpProNode.Controls[8] as PictureBox;
								SetImage(tmpPb, 0);

								Label tmpLabel = tmpProNode.Controls[6] as Label;
								SetText(tmpLabel, "not configured");
							}
						}
						// check for shutter status
						else if(rcvCommand[1] == 130)
						{
							// display status information
							if(rcvCommand[5] == 0)
							{
								// shutter is closed
								PictureBox tmpPb = tmpProNode.Controls[4] as PictureBox;
								SetImage(tmpPb, 4);
							}
							else if(rcvCommand[5] == 1)
							{
								// shutter is opened
								PictureBox tmpPb = tmpProNode.Controls[4] as PictureBox;
								SetImage(tmpPb, 5);
							}
						}
					}

					// set comboboxes for current brightness and contrast value
					for(int n = 0; n < 2; n++)
					{
                        int rxBytes = 0;
					    
					    // get response on brightness or contrast status
					    rcvCommand = spacegate.comPort.ReceiveBytesOverCOM(8, ref rxBytes);

					    try
					    {
						    // A reply shorter than 8 bytes trips the index checks below; the catch
						    // drops that frame and moves on.
						    if((rcvCommand == null) || (rcvCommand.Length == 0))
							    continue;
						    if(rcvCommand[4] != 0)
							    continue;

						    if(rcvCommand[1] == 131)
						    {
							    SetText(brightnessBox, Convert.ToString(Convert.ToInt32(rcvCommand[5])) + '%');
						    }
						    else if(rcvCommand[1] == 132)
						    {
							    SetText(contrastBox, Convert.ToString(Convert.ToInt32(rcvCommand[5])) + '%');
						    }
					    }
					    catch(IndexOutOfRangeException)
					    {
					    }
					}
				}

				System.Threading.Thread.Sleep(100);
				checkCounter++;
			}
		}

		private byte CalcCheckSum(byte[] cmd)
		{
			// Checksum is the sum of bytes 1 to 5 mod 256, header and stop bytes excluded; e.g.
			// brightness 90: 3+0+0+0+90 = 93.
			int commandSum = (Convert.ToInt32(cmd[1]) + Convert.ToInt32(cmd[2]) + Convert.ToInt32(cmd[3]) + 
				Convert.ToInt32(cmd[4]) + Convert.ToInt32(cmd[5])) % 256;
			
			return Convert.ToByte(commandSum);
		}

		private delegate void SetImageDelegate(PictureBox pb, int imageIndex);

		private void SetImage(PictureBox pb, int imageIndex)
		{
			if(pb.InvokeRequired)
				pb.Invoke(new SetImageDelegate(SetImage), new object[] { pb, imageIndex });
			else
				pb.Image = imageList.Images[imageIndex];
		}

		private delegate void SetTextDelegate(System.Windows.Forms.Control ctl, string text);

		private void SetText(System.Windows.Forms.Control ctl, string text)
		{
			if(ctl.InvokeRequired)
				ctl.Invoke(new SetTextDelegate(SetText), new object[] { ctl, text });
			else
				ctl.Text = text;
		}
	}
}
