/*
 * Builds a Windows Forms panel for driving the projectors of a cluster, with shared controls for
 * all projectors and one row per projector node. InitControls reads the cluster configuration XML
 * and adds one node control for each Node whose role is neither GUI nor MASTER, picking the node
 * control type from the ProjectionSystem device attribute. Static fields hold one command buffer
 * that every instance shares, guarded by a reader-writer lock: WriteToResource stores a command
 * and ReadFromResource fetches it. The Check methods and SendAndCheckStatusProc are empty virtual
 * hooks, and a right-click on a node's picture stores that node's number in selectedNode.
 */
namespace WelveRel.SelraZo.Gui.View.Player
{
    using System;
    using System.Xml;
    using System.Reflection;
    using System.Resources;
	using System.Threading;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing.Drawing2D;
	using log4net;

	/// <summary>
	/// Summary description for ProjectorControl.
	/// </summary>
	public class	ProjectorControl : UserControl
	{
		// values for project communication
		protected static byte[]		currentCommand	             = null;
		/// <summary>
		/// Stays -1 until the first write, after which WriteToResource keeps it equal to the stored
		/// command's length.
		/// </summary>
		protected static	int		    commandLength	             = -1;
		/// <summary>
		/// One lock shared by every instance, guarding currentCommand and commandLength together.
		/// </summary>
		protected static ReaderWriterLock	rwl	     = new ReaderWriterLock();
		protected static	int		    readerTimeouts	   = 0;
		protected static	int		    writerTimeout	     = 0;

		/// <summary>The Logger.</summary>
		static private ILog log
			= LogManager.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);


		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
        protected System.Windows.Forms.ContextMenu onOffMenu;
        protected System.Windows.Forms.ContextMenu shutterMenu;
        protected System.Windows.Forms.MenuItem startItem;
        protected System.Windows.Forms.MenuItem endItem;
        protected System.Windows.Forms.MenuItem openItem;
        protected System.Windows.Forms.MenuItem closeItem;
		private System.Windows.Forms.GroupBox		allGroupBox;
        protected System.Windows.Forms.GroupBox projectorsGroupBox;
        protected System.Windows.Forms.GroupBox shutterGroupBox;
        protected System.Windows.Forms.GroupBox projectorGroupBox;
		protected System.Windows.Forms.Label contrastLabel;
		protected System.Windows.Forms.ComboBox contrastBox;
		protected System.Windows.Forms.GroupBox calibrationGroupBox;
		protected System.Windows.Forms.Button startCalibrationButton;
		protected System.Windows.Forms.ImageList imageList;
        protected System.Windows.Forms.Button closeButton;
        protected System.Windows.Forms.Button openButton;
        protected System.Windows.Forms.Button offButton;
        protected System.Windows.Forms.Button onButton;
		protected System.Windows.Forms.ComboBox brightnessBox;
		protected System.Windows.Forms.Label brightnessLabel;
        protected System.Windows.Forms.Label messageLabel;

		protected string port = null;
		protected string settings = null;
		protected string addresses = null;

		// check lights/shutters
		protected System.Threading.Thread statusThread = null;
		protected bool statusVisible = false;

		/// <summary>
		/// Set by InitControls to the number of node rows it added.
		/// </summary>
		protected int numProjectors = 0;
		/// <summary>
		/// Stays -1 until a right-click on a node picture, then holds that node's 1-based row
		/// number.
		/// </summary>
		protected int	selectedNode	= -1;

