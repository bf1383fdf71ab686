/*
 * Builds one status row per cluster node from a ClusterConfig: the master goes in the "Master"
 * group box and each client goes in the "Clients" group box. Incoming node-status and performance
 * messages are routed to the matching row by the node's IP address string, and fields whose Has
 * flag is unset are skipped. SetClusterConfig must run first, because until it does, both maps are
 * empty and every update is ignored.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Gui.View.Player {

	/// <summary>
	/// Shows the initialisation status of all nodes in the cluster
	/// </summary>
	public class NodeStatusOverviewControl : System.Windows.Forms.UserControl {

		/// <summary>
		/// Filled by AddNodeStatusControl and read by the status, performance and disconnect
		/// handlers. If two nodes share an IP, the later row replaces the earlier one here,
		/// although both rows stay on screen.
		/// </summary>
		private IDictionary _statusControlsPerNode = new Hashtable(); // IP-String/NodeStatusControl
		/// <summary>
		/// Keyed by the description, which is "" when a node has no computer name, so later nodes
		/// with the same name overwrite earlier entries.
		/// </summary>
		private IDictionary _statusControlsPerNodeName = new Hashtable(); // NodeName/NodeStatusControl

		private System.Windows.Forms.GroupBox masterGroupBox;
		private System.Windows.Forms.GroupBox clientGroupBox;
		private System.ComponentModel.Container components = null;

		public NodeStatusOverviewControl() {
			InitializeComponent();

			// Visibility is controlled within the code, so always set unused groupbox to hidden
			masterGroupBox.Visible = false;
			clientGroupBox.Visible = false;
		}

		protected override void Dispose( bool disposing ) {
			if ( disposing && (components != null) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Configures the view for the specified cluster configuration
		/// </summary>
		public void SetClusterConfig(ClusterConfig config) {
			// Clearing the group boxes and both maps lets repeated calls rebuild the view from
			// scratch; a null config leaves it empty.
			masterGroupBox.Controls.Clear();
			clientGroupBox.Controls.Clear();
			_statusControlsPerNode.Clear();
			_statusControlsPerNodeName.Clear();

			if (config != null) {
				bool showPerformance = config.ShowPerformance;
				AddNodeStatusControl(config.Master.ServiceEndPoint.Address.ToString(), config.Master.ComputerName, true, showPerformance);

				foreach (ClientConfig curNode in config.Clients) {
					AddNodeStatusControl(curNode.ServiceEndPoint.Address.ToString(), curNode.ComputerName, /*isMaster*/ false, showPerformance);
				}
			}
		}

		/// <summary>
		/// Event-Handler: Cluster is connected
		/// </summary>
		public void OnClusterConnected(object sender, EventArgs args) {
		}

		/// <summary>
		/// Event-Handler: Cluster is disconnected
		/// </summary>
		public void OnClusterDisconnected(object sender, EventArgs args) {
			// Walks the IP map, so every row created by SetClusterConfig is reset.
			foreach (NodeStatusControl curControl in _statusControlsPerNode.Values) {
				curControl.ResetStatus();
			}
		}

		/// <summary>
		/// Event-Handler: Nodestatus has changed
		/// </summary>
		public void OnNodeStatusChanged(NodeStatus status) {
			status.IPAddress.ToString();
			// Hashtable returns null for an unknown key, so a message from a node not in the
			// current config is dropped.
			NodeStatusControl control = _statusControlsPerNode[status.IPAddress.ToString()] as NodeStatusControl;

			if (control != null) {
				// The IsFailed flag is passed along with each of the connected, synced and loading
				// states, so that call can show a failure for the step being reported.
				if(status.HasConnected)
					control.SetConnected(status.IsConnected, status.IsFailed);

				if(status.HasSynced)
					control.SetSynced(status.IsSynced, status.IsFailed);

				if(status.HasLoading)
					control.SetLoading(status.IsLoading, status.IsFailed);

				if(status.HasMessage)
					control.SetMessage(status.Message);

				if(status.HasTrying)
					control.SetTrying(status.IsStarting);
			}
		}

		/// <summary>
		/// Event-Handler: Performance values have changed
		/// </summary>
		public void OnPerformanceChanged(PerformanceMessage performance) {
			performance.IpAddress.ToString();
			// Same IP lookup as for node status; unknown nodes are ignored.
			NodeStatusControl control = _statusControlsPerNode[performance.IpAddress.ToString()] as NodeStatusControl;

			if (control != null) {
				if (performance.HasFrameRate)	control.SetFrameRate(performance.FrameRate);
				if (performance.HasRenderTime)	control.SetRenderTime(performance.RenderTime);
				if (performance.HasCpuLoad)			control.SetCPULoad(performance.CpuLoad);
				if (performance.HasTimeToVSync) control.SetTimeToVSync(performance.TimeToVSync);
				if (performance.HasVideoLatency)	control.SetVideoLatency(performance.VideoLatency);
				if (performance.HasDropedFrames) control.SetDropedFrames(performance.DropedFrames);
				if (performance.HasRoiPixel)		control.SetRoiPixel(performance.RoiPixel);
				if (performance.HasRoi2Pixel)		control.SetRoi2Pixel(performance.Roi2Pixel);
			}
		}

		/// <summary>
		/// Creates one row, places it in the master or client box, shows that box and registers the
		/// row in both maps.
		/// </summary>
		private void AddNodeStatusControl(string nodeIp, string nodeDescription, bool isMaster, bool showPerformance) {
			SuspendLayout();

			// Get empty string if no description was entered
			string desc = (nodeDescription == null) ? "" : nodeDescription;

			NodeStatusControl control = new NodeStatusControl(desc, nodeIp);
			control.Dock = DockStyle.Top;

			if (showPerformance) {
				control.ShowPerformance();
			}
			else {
				control.HidePerformance();
			}

			if (isMaster) {
				masterGroupBox.Controls.Add(control);
				masterGroupBox.Visible = true;
			} else {
				Color backcolor = control.BackColor;
				// Count is taken before the add, so every second client row is shaded. The first
				// client (count 0) keeps its colour; the second (count 1) gets each RGB channel at
				// 90%, e.g. R 240 becomes 216.
				if (clientGroupBox.Controls.Count % 2 != 0) {
					control.BackColor = Color.FromArgb((int)(backcolor.R*0.9), (int)(backcolor.G*0.9), (int)(backcolor.B*0.9));
				}

				clientGroupBox.Controls.Add(control);
				clientGroupBox.Visible = true;
			}

			_statusControlsPerNode[nodeIp] = control;
			_statusControlsPerNodeName[desc] = control;
			ResumeLayout(false);
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.masterGroupBox = new System.Windows.Forms.GroupBox();
			this.clientGroupBox = new System.Windows.Forms.GroupBox();
			this.SuspendLayout();
			// 
			// masterGroupBox
			// 
			this.masterGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
			this.masterGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.masterGroupBox.Location = new System.Drawing.Point(5, 5);
			this.masterGroupBox.Name = "masterGroupBox";
			this.masterGroupBox.Size = new System.Drawing.Size(638, 53);
			this.masterGroupBox.TabIndex = 0;
			this.masterGroupBox.TabStop = false;
			this.masterGroupBox.Text = "Master";
			// 
			// clientGroupBox
			// 
			this.clientGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.clientGroupBox.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.clientGroupBox.Location = new System.Drawing.Point(5, 58);
			this.clientGroupBox.Name = "clientGroupBox";
			this.clientGroupBox.Size = new System.Drawing.Size(638, 265);
			this.clientGroupBox.TabIndex = 1;
			this.clientGroupBox.TabStop = false;
			this.clientGroupBox.Text = "Clients";
			// 
			// NodeStatusOverviewControl
			// 
			this.Controls.Add(this.clientGroupBox);
			this.Controls.Add(this.masterGroupBox);
			this.DockPadding.All = 5;
			this.Name = "NodeStatusOverviewControl";
			this.Size = new System.Drawing.Size(648, 328);
			this.ResumeLayout(false);

		}
		#endregion

	}
}
