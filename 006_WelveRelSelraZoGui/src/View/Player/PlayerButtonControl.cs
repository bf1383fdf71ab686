/*
 * Player toolbar with six buttons. Play, pause and stop send command strings directly through the
 * UniviewControl singleton, and each click also raises a matching event for listeners. Refresh
 * enables or disables the buttons from a MediaStatus and a sync flag. Refresh may be called from
 * any thread; calls off the UI thread are queued with BeginInvoke, and only the newest queued call
 * is applied. The Controller setter hooks the synchronization and cluster-stop events that drive
 * _clusterIsSynchronizing.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Resources;
using System.Threading;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Control.Player;
using DataDynamics.SharpUI.Toolbars;

namespace WelveRel.SelraZo.Gui.View.Player {
	public class PlayerButtonControl : System.Windows.Forms.UserControl, IPlayerControlling {
		private UiToolbarManager toolbarManager;
		private DataDynamics.SharpUI.Toolbars.Dock dockTop1;
		private DataDynamics.SharpUI.Toolbars.Dock dockRight1;
		private DataDynamics.SharpUI.Toolbars.Dock dockBottom1;
		private DataDynamics.SharpUI.Toolbars.Dock dockLeft1;
		private System.Windows.Forms.Button syncButton;
		private System.Windows.Forms.Button forwardButton;
		private System.Windows.Forms.Button rewindButton;
		private System.Windows.Forms.Button stopButton;
		private System.Windows.Forms.Button pauseButton;
		private System.Windows.Forms.Button playButton;
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// While true, Refresh disables every button regardless of media status.
		/// </summary>
		private bool _clusterIsSynchronizing;

		//delegate to execute Invoke() only if necessary
		private delegate void EnableButtonCallback(Button button, bool enabled);
		private delegate void RefreshCallback(MediaStatus mediaStatus, bool showSyncButton);
		/// <summary>
		/// Set when a Refresh is queued from another thread and cleared whenever a Refresh applies
		/// its state. A direct UI-thread Refresh therefore causes older queued calls to be skipped.
		/// </summary>
		private bool _executeRefreshCallback = false;
		/// <summary>
		/// Number of marshalled Refresh calls queued but not yet run; only the last one applies its state.
		/// </summary>
		private int _pendingRefreshCallbacks = 0;

		public event EventHandler PlayTriggered;
		public event EventHandler PauseTriggered;
		public event EventHandler PlayPauseToggleTriggered;
		public event EventHandler StopTriggered;
		public event EventHandler RewindTriggered;
		public event EventHandler ForwardTriggered;
		public event EventHandler SyncTriggered;

		#region Construction

		public PlayerButtonControl() {
			InitializeComponent();
		}

		/// <summary>
		/// Converts the toolbar manager's layout to and from a list through SerializationHelper,
		/// using "PlayerButtonControl." as the key prefix.
		/// </summary>
		public IList LayoutInfo {
			get {
				return SerializationHelper.ToolLayoutToLayoutInfo(toolbarManager, "PlayerButtonControl.");
			}
			set {
				SerializationHelper.LayoutInfoToToolLayout(value, toolbarManager, "PlayerButtonControl.");
			}
		}

		/// <summary>
		/// Write-only. Each assignment adds another set of handlers and none are removed, so
		/// assigning the same controller twice subscribes it twice.
		/// </summary>
		public PlayerController Controller {
			set {
				value.SynchronizationStarts += new EventHandler(OnSynchronizationStarts);
				value.SynchronizationCompleted += new EventHandler(OnSynchronizationCompleted);
				value.MainController.OnClusterStopped += new EventHandler(OnClusterStopped);
			}
		}

		#endregion

		#region Event-Handlers

		private void OnPlay(object sender, EventArgs e) {
			UniviewControl univiewControl = UniviewControl.Instance;
			// The current chapter time is appended in seconds, e.g. 12.5 s gives
			// "PLAYBUTTON_PRESSED 12.5".
			TimeSpan currentPos = univiewControl.PlayCursorCopy.Position.CurrentTimeInChapter;
			univiewControl.ExecutePlayerCommandDirectly("PLAYBUTTON_PRESSED " + currentPos.TotalSeconds.ToString());

			if(PlayTriggered != null)
				PlayTriggered(sender, e);
		}

		private void OnPause(object sender, EventArgs e) {
			UniviewControl univiewControl = UniviewControl.Instance;
			TimeSpan currentPos = univiewControl.PlayCursorCopy.Position.CurrentTimeInChapter;			
			univiewControl.ExecutePlayerCommandDirectly("PAUSEBUTTON_PRESSED " + currentPos.TotalSeconds.ToString());

			if(PauseTriggered != null)
				PauseTriggered(sender, e);
		}

		private void OnStop(object sender, EventArgs e) {
			UniviewControl.Instance.ExecutePlayerCommandDirectly("STOPBUTTON_PRESSED");

			if (StopTriggered != null) StopTriggered(sender, e);
		}

		private void OnRewind(object sender, EventArgs e) 
		{
			// Transport buttons are disabled before the event is raised and stay disabled until
			// the next Refresh; stop and sync keep their state.
			EnableButton_Safe(playButton, false);
			EnableButton_Safe(pauseButton, false);
			EnableButton_Safe(rewindButton, false);
			EnableButton_Safe(forwardButton, false);

			if (RewindTriggered != null) RewindTriggered(sender, e);
		}

		private void OnForward(object sender, EventArgs e) 
		{
			EnableButton_Safe(playButton, false);
			EnableButton_Safe(pauseButton, false);
			EnableButton_Safe(rewindButton, false);
			EnableButton_Safe(forwardButton, false);

			if (ForwardTriggered != null) ForwardTriggered(sender, e);
		}

		private void OnSync(object sender, EventArgs e) 
		{
			if (SyncTriggered != null) SyncTriggered(sender, e);
		}

		private void OnSynchronizationStarts(object sender, EventArgs e) 
		{
			_clusterIsSynchronizing = true;
		}

		private void OnSynchronizationCompleted(object sender, EventArgs e) 
		{
			_clusterIsSynchronizing = false;
		}

		private void OnClusterStopped(object sender, EventArgs e) 
		{
			_clusterIsSynchronizing = false;
		}
		#endregion

		private void RefreshInvokeHelper(MediaStatus mediaStatus, bool showSyncButton)
		{
			// Only the call that brings the counter to zero applies its arguments. Example: three
			// cross-thread Refresh calls raise it to 3; the first two helpers decrement it to 2
			// and 1 and do nothing, and the third applies its own status.
			if (Interlocked.Decrement(ref _pendingRefreshCallbacks) == 0 && _executeRefreshCallback == true)
				Refresh(mediaStatus, showSyncButton);
		}


		/// <summary>
		/// Enable/disable the play/pause/stop and sync buttons according 
		/// to the current chapter state.
		/// </summary>
		public void Refresh(MediaStatus mediaStatus, bool showSyncButton) 
		{
			//invoke given callback (RefreshCallback = RefreshInvokeHelper)
			if (this.InvokeRequired)
			{
				// Flag and counter are updated before BeginInvoke so the helper sees the increment
				// when it runs.
				_executeRefreshCallback = true;
				Interlocked.Increment(ref _pendingRefreshCallbacks);
				this.BeginInvoke(new RefreshCallback(this.RefreshInvokeHelper), new object[] { mediaStatus, showSyncButton });
				return;
			}

			//lock this class to ensure atomic setting of button states
			// this function uses recurrency (which leads automatically to race conditions)
			Monitor.Enter(this);
			try
			{
				// Example: Paused enables play, stop, rewind and forward and disables pause;
				// Stopped enables play, pause, rewind and forward and disables stop; None disables
				// all five, with sync depending only on showSyncButton. Sync is off while Playing.
				if(!_clusterIsSynchronizing && mediaStatus != MediaStatus.Pending) 
				{
					EnableButton_Safe(playButton, (mediaStatus != MediaStatus.None) && (mediaStatus != MediaStatus.Playing));
					EnableButton_Safe(pauseButton, (mediaStatus != MediaStatus.None) && (mediaStatus != MediaStatus.Paused));
					EnableButton_Safe(stopButton, (mediaStatus == MediaStatus.Playing) || (mediaStatus == MediaStatus.Paused));
					EnableButton_Safe(rewindButton, (mediaStatus == MediaStatus.Playing) || (mediaStatus == MediaStatus.Paused) || (mediaStatus == MediaStatus.Stopped));
					EnableButton_Safe(forwardButton, (mediaStatus == MediaStatus.Playing) || (mediaStatus == MediaStatus.Paused) || (mediaStatus == MediaStatus.Stopped));
					EnableButton_Safe(syncButton, mediaStatus != MediaStatus.Playing && showSyncButton);
				}
				else
				{
					// Status Pending or a running synchronization disables all six buttons.
					EnableButton_Safe(playButton, false);
					EnableButton_Safe(pauseButton, false);
					EnableButton_Safe(stopButton, false);
					EnableButton_Safe(rewindButton, false);
					EnableButton_Safe(forwardButton, false);
					EnableButton_Safe(syncButton, false);
				}
				_executeRefreshCallback = false;
			}
			finally
			{
				//release lock for class
				Monitor.Exit(this);
			}
			// This parameterless call resolves to Control.Refresh and repaints the control; it is
			// not a recursive call.
			this.Refresh();
		}

		public bool PlayButtonEnabled()
		{
			return playButton.Enabled;
		}

		public bool PauseButtonEnabled()
		{
			return pauseButton.Enabled;
		}

		private void EnableButton_Safe(Button button, bool enabled) 
		{
			// Called both from Refresh and from the rewind and forward handlers, so it marshals to
			// the button's own thread when needed.
			if (button.InvokeRequired) 
			{
				button.BeginInvoke(new EnableButtonCallback(EnableButton_Safe), new object[] { button, enabled });
				return;
			}
			button.Enabled = enabled;
		}

		protected override void Dispose( bool disposing ) {

			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(PlayerButtonControl));
			this.toolbarManager = new DataDynamics.SharpUI.Toolbars.UiToolbarManager();
			this.dockTop1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockRight1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockBottom1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockLeft1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.syncButton = new System.Windows.Forms.Button();
			this.forwardButton = new System.Windows.Forms.Button();
			this.rewindButton = new System.Windows.Forms.Button();
			this.stopButton = new System.Windows.Forms.Button();
			this.pauseButton = new System.Windows.Forms.Button();
			this.playButton = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// toolbarManager
			// 
			this.toolbarManager.ActiveToolWindow = null;
			this.toolbarManager.BackColor = System.Drawing.SystemColors.Control;
			this.toolbarManager.CustomizeImages.TransparentColor = System.Drawing.Color.Transparent;
			this.toolbarManager.EzMdiOptions.Tabs.Position = DataDynamics.SharpUI.Toolbars.TabPositions.Default;
			this.toolbarManager.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.toolbarManager.ForeColor = System.Drawing.SystemColors.ControlText;
			this.toolbarManager.MenuFont = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.toolbarManager.Parent = this;
			this.toolbarManager.ToolWindowOptions.Tabs.Position = DataDynamics.SharpUI.Toolbars.TabPositions.Bottom;
			// 
			// dockTop1
			// 
			this.dockTop1.Name = "dockTop1";
			this.dockTop1.UiToolbarManager = this.toolbarManager;
			// 
			// dockRight1
			// 
			this.dockRight1.Name = "dockRight1";
			this.dockRight1.UiToolbarManager = this.toolbarManager;
			// 
			// dockBottom1
			// 
			this.dockBottom1.Name = "dockBottom1";
			this.dockBottom1.UiToolbarManager = this.toolbarManager;
			// 
			// dockLeft1
			// 
			this.dockLeft1.Name = "dockLeft1";
			this.dockLeft1.UiToolbarManager = this.toolbarManager;
			// 
			// syncButton
			// 
			this.syncButton.Enabled = false;
			this.syncButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.syncButton.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.syncButton.Image = ((System.Drawing.Image)(resources.GetObject("syncButton.Image")));
			this.syncButton.Location = new System.Drawing.Point(8, 8);
			this.syncButton.Name = "syncButton";
			this.syncButton.Size = new System.Drawing.Size(40, 40);
			this.syncButton.TabIndex = 13;
			this.syncButton.Click += new System.EventHandler(this.OnSync);
			// 
			// forwardButton
			// 
			this.forwardButton.Enabled = false;
			this.forwardButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.forwardButton.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.forwardButton.Image = ((System.Drawing.Image)(resources.GetObject("forwardButton.Image")));
			this.forwardButton.Location = new System.Drawing.Point(248, 8);
			this.forwardButton.Name = "forwardButton";
			this.forwardButton.Size = new System.Drawing.Size(40, 40);
			this.forwardButton.TabIndex = 18;
			this.forwardButton.Click += new System.EventHandler(this.OnForward);
			// 
			// rewindButton
			// 
			this.rewindButton.Enabled = false;
			this.rewindButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.rewindButton.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.rewindButton.Image = ((System.Drawing.Image)(resources.GetObject("rewindButton.Image")));
			this.rewindButton.Location = new System.Drawing.Point(200, 8);
			this.rewindButton.Name = "rewindButton";
			this.rewindButton.Size = new System.Drawing.Size(40, 40);
			this.rewindButton.TabIndex = 17;
			this.rewindButton.Click += new System.EventHandler(this.OnRewind);
			// 
			// stopButton
			// 
			this.stopButton.Enabled = false;
			this.stopButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.stopButton.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.stopButton.Image = ((System.Drawing.Image)(resources.GetObject("stopButton.Image")));
			this.stopButton.Location = new System.Drawing.Point(160, 8);
			this.stopButton.Name = "stopButton";
			this.stopButton.Size = new System.Drawing.Size(40, 40);
			this.stopButton.TabIndex = 16;
			this.stopButton.Click += new System.EventHandler(this.OnStop);
			// 
			// pauseButton
			// 
			this.pauseButton.Enabled = false;
			this.pauseButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.pauseButton.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.pauseButton.Image = ((System.Drawing.Image)(resources.GetObject("pauseButton.Image")));
			this.pauseButton.Location = new System.Drawing.Point(112, 8);
			this.pauseButton.Name = "pauseButton";
			this.pauseButton.Size = new System.Drawing.Size(40, 40);
			this.pauseButton.TabIndex = 15;
			this.pauseButton.Click += new System.EventHandler(this.OnPause);
			// 
			// playButton
			// 
			this.playButton.Enabled = false;
			this.playButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.playButton.ForeColor = System.Drawing.SystemColors.ControlLight;
			this.playButton.Image = ((System.Drawing.Image)(resources.GetObject("playButton.Image")));
			this.playButton.Location = new System.Drawing.Point(72, 8);
			this.playButton.Name = "playButton";
			this.playButton.Size = new System.Drawing.Size(40, 40);
			this.playButton.TabIndex = 14;
			this.playButton.Click += new System.EventHandler(this.OnPlay);
			// 
			// PlayerButtonControl
			// 
			this.Controls.Add(this.syncButton);
			this.Controls.Add(this.forwardButton);
			this.Controls.Add(this.rewindButton);
			this.Controls.Add(this.stopButton);
			this.Controls.Add(this.pauseButton);
			this.Controls.Add(this.playButton);
			this.Controls.Add(this.dockRight1);
			this.Controls.Add(this.dockLeft1);
			this.Controls.Add(this.dockTop1);
			this.Controls.Add(this.dockBottom1);
			this.Name = "PlayerButtonControl";
			this.Size = new System.Drawing.Size(296, 56);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