		public ProjectorControl()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container owns imageList, so disposing it also releases the loaded
			// images.
			if( disposing )
			{
				if( components != null )
					components.Dispose();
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
            ResourceManager ProjectorResourceManager = new ResourceManager(typeof(ProjectorControl));
            this.components = new System.ComponentModel.Container();
            this.onOffMenu = new System.Windows.Forms.ContextMenu();
            this.startItem = new System.Windows.Forms.MenuItem();
            this.endItem = new System.Windows.Forms.MenuItem();
            this.shutterMenu = new System.Windows.Forms.ContextMenu();
            this.openItem = new System.Windows.Forms.MenuItem();
            this.closeItem = new System.Windows.Forms.MenuItem();
            this.allGroupBox = new System.Windows.Forms.GroupBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.brightnessBox = new System.Windows.Forms.ComboBox();
            this.contrastBox = new System.Windows.Forms.ComboBox();
            this.contrastLabel = new System.Windows.Forms.Label();
            this.brightnessLabel = new System.Windows.Forms.Label();
            this.shutterGroupBox = new System.Windows.Forms.GroupBox();
            this.closeButton = new System.Windows.Forms.Button();
            this.openButton = new System.Windows.Forms.Button();
            this.projectorGroupBox = new System.Windows.Forms.GroupBox();
            this.offButton = new System.Windows.Forms.Button();
            this.onButton = new System.Windows.Forms.Button();
            this.calibrationGroupBox = new System.Windows.Forms.GroupBox();
            this.startCalibrationButton = new System.Windows.Forms.Button();
            this.projectorsGroupBox = new System.Windows.Forms.GroupBox();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.allGroupBox.SuspendLayout();
            this.shutterGroupBox.SuspendLayout();
            this.projectorGroupBox.SuspendLayout();
            this.calibrationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // onOffMenu
            // 
            this.onOffMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.startItem,
            this.endItem});
            // 
            // startItem
            // 
            this.startItem.Index = 0;
            this.startItem.Text = "Start";
            // 
            // endItem
            // 
            this.endItem.Index = 1;
            this.endItem.Text = "End";
            // 
            // shutterMenu
            // 
            this.shutterMenu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
            this.openItem,
            this.closeItem});
            // 
            // openItem
            // 
            this.openItem.Index = 0;
            this.openItem.Text = "Open";
            // 
            // closeItem
            // 
            this.closeItem.Index = 1;
            this.closeItem.Text = "Close";
            // 
            // allGroupBox
            // 
            this.allGroupBox.Controls.Add(this.messageLabel);
            this.allGroupBox.Controls.Add(this.brightnessBox);
            this.allGroupBox.Controls.Add(this.contrastBox);
            this.allGroupBox.Controls.Add(this.contrastLabel);
            this.allGroupBox.Controls.Add(this.brightnessLabel);
            this.allGroupBox.Controls.Add(this.shutterGroupBox);
            this.allGroupBox.Controls.Add(this.projectorGroupBox);
            this.allGroupBox.Controls.Add(this.calibrationGroupBox);
            this.allGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.allGroupBox.Location = new System.Drawing.Point(8, 8);
            this.allGroupBox.Name = "allGroupBox";
            this.allGroupBox.Size = new System.Drawing.Size(638, 136);
            this.allGroupBox.TabIndex = 3;
            this.allGroupBox.TabStop = false;
            this.allGroupBox.Text = "All Projectors";
            // 
            // messageLabel
            // 
            this.messageLabel.Location = new System.Drawing.Point(256, 96);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(367, 30);
            this.messageLabel.TabIndex = 10;
            // 
            // brightnessBox
            // 
            this.brightnessBox.Location = new System.Drawing.Point(320, 32);
            this.brightnessBox.Name = "brightnessBox";
            this.brightnessBox.Size = new System.Drawing.Size(80, 21);
            this.brightnessBox.TabIndex = 9;
            this.brightnessBox.Text = "100%";
            // 
            // contrastBox
            // 
            this.contrastBox.Location = new System.Drawing.Point(320, 64);
            this.contrastBox.Name = "contrastBox";
            this.contrastBox.Size = new System.Drawing.Size(80, 21);
            this.contrastBox.TabIndex = 8;
            this.contrastBox.Text = "100%";
            // 
            // contrastLabel
            // 
            this.contrastLabel.Location = new System.Drawing.Point(256, 68);
            this.contrastLabel.Name = "contrastLabel";
            this.contrastLabel.Size = new System.Drawing.Size(64, 16);
            this.contrastLabel.TabIndex = 6;
            this.contrastLabel.Text = "Contrast";
            // 
            // brightnessLabel
            // 
            this.brightnessLabel.Location = new System.Drawing.Point(256, 36);
            this.brightnessLabel.Name = "brightnessLabel";
            this.brightnessLabel.Size = new System.Drawing.Size(64, 16);
            this.brightnessLabel.TabIndex = 5;
            this.brightnessLabel.Text = "Brightness";
            // 
            // shutterGroupBox
            // 
            this.shutterGroupBox.Controls.Add(this.closeButton);
            this.shutterGroupBox.Controls.Add(this.openButton);
            this.shutterGroupBox.Location = new System.Drawing.Point(136, 24);
            this.shutterGroupBox.Name = "shutterGroupBox";
            this.shutterGroupBox.Size = new System.Drawing.Size(86, 96);
            this.shutterGroupBox.TabIndex = 4;
            this.shutterGroupBox.TabStop = false;
            this.shutterGroupBox.Text = "Shutters";
            // 
            // closeButton
            // 
            this.closeButton.Location = new System.Drawing.Point(11, 56);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(63, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "Clo&se";
            // 
            // openButton
            // 
            this.openButton.Location = new System.Drawing.Point(11, 24);
            this.openButton.Name = "openButton";
            this.openButton.Size = new System.Drawing.Size(63, 23);
            this.openButton.TabIndex = 2;
            this.openButton.Text = "&Open";
            // 
            // projectorGroupBox
            // 
            this.projectorGroupBox.Controls.Add(this.offButton);
            this.projectorGroupBox.Controls.Add(this.onButton);
            this.projectorGroupBox.Location = new System.Drawing.Point(16, 24);
            this.projectorGroupBox.Name = "projectorGroupBox";
            this.projectorGroupBox.Size = new System.Drawing.Size(104, 96);
            this.projectorGroupBox.TabIndex = 4;
            this.projectorGroupBox.TabStop = false;
            this.projectorGroupBox.Text = "Projectors";
            // 
            // offButton
            // 
            this.offButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.offButton.Image = ((System.Drawing.Image)(ProjectorResourceManager.GetObject("offButton.Image")));
            this.offButton.Location = new System.Drawing.Point(16, 56);
            this.offButton.Name = "offButton";
            this.offButton.TabIndex = 2;
            // 
            // onButton
            // 
            this.onButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.onButton.Image = ((System.Drawing.Image)(ProjectorResourceManager.GetObject("onButton.Image")));
            this.onButton.Location = new System.Drawing.Point(16, 24);
            this.onButton.Name = "onButton";
            this.onButton.TabIndex = 1;
            // 
            // calibrationGroupBox
            // 
            this.calibrationGroupBox.Controls.Add(this.startCalibrationButton);
            this.calibrationGroupBox.Location = new System.Drawing.Point(432, 24);
            this.calibrationGroupBox.Name = "calibrationGroupBox";
            this.calibrationGroupBox.Size = new System.Drawing.Size(104, 64);
            this.calibrationGroupBox.TabIndex = 5;
            this.calibrationGroupBox.TabStop = false;
            this.calibrationGroupBox.Text = "Calibration";
            // 
            // startCalibrationButton
            // 
            this.startCalibrationButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.startCalibrationButton.Location = new System.Drawing.Point(16, 24);
            this.startCalibrationButton.Name = "startCalibrationButton";
            this.startCalibrationButton.TabIndex = 0;
            // 
            // projectorsGroupBox
            // 
            this.projectorsGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.projectorsGroupBox.Location = new System.Drawing.Point(8, 160);
            this.projectorsGroupBox.Name = "projectorsGroupBox";
            this.projectorsGroupBox.Size = new System.Drawing.Size(638, 544);
            this.projectorsGroupBox.TabIndex = 4;
            this.projectorsGroupBox.TabStop = false;
            this.projectorsGroupBox.Text = "Single Projectors";
            // 
            // imageList
            // 
            this.imageList.ImageSize = new System.Drawing.Size(32, 32);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(ProjectorResourceManager.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // ProjectorControl
            // 
            this.Controls.Add(this.allGroupBox);
            this.Controls.Add(this.projectorsGroupBox);
            this.Name = "ProjectorControl";
            this.Size = new System.Drawing.Size(960, 710);
            this.allGroupBox.ResumeLayout(false);
            this.shutterGroupBox.ResumeLayout(false);
            this.projectorGroupBox.ResumeLayout(false);
            this.calibrationGroupBox.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion

		/// <summary>InitControls()</summary>
		///
		/// <remarks>Reads the cluster configuration.</remarks>
		/// 
		/// <returns>void</returns>
		///
		protected virtual void InitControls()
		{
			XmlDocument configXml = new XmlDocument();
			// Any load or parse error from XmlDocument.Load is not caught and reaches the caller.
			configXml.Load(App.ClusterConfigFileLocation);
			XmlNodeList elemList = configXml.GetElementsByTagName("Node");
			// row counts only the rows added, while i counts every Node element, so the two drift
			// apart once a GUI or MASTER node is skipped.
			int row = 0;
			for(int i=0; i<elemList.Count; i++)
			{
				XmlNode node = elemList[i];
				XmlAttributeCollection attributes = node.Attributes;
				// Every Node needs a role attribute; a missing one makes the indexer return null
				// and InnerText throw.
				string role = attributes["role"].InnerText;

				if ( (role != "GUI") && (role != "MASTER") )
				{			

					String s_enabled = attributes["enabled"].InnerText;			
	
					ProjectorNodeControl pc = null;

					// Only the first ProjectionSystem element is read, so every row gets the same
					// node control type.
					XmlNodeList projectorList = configXml.GetElementsByTagName("ProjectionSystem");
					XmlNode projector = projectorList[0];
					XmlAttributeCollection projAttributes = projector.Attributes;
					String deviceName = projAttributes["device"].InnerText;

					// The device value must be exactly Spacegate, Sony or Crestron; any other
					// value leaves pc null, and setting its Name then throws.
					if(deviceName == "Spacegate")
					{
						pc = new SpacegateNodeControl();
					}
					else if(deviceName == "Sony")
					{
						pc = new SonyNodeControl();
					}
					else if(deviceName == "Crestron")
					{
						pc = new CrestronNodeControl();
					}

					// pictureBox_MouseDown parses this name back into selectedNode; for example,
					// the third projector row is named "3".
					pc.Name = Convert.ToString(row + 1);

					// Rows are 54 pixels apart below a 20-pixel top margin, so row 2 is placed at
					// y = 20 + 2 * 54 = 128.
					pc.Location = new System.Drawing.Point(5, 20 + row * 54);
					System.Drawing.Color color = pc.BackColor;
					// The shading follows i, not row, so a skipped node between two projectors can
					// give neighbouring rows the same shade; a channel value of 200 becomes 180.
					if (i % 2 == 0)
					{
						pc.BackColor = System.Drawing.Color.FromArgb((int)(color.R * 0.9), (int)(color.G * 0.9), (int)(color.B * 0.9));
					}

			
					Control.ControlCollection c = pc.Controls;
			
					// off
					PictureBox pb = c[5] as PictureBox;
					// The child indices 4 to 8 rely on the order in which the node control adds
					// its children, and the image indices rely on the order of the image stream.
					pb.Image = imageList.Images[3];
					pb.ContextMenu = onOffMenu;
					// Because a right-click both shows the context menu and sets selectedNode, the
					// menu's choice can be tied to this row.
					pb.MouseDown+=new MouseEventHandler(pictureBox_MouseDown);

					// close
					pb = c[4] as PictureBox;
					pb.Image = imageList.Images[5];
					pb.ContextMenu = shutterMenu;
					pb.MouseDown+=new MouseEventHandler(pictureBox_MouseDown);
			
					// address
					Label label = c[7] as Label;
					String ipAddress = attributes["hostname"].InnerText;
					label.Text = ipAddress;
			
					// status
					pb = c[8] as PictureBox;
					pb.Image = imageList.Images[0];
					
					// warning colum
					label = c[6] as Label;
					label.Text = "not configured";

					// Only the exact string "true" makes the two pictures visible; any other value
					// leaves them as the node control created them.
					if (s_enabled == "true")
					{
						c[4].Visible = true;
						c[5].Visible = true;
					}


					row++;
					projectorsGroupBox.Controls.Add(pc);
				}
			}
			// The group grows with the row count: four rows give a height of 21 + 4 * 54 = 237
			// pixels.
			this.projectorsGroupBox.Size = new System.Drawing.Size( 638, 21 + row*54 );
			this.numProjectors = row;
		}

		/// <summary>CheckLightEngines()</summary>
		///
        /// <returns>void</returns>
		///
		protected virtual void CheckLightEngines()
		{			
		}

		/// <summary>CheckShutters()</summary>
		///
        /// <returns>void</returns>
		///
		protected virtual void CheckShutters()
		{			
		}

		/// <summary>CheckBrightness()</summary>
		///
        /// <returns>void</returns>
		///
		protected virtual void CheckBrightness()
		{
		}

		/// <summary>CheckContrast()</summary>
		///
        /// <returns>void</returns>
		///
		protected virtual void CheckContrast()
		{			
		}		

		/// <summary>SendAndCheckStatusProc()</summary>
		///
        /// <returns>void</returns>
		///
		protected virtual void SendAndCheckStatusProc()
		{			
		}

		/// <summary>ReadFromResource()</summary>
		///
		/// <remarks>Reads the current command from the resource with locking.</remarks> 	
		///
		/// <returns>void</returns>
		/// 
		/// <param name="cmd">[out] command read from resource.</param>
		/// <param name="timeOut">[in] timeout to acquire lock.</param>
		///
		protected static void ReadFromResource(ref byte[] cmd, int timeOut)
		{
			try
			{
				// On timeout AcquireReaderLock throws ApplicationException; the catch below only
				// logs it, and cmd keeps its old value.
				rwl.AcquireReaderLock(timeOut);
				try
				{
					// Only the array reference is handed out, so the caller sees the same array
					// object the writer stored.
					cmd = currentCommand;
				}
				finally
				{
					// Ensure that the lock is released.
					rwl.ReleaseReaderLock();
				}
			}
			catch( ApplicationException)
			{
				log.Warn("Timeout has occurred in ProjectorControl::ReadFromResource()!");
			}
		}

		/// <summary>WriteToResource()</summary>
		///
		/// <remarks>Writes a new command to the
		/// resource with locking.</remarks>			
		///
		/// <returns>void</returns>
		///
		/// <param name="cmd">[in] command to write to resource.</param>
		/// <param name="timeOut">[in] timeout to acquire lock.</param>
		///
		protected static void WriteToResource(byte[] cmd, int timeOut)
		{
			try
			{
				// The timeout is in milliseconds; after a timeout the new command is not stored.
				rwl.AcquireWriterLock(timeOut);
				try
				{
					// cmd must not be null, because reading its Length throws, and only
					// ApplicationException is caught.
					commandLength = cmd.Length;
					currentCommand = cmd;
				}
				finally
				{
					// Ensure that the lock is released.
					rwl.ReleaseWriterLock();
				}
			}
			catch(ApplicationException)
			{
				log.Warn("Timeout has occurred! Command might not have been saved.");
			}
		}


		/// <summary>WriteToResource()</summary>
		///
		/// <remarks>Writes a new command to the
		/// resource with locking.</remarks>			
		///
		/// <returns>void</returns>
		///
		/// <param name="cmd">[in] command to write to resource.</param>
		///
		public void WriteToResource(byte[] cmd)
		{
			// Uses a fixed 100 ms lock timeout; if it runs out, the command is dropped and only a
			// warning is logged.
			WriteToResource(cmd, 100);
		}


		/// <summary>ComError()</summary>
		///
		/// <returns>void</returns>
		///
		private void ComError() 
		{
			String message = App.I18nHelper.GetString("projector.control.com.error");
			String title = App.I18nHelper.GetString("messageBox.title.information");

			MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

        protected virtual void pictureBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Other buttons leave selectedNode unchanged.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                PictureBox pb = sender as PictureBox;
                Control c = pb.Parent;
                // The parent's Name must be the numeric row name set in InitControls, or
                // Convert.ToInt32 throws.
                selectedNode = Convert.ToInt32(c.Name);
            }
        }
    }
}
