/*
 * Connects the player GUI controls to a cluster connection. Control events (play, pause,
 * play/pause, stop, rewind, forward, sync) become cluster commands. The cluster's load-status and
 * play-status callbacks drive MediaStatus, the current chapter and time, and the play cursor drawn
 * by each PlayerControl. OnClusterStarted attaches those callbacks and OnClusterStopped, also
 * reached through Dispose, detaches them; cluster commands are skipped while none is attached.
 * OnSync saves the show when needed, keeps a clone as the synchronized show and asks the cluster
 * to load it, and _isCurrentlyLoadingShow stays set until a load status, play status or controller
 * event ends the load. Seeks wait on a Windows Forms timer so that only the last of several quick
 * seeks reaches the cluster.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Net.NetworkInformation;
using log4net;
using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Player;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.Gui.View.Player;
using System.Threading;
using System.Collections.Generic;

namespace WelveRel.SelraZo.Gui.Control.Player {
	public class PlayerController {
		/// <summary>
		/// Callback type for EnumWindows; returning true continues the enumeration, and
		/// CheckUniview always returns true so every top-level window is visited.
		/// </summary>
		public delegate bool EnumWindowsProc(int hWnd, int lParam);

		[DllImport("user32.dll")]
		private static extern int EnumWindows(EnumWindowsProc ewp, int lParam);

		/// <summary>
		/// Copies at most size - 1 characters of a window's title into the builder.
		/// </summary>
		[DllImport("user32.dll")]
		private static extern int GetWindowText
			(int hWnd, StringBuilder title, int size);

		/// <summary>
		/// A bookmark must lie more than this far before the current time for rewind to choose it.
		/// Example: at 10.5 s with bookmarks at 3 s and 10 s, the 10 s bookmark is only 0.5 s back
		/// and is passed over, so 3 s is chosen.
		/// </summary>
		private static readonly TimeSpan REWIND_DELTA = TimeSpan.FromSeconds(1);

		/// <summary>
		/// A new seek within this delay restarts the timer and replaces the pending position, so
		/// only the last one is sent.
		/// </summary>
		private const int SEND_SEEK_DELAY_MS = 500;
		/// <summary>
		/// Counts Running or Paused play-status messages received while a load is in progress; the
		/// third one ends the load. It is reset by OnSync and when the load completes.
		/// </summary>
		private int _readyInClusterIsSynchronizing = 0;


		//Members

		private ILog _log = LogManager.GetLogger(typeof(PlayerController));
		private Controller _parent;
		private ICluster _cluster = null;
		private IList _controls = new ArrayList();
		private PlayerConsole _console = new PlayerConsole();
		/// <summary>
		/// Chapter holding the play cursor, set by seeks, by OnSync (first chapter) and by
		/// play-status messages; null means the cursor is drawn with no chapter at time zero.
		/// </summary>
		private Chapter _curChapter = null;
		private System.TimeSpan _curTime = new TimeSpan();
		/// <summary>
		/// Result of CloneVisitor.CloneShow on the parent's show, taken at sync or when a load
		/// completes; incoming chapter ids are looked up in this show, not in the parent's.
		/// </summary>
		private Show _lastSynchronizedShow = null;
		/// <summary>
		/// File path last handed to the cluster; null for virtual media and after a reset or failed
		/// load.
		/// </summary>
		private FileInfo _lastSynchronizedShowFilePath = null;
		private EventHandler _synchronizationStarts = null;
		private EventHandler _synchronizationCompleted = null;

		/// <summary>
		/// The delegates are kept in fields so that OnClusterStopped can remove the same instances
		/// it added in OnClusterStarted.
		/// </summary>
		private PlayerMessageCallback _onLoadStatusUpdate = null;
		private PlayerMessageCallback _onLoadMessage = null;
		private PlayerMessageCallback _onPlayStatusUpdate = null;
		private UserMessageEventHandler _onUserMessage = null;

		/// <summary>
		/// Write through the MediaStatus property so the controls get refreshed.
		/// </summary>
		private MediaStatus _mediaStatus = MediaStatus.None;

		/// <summary>
		/// While false, non-forced play-cursor updates are ignored.
		/// </summary>
		private bool _playerLoadedShow = false;
		/// <summary>
		/// Set by OnSync when it sends a load; while set, load-status messages do not reset the
		/// synchronized show.
		/// </summary>
		private bool _isCurrentlyLoadingShow = false;
		private bool _isCurrentlyLoaded = false;

		/// <summary>
		/// A Windows Forms timer, so OnSeekTimerTick runs on the UI thread like the rest of this
		/// class.
		/// </summary>
		private System.Windows.Forms.Timer _seekTimer = new System.Windows.Forms.Timer();
		/// <summary>
		/// Non-null only between a seek request and the next timer tick.
		/// </summary>
		private PlayCursorPosition _pendingSeekPosition = null;
		/// <summary>
		/// Set during OnSync when any enabled chapter contains "ExternalCommand".
		/// </summary>
		private bool m_showContainsExternalCommands = false;


		//Constructors

		public PlayerController(Controller parent) {
			_parent = parent;

			_onLoadStatusUpdate = new PlayerMessageCallback( OnLoadStatusUpdate );
			_onLoadMessage = new PlayerMessageCallback( OnLoadMessage );
			_onPlayStatusUpdate = new PlayerMessageCallback( OnPlayStatusUpdate );
			_onUserMessage = new UserMessageEventHandler( OnUserMessage );

			_console.MaxNumLines = parent.AppConfiguration.MaxNumLinesInConsole;

			_seekTimer.Interval = SEND_SEEK_DELAY_MS;
			_seekTimer.Tick += new System.EventHandler( OnSeekTimerTick );
			// The timer stays idle until the first seek starts it.
			_seekTimer.Stop();
		}

		public void Dispose() {
			// Detaches from the cluster just as a stop event would, then releases the timer.
			this.OnClusterStopped( null, EventArgs.Empty );
			this._seekTimer.Dispose();
		}

		//Events

		public event EventHandler SynchronizationStarts {
			add { _synchronizationStarts += value; }
			remove { _synchronizationStarts -= value; }
		}
		public event EventHandler SynchronizationCompleted {
			add { _synchronizationCompleted += value; }
			remove { _synchronizationCompleted -= value; }
		}

		//Accessors / Mutators

		public MediaStatus MediaStatus {
			get { return _mediaStatus; }

			set {
				// Assigning the current value does nothing, so no refresh follows.
				if (_mediaStatus != value) {
					_mediaStatus = value;
					_log.Debug( "Setting media status to: " + _mediaStatus );
					RefreshPlayerControls();
				}
			}
		}

		public Controller MainController {
			get { return _parent; }
		}

		public bool PlayerLoadedShow {
			get { return _playerLoadedShow; }
			set { _playerLoadedShow = value; }
		}

		public Show SynchronizedShow {
			get { return _lastSynchronizedShow; }
			set { _lastSynchronizedShow = value; }
		}

		public bool SeekCommandPending {
			get { return (_pendingSeekPosition != null); }
		}

		public bool ShowContainsExternalCommands {
			get { return m_showContainsExternalCommands; }
		}


		//Methods

		public void Add( IPlayerControlling control ) {
			// Every button of the added control is routed to the matching handler below.
			_controls.Add( control );

			control.PlayTriggered += new System.EventHandler( OnPlay );
			control.PauseTriggered += new System.EventHandler( OnPause );
			control.PlayPauseToggleTriggered += new System.EventHandler( OnPlayPause );
			control.StopTriggered += new System.EventHandler( OnStop );
			control.RewindTriggered += new System.EventHandler( OnRewind );
			control.ForwardTriggered += new System.EventHandler( OnForward );
			control.SyncTriggered += new System.EventHandler( OnSync );
		}

		public void ToggleConsole() {
			_console.ToggleVisibility();
		}

		public void LogToConsole( string message, UserMessageLevel level ) {
			// The public overload filters by level; the private one writes without checking.
			if (IsConsoleLevelEnabled( level )) {
				LogToConsole( message );
			}
		}

		public void RefreshPlayerControls() {
			// Controls are enabled only when a cluster is attached and the parent has a show open.
			bool clusterAvailable = (_cluster != null) && (MainController.Show != null);

			foreach (IPlayerControlling control in _controls) {
				control.Refresh( MediaStatus, clusterAvailable );
			}
		}

		public void Seek( double percentage ) {
			// Needs _curChapter to be set. Example: 0.25 of a 40 s chapter gives a seek to 10 s.
			Seek( TimeSpan.FromMilliseconds( percentage * _curChapter.Duration.TotalMilliseconds ) );
		}

		public void Seek( TimeSpan timeInChapter ) {
			// Yes, I know this is inconsistent with the other two Seek() methods.
			SendSeekCommand( timeInChapter );
		}

		public void Seek( Chapter chapter, double percentage ) {
			_curChapter = chapter;
			Seek( percentage );
		}

		/// <summary>
		/// Before the delayed seek, the jump from the pre-seek chapter and time to the target is
		/// sent straight to the player as PLAYCURSOR_SEEK. Times are seconds with three decimals in
		/// invariant culture, so 12.5 s in chapter c2 ends the command with "&gt;c2:12.500".
		/// </summary>
		public void Seek( Chapter chapter, TimeSpan timeInChapter ) {
			// Always broadcast the current play cursor variables
			if (chapter != null) {

				UniviewControl.Instance.ExecutePlayerCommandDirectly(
					(String.Format( "PLAYCURSOR_SEEK {0}:{1}>{2}:{3}",
					UniviewControl.Instance.PreSeekChapter,
					UniviewControl.Instance.PreSeekTime.ToString( "0.000", System.Globalization.CultureInfo.InvariantCulture ),
					chapter.Id,
					timeInChapter.TotalSeconds.ToString( "0.000", System.Globalization.CultureInfo.InvariantCulture ) ) ) );
			}

			_curChapter = chapter;
			SendSeekCommand( timeInChapter );
		}

		/// <summary>
		/// Moves the GUI cursor at once with a forced update, because the pending seek just stored
		/// would otherwise block it, and marks the status Pending until the cluster reports back.
		/// </summary>
		private void SendSeekCommand( TimeSpan time ) {
			_curTime = time;
			MediaStatus = MediaStatus.Pending;
			_seekTimer.Stop();
			_pendingSeekPosition = new PlayCursorPosition( _curChapter, time );
			_log.Debug( string.Format( "Start sending a delayed seek command: {0}", _pendingSeekPosition.ToString() ) );
			UpdatePlayCursor( true );
			_seekTimer.Start();
		}

		public ShowRepresentation CreateViewRepresentation() {
			// Nothing has been synchronized, so there is nothing to represent.
			if (_lastSynchronizedShow == null) {
				return null;
			}
			return new ShowRepresentation( _lastSynchronizedShow );
		}

		/// <summary>
		/// A new show ends any load in progress; SynchronizationCompleted is raised so listeners
		/// stop waiting for it.
		/// </summary>
		public void OnNewShow( Controller sender, Show oldShow, Show newShow ) {
			// Don't let the player pursue the new show any longer
			if (_synchronizationCompleted != null) {
				_synchronizationCompleted( this, EventArgs.Empty );
			}
			_isCurrentlyLoadingShow = false;
			RefreshPlayerControls();
		}

		public void OnShowLoaded( Controller sender, Show oldShow, Show newShow, bool idsGenerated ) {
			// Only when a load was in progress is the parent's show taken as the synchronized one;
			// either way the flag is cleared and completion is raised.
			if (_isCurrentlyLoadingShow) {
				CloneVisitor cv = new CloneVisitor( true, false );
				_lastSynchronizedShow = cv.CloneShow( _parent.Show, true );
				ClearShowVisualization();
				MediaStatus = MediaStatus.None;
			}
			_isCurrentlyLoadingShow = false;
			if (_synchronizationCompleted != null) {
				_synchronizationCompleted( this, EventArgs.Empty );
			}
			LogToConsole( "OnShowLoaded" );
			RefreshPlayerControls();
		}

		/// <summary>
		/// Treats the player as already holding the parent's show: takes a clone, marks it loaded
		/// and sets Stopped.
		/// </summary>
		public void OnShowIsSynced( Controller sender ) {
			_isCurrentlyLoadingShow = false;
			CloneVisitor cv = new CloneVisitor( true, false );
			_lastSynchronizedShow = cv.CloneShow( _parent.Show, true );
			ClearShowVisualization();
			PlayerLoadedShow = true;
			MediaStatus = MediaStatus.Stopped;
			if (_synchronizationCompleted != null) {
				_synchronizationCompleted( this, EventArgs.Empty );
			}
			LogToConsole( "OnShowIsSynced" );
			RefreshPlayerControls();
		}

		public void OnShowClosed( Controller sender, Show closedShow ) {
			// Stops the cluster (switching to the editor view when one is attached) and then
			// resets every piece of sync state.
			OnStop( this, EventArgs.Empty );
			_lastSynchronizedShow = null;
			_lastSynchronizedShowFilePath = null;
			PlayerLoadedShow = false;
			MediaStatus = MediaStatus.None;
			ClearShowVisualization();
			RefreshPlayerControls();
		}

		public void OnMediaObjectAdded( Track sender, int idx, MediaObject newMediaObject ) {
			RefreshPlayerControls();
		}

		public void OnMediaObjectRemoved( Track sender, int originalIdx, MediaObject removedMediaObject ) {
			RefreshPlayerControls();
		}

		public void OnClusterStarted( object sender, EventArgs args ) {
			// Only register with the cluster if none is attached yet
			if (_cluster == null) {
				_cluster = sender as Cluster;
				if (_cluster != null) {
					_cluster.OnLoadStatusUpdate += _onLoadStatusUpdate;
					_cluster.OnLoadMessage += _onLoadMessage;
					_cluster.OnPlayStatusUpdate += _onPlayStatusUpdate;
					_cluster.OnUserMessage += _onUserMessage;
				}
				_isCurrentlyLoadingShow = false;
				if (_synchronizationCompleted != null) {
					_synchronizationCompleted( this, EventArgs.Empty );
				}
				this.MediaStatus = MediaStatus.None;
				this.RefreshPlayerControls();
			}
		}

		public void OnClusterStopped( object sender, EventArgs args ) {
			// Does nothing without an attached cluster, so Dispose can call it after a stop event.
			if (_cluster != null) {
				_cluster.OnLoadStatusUpdate -= _onLoadStatusUpdate;
				_cluster.OnLoadMessage -= _onLoadMessage;
				_cluster.OnPlayStatusUpdate -= _onPlayStatusUpdate;
				_cluster.OnUserMessage -= _onUserMessage;
				// Stopping the timer keeps a queued seek from firing once the cluster is gone.
				_seekTimer.Stop();
				_cluster = null;
				_isCurrentlyLoadingShow = false;
				MediaStatus = MediaStatus.None;
				ClearShowVisualization();
			}
		}

		//
		// The following methods act as adapters for the cluster's callback mechanism
		//

		private void OnLoadMessage( PlayerMessage message ) {
			// The cluster reports the path it is loading, and the parent records it; the logging
			// is built only when the console level or debug logging wants it.
			LoadMessage msg = message as LoadMessage;

			if (IsConsoleLevelEnabled( UserMessageLevel.Info ) || _log.IsDebugEnabled) {
				LogToConsole( "Receiving load message url: " + msg.Path, UserMessageLevel.Info );
				_log.Debug( "Receiving load message url: " + msg.Path );
			}

			_parent.SetShowPathOnPlayer( msg.Path );
		}

		private void OnLoadStatusUpdate( PlayerMessage message ) {
			LoadStatusMessage msg = message as LoadStatusMessage;

			if (IsConsoleLevelEnabled( UserMessageLevel.Info ) || _log.IsDebugEnabled) {
				string logString = CreateLogString( msg );
				LogToConsole( logString, UserMessageLevel.Info );
				_log.Debug( "Receiving load-status update: " + logString );
			}

			// A load-status message that arrives while no OnSync load is in progress resets the
			// synchronized show, the loaded flag and the views.
			if (!_isCurrentlyLoadingShow) {
				_lastSynchronizedShow = null;
				_lastSynchronizedShowFilePath = null;
				PlayerLoadedShow = false;
				MediaStatus = MediaStatus.None;

				foreach (object control in _controls) {
					if (control is PlayerControl) {
						(control as PlayerControl).ClearShow();
					}
				}
			}

			// Failure ends the load and shows an error box naming the parent's current file path.
			if (msg.IsFailed) {
				_isCurrentlyLoadingShow = false;
				_lastSynchronizedShow = null;
				_lastSynchronizedShowFilePath = null;
				PlayerLoadedShow = false;
				MediaStatus = MediaStatus.None;
				System.Windows.Forms.MessageBox.Show( App.I18nHelper.GetString( "status.cluster.loadingFailed", MainController.ShowFilePath, "" ), App.I18nHelper.GetString( "messageBox.title.error" ), MessageBoxButtons.OK, MessageBoxIcon.Error );

			} else {

				// Progress is shown as a whole percentage by truncation: 0.37 gives 37, 0.999
				// gives 99.
				MainController.SetStatusBarText( App.I18nHelper.GetString( "status.cluster.loadProgress", MainController.ShowFilePath, (int)(msg.Progress * 100) ) );

				// Only a finished, not failed, load marks the show loaded and leaves Pending for
				// Stopped.
				if (msg.IsFinished) {
					_isCurrentlyLoadingShow = false;
					PlayerLoadedShow = true;
					_log.Debug( "Loading show successfully finished" );
					if (_synchronizationCompleted != null) {
						_synchronizationCompleted( this, EventArgs.Empty );
					}
					MediaStatus = MediaStatus.Stopped;
					RefreshPlayerControls();
				} else {
					MediaStatus = MediaStatus.Pending;
				}
			}
		}

		private void OnPlayStatusUpdate( PlayerMessage message ) {
			PlayStatusMessage msg = message as PlayStatusMessage;

			if (IsConsoleLevelEnabled( UserMessageLevel.Info ) || _log.IsDebugEnabled) {
				string logString = CreateLogString( msg );
				LogToConsole( "Receiving play-status update: " + logString, UserMessageLevel.Info );
				_log.Debug( logString );
			}

			// The first chain sets the status-bar text. Loading returns early, leaving the status,
			// chapter and time unchanged; Stopped also puts the cursor back at the show start.
			if (msg.PlayerState == PlayerState.Loading ) {
				MainController.SetStatusBarText( "Media is loading!" );
				return;
			}
			else if (msg.PlayerState == PlayerState.Paused) {
				MainController.SetStatusBarText( "Media is paused!" );
				PlayerLoadedShow = true;
			}
			else if (msg.PlayerState == PlayerState.Running) {
				MainController.SetStatusBarText( "Media is running!" );
				PlayerLoadedShow = true;
			}
			else if (msg.PlayerState == PlayerState.Stopped) {
				ResetPlaycursorToShowStart();
				MainController.SetStatusBarText( "Media is stopped!" );
			}

			// The second chain maps the player state to MediaStatus. Unitialized returns before
			// the chapter and time are read.
			if (msg.PlayerState == PlayerState.Unitialized) {
				MediaStatus = MediaStatus.None;
				return;

			}
			else if (msg.PlayerState == PlayerState.Running) {
				MediaStatus = MediaStatus.Playing;
				// While loading, the third Running or Paused message ends the load: the counter
				// goes 1, 2, 3, and only at 3 does it exceed 2.
				if (this._isCurrentlyLoadingShow) {
					_readyInClusterIsSynchronizing++;
					if (_readyInClusterIsSynchronizing > 2) {
						_isCurrentlyLoadingShow = false;
						if (_synchronizationCompleted != null) {
							_synchronizationCompleted( this, EventArgs.Empty );
						}
						_readyInClusterIsSynchronizing = 0;
						this.RefreshPlayerControls();
					}
				}

			}
			else if (msg.PlayerState == PlayerState.Paused) {
				MediaStatus = MediaStatus.Paused;
				if (this._isCurrentlyLoadingShow) {
					_readyInClusterIsSynchronizing++;
					if (_readyInClusterIsSynchronizing > 2) {
						_isCurrentlyLoadingShow = false;
						if (_synchronizationCompleted != null) {
							_synchronizationCompleted( this, EventArgs.Empty );
						}
						_readyInClusterIsSynchronizing = 0;
						this.RefreshPlayerControls();
					}
				}

			}
			else if (msg.PlayerState == PlayerState.Stopped) {
				MediaStatus = MediaStatus.Stopped;

			}

			// The chapter is resolved only when the id differs: by id if one is given, else the
			// sole chapter of a one-chapter show, else null.
			if (_curChapter == null || _curChapter.Id != msg.ChapterId) {
				if (_lastSynchronizedShow == null) {
					_curChapter = null;
				} else if (msg.ChapterId != null && msg.ChapterId.Length > 0) {
					_curChapter = _lastSynchronizedShow.GetChapter( msg.ChapterId );
				} else {
					if (_lastSynchronizedShow.NumChapters() == 1) {
						_curChapter = _lastSynchronizedShow.GetChapter( 0 );
					} else {
						_curChapter = null;
					}
				}
			}
			// The time is taken even when the chapter resolves to null.
			_curTime = msg.CurrentPosition;

			// Not forced, so it is skipped while a seek is pending and the stale position does not
			// overwrite the user's seek.
			UpdatePlayCursor();
		}

		private void OnUserMessage( UserMessage message ) {
		}

		//
		// The following methods adhere to the IPlayerController interface used by the PlayerControl class.
		//

		private void OnPlay( object sender, EventArgs e ) {
			if (_cluster != null) {
				_cluster.Play();
				// The status stays Pending until a play-status message reports the player's new
				// state.
				this.MediaStatus = MediaStatus.Pending;
				this.MainController.ShowPlayerView();
				this.MainController.SetShowIsRunning( true );
			}
		}

		private void OnPause( object sender, EventArgs e ) {
			if (_cluster != null) {
				_cluster.Pause();
				this.MediaStatus = MediaStatus.Pending;
				this.MainController.SetShowIsRunning( false );
			}
		}

		public void OnPlayPause( object sender, EventArgs e ) {
			if (_cluster != null) {

				// From Playing it pauses and from Paused or Stopped it plays; in any other state
				// nothing is sent, but the status still becomes Pending.
				if (_mediaStatus == MediaStatus.Playing) {
					_cluster.Pause();
					this.MainController.SetShowIsRunning( false );
				}
				else if (_mediaStatus == MediaStatus.Paused || _mediaStatus == MediaStatus.Stopped) {
					_cluster.Play();
					this.MainController.ShowPlayerView();
					this.MainController.SetShowIsRunning( true );
				}
				this.MediaStatus = MediaStatus.Pending;
			}
		}

		private void OnStop( object sender, EventArgs e ) {
			// Runs without a cluster too: PerformStopPlayer then does nothing, but
			// SetShowIsRunning(false) is still called.
			PerformStopPlayer( true );
			this.MainController.SetShowIsRunning( false );
		}

		private void OnRewind( object sender, EventArgs e ) {
			// Chooses the latest bookmark more than REWIND_DELTA before _curTime; justFromGui
			// marks that one was found, and without one earlierTime stays _curTime. The GUI cursor
			// is then moved from the current play-cursor time to it.
			if (_curChapter != null) {
				TimeSpan earlierTime = _curTime;
				bool justFromGui = false;

				for (int index = _curChapter.NumBookmarks() - 1; index >= 0; index--) {
					TimeSpan tempTime = _curChapter.GetBookmark( index ).Time;
					if (tempTime.CompareTo( _curTime ) < 0 && _curTime.Subtract( tempTime ).CompareTo( REWIND_DELTA ) > 0) {
						if (!justFromGui || tempTime.CompareTo( earlierTime ) > 0) {
							earlierTime = tempTime;
							justFromGui = true;
						}
					}
				}

				UniviewControl.Instance.ExecutePlayerCommandDirectly(
					(String.Format( "PLAYCURSOR_SEEK {0}:{1}>{2}:{3}",
					_curChapter.Id,
					UniviewControl.Instance.PlayCursorCopy.CurrentTimeInChapter.TotalSeconds.ToString( "0.000", System.Globalization.CultureInfo.InvariantCulture ),
					_curChapter.Id,
					earlierTime.TotalSeconds.ToString( "0.000", System.Globalization.CultureInfo.InvariantCulture ) ) ) );
			}

			// As in OnPlay and OnPause, nothing is sent without a cluster.
			if (_cluster != null) {
				_cluster.SeekPrev();
				this.MediaStatus = MediaStatus.Pending;
			}
		}

		private void OnForward( object sender, EventArgs e ) {
			// Chooses the earliest bookmark strictly after _curTime. Example: at 10 s with
			// bookmarks at 5, 15 and 20 s, laterTime becomes 15 s; with none later it stays 10 s.
			if (_curChapter != null) {
				TimeSpan laterTime = _curTime;
				bool justFromGui = false;

				for (int index = 0; index < _curChapter.NumBookmarks(); index++) {
					TimeSpan tempTime = _curChapter.GetBookmark( index ).Time;
					if (tempTime.CompareTo( _curTime ) > 0) {
						if (!justFromGui || tempTime.CompareTo( laterTime ) < 0) {
							laterTime = tempTime;
							justFromGui = true;
						}
					}
				}

				UniviewControl.Instance.ExecutePlayerCommandDirectly(
					(String.Format( "PLAYCURSOR_SEEK {0}:{1}>{2}:{3}",
					_curChapter.Id,
					UniviewControl.Instance.PlayCursorCopy.CurrentTimeInChapter.TotalSeconds.ToString( "0.000", System.Globalization.CultureInfo.InvariantCulture ),
					_curChapter.Id,
					laterTime.TotalSeconds.ToString( "0.000", System.Globalization.CultureInfo.InvariantCulture ) ) ) );
			}

			if (_cluster != null) {
				_cluster.SeekNext();
				this.MediaStatus = MediaStatus.Pending;
			}
		}

		private void OnSync( object sender, EventArgs e ) {

				MainController.SetStatusBarText( App.I18nHelper.GetString( "status.cluster.startingSync" ) );
				//Check for Uniview and Load File
            CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster.Globals.univiewIsRunning = false;
            _isCurrentlyLoaded = true;

				if (_cluster != null) {
					bool syncAlreadyExistingFile = false;
					bool performedSave;

					// Only file-based shows are saved. Sync stops if the save was declined or the
					// show still has no file path.
					if (_parent.Show.VirtualMediaType == Model.VirtualMediaType.NONE) {
						performedSave = true;
						if (_parent.AppConfiguration.AutoSaveForSync) {
							syncAlreadyExistingFile = (_parent.ShowFilePath != null) && (_lastSynchronizedShowFilePath == _parent.ShowFilePath);
							_parent.SaveShow();
						} else {
							performedSave = _parent.SaveShowIfModified();
						}
						if (!performedSave || (_parent.ShowFilePath == null)) {
							return;
						}
					}

					CloneVisitor cloneVisitor = new CloneVisitor( true, false );
					_lastSynchronizedShow = cloneVisitor.CloneShow( _parent.Show, true );
					// The cursor starts at the clone's first chapter.
					_curChapter = _lastSynchronizedShow.GetChapter( 0 );

					// Does the show contain UniviewRefs or external commands?
					bool containsUniviewReference = false;
					m_showContainsExternalCommands = false;
					// Only enabled chapters are checked for references and external commands.
					for (int i = 0; i < _lastSynchronizedShow.NumChapters(); i++) {
						Chapter chapter = _lastSynchronizedShow.GetChapter( i );
						if (chapter.Enabled) {
							if (chapter.Contains( "UniviewRef" )) {
								containsUniviewReference = true;
							}
							if (chapter.Contains( "ExternalCommand" )) {
								m_showContainsExternalCommands = true;
							}
						}
					}
					// Check whether a Uniview window is open
					if (containsUniviewReference) {
						// EnumWindows runs synchronously and calls CheckUniview for each top-level
						// window, which sets the global flag on a title match.
						EnumWindowsProc ewp = new EnumWindowsProc( CheckUniview );
						EnumWindows( ewp, 0 );
					}

					// Look for the Spacegate control application
					_parent.CheckSpacegateControl();

					// Sanity-check the parameters for external commands in the current show
					if (!_parent.CheckExternalCommandParameters()) {
						return;
					}

					// Sync goes ahead when the show has no reference, or when a matching window
					// was found.
					if (!containsUniviewReference || (containsUniviewReference && CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster.Globals.univiewIsRunning)) {
						if (_synchronizationStarts != null) {
							_synchronizationStarts( this, EventArgs.Empty );
						}

						_readyInClusterIsSynchronizing = 0;
						// The player is stopped without switching to the editor view, the views
						// are cleared and the status is Pending until load statuses arrive.
						PerformStopPlayer( false );
						ClearShowVisualization();
						MediaStatus = MediaStatus.Pending;
						RefreshPlayerControls();

						// File-based shows load by full path. Virtual shows load a string made of
						// EnumDescriptionAttribute.GetAsString of the media type, a colon, and the
						// URL of the first resource.
						if (_parent.Show.VirtualMediaType == Model.VirtualMediaType.NONE) {
							_lastSynchronizedShowFilePath = _parent.ShowFilePath;
							_isCurrentlyLoadingShow = true;
							if (syncAlreadyExistingFile) {
								_cluster.Load( _lastSynchronizedShowFilePath.FullName );
							} else {
								_cluster.Load( _lastSynchronizedShowFilePath.FullName );
							}
						} else {
							// get the corresponding url for the currently create show and create a 
							// connection string out of it.
							LoadableResource lr = _lastSynchronizedShow.ResourceList.GetResource( 0 ) as LoadableResource;
							string virtualModeString = Model.EnumDescriptionAttribute.GetAsString( _lastSynchronizedShow.VirtualMediaType );
							string virtualUrlString = virtualModeString + ":" + lr.URL;

							_lastSynchronizedShowFilePath = null;
							_isCurrentlyLoadingShow = true;
							_cluster.Load( virtualUrlString );
						}

					} else {
						// Both texts fall back to the given defaults when the keys are not
						// defined.
						string sError = App.I18nHelper.GetStringIfDefined("messageBox.title.error","SelraZo - Error");
						string sError2 = App.I18nHelper.GetStringIfDefined("chapterpanel.error.sync.uniview", "Error while syncing:");
						MessageBox.Show(sError2, sError, MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
		}

        /// <summary>
        /// Matches the window title by a case-sensitive substring search; titles longer than 255
        /// characters are cut off first.
        /// </summary>
        private bool CheckUniview(int hWnd, int lParam)
        {
            System.Text.StringBuilder title = new System.Text.StringBuilder(256);
            GetWindowText(hWnd, title, 256);

            string txt = title.ToString();
            if (txt.IndexOf(CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster.Globals.univiewWindowTitle) > -1)
            {
                CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster.Globals.univiewIsRunning = true;

            }

            return true;
        }

		private void OnSeekTimerTick( object sender, System.EventArgs e ) {
			// Fires once per restart. The last pending position is sent only if a cluster and
			// chapter exist, and it is cleared either way so play-status updates can move the
			// cursor again.
			_seekTimer.Stop();
			if (_pendingSeekPosition != null) {
				_curTime = _pendingSeekPosition.CurrentTimeInChapter;
				if (_cluster != null && _pendingSeekPosition.CurrentChapter != null) {
					_log.Debug( string.Format( "Sending seek command to player: {0}", _pendingSeekPosition.ToString() ) );
					_cluster.Seek( _pendingSeekPosition.CurrentChapter.Id, _pendingSeekPosition.CurrentTimeInChapter );
				}
				_pendingSeekPosition = null;
			}
		}

		


		//
		// The following methods are helpers and don't contain any business logic of the Player controller
		//
		private void ClearShowVisualization() {
			foreach (var view in _controls) {
				if (view is PlayerControl) {
					(view as PlayerControl).ClearShow();
				}
			}
		}

		private int GetIndexOfCurrentChapter() {
			int chapterIdx = -1;
			if (_curChapter != null) {
				foreach (Chapter chapter in _curChapter.ShowObj.Chapters) {
					++chapterIdx;
					if (chapter == _curChapter) {
						break;
					}
				}
			}
			return chapterIdx;
		}

		private void UpdatePlayCursor() {
			UpdatePlayCursor( false );
		}

		/// <summary>
		/// Without forceUpdate, nothing is drawn until the show is loaded or while a seek waits for
		/// the timer.
		/// </summary>
		private void UpdatePlayCursor( bool forceUpdate ) {
			if (!forceUpdate) {
				if (!this.PlayerLoadedShow || this.SeekCommandPending) {
					if (_log.IsDebugEnabled) {
						_log.Debug( string.Format(
							"Skipping UpdatePlayCursor: forceUpdate={0}; PlayerLoadedShow={1}; SeekCommandPending={2}",
							forceUpdate, this.PlayerLoadedShow, this.SeekCommandPending ) );
					}
					return;
				}
			}

			// With no chapter, or one whose DurationAbsolute is zero, the cursor is drawn at time
			// zero.
			TimeSpan timeSpan = new System.TimeSpan(0);
			if (_curChapter != null) {
				if (_curChapter.DurationAbsolute.Ticks > 0) {
					timeSpan = _curTime;
				}
			}
			
			foreach (var view in _controls) {
				if (view is PlayerControl) {
					(view as PlayerControl).SetCurrentPosition( _curChapter, timeSpan );
				}
			}
		}

		/// <summary>
		/// The cursor is placed in the chapter found at time zero of the synchronized show.
		/// </summary>
		private void ResetPlaycursorToShowStart() {
			foreach (var view in _controls) {
				if (view is PlayerControl && _lastSynchronizedShow != null) {
					(view as PlayerControl).ShowOverviewControl.SetPlaycursorToStart( _lastSynchronizedShow.GetChapterByTime(new TimeSpan(0)) );
				}
			}
		}

		/// <summary>
		/// OnSync passes false so the view does not switch while a new load starts.
		/// </summary>
		private void PerformStopPlayer( bool showEditorView ) {
			if (_cluster != null) {
				_cluster.Stop();
				if (showEditorView) {
					this.MainController.ShowEditorView();
				}
			}
		}

		private void LogToConsole( string message ) {
			_console.AddText( message );
		}

		/// <summary>
		/// The console accepts messages at or above its LogLevel.
		/// </summary>
		private bool IsConsoleLevelEnabled( UserMessageLevel logLevel ) {
			return _console.LogLevel <= logLevel;
		}

		private static string CreateLogString( LoadStatusMessage status ) {
			return string.Format( "Load status message: sequence number {0}, progress {1}, {2}, {3}",
				status.LoadSequenceNumber,
				status.Progress,
				status.IsFinished ? "finished" : "not finished",
				status.IsFailed ? "failed" : "not failed");
		}

		private static string CreateLogString( PlayStatusMessage message ) {
			return string.Format( "Play status message: player state {0}, chapter id {1}, current time {2}, duration {3}",
				message.PlayerState,
				message.ChapterId,
				message.CurrentPosition,
				message.Duration);
		}
	}
}
