/*
 * A player view that combines a show overview, a button bar and a status bar. It re-raises each
 * button event and a set of keyboard shortcuts as its own events, so a listener subscribes only to
 * this control. Calls that may come from other threads, such as play-cursor changes and Refresh,
 * are moved onto the UI thread through BeginInvoke. Queued refreshes are merged so that only the
 * last one posted runs. Positions inside infinitely repeating chapters are wrapped to the
 * chapter's own duration before they reach the overview.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using DataDynamics.SharpUI.Toolbars;

using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Control.Player;

namespace WelveRel.SelraZo.Gui.View.Player
{
	public class PlayerControl : System.Windows.Forms.UserControl, IPlayerControlling
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Each event is re-raised from the matching PlayerButtonControl event with that control's
		/// sender. ProcessCmdKey also raises some of them, with this control as the sender.
		/// </summary>
		public event EventHandler PlayTriggered;
		public event EventHandler PauseTriggered;
		public event EventHandler PlayPauseToggleTriggered;
		public event EventHandler StopTriggered;
		public event EventHandler RewindTriggered;
		public event EventHandler ForwardTriggered;
		public event EventHandler SyncTriggered;

		private DataDynamics.SharpUI.Toolbars.Dock	dockTop1;
		private DataDynamics.SharpUI.Toolbars.Dock	dockRight1;
		private DataDynamics.SharpUI.Toolbars.Dock	dockBottom1;
		private DataDynamics.SharpUI.Toolbars.Dock	dockLeft1;
		private DataDynamics.SharpUI.Toolbars.UiToolbarManager	toolbarManager;
		
		private ShowOverviewControl				showOverviewControl;
		private PlayerStatusBar					statusBar;
		private PlayerButtonControl				playerButtonControl;

		/// <summary>
		/// Shared between Refresh, which can be called from worker threads, and
		/// RefreshInvokeHelper, which runs on the UI thread. The count is changed only through
		/// Interlocked.
		/// </summary>
		private bool		_executeRefreshCallback = false;
		private int			_pendingRefreshCount = 0;

		public PlayerControl()
		{
			InitializeComponent();

			// connect the playercursor with the statusbar
			showOverviewControl.PlayCursor.PositionChanged += 
				new CursorPositionChangedDelegate(OnPlayCursorPositionChanged);

			playerButtonControl.SyncTriggered          += new EventHandler(OnSync);
			playerButtonControl.PlayTriggered          += new EventHandler(OnPlay);
			playerButtonControl.PauseTriggered         += new EventHandler(OnPause);
			playerButtonControl.PlayPauseToggleTriggered += new EventHandler(OnPlayPause);
			playerButtonControl.StopTriggered          += new EventHandler(OnStop);
			playerButtonControl.ForwardTriggered       += new EventHandler(OnForward);
			playerButtonControl.RewindTriggered        += new EventHandler(OnRewind);
		}

		#region Public interface
		/// <summary>
		/// Write-only. The same controller is handed to both the overview and the button bar.
		/// </summary>
		public PlayerController Controller
		{
			set
			{
				showOverviewControl.Controller = value;
				playerButtonControl.Controller = value;
			}
		}

		/// <summary>
		/// Passes straight through to the button bar and stores nothing here.
		/// </summary>
		public System.Collections.IList LayoutInfo
		{
			set{ playerButtonControl.LayoutInfo = value; } 
			get{ return playerButtonControl.LayoutInfo; }
		}


	    public ShowOverviewControl ShowOverviewControl
		{
			get{ return this.showOverviewControl; }
		}
		#endregion
		#region Eventing
		private void OnPlay(object sender, EventArgs e)
		{
			if (PlayTriggered != null)
				PlayTriggered(sender, e);
		}

		private void OnPause(object sender, EventArgs e)
		{
			if (PauseTriggered != null)
				PauseTriggered(sender, e);
		}

		private void OnPlayPause(object sender, EventArgs e)
		{
			if (PlayPauseToggleTriggered != null)
				PlayPauseToggleTriggered(sender, e);
		}

		private void OnStop(object sender, EventArgs e)
		{
			if (StopTriggered != null)
				StopTriggered(sender, e);
		}

		private void OnRewind(object sender, EventArgs e)
		{
			if (RewindTriggered != null)
				RewindTriggered(sender, e);
		}

		private void OnForward(object sender, EventArgs e)
		{
			if (ForwardTriggered != null)
				ForwardTriggered(sender, e);
		}

		private void OnSync(object sender, EventArgs e)
		{
			if (SyncTriggered != null)
				SyncTriggered(sender, e);
		}

		/// <summary>
		/// keyData includes modifier keys, so only unmodified P, Space, S, F or R match, along with
		/// the media keys. A matched key returns true and is not passed on. Play, pause and sync
		/// have no shortcut here.
		/// </summary>
		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			switch(keyData)
			{
				case Keys.MediaPlayPause: 
				case Keys.P: 
				case Keys.Space:
					OnPlayPause(this, EventArgs.Empty);
					return true;
				case Keys.MediaStop: 
				case Keys.S:
					OnStop(this, EventArgs.Empty);
					return true;
				case Keys.MediaNextTrack:
				case Keys.F:
					OnForward(this, EventArgs.Empty);
					return true;
				case Keys.MediaPreviousTrack: 
				case Keys.R:
					OnRewind(this, EventArgs.Empty);
					return true;
			}
			return base.ProcessCmdKey(ref msg, keyData);
		}

		/// <summary>
		/// Hooked to the overview's UserTimePositionChanged in InitializeComponent. Only the new
		/// position is shown.
		/// </summary>
		private void OnUserTimePositionChanged(object sender, TimeSpan newTimePosition, TimeSpan oldTimePosition)
		{
			statusBar.SetUserTime(newTimePosition);
		}

		private void OnPlayCursorPositionChanged(PlayCursor sender, PlayCursorPosition oldPosition)
		{
			// Cursor changes may arrive off the UI thread. In that case the handler re-posts
			// itself with the same arguments and returns.
			if (this.InvokeRequired)
			{
				this.BeginInvoke(new OnPlayCursorPositionChangedCallback(OnPlayCursorPositionChanged), 
					new Object[]{sender, oldPosition});
				return;
			}
			
			statusBar.SetCursorTime(sender.Position);
		}
		#endregion
		#region Manipulating
		public void ClearShow()
		{
			showOverviewControl.ClearShow();
		}

		/// <summary>
		/// A posted refresh runs only if it is the latest one posted and the flag is still set.
		/// Any refresh that completes on the UI thread clears the flag.
		/// </summary>
		private void RefreshInvokeHelper(MediaStatus mediaStatus, bool showSyncButton)
		{
			// Example: three Refresh calls from a worker raise the count to 3 and post three
			// helpers. As they run, the count drops to 2, 1 and then 0, so only the third one
			// refreshes, using its own status.
			if (System.Threading.Interlocked.Decrement(ref _pendingRefreshCount) == 0 && _executeRefreshCallback)
				this.Refresh(mediaStatus, showSyncButton);
		}

		public void Refresh(MediaStatus mediaStatus, bool showSyncButton)
		{
			if (InvokeRequired)
			{
				// The flag is set before the count is raised and the post is made, so the helper
				// that brings the count to zero sees the flag set.
				_executeRefreshCallback = true;
				System.Threading.Interlocked.Increment(ref _pendingRefreshCount);
				this.BeginInvoke(new RefreshCallback(this.RefreshInvokeHelper), 
					new Object[]{mediaStatus, showSyncButton});
				return;
			}

			showOverviewControl.SetStatus(mediaStatus);
			playerButtonControl.Refresh(mediaStatus, showSyncButton);

			// Clearing the flag makes helpers that are already queued skip their refresh, unless
			// another off-thread Refresh sets the flag again.
			_executeRefreshCallback = false;
		}

		public void SetCurrentPosition(Chapter curChapter, TimeSpan localTime)
		{
			// if chapter repeates infinetely, container time has to be recomputed to local chapter time.
			if (curChapter != null && ModelUtils.RepeatsInfinitely(curChapter))
			{
				// Example: with a 10 s chapter, a localTime of 25 s becomes 5 s. A zero duration
				// would make the modulo throw, so the time becomes 0 instead.
				if (curChapter.Duration.Ticks != 0)
				{
					long localTimeTicks = localTime.Ticks % curChapter.Duration.Ticks;
					localTime = new TimeSpan(localTimeTicks);
				}
				else
				{
					// avoid divsion by 0
					localTime = new TimeSpan(0);
				}
			}
			showOverviewControl.SetCurrentPosition(curChapter, localTime);
		}

		public void SetStatusBarText(string text)
		{
			statusBar.StatusText = text;
		}
		#endregion
		#region Windows forms stuff

		/// <summary>
		/// These delegates match the handler signatures so the handlers can be passed to
		/// BeginInvoke with an argument array.
		/// </summary>
		delegate void OnPlayCursorPositionChangedCallback(PlayCursor sender, PlayCursorPosition oldPosition);
		delegate void RefreshCallback(MediaStatus mediaStatus, bool showSyncButton);

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Forms Stuff
		/// <summary>
		/// Docking is laid out from the last control added. The dock areas and the status bar take
		/// their edges first, then the button bar sits above the status bar, and the overview,
		/// added first, fills the rest.
		/// </summary>
		private void InitializeComponent()
		{
			this.toolbarManager = new DataDynamics.SharpUI.Toolbars.UiToolbarManager();
			this.dockTop1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockRight1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockBottom1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.dockLeft1 = new DataDynamics.SharpUI.Toolbars.Dock();
			this.showOverviewControl = new WelveRel.SelraZo.Gui.View.Player.ShowOverviewControl();
			this.statusBar = new WelveRel.SelraZo.Gui.View.PlayerStatusBar();
			this.playerButtonControl = new WelveRel.SelraZo.Gui.View.Player.PlayerButtonControl();
			this.SuspendLayout();
			// 
			// toolbarManager
			// 
			this.toolbarManager.ActiveToolWindow = null;
			this.toolbarManager.BackColor = System.Drawing.SystemColors.Control;
			this.toolbarManager.CustomizeImages.TransparentColor = System.Drawing.Color.Transparent;
			this.toolbarManager.EzMdiOptions.Tabs.Position = DataDynamics.SharpUI.Toolbars.TabPositions.Top;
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
			// showOverviewControl
			// 
			this.showOverviewControl.Controller = null;
			this.showOverviewControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.showOverviewControl.Location = new System.Drawing.Point(0, 0);
			this.showOverviewControl.Name = "showOverviewControl";
			this.showOverviewControl.Size = new System.Drawing.Size(576, 349);
			this.showOverviewControl.TabIndex = 20;
			this.showOverviewControl.UserTimePositionChanged += new WelveRel.SelraZo.Gui.View.UserTimePositionChangedHandler(this.OnUserTimePositionChanged);
			// 
			// statusBar
			// 
			this.statusBar.CursorTimeFontBold = false;
			this.statusBar.CursorTimeText = "      ";
			this.statusBar.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.statusBar.Location = new System.Drawing.Point(0, 404);
			this.statusBar.MarginLeft = 2;
			this.statusBar.MarginRight = 5;
			this.statusBar.Name = "statusBar";
			this.statusBar.PaddingLabels = 4;
			this.statusBar.Size = new System.Drawing.Size(576, 20);
			this.statusBar.StatusFontBold = false;
			this.statusBar.StatusText = "      ";
			this.statusBar.TabIndex = 33;
			this.statusBar.UserTimeFontBold = false;
			this.statusBar.UserTimeText = "      ";
			// 
			// playerButtonControl
			// 
			this.playerButtonControl.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.playerButtonControl.DockPadding.All = 5;
			this.playerButtonControl.Location = new System.Drawing.Point(0, 349);
			this.playerButtonControl.Name = "playerButtonControl";
			this.playerButtonControl.Size = new System.Drawing.Size(576, 55);
			this.playerButtonControl.TabIndex = 46;
			// 
			// PlayerControl
			// 
			this.Controls.Add(this.showOverviewControl);
			this.Controls.Add(this.playerButtonControl);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.dockRight1);
			this.Controls.Add(this.dockLeft1);
			this.Controls.Add(this.dockTop1);
			this.Controls.Add(this.dockBottom1);
			this.Name = "PlayerControl";
			this.Size = new System.Drawing.Size(576, 424);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
