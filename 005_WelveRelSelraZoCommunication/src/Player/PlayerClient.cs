using System;
using System.Net;
using System.Reflection;
using System.Threading;
using log4net;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player {
    /// <summary>Client-side of the player communication interface.</summary>
    public class PlayerClient : UdpConnectionPoint {
        #region Login-Finals
        /// <summary>
        /// Upper bound for the whole login loop, not for a single attempt; each attempt waits 500
        /// ms, so up to about 60 login messages can go out before the player is declared
        /// unreachable.
        /// </summary>
        private const Int32 LOGIN_TIMEOUT_IN_MS = 30000;
        #endregion

        /// <summary>Log4net logger.</summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Set once by Dispose; every public operation checks it first and refuses to run on a
        /// disposed client.
        /// </summary>
        private Boolean isDisposed = false;
        private IPEndPoint playerEndPoint = null;
        /// <summary>
        /// Both streams wrap the base class buffers, so only one outgoing and one incoming datagram
        /// can be built or parsed at a time.
        /// </summary>
        private PlayerMessageWriter outgoingBufferStream = null;
        private PlayerMessageReader incomingBufferStream = null;
        /// <summary>
        /// Shared counter for every outgoing message, including acknowledges; as a UInt16 it wraps
        /// from 65535 back to 0.
        /// </summary>
        private UInt16 messageSequenceNumber = 0;
        private readonly Object sendLock = new Object();

        /// <summary>
        /// Filter state is written by the sending thread and read by the receive path without
        /// locks; the filter fields are set before the flag is raised so a matching answer never
        /// sees half-written state.
        /// </summary>
        private Boolean              isMessageFilterEnabled = false;
        private PlayerMessage        filteredMessage = null;
        /// <summary>
        /// Sequence number and type of the request being waited on; an acknowledge only releases
        /// the waiter when both match, so late acknowledges of earlier login attempts are ignored.
        /// </summary>
        private UInt16               initialSequenceNumber = 0;
        private PlayerMessageType    initialMessageType = PlayerMessageType.Login;

        #region Message Filter
        private PlayerMessageType filterMessageType = PlayerMessageType.Login;
        private IPEndPoint filterMessageOrigin = null;
        /// <summary>
        /// Pulsed by ApplyFilter when the awaited answer arrives; reset before each send so a stale
        /// pulse cannot satisfy a new wait.
        /// </summary>
        private AutoResetEvent messageFilterEvent = new AutoResetEvent(false);
        #endregion

        /// <summary>
        /// Set by FilterClusterSyncEvent once enough nodes report synchronized; Login resets it so
        /// a sync report from an earlier session does not count.
        /// </summary>
        private AutoResetEvent clusterIsSynced = new AutoResetEvent(false);
        /// <summary>
        /// Stays 0 until WaitForSynchronizedCluster runs, and with 0 any cluster status message
        /// satisfies the sync check.
        /// </summary>
        private Int32 numberOfExpectedSynchronizedNodes = 0;
        private ClusterStatusMessage lastClusterStatus = null;
        private readonly Object clusterSyncLock = new Object();
        #region Events

        /// <summary>Raised when the player reports a cluster status.</summary>
        public event PlayerMessageCallback OnClusterStatusUpdate;

        /// <summary>Raised when the player reports a node status.</summary>
        public event PlayerMessageCallback OnNodeStatusUpdate;

        /// <summary>Raised when the player reports a load status.</summary>
        public event PlayerMessageCallback OnLoadStatusUpdate;

        /// <summary>Raised when the player reports performance data.</summary>
        public event PlayerMessageCallback OnPerformanceUpdate;

        /// <summary>Raised when the player sends a load message.</summary>
        public event PlayerMessageCallback OnLoadMessage;

        /// <summary>Raised when the play state changed.</summary>
        public event PlayerMessageCallback OnPlayStatusUpdate;

        /// <summary>Raised when the player sends a log message.</summary>
        public event UserMessageEventHandler OnUserMessage;
        
        #endregion

        /// <summary>Creates a new instance.</summary>
        public PlayerClient(IPEndPoint localEndPoint, IPEndPoint playerEndPoint)
            : base (localEndPoint) {

            this.playerEndPoint = playerEndPoint;

            // Writer and reader are bound to the base class buffers here, so SendTo and OnReceive
            // work on exactly the bytes these streams touch.
            outgoingBufferStream = new PlayerMessageWriter(OutgoingBuffer);
            incomingBufferStream = new PlayerMessageReader(IncomingBuffer);
        }

        /// <summary>Releases all allocated resources.</summary>
        public override void Dispose() {
            // Guard makes Dispose idempotent; a second call does nothing.
            if (!isDisposed) {
                isDisposed = true;

                // close client side io streams.
                if (outgoingBufferStream != null) {
                    outgoingBufferStream.Close();
                    outgoingBufferStream = null;
                }
                if (incomingBufferStream != null) {
                    incomingBufferStream.Close();
                    incomingBufferStream = null;
                }
                
                // Streams are closed before the base releases the buffers and socket they depend
                // on.
                base.Dispose();
            }
        }

        #region Properties

        ///<summary>Returns ip address and port of the player.</summary>
        public IPEndPoint PlayerEndPoint {
            get { return playerEndPoint; }
        }

        #endregion

        #region Functionality

        /// <summary>Does a login-handshake with the player.</summary>
        /// <param name="role">Role this instance will execute under on the player side.</param>
        /// <param name="sessionId">If requesting <see cref="PlayerClientRole.RemoteControl"/> role, this should be 0, otherwise you should submit a valid player session id.</param>
        public void Login(PlayerClientRole role, Guid sessionId) {
            Boolean successfulResult = false;

            // Throws if the client was already disposed; the same check opens every public
            // operation.
            Helper.HandleDispositionAsException(isDisposed);

            LoginMessage message = new LoginMessage(LocalEndPoint, role, sessionId);
            // The login deadline is measured against wall-clock time, so the loop can run a little
            // past 30000 ms by up to one 500 ms attempt.
            DateTime loginStartedTime = DateTime.Now;
            TimeSpan loginTimeout = TimeSpan.FromMilliseconds(LOGIN_TIMEOUT_IN_MS);

            // Reset the auto reset event, that way we have a trigger for cluster sync at will.
            lock (clusterSyncLock) {
                clusterIsSynced.Reset();
                lastClusterStatus = null;
            }
            
            // Each retry sends the login with a fresh sequence number and requests an acknowledge;
            // only an acknowledge for the latest attempt ends the loop.
            do {
                // 500 ms per attempt keeps the retry interval short while LOGIN_TIMEOUT_IN_MS
                // bounds the total.
                successfulResult = SendLoginAndWait(message, 500);
            } while (!successfulResult && DateTime.Now - loginStartedTime <= loginTimeout);

            // handle invalid or not announced acknowledges
            if (!successfulResult) {
                String errorMessage = String.Format(
                   "Player application on {0} did not acknowledge a {1}-PlayerMessage " +
                   "within {2} milliseconds. Please check if the player has started, " +
                   "shows no errors and is well configured.",
                      playerEndPoint, message.Type, LOGIN_TIMEOUT_IN_MS);

                log.Error(errorMessage);
                // Thrown only after every retry inside the timeout got no matching acknowledge.
                throw new PlayerException(errorMessage);
            }

            if (log.IsDebugEnabled) {
                log.Debug(String.Format(
                    "Player application on {0} has acknowledged {1}-PlayerMessage.",
                    playerEndPoint, message.Type));
            }
        }

        /// <summary>Does a logout-handshake with the player.</summary>
        public void Logout(Guid sessionId) {
            Helper.HandleDispositionAsException(isDisposed);
            
            LogoutMessage message = new LogoutMessage(sessionId);

            /* its a one way message, so we just send it without a SendAndWaitForAcknowlege 
             * call to make sure, that the message will also be sent when player did not send an ack yet on logout
             */
            this.SendToPlayer(message);
        }
        /// <summary>Load a location by theri video ressource uri.</summary>
        /// <param name="path">Uri of a ressource to play.</param>
        public void Load(String path) {
            Helper.HandleDispositionAsException(isDisposed);

            LoadMessage message = new LoadMessage(path);
            // Fire-and-forget: no acknowledge is requested, so a lost datagram goes unnoticed by
            // this client.
            SendToPlayer(message);
        }

        /// <summary>
        /// Plays a markup.
        /// </summary>
        public void Play() {
            Helper.HandleDispositionAsException(isDisposed);
       
            PlayMessage message = new PlayMessage();
            SendToPlayer(message);
        }

        /// <summary>
        /// Stops any player activity.
        /// </summary>
        public void Stop() {
            Helper.HandleDispositionAsException(isDisposed);

            StopMessage message = new StopMessage();
            SendToPlayer(message);
        }

        /// <summary>
        /// Pauses the current presentation.
        /// </summary>
        public void Pause() {
            Helper.HandleDispositionAsException(isDisposed);

            PauseMessage message = new PauseMessage();
            SendToPlayer(message);
        }

        /// <summary>
        /// Seeks to the next chapter or immediately returns.
        /// </summary>
        public void SeekNext() {
            Helper.HandleDispositionAsException(isDisposed);

            SeekNextMessage message = new SeekNextMessage();
            SendToPlayer(message);
        }

        /// <summary>
        /// Seeks to the previous chapter or immediately returns.
        /// </summary>
        public void SeekPrev() {
            Helper.HandleDispositionAsException(isDisposed);

            SeekPrevMessage message = new SeekPrevMessage();
            SendToPlayer(message);
        }

        /// <summary>
        /// Seeks to a specific position inside the current presentation.
        /// </summary>
        public void Seek(String chapterId, TimeSpan position) {
            Helper.HandleDispositionAsException(isDisposed);

            SeekMessage message = new SeekMessage(chapterId, position);
            SendToPlayer(message);
        }

        /// <summary>
        /// Reloads the entire show.
        /// </summary>
        public void ReloadShow() {
            Helper.HandleDispositionAsException(isDisposed);

            ReloadShowMessage message = new ReloadShowMessage();
            SendToPlayer(message);
        }

        /// <summary>
        /// Sends the specified command string to the player.
        /// </summary>
        public void ProcessStringCommand(String command) {
            Helper.HandleDispositionAsException(isDisposed);

            StringCommandMessage message = new StringCommandMessage(command);
            SendToPlayer(message);
        }

        /// <summary>
        /// Sends live DMX values to the player.
        /// </summary>
        public void DMXUpdate(DMXProtocol protocol) {
            Helper.HandleDispositionAsException(isDisposed);

            DMXMessage message = new DMXMessage(protocol);
            SendToPlayer(message);
        }

        /// <summary>
        /// Sends the specified manual-calibration command to the player.
        /// </summary>
        public void ProcessManualCalibrationCommand(ManualCalibrationCommand command, Int32 arg0, Single arg1, Single arg2, Single arg3) {
            Helper.HandleDispositionAsException(isDisposed);

            // The meaning of arg0 to arg3 depends on the command; they are passed through
            // unchanged.
            ManualCalibrationMessage message = new ManualCalibrationMessage(command, arg0, arg1, arg2, arg3);
            this.SendToPlayer(message);
        }

        /// <summary>
        /// Sends the specified marker-calibration command to the player.
        /// </summary>
        public void ProcessMarkerCalibrationCommand(MarkerCalibrationCommand command, Int32 channel, Int32 int0, Int32 int1, Single float0, Single float1, Single float2, Single float3) {
            Helper.HandleDispositionAsException(isDisposed);

            MarkerCalibrationMessage message = new MarkerCalibrationMessage(command, channel, int0, int1, float0, float1, float2, float3);
            this.SendToPlayer(message);
        }

        /// <summary>
        /// Sends the specified cam-based calibration command to the player.
        /// </summary>
        public void ProcessCamBasedCalibrationCommand(CamBasedCalibrationParams pars) {
            Helper.HandleDispositionAsException(isDisposed);

            CamBasedCalibrationMessage message = new CamBasedCalibrationMessage(pars);
            this.SendToPlayer(message);
        }

        /// <summary>
        /// Waits for cluster to become synchronized or a specific timeout occurred.
        /// </summary>
        /// <remarks>
        /// If timeout occurs, a logout handshake is done and a <see cref="PlayerException"/> is thrown. 
        /// So the entire login operation failed.
        /// </remarks>
        public void WaitForSynchronizedCluster(PlayerClientRole role, int numberOfExpectedSynchronizedNodes, TimeSpan timeout, Guid logoutSessionId) {
            // Store the expected number of sync nodes for the cluster... if they are ready then set clusterIsSynced and proceed.
            lock (clusterSyncLock) {
                this.numberOfExpectedSynchronizedNodes = numberOfExpectedSynchronizedNodes;
                clusterIsSynced.Reset();
                if (lastClusterStatus != null && numberOfExpectedSynchronizedNodes <= lastClusterStatus.NumberOfSynchronizedNodes) {
                    clusterIsSynced.Set();
                }
            }

            if (log.IsDebugEnabled) {
                log.Debug(String.Format(
                  "The number of expexted synchronized nodes has to be {0}. " +
                  "This is the number the masterplayer instance has to report within {1} milliseconds.",
                                          numberOfExpectedSynchronizedNodes, timeout.TotalMilliseconds));
            }

            // this way a login from a view does not have to wait for the cluster sync event.
            if (role != PlayerClientRole.RemoteControl) {
                // Only RemoteControl waits for the sync event; other roles get no check and no
                // logout here.
                return;
            }

            //Wait for cluster to become synchronized for a specific time. 
            if (!WaitForClusterSyncEvent(timeout)) {
                String errorMessage = String.Format(
                       "Cluster does not enter synchronized state within {0} ms. " +
                       "This means that player is not usable and that login has failed.",
                            timeout.TotalMilliseconds);

                log.Error(errorMessage);

                if (log.IsDebugEnabled) {
                    log.Debug("Sending logout to master player because we can't use a non synchronized cluster.");
                }

                // termin login.
                
                Logout(logoutSessionId);

                // throw exception to inform the upper layers.
                throw new PlayerException(errorMessage);
            }

            if (log.IsDebugEnabled) {
                log.Debug(String.Format(
                   "Player application on {0} has reported that all player nodes are synchronized now.",
                                playerEndPoint));
            }
        }

        #endregion

        #region Background work

        /// <summary>Processes an incoming message.</summary>
        protected override void OnReceive(Int32 datagramLength, IPEndPoint origin) {
            // Only the address is compared, not the port, so any port on the player's host is
            // accepted.
            if (origin.Address.Equals(playerEndPoint.Address)) {
                // Every datagram is parsed from the start of the shared buffer; without this the
                // reader would continue after the previous message.
                incomingBufferStream.Position = 0; // reset stream position!
                PlayerMessage message = PlayerMessage.Deserialize(incomingBufferStream);
                if (message != null) {

                    if (log.IsDebugEnabled) {
                        log.Debug(String.Format("Received {0}-PlayerMessage #{1} from {2}.",
                                                message.Type, message.SequenceNumber, origin));
                    }

                    // let filter mechanism check messages
                   ApplyFilter(message);

                    // process all other messages
                    ProcessMessage(message, origin);

                    // acknowledge if requested by the player
                    SendAcknowledgeIfRequired(message);

                }
                else {
                    log.Error(String.Format("Datagram with {0} Bytes from {1} and unknown content is ignored.",
                                                datagramLength, origin));
                }
            }
            else {
                log.Warn(String.Format("Received datagram from {0} which was not from player {1}. Datagram ignored.",
                                                origin, playerEndPoint.Address));
            }
        }

        #region Synchronous communication now asynchronous

        /// <summary>Sends a message to the player.</summary>
        /// <param name="playerMessage">The message to send.</param>
        private void SendToPlayer(PlayerMessage playerMessage) {
            Helper.HandleArgumentNullAsException(playerMessage);

            lock (sendLock) {

            // A sequence number of 0 means not yet assigned; messages that already have one, such
            // as login retries and acknowledges, keep it.
            if (playerMessage.SequenceNumber == 0)
                playerMessage.SequenceNumber = messageSequenceNumber++;

            try {
                // Serialization always starts at offset 0, so the datagram length equals the final
                // stream position.
                outgoingBufferStream.Position = 0; // reset stream position!
                playerMessage.Serialize(outgoingBufferStream);
            }
            catch (Exception e) {
                String errorMessage = String.Format("Could not serialize {0}-PlayerMessage because: {1}", playerMessage.Type, e.Message);
                log.Error(errorMessage, e);
                // Serialization failures are rethrown as SerializationException with the original
                // as inner exception.
                throw new System.Runtime.Serialization.SerializationException(errorMessage, e);
            }

            if (log.IsDebugEnabled) {
                log.Debug(String.Format("Sending {0}-PlayerMessage #{1} to {2}",
                                          playerMessage.Type, playerMessage.SequenceNumber, playerEndPoint));
            }

            // The position after Serialize is the number of bytes written, so it is used as the
            // datagram length.
            SendTo(playerEndPoint, outgoingBufferStream.Position);
            }
        }

        /// <summary>
        /// Checks for message filters and becomes a result value in case of a match.
        /// </summary>
        /// <param name="message">The message received by the player.</param>
        private void ApplyFilter(PlayerMessage message) {
            // Only runs while a SendToPlayerAndWaitForAnswer call is waiting; the first matching
            // message disables the filter, so later matches are not captured.
            if (isMessageFilterEnabled && filterMessageType == message.Type) {

                // Acknowledges must also match the sent sequence number and type; any other answer
                // type is accepted on type alone.
                if (message.Type == PlayerMessageType.Acknowledge) {
                    AcknowledgeMessage acknowledge = (AcknowledgeMessage)message;

                    if (acknowledge.AckSequenceNumber == initialSequenceNumber && 
                            acknowledge.AckMessageType == initialMessageType) {

                        // the ack part
                        isMessageFilterEnabled = false;
                        filteredMessage        = message;
                        messageFilterEvent.Set();
                    }
                }
                else {
                    // the answer part
                    isMessageFilterEnabled = false;
                    filteredMessage        = message;
                    messageFilterEvent.Set();
                }
            }            
        }

        /// <summary>Sends a message and waits for an answer matching the filter.</summary>
        /// <param name="message">The message.</param>
        /// <param name="answerMessageType">Type of the answer we are waiting for.</param>
        /// <param name="timeoutInMilliseconds">The timeout in milliseconds.</param>
        /// <returns>null in case of an timeout, otherwise the answer.</returns>
        private PlayerMessage SendToPlayerAndWaitForAnswer(PlayerMessage message, PlayerMessageType answerMessageType, Int32 timeoutInMilliseconds) {
            PlayerMessage result = null;

            // setup the filter... i know it's double the work but it's necessary due to filter timing constraints...
            messageFilterEvent.Reset();
            initialSequenceNumber   = message.SequenceNumber;
            initialMessageType      = message.Type;
            filterMessageType       = answerMessageType;
            filterMessageOrigin     = playerEndPoint;
            isMessageFilterEnabled  = true;

            SendToPlayer(message);

            // wait until timeout, or expected message arrives.
            Boolean messageFilterEventPulsed = messageFilterEvent.WaitOne(timeoutInMilliseconds, false);

            if (messageFilterEventPulsed) {
                result = filteredMessage;
            }
            
            // disable filter and other stuff.
            isMessageFilterEnabled  = false;
            filterMessageOrigin     = null;
            filteredMessage         = null;

            return result;
        }

        /// <summary>
        /// Waits for the cluster sync event.
        /// </summary>
        /// <param name="timeout">
        /// Time to wait before returning in case cluster will not enter synchronized state.
        /// </param>
        /// <remarks>
        /// If the event did not occur, the method will return false.
        /// </remarks>
        private bool WaitForClusterSyncEvent(TimeSpan timeout) {
            bool wasSet = clusterIsSynced.WaitOne(timeout, false);

            return wasSet;
        }

        private void FilterClusterSyncEvent(ClusterStatusMessage status) {
            lock (clusterSyncLock) {
                if (status != null) {
                    lastClusterStatus = status;
                }
                // A null status, from a message that is not a ClusterStatusMessage, never sets the
                // sync event. Counts at or above the expected value pass, e.g. 4 synchronized of 3
                // expected.
                if (status != null && numberOfExpectedSynchronizedNodes <= status.NumberOfSynchronizedNodes) {
                    this.clusterIsSynced.Set();
                    if (log.IsDebugEnabled) {
                        log.Debug(String.Format(
                            "It was reported that {0} of expected {1} player nodes are synchronized.",
                            status.NumberOfSynchronizedNodes, this.numberOfExpectedSynchronizedNodes));
                    }
                }
                else if(log.IsDebugEnabled && status != null) {
                    log.Debug(String.Format(
                         "Received cluster sync-status message with {0} synchronized nodes. But {1} are expected. Cluster is not synchronized yet!",
                         status.NumberOfSynchronizedNodes, this.numberOfExpectedSynchronizedNodes));
                }
            }
        }

        #endregion
       
        /// <summary>Processes a message sent by the player.</summary>
        /// <param name="playerMessage">The message.</param>
        /// <param name="origin">The sender of the message.</param>
        private void ProcessMessage(PlayerMessage playerMessage, IPEndPoint origin) {
            // Handler exceptions are logged and swallowed so that one bad event cannot stop the
            // receive path or the following acknowledge.
            try {
                switch (playerMessage.Type) {
                    case PlayerMessageType.ClusterStatus:
                        ProcessClusterStatusUpdate(playerMessage); break;
                    case PlayerMessageType.LoadStatus:
                        ProcessLoadStatusUpdate(playerMessage); break;
                    case PlayerMessageType.PlayStatus:
                        ProcessPlayStatusUpdate(playerMessage); break;
                    case PlayerMessageType.Performance:
                        ProcessPerformanceUpdate(playerMessage); break;
                    case PlayerMessageType.NodeStatus:
                        ProcessNodeStatusUpdate(playerMessage); break;
                    case PlayerMessageType.Log:
                        ProcessLogMessage(playerMessage); break;
                    case PlayerMessageType.Load:
                        ProcessLoadMessage(playerMessage); break;
                    default:
                        // other messages are unknown, playerMessage will not be processed
                        break;
                }
            }
            catch (Exception e) {
                log.Error(string.Format(
                    "Processing of {0}-PlayerMessage #{1} failed. Reason: {2}",
                    playerMessage.Type, playerMessage.SequenceNumber, e.Message));
            }
        }

        /// <summary>Processes an an event message.</summary>
        private void ProcessClusterStatusUpdate(PlayerMessage status) {
            // Sync check runs before subscribers are notified, so a waiting login is released even
            // if a handler fails.
            FilterClusterSyncEvent(status as ClusterStatusMessage);

            ClusterStatusMessage message = status as ClusterStatusMessage;
            log.Debug(String.Format("ClusterStatus reports: {0}/{1}", message.NumberOfSynchronizedNodes, message.NumberOfPlayerNodes));
            if (OnClusterStatusUpdate != null) {
                OnClusterStatusUpdate(status);
            }
        }

       /// <summary>Processes an an event message.</summary>
        private void ProcessNodeStatusUpdate(PlayerMessage status) {
            if (OnNodeStatusUpdate != null) {
                OnNodeStatusUpdate(status);
            }
        }

        /// <summary>Processes an an event message.</summary>
        private void ProcessLoadStatusUpdate(PlayerMessage status) {
            if (OnLoadStatusUpdate != null) {
                OnLoadStatusUpdate(status);
            }
        }

        /// <summary>Processes an an event message.</summary>
        private void ProcessPerformanceUpdate(PlayerMessage status) {
            if (OnPerformanceUpdate != null) {
                OnPerformanceUpdate(status);
            }
        }

        /// <summary>Processes an an event message.</summary>
        private void ProcessLoadMessage(PlayerMessage status) {
            if (OnLoadMessage != null) {
                OnLoadMessage(status);
            }
        }

        /// <summary>Processes an an event message.</summary>
        private void ProcessPlayStatusUpdate(PlayerMessage status) {
            if (OnPlayStatusUpdate != null) {
                OnPlayStatusUpdate(status);
            }
        }
        
        /// <summary>Processes a log message.</summary>
        private void ProcessLogMessage(PlayerMessage playerMessage) {
            LogMessage logMessage = playerMessage as LogMessage;

            try {
                if (logMessage != null && OnUserMessage != null) {
                    // ResultCode is compared with UserMessageType values; any code that is neither
                    // Info nor Warning is reported as an error with the code appended.
                    if (logMessage.ResultCode == (int)UserMessageLevel.Info) {
                        UserMessage info = UserMessage.Info(logMessage.Origin, logMessage.Text);
                        OnUserMessage(info);
                    }
                    else if (logMessage.ResultCode == (int)UserMessageLevel.Warning) {
                        UserMessage warning = UserMessage.Warning(logMessage.Origin, logMessage.Text);
                        OnUserMessage(warning);
                    }
                    else {
                        UserMessage error = UserMessage.Error(logMessage.Origin, "{0} HResult-Code:{1}", logMessage.Text, logMessage.ResultCode);
                        OnUserMessage(error);
                    }
                }
            }
            catch (Exception e) {
                log.Error(string.Format(
                    "Processing of Log-PlayerMessage #{1} failed. Reason: {2} Message: {3}",
                        playerMessage.Type, playerMessage.SequenceNumber, e.Message, logMessage.Text));
            }
        }

        #endregion

        #region Helper

        /// <summary>Sends a login message to the player and waits for an acknowledge.</summary>
        /// <param name="message">The message to send.</param>
        /// <param name="timeoutInMilliseconds">The timeout in milliseconds.</param>
        private Boolean SendLoginAndWait(LoginMessage message, Int32 timeoutInMilliseconds) {
            // A new sequence number per attempt lets ApplyFilter tell this attempt's acknowledge
            // from acknowledges of earlier attempts.
            message.SequenceNumber = NextSequenceNumber();
            message.RequestAcknowledge = true;
            // True only when an AcknowledgeMessage for this exact attempt arrived within the
            // timeout.
            return SendToPlayerAndWaitForAnswer(message, PlayerMessageType.Acknowledge, timeoutInMilliseconds) as AcknowledgeMessage != null;
        }

        /// <summary>Returns the next outgoing sequence number.</summary>
        private UInt16 NextSequenceNumber() {
            lock (sendLock) {
                return messageSequenceNumber++;
            }
        }

        #region Acknowledges

        /// <summary>Sends an acknowledge if the request flag is set.</summary>
        /// <param name="playerMessage">The player message.</param>
        private void SendAcknowledgeIfRequired(PlayerMessage playerMessage) {
            if (playerMessage.RequestAcknowledge) {
                // The acknowledge carries the received message's sequence number and type so the
                // player can match it to its request.
                AcknowledgeMessage acknowledge = new AcknowledgeMessage(playerMessage.SequenceNumber, playerMessage.Type);
                // Set here so SendToPlayer does not assign its own number; the acknowledge still
                // consumes one from the shared counter.
                acknowledge.SequenceNumber = NextSequenceNumber();
                SendToPlayer(acknowledge);
            }
        }

        /// <summary>Sends a message and waits for an acknowledge.</summary>
        /// <param name="playerMessage">The message to send.</param>
        /// <param name="timeoutInMilliseconds">The timeout in milliseconds.</param>
        private void SendAndWaitForAcknowledge(PlayerMessage playerMessage, Int32 timeoutInMilliseconds) {
            // Overwrites any existing sequence number so the acknowledge filter matches this send.
            playerMessage.SequenceNumber = NextSequenceNumber();
            playerMessage.RequestAcknowledge = true;
            AcknowledgeMessage acknowledge = SendToPlayerAndWaitForAnswer(playerMessage, PlayerMessageType.Acknowledge, timeoutInMilliseconds) as AcknowledgeMessage;
            HandleInvalidAcknowledgeAsException(playerMessage, acknowledge, timeoutInMilliseconds);
        }

        /// <summary>Raises an exception if the specified acknowledge is invalid.</summary>
        /// <param name="initialMessage">The initial message.</param>
        /// <param name="acknowledge">The acknowledge.</param>
        /// <param name="timeoutInMillisecondsInfo">The timeout in milliseconds used for logging.</param>
        /// <exception cref="PlayerException">Acknowledge is invalid.</exception>
        private void HandleInvalidAcknowledgeAsException(PlayerMessage initialMessage, AcknowledgeMessage acknowledge, int timeoutInMillisecondsInfo) {
            // null means timeout or a non-acknowledge answer; both end in a PlayerException.
            if (acknowledge == null) {
                String errorMessage = String.Format(
                   "Player application on {0} did not acknowledge a {1}-PlayerMessage " +
                   "within {2} milliseconds. Please check if the player is well configured and alive.",
                      playerEndPoint, initialMessage.Type, timeoutInMillisecondsInfo);

                log.Error(errorMessage);
                throw new PlayerException(errorMessage);
            } else {
                if (log.IsDebugEnabled) {
                    log.Debug(String.Format(
                        "Player application on {0} has acknowledged {1}-PlayerMessage #{2}.",
                        playerEndPoint.Address, initialMessage.Type, initialMessage.SequenceNumber));
                }
            }
        }

        #endregion

        #endregion
    }
}
