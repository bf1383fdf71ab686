using System;
using System.Net;

using WelveRel.SelraZo.Communication.Service;
using WelveRel.SelraZo.Communication.Player;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Cluster
{
    /// <summary>
    /// A cluster consists of a set of one ore more master rendering nodes and 
    /// zero or many client rendering nodes. To the cluster LoudSpeaker positions, projector positions,
    /// GarrelorConfiguration and a audio um video mapping/configuration must be commited in the master rendering node.
    /// Each node except the master one, must run a player.child.exe, wchich is listening on a special tcp endpoint.
    /// The master node opens a tcp connection to every player.child.exe process. This connection is the control/message pipe.
    /// It can be used to send commands to transport meta data about the hardware, to configure all nodes, for load render components
    /// to render chapters chunks with speaker and a optional projector mask,
    /// to synchronize the playback command handling by exchanging state informations between the nodes, 
    /// to fire events itself and to forward forward received events to the caller of the API (here a software gui or plugin).
    /// </summary>
    public class Cluster : System.Windows.Forms.Control, ICluster
    {
        #region Events

        /// <summary>
        /// This event is fired after the cluster was stopped. The cluster is stopped if the StopCluster() was called or 
        /// if one of the cluster nodes is going down.
        /// </summary>
        public event EventHandler OnClusterStopped;

        /// <summary>
        /// This event is fired after the cluster was successfully connected and started.
        /// </summary>
        public event EventHandler OnClusterStarted;

        /// <summary>
        /// This event is fired if a player state (Features, AudioChannelMappings, SpeakerConfiguration or ProjectorConfiguration)
        /// was reported from one or more nodes.
        /// </summary>
        public event PlayerMessageCallback OnClusterStatusUpdate;

        /// <summary>
        /// This event is fired if the player reports a LOAD state.
        /// </summary>
        public event PlayerMessageCallback OnLoadStatusUpdate;

        /// <summary>
        /// This event is fired if the player set load state after processing a play command and the result is reported as a structured message.
        /// </summary>
        public event PlayerMessageCallback OnLoadMessage;

        /// <summary>
        /// This event is fired if the player sends play status periodically or after a play command was processed.
        /// </summary>
        public event PlayerMessageCallback OnPlayStatusUpdate;

        /// <summary>
        /// This event is fired if the cluster, player or service was injected a message for the user.
        /// </summary>
        public event UserMessageEventHandler OnUserMessage;

        /// <summary>
        /// This is fired if the status of a node has changed. For example from "NOT connected" to "connected"
        /// </summary>
        public event NodeStatusDelegate OnNodeStatusChanged;

        /// <summary>
        /// This is fired if the master player reports a performance update.
        /// </summary>
        public event PerformanceDelegate OnPerformanceUpdate;
        #endregion
        #region Fields

        /// <summary>
        /// Upper limit for the whole start-up synchronization of master and clients.
        /// </summary>
        private readonly TimeSpan ClusterSyncTimeout = TimeSpan.FromSeconds(60);
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        private bool isDisposed = false;
        private bool isConnected = false;
        private ClusterConfig clusterConfig = null;
        private PlayerClient masterPlayer = null;
        private ServiceClient serviceClient = null;
        /// <summary>
        /// One session id per instance. Login, sync wait and logout must all use the same id so the
        /// master can match them.
        /// </summary>
        private Guid sessionId = Guid.NewGuid();
        private ServiceMessageCallback onPlayerStopDelegate = null;
        /// <summary>
        /// Written by StartClientPlayers and read by WaitForSynchronizedNodes. It is only valid
        /// after a full start, not after a reconnect.
        /// </summary>
        private int numberOfSuccessfulStartedClients = 0;

        #endregion
        #region Construction/Cleanup

        public Cluster(ClusterConfig clusterConfig)
        {
            Common.Helper.HandleArgumentNullAsException(clusterConfig);
            this.clusterConfig = clusterConfig;

            // Use the GUI network interface for the connections to the nodes
            var networkEndpoint = new IPEndPoint(clusterConfig.GuiNetworkInterface, 0);
            // Port 0 lets the system pick a free local port on the GUI network interface for each
            // connection.
            masterPlayer = new PlayerClient(networkEndpoint, clusterConfig.Master.PlayerEndPoint);
            serviceClient = new ServiceClient(networkEndpoint);
            // The same delegate instance is kept so that OnPlayerStop can later be removed with
            // -=.
            onPlayerStopDelegate = new ServiceMessageCallback(OnPlayerStop);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && !isDisposed)
            {
                // Set first, so a repeated Dispose call skips the cleanup.
                isDisposed = true;

                // Close existing connection
                CloseConnection();

                // Dispose player client
                if (masterPlayer != null)
                {
                    masterPlayer.Dispose();
                    masterPlayer = null;
                }

                // Dispose service client
                if (serviceClient != null)
                {
                    serviceClient.Dispose();
                    serviceClient = null;
                }
            }
            base.Dispose(disposing);
        }
        #endregion
        #region API

        #region Properties

        /// <summary>
        /// Returns true if the master avaulable, the cluster was started and the gui is connecetd with the master.
        /// </summary>
        public bool IsClusterStarted
        {
            // Only reflects the local state. It becomes false after a command failure or a master
            // exit, even if remote processes are still running.
            get { return isConnected; }
        }
        public GarrelorConfig GetGarrelorConfiguration()
        {
            return clusterConfig.GarrelorConfiguration;
        }


        #endregion
        #region Player related interface

        /// <summary>
        /// Command to load a show in the master and all cluster client nodes. Loads all content (audio, video and config files).
        /// </summary>
        /// <param name="path"></param>
        public void Load(string path)
        {
            // Commands on a disposed cluster throw before anything is sent.
            Helper.HandleDispositionAsException(this.isDisposed);

            // Every command needs a live master session and throws InvalidOperationException
            // otherwise.
            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.Load(path);
                }
                catch (Exception ex)
                {
                    // Any failure of a forwarded command leaves the connected state. Later
                    // commands throw until the cluster is started or reconnected.
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command loads the current defined/loaded show, so that master and the clients stop playing.
        /// </summary>
        public void ReloadShow()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.ReloadShow();
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This commands starts playing the defined/loaded show on the master and the cluster node clients.
        /// </summary>
        public void Play()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.Play();
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command stops playing the defined/loaded show on the master and the cluster node clients.
        /// </summary>
        public void Stop()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.Stop();
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command pauses playing the defined/loaded show on the master and the cluster node clients.
        /// </summary>
        public void Pause()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.Pause();
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command jumps to the playback position of the next chapter fitting to the current playback position on the master and the cluster node clients.
        /// </summary>
        public void SeekNext()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.SeekNext();
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command jumps to the playback position of the previous chapter fitting to the current playback position on the master and the cluster node clients.
        /// </summary>
        public void SeekPrev()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.SeekPrev();
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command jumps to the defined playback position in the defined chapter on the master and the cluster node clients.
        /// </summary>
        /// <param name="chapterId">A chapter id as string</param>
        /// <param name="position">Timestamp as timespan.</param>
        public void Seek(string chapterId, TimeSpan position)
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.Seek(chapterId, position);
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command processes a defined string message on the master and the cluster node clients.
        /// </summary>
        /// <param name="command"></param>
        public void ProcessStringCommand(string command)
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.ProcessStringCommand(command);
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command sends live DMX values to the master player. The GUI sends them from its
        /// editing handlers whether or not the cluster runs, so nothing is sent while it is not
        /// started.
        /// </summary>
        /// <param name="protocol">The DMX values and update string.</param>
        public void DMXUpdate(DMXProtocol protocol)
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            if (isConnected && masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.DMXUpdate(protocol);
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }

        /// <summary>
        /// This command processes a manual calibration command with its arguments on the master and the cluster node clients.
        /// </summary>
        /// <param name="command"></param>
        /// <param name="arg0"></param>
        /// <param name="arg1"></param>
        /// <param name="arg2"></param>
        /// <param name="arg3"></param>
        public void ProcessManualCalibrationCommand(ManualCalibrationCommand command, int arg0, float arg1, float arg2, float arg3)
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            HandleMissingConnectionAsException();

            if (masterPlayer != null)
            {
                try
                {
                    this.masterPlayer.ProcessManualCalibrationCommand(command, arg0, arg1, arg2, arg3);
                }
                catch (Exception ex)
                {
                    EnterDisconnectState();
                    log.Error(ex.Message, ex);
                    throw ex;
                }
            }
        }
        #endregion


        #endregion
        #region Management of the cluster

        /// <summary>
        /// Reconnect to a existing cluster if the tcp/cp connections between the cluster nodes and to the GUI-client are broken.
        /// </summary>
        public bool ReconnectCluster()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            if (log.IsDebugEnabled) log.Debug("Reconnect to cluster was called.");

            IPEndPoint masterNodeEndPoint = clusterConfig.Master.ServiceEndPoint;
            // A missing master service makes reconnect report false without an exception.
            // StartCluster then goes on to StartMasterPlayer, which throws for the same cause.
            if (!serviceClient.IsServiceStarted(masterNodeEndPoint))
            {
                if (log.IsDebugEnabled) 
                    log.Debug(String.Format("Service on master node {0} is not available. So reconnect is not possible.", masterNodeEndPoint));
                return false;
            }

            // Check if master is already available
            if (serviceClient.IsPlayerStarted(masterNodeEndPoint))
            {
                if (log.IsDebugEnabled) 
                    log.Debug(String.Format("Service on master node {0} reports that the player is started. So only reconnect is needed.", masterNodeEndPoint));

                // Establish connection on GUI-Client
                masterPlayer.Login(PlayerClientRole.RemoteControl, sessionId);
                // Reconnect does not wait for synchronization, unlike a full start. Client
                // problems are only reported as warnings below.
                EnterConnectState();
                if (log.IsDebugEnabled) 
                    log.Debug("Reconnect/login to master player was successful.");

                // Check client players, at least one and maybe all are not startet. -> Give warning!
                HandleMissingClientPlayersAsWarning();

                return true;
            }
            if (log.IsDebugEnabled)
                log.Debug(String.Format("Service on master node {0} reports that the player is not started. So reconnect is not possible. StartCluster() is required.", masterNodeEndPoint));

            return false;
        }

        /// <summary>
        /// Start a unstarted cluster from the current node with the configuration committed in the constructor.
        /// </summary>
        public void StartCluster()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            if (log.IsDebugEnabled) log.Debug("StartCluster was called.");

            if (!isConnected)
            {
                try
                {
                    // Try to reconnect first
                    if (ReconnectCluster())
                    {
                        // Return if we are reconnected
                        if (log.IsDebugEnabled) log.Debug("Reconnect was successfull.");
                        return;
                    }

                    if (log.IsDebugEnabled) log.Debug("Starting master player first.");
                    // The master must run and accept the login before the clients start. The sync
                    // wait goes through the master session, and a failed master start throws
                    // before any client is touched.
                    StartMasterPlayer();

                    if (log.IsDebugEnabled) log.Debug("Now starting all clients.");
                    StartClientPlayers();

                    if (log.IsDebugEnabled) log.Debug("Waiting until the cluster is synchronized or a timeout occurs.");
                    // This blocks for up to ClusterSyncTimeout. The cluster only counts as started
                    // after the master reports that all started clients are synchronized.
                    WaitForSynchronizedNodes();

                    if (log.IsDebugEnabled) log.Debug("Ok. Cluster started fine and reports that it is synchronized now.");
                    EnterConnectState();
                }
                catch (Exception ex)
                {
                    // Failures are not thrown to the caller. They become an error user message,
                    // and the cluster stays disconnected, so callers must check IsClusterStarted
                    // or the events.
                    FireUserMessage(UserMessage.Error(ex, "Could not start cluster. {0}", ex.Message));
                }
            }
            else
            {
                // Calling StartCluster again while connected does nothing except log a warning.
                log.Warn("StartCluster was called while cluster is allready started.");
            }
        }

        /// <summary>
        /// Stop a running cluster, so that no cluster node is running afterwards.
        /// A running cluster is described as a cluster started by this node with StartCluster().
        /// </summary>
        public void StopCluster()
        {
            Helper.HandleDispositionAsException(this.isDisposed);

            if (log.IsDebugEnabled) log.Debug("StopCluster was called.");

            if (this.isConnected)
            {
                try
                {
                    // Stop master
                    // NOTE: In this case this is done intentionally first, because if it is done afterwards,
                    // that can lead to a deadlock to the masterplayer in terms of the TCP response is not given, since the SC object is clocked because of the StopRessources call.
                    // During the startup this deadlock can occure seldomly also. Reason: During cluster startup the ressources were allocated by AudioPreProcessingSpeaker and RendererReceiveControl (in ListenFor-thread)
                    try
                    {
                        if (log.IsDebugEnabled) log.Debug("Try to logout.");
                        // A failed logout is only logged, so the nodes are still stopped below.
                        this.masterPlayer.Logout(sessionId);
                    }
                    catch (Exception ex)
                    {
                        log.Error(String.Format("Logout from master player application {0} was not possible because: {1}", masterPlayer.PlayerEndPoint, ex.Message), ex);
                    }


                    if (log.IsDebugEnabled) log.Debug("Stopping all client nodes.");
                    StopClientPlayers();

                    if (log.IsDebugEnabled) log.Debug("Stopping the master player.");
                    StopMasterPlayer();
                }
                catch (Exception ex)
                {
                    FireUserMessage(UserMessage.Error(ex, "Could not stop cluster. {0}", ex.Message));
                }
            }
            else
            {
                // Without a session, no logout is attempted. Client and master processes are still
                // stopped through their services, so players left from an earlier session are shut
                // down too.
                log.Info("StopCluster was called while there is no master running. Only clients are stopped.");
                // Try to stop client players first 
                StopClientPlayers();

                // Stop master node
                StopMasterPlayer();
            }

            // Do internal cleanup if not allready done
            EnterDisconnectState();
        }

        #endregion
        #region Master player event fowarding to gui

        private PlayerMessageCallback onMasterPlayerClusterStatusUpdate = null;
        private PlayerMessageCallback onMasterPlayerLoadStatusUpdate = null;
        private PlayerMessageCallback onMasterPlayerPerformanceUpdate = null;
        private PlayerMessageCallback onMasterPlayerPlayStatusUpdate = null;
        private PlayerMessageCallback onMasterPlayerNodeStatusUpdate = null;
        private UserMessageEventHandler onMasterPlayerUserMessage = null;
        private PlayerMessageCallback onMasterPlayerLoadMessage = null;

        /// <summary>
        /// The forwarding delegates are created once and then reused. Removing a handler with -=
        /// only works with the same delegate instances that were added. Only the first field is
        /// checked, because all seven are always assigned together.
        /// </summary>
        private void EnablePlayerEventForwarding()
        {
            if (onMasterPlayerClusterStatusUpdate == null)
            {
                onMasterPlayerClusterStatusUpdate = new PlayerMessageCallback(MasterPlayer_OnClusterStatusUpdate);
                onMasterPlayerNodeStatusUpdate = new PlayerMessageCallback(MasterPlayer_OnNodeStatusUpdate);
                onMasterPlayerLoadStatusUpdate = new PlayerMessageCallback(MasterPlayer_OnLoadStatusUpdate);
                onMasterPlayerPerformanceUpdate = new PlayerMessageCallback(MasterPlayer_OnPerformanceUpdate);
                onMasterPlayerPlayStatusUpdate = new PlayerMessageCallback(MasterPlayer_OnPlayStatusUpdate);
                onMasterPlayerUserMessage = new UserMessageEventHandler(MasterPlayer_OnUserMessage);
                onMasterPlayerLoadMessage = new PlayerMessageCallback(MasterPlayer_OnLoadMessage);
            }

            if (masterPlayer != null)
            {
                masterPlayer.OnClusterStatusUpdate += onMasterPlayerClusterStatusUpdate;
                masterPlayer.OnNodeStatusUpdate += onMasterPlayerNodeStatusUpdate;
                masterPlayer.OnLoadStatusUpdate += onMasterPlayerLoadStatusUpdate;
                masterPlayer.OnPerformanceUpdate += onMasterPlayerPerformanceUpdate;
                masterPlayer.OnLoadMessage += onMasterPlayerLoadMessage;
                masterPlayer.OnPlayStatusUpdate += onMasterPlayerPlayStatusUpdate;
                masterPlayer.OnUserMessage += onMasterPlayerUserMessage;
            }
            else
            {
                log.Error("Can not forward master player events to GUI because master player instance is 'null'.");
            }
        }

        private void DisablePlayerEventForwarding()
        {
            // Removing is skipped when forwarding was never enabled, since the delegate fields are
            // still null then.
            if (masterPlayer != null && onMasterPlayerClusterStatusUpdate != null)
            {
                masterPlayer.OnClusterStatusUpdate -= onMasterPlayerClusterStatusUpdate;
                masterPlayer.OnNodeStatusUpdate -= onMasterPlayerNodeStatusUpdate;
                masterPlayer.OnLoadStatusUpdate -= onMasterPlayerLoadStatusUpdate;
                masterPlayer.OnPerformanceUpdate -= onMasterPlayerPerformanceUpdate;
                masterPlayer.OnLoadMessage -= onMasterPlayerLoadMessage;
                masterPlayer.OnPlayStatusUpdate -= onMasterPlayerPlayStatusUpdate;
                masterPlayer.OnUserMessage -= onMasterPlayerUserMessage;
            }
        }

        private void MasterPlayer_OnClusterStatusUpdate(PlayerMessage playerMessage)
        {
            if (log.IsDebugEnabled) log.Debug("Fire 'OnClusterStatusUpdate' event.");
            InvokeGuiEvent(OnClusterStatusUpdate, playerMessage);
        }

        private void MasterPlayer_OnNodeStatusUpdate(PlayerMessage playerMessage)
        {
            NodeStatusMessage nodeStatusMessage = playerMessage as NodeStatusMessage;
            // This handler expects every node status update to be a NodeStatusMessage. Any other
            // message type makes the 'as' cast yield null, which fails on the next access.
            NodeStatus ns = new NodeStatus(nodeStatusMessage.IpAddress, nodeStatusMessage.StateEntries, nodeStatusMessage.StateFlags);
            ns.Message = nodeStatusMessage.Message;
            InvokeGuiEvent(OnNodeStatusChanged, ns);
        }

        private void MasterPlayer_OnLoadStatusUpdate(PlayerMessage playerMessage)
        {
            if (log.IsDebugEnabled) log.Debug("Fire 'OnLoadStatusUpdate' event.");
            InvokeGuiEvent(OnLoadStatusUpdate, playerMessage);
        }

        private void MasterPlayer_OnPerformanceUpdate(PlayerMessage playerMessage)
        {
            if (log.IsDebugEnabled) log.Debug("Fire 'OnPerformanceUpdate' event.");
            InvokeGuiEvent(OnPerformanceUpdate, playerMessage);
        }

        private void MasterPlayer_OnLoadMessage(PlayerMessage playerMessage)
        {
            if (log.IsDebugEnabled) log.Debug("Fire 'OnLoadMessage' event.");
            InvokeGuiEvent(OnLoadMessage, playerMessage);
        }

        private void MasterPlayer_OnPlayStatusUpdate(PlayerMessage playerMessage)
        {
            if (log.IsDebugEnabled) log.Debug("Fire 'OnPlayStatusUpdate' event.");
            InvokeGuiEvent(OnPlayStatusUpdate, playerMessage);
        }

        private void MasterPlayer_OnUserMessage(UserMessage userMessage)
        {
            if (log.IsDebugEnabled) log.Debug("Fire 'OnLogUpdate' event.");
            InvokeGuiEvent(OnUserMessage, userMessage);
        }



        #endregion
        #region Internal methods


        /// <summary>
        /// Waits until the master and all successfully started clients are synchronized or the timeout elapses.
        /// </summary>
        private void WaitForSynchronizedNodes()
        {
            // Wait until all nodes are up
            masterPlayer.WaitForSynchronizedCluster(PlayerClientRole.RemoteControl, numberOfSuccessfulStartedClients, ClusterSyncTimeout, sessionId);
        }

        /// <summary>
        /// Closes an existing connection by sending a last logout
        /// </summary>
        private void CloseConnection()
        {
            try
            {
                // Only a connected session is logged out. After StopCluster or a failed command,
                // Dispose sends nothing.
                if (isConnected && masterPlayer != null)
                {
                    // The state is left before the logout is sent. Forwarding and the player-stop
                    // subscription are removed first, so events caused by the logout itself do not
                    // reach the GUI. isConnected is also false before Logout can throw.
                    EnterDisconnectState();
                    masterPlayer.Logout(sessionId);
                }
            }
            catch (Exception ex)
            {
                log.Error(String.Format("Could not close session to masterplayer {0} with logout because: {1}", masterPlayer.PlayerEndPoint, ex.Message));
            }
        }

        #region Process and service management
        /// <summary>
        /// Start master player and try the first connection.
        /// </summary>
        private void StartMasterPlayer()
        {
            // Check if the service was started. This service is the parent process handling 
            // the player process startup and shutdown
            HandleMissingMasterServiceAsException();

            string executablePath = clusterConfig.Master.ApplicationPath;
            string currentDirectory = clusterConfig.Master.LocalMediaDirectory;
            string executableArguments = String.Format("-config \"{0}\"", clusterConfig.GlobalConfigFile);

            if (log.IsDebugEnabled) log.Debug(String.Format("Try starting master player process on {0} with '{1} {2}' in '{3}'.",
                clusterConfig.Master.ServiceEndPoint, executablePath, executableArguments, currentDirectory));
            // The service starts the process on the master node. The executable path and working
            // directory are paths on that node.
            serviceClient.StartPlayer(clusterConfig.Master.ServiceEndPoint, executablePath, currentDirectory, executableArguments);

            if (log.IsDebugEnabled)
            {
                log.Debug(String.Format("Successful starting of master player process on {0} with '{1} {2}' in '{3}'.",
                    clusterConfig.Master.ServiceEndPoint, executablePath, executableArguments, currentDirectory));
                log.Debug(String.Format("Try master player login on {0}.", masterPlayer.PlayerEndPoint));
            }
            try
            {
                masterPlayer.Login(PlayerClientRole.RemoteControl, sessionId);
            }
            catch (Exception ex)
            {
                // Can not connect with player so stop it
                serviceClient.StopPlayer(clusterConfig.Master.ServiceEndPoint);
                log.Error(String.Format("Could not login into master player application. Maybe the master player application takes too much time for loading. {0}", ex.Message));
                throw ex;
            }

            if (log.IsDebugEnabled) log.Debug(String.Format("Successful master player login on {0}.", masterPlayer.PlayerEndPoint));


            // Initial status update
            FireNodeStatus(masterPlayer.PlayerEndPoint.Address, NodeConnectionState.IsConnected, "Is connected as master.");
        }

        /// <summary>
        /// Stop master player
        /// </summary>
        private void StopMasterPlayer()
        {
            // See if master service is available
            HandleMissingMasterServiceAsException();

            // The GUI is told the master is not connected before the stop request, so the status
            // also changes if StopPlayer throws.
            FireNodeStatus(clusterConfig.Master.ServiceEndPoint.Address, NodeConnectionState.IsNotConnected, "Not connected.");
            serviceClient.StopPlayer(clusterConfig.Master.ServiceEndPoint);
        }

        /// <summary>
        /// Start all client players
        /// </summary>
        private void StartClientPlayers()
        {
            // The count is reset on each start. Only clients whose process start succeeded are
            // counted, and that number is what WaitForSynchronizedNodes waits for. With no clients
            // it is 0.
            numberOfSuccessfulStartedClients = 0;

            foreach (ClientConfig clientConfig in clusterConfig.Clients)
            {
                if (log.IsDebugEnabled)
                    log.Debug(String.Format("Trying to start player application on client node {0}.", clientConfig.ServiceEndPoint.Address));
                // Each client is handled on its own. A failure is reported and the loop continues,
                // so one bad node does not stop the others from starting.
                try
                {
                    // Check if client service is available
                    if (!serviceClient.IsServiceStarted(clientConfig.ServiceEndPoint))
                    {
                        string wrn = String.Format("Client-Service on {0} is not available. Please check if it is started and if the endpoint is correct.", clientConfig.ServiceEndPoint);
                        log.Warn(wrn);
                        FireUserMessage(UserMessage.Warning(clientConfig.ServiceEndPoint.Address, wrn));
                        FireNodeStatus(clientConfig.ServiceEndPoint.Address, NodeConnectionState.IsNotConnected, "No service available.");
                    }
                    else
                    {
                        if (log.IsDebugEnabled)
                        {
                            String info1 = String.Format("Client-Service on {0} is available.", clientConfig.ServiceEndPoint);
                            log.Debug(info1);
                        }

                        // Check if player is running 
                        if (serviceClient.IsPlayerStarted(clientConfig.ServiceEndPoint))
                        {
                            if (log.IsDebugEnabled)
                            {
                                String info2 = String.Format("Try to stop running client-player-process on {0}.", clientConfig.ServiceEndPoint);
                                log.Debug(info2);
                            }

                            // Stop player process if it is running
                            serviceClient.StopPlayer(clientConfig.ServiceEndPoint);

                            if (log.IsDebugEnabled)
                            {
                                String info2 = String.Format("Successful stopped client-player-process on {0}.", clientConfig.ServiceEndPoint);
                                log.Debug(info2);
                            }
                        }

                        string executablePath = clientConfig.ApplicationPath;
                        string currentDirectory = clientConfig.LocalMediaDirectory;
                        // Clients get the same -config argument as the master, so all nodes read
                        // the same global configuration file.
                        string executableArguments = String.Format("-config \"{0}\"", clusterConfig.GlobalConfigFile);

                        if (log.IsDebugEnabled) log.Debug(String.Format("Try starting client player process on {0} with '{1} {2}' in '{3}'.",
                                                          clientConfig.ServiceEndPoint, executablePath, executableArguments, currentDirectory));
                        serviceClient.StartPlayer(clientConfig.ServiceEndPoint, executablePath, currentDirectory, executableArguments);

                        if (log.IsDebugEnabled) log.Debug(String.Format("Successful started client player process on {0} with '{1} {2}' in '{3}'.",
                                                            clientConfig.ServiceEndPoint, executablePath, executableArguments, currentDirectory));

                        // Counts only those clients that actually could be started.
                        numberOfSuccessfulStartedClients++;

                        // Initial status update
                        FireNodeStatus(clientConfig.ServiceEndPoint.Address, NodeConnectionState.IsConnected, "Is connected as client.");
                    }
                }
                catch (Exception ex)
                {
                    string msg = String.Format("Start of client player process on {0} failed because: {1}.", clientConfig.ServiceEndPoint.Address, ex.Message);
                    log.Warn(msg, ex);
                    FireUserMessage(UserMessage.Warning(clientConfig.ServiceEndPoint.Address, msg));
                    FireNodeStatus(clientConfig.ServiceEndPoint.Address, NodeConnectionState.IsNotConnected, "Is not connected.");
                }
            }
        }

        /// <summary>
        /// Stop all client player
        /// </summary>
        private void StopClientPlayers()
        {

            // Stop player instances if any
            foreach (ClientConfig clientConfig in clusterConfig.Clients)
            {
                // Each client is marked as not connected before the stop attempt, whether or not
                // the stop later succeeds.
                FireNodeStatus(clientConfig.ServiceEndPoint.Address, NodeConnectionState.IsNotConnected, "Not connected.");

                try
                {
                    // Check if client service is available
                    if (!serviceClient.IsServiceStarted(clientConfig.ServiceEndPoint))
                    {
                        // An unreachable service is only warned about. A player still running on
                        // that node is not stopped.
                        string wrn = String.Format("Client-Service on {0} is not available. Could not stop running player processes. Please check if it started and listening on the same endpoint.", clientConfig.ServiceEndPoint);
                        log.Warn(wrn);
                        FireUserMessage(UserMessage.Warning(clientConfig.ServiceEndPoint.Address, wrn));
                    }
                    else if (serviceClient.IsPlayerStarted(clientConfig.ServiceEndPoint))
                    {
                        // Maybe  the service tries to stop the player process before, so it is not running
                        if (log.IsDebugEnabled) log.Debug(String.Format("Try stop running client player process on {0}.", clientConfig.ServiceEndPoint));

                        serviceClient.StopPlayer(clientConfig.ServiceEndPoint);

                        if (log.IsDebugEnabled) log.Debug(String.Format("Successful stopped client player process on {0}.", clientConfig.ServiceEndPoint));
                    }
                }
                catch (Exception ex)
                {
                    // Stop failures reach the log and the user only when debug logging is enabled.
                    // Otherwise they are silently ignored, and the loop goes on with the next
                    // client.
                    if (log.IsDebugEnabled)
                    {
                        string msg = String.Format("Could not stop client player process on {0} because: {1}", clientConfig.ServiceEndPoint, ex.Message);
                        log.Debug(msg, ex);
                        FireUserMessage(UserMessage.Warning(clientConfig.ServiceEndPoint.Address, msg));
                    }
                }
            }
        }
        #endregion
        #region State transitions
        /// <summary>
        /// Enter to CONNECT-state
        /// </summary>
        private void EnterConnectState()
        {
            // Guarded by isConnected, so handlers are never subscribed twice. A double
            // subscription would forward every master event twice.
            if (!isConnected)
            {
                EnablePlayerEventForwarding();

                // The player-stop notification is only wanted while connected.
                // EnterDisconnectState removes it again, and removing a delegate that was never
                // added has no effect.
                serviceClient.OnPlayerStop += onPlayerStopDelegate;

                isConnected = true;

                if (log.IsDebugEnabled) log.Debug("Fire 'OnClusterStart' event.");
                // Marshalled like the other events: the caller is a background thread of the GUI.
                InvokeGuiEvent(OnClusterStarted, this, null);

                if (log.IsDebugEnabled) log.Debug("Cluster is connected.");
            }
        }

        /// <summary>
        /// Enter to DISCONNECT-state
        /// </summary>
        private void EnterDisconnectState()
        {
            // Not guarded. Each call raises OnClusterStopped again, even if the cluster was
            // already disconnected. StopCluster relies on this to report the stop in every case.
            DisablePlayerEventForwarding();

            serviceClient.OnPlayerStop -= onPlayerStopDelegate;
            isConnected = false;

            if (log.IsDebugEnabled) log.Debug("Fire 'OnClusterStop' event.");
            FireOnClusterStop();

            if (log.IsDebugEnabled) log.Debug("Cluster is disconnected.");
        }

        /// <summary>
        /// This method is called when one of the services fire OnPlayerStopEvent to
        /// indicate that a player process has exited.
        /// </summary>
        private void OnPlayerStop(ServiceMessage serviceMessage, IPEndPoint origin)
        {
            FireNodeStatus(origin.Address, NodeConnectionState.IsNotConnected, "Not connected.");

            // The master is recognised only by IP address, not by port. A client service on the
            // master's address is therefore treated as the master, and that disconnects the whole
            // cluster.
            if (origin.Address.Equals(clusterConfig.Master.ServiceEndPoint.Address))
            {
                if (log.IsDebugEnabled)
                {
                    string msg = String.Format("Service on {0} reported that the master player application has exited.", origin);
                    log.Debug(msg);
                }

                // When the master player exits, the session is gone, so the cluster drops to the
                // disconnected state. Later commands then fail in
                // HandleMissingConnectionAsException until StartCluster or ReconnectCluster
                // succeeds.
                EnterDisconnectState();
                FireUserMessage(UserMessage.Info(origin.Address, "Service on {0} reported that the master player application has exited.", origin));
            }
            else
            {
                // Treat clients process exited as info since we do not have a way to check if it processes exited for valid reasons
                // or if if was stopped just before!
                if (log.IsDebugEnabled)
                {
                    string msg = String.Format("Service on {0} reported that the client player application has exited.", origin);
                    log.Debug(msg);
                }

                FireUserMessage(UserMessage.Info(origin.Address, "Service on {0} reported that the client player application has exited.", origin));
            }

        }

        #endregion
        #region Event relaying

        /// <summary>
        /// Relay OnClusterStopped event to GUI
        /// </summary>
        private void FireOnClusterStop()
        {
            // The caller may be a service callback thread, so it is marshalled like the others.
            InvokeGuiEvent(OnClusterStopped, this, null);
        }

        /// <summary>
        /// Relay user messages to GUI
        /// </summary>
        private void FireUserMessage(UserMessage message)
        {
            // A null message is ignored.
            if (message != null)
            {
                if (log.IsDebugEnabled) log.Debug(String.Format("Fire user message: {0}", message));
                InvokeGuiEvent(OnUserMessage, message);
            }
        }

        /// <summary>
        /// Inform GUI about connection status changed
        /// </summary>
        private void FireNodeStatus(IPAddress ipAddress, NodeConnectionState status, string message)
        {
            // A null address is ignored, so no status event is raised.
            if (ipAddress != null)
            {
                if (log.IsDebugEnabled) log.Debug(String.Format("Fire changed node status event: {0} {1}", ipAddress, status));
                if (status == NodeConnectionState.IsConnected)
                {
                    // A connected node gets IsConnected for both state values. A disconnected node
                    // keeps IsConnected as the first value and gets StateNotAvailable as the
                    // second.
                    InvokeGuiEvent(OnNodeStatusChanged, new NodeStatus(ipAddress, PlayerNodeState.IsConnected, PlayerNodeState.IsConnected));
                }
                else
                {
                    InvokeGuiEvent(OnNodeStatusChanged, new NodeStatus(ipAddress, PlayerNodeState.IsConnected, PlayerNodeState.StateNotAvailable));
                }
            }
        }
        #endregion
        #region Method/parameter checks

        private void HandleMissingConnectionAsException()
        {
            if (!isConnected)
            {
                // Frame 1 is the caller of this check, i.e. the public API method. Its name goes
                // into the message so the log shows which command was rejected. Moving this code
                // into another helper would shift the frame and report the wrong name.
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                System.Diagnostics.StackFrame sf = st.GetFrame(1);
                System.Reflection.MethodBase method = sf.GetMethod();

                string msg = String.Format("Method '{0}' was called while the cluster was not started/connected to the master player application.", method.Name);
                log.Error(msg);

                throw new InvalidOperationException(msg);
            }
        }

        /// <summary>
        /// Raises exception if master service is not reachable
        /// </summary>
        private void HandleMissingMasterServiceAsException()
        {
            // The master service is the parent that starts and stops the master player. Without
            // it, neither step is possible, so a ServiceException is thrown.
            IPEndPoint endpoint = clusterConfig.Master.ServiceEndPoint;
            if (!serviceClient.IsServiceStarted(endpoint))
            {
                string msg = String.Format("Master-Service is not reachable under {0}. Please check if it is started and listening on the same endpoint.", endpoint);
                log.Error(msg);
                throw new ServiceException(msg);
            }
        }

        /// <summary>
        /// Warns if client services or player instances in clients are not started
        /// </summary>
        private void HandleMissingClientPlayersAsWarning()
        {
            // Only checks and warns. Nothing here starts a missing client player.
            foreach (ClientConfig config in clusterConfig.Clients)
            {
                // Check if client service is available
                if (!serviceClient.IsServiceStarted(config.ServiceEndPoint))
                {
                    string wrn = String.Format("Client-Service {0} is not available.", config.ServiceEndPoint);
                    log.Warn(wrn);
                    FireUserMessage(UserMessage.Warning(config.ServiceEndPoint.Address, wrn));
                }
                else if (!serviceClient.IsPlayerStarted(config.ServiceEndPoint))
                {
                    string wrn = String.Format("Client-Player process on {0} is not started.", config.ServiceEndPoint.Address);
                    log.Warn(wrn);
                    FireUserMessage(UserMessage.Warning(config.ServiceEndPoint.Address, wrn));
                }
            }
        }

        /// <summary>
        /// Marshals a handler call to the thread that owns this control. Off that thread,
        /// BeginInvoke queues the call and returns at once, so the caller never waits for the GUI.
        /// Exceptions the handler throws on that queued path surface on the GUI thread, not here.
        /// On the owning thread, DynamicInvoke runs the handler directly. Any exception it raises
        /// is logged as a warning and not rethrown, so a faulty GUI handler cannot break the player
        /// message flow.
        /// </summary>
        private void InvokeGuiEvent(Delegate method, params object[] arguments)
        {
            if (method != null)
            {
                try
                {
                    // BeginInvoke needs the control's window handle, so forwarding from other
                    // threads depends on the control having been created on the GUI thread.
                    if (this.InvokeRequired)
                    {
                        this.BeginInvoke(method, arguments);
                    }
                    else
                    {
                        method.DynamicInvoke(arguments);
                    }
                }
                catch (Exception e)
                {
                    string msg = String.Format("Get an error while invoking on GUI thread from invoked message handlers. {0}", e);
                    log.Warn(msg, e);
                }
            }
        }
        #endregion
        #endregion
    }
}
