/*
 * Turns player messages into datagram bytes and back. Serialize writes the subclass payload first,
 * then goes back and fills in the 8-byte header with the length, sequence number, flags and type
 * code. Deserialize reads that header, looks up the reader-taking constructor registered for the
 * type code, and lets that constructor read the payload. Registration happens once, in the static
 * constructor. Deserialize reports an unknown type code or a failed read by logging it and
 * returning null instead of throwing.
 */
using System;
using System.Collections;
using System.Reflection;
using log4net;

namespace WelveRel.SelraZo.Communication.Player {
    /// <summary>Base class for all messages.</summary>
    /// <remarks>
    /// Message format (8 Bytes header, followed by the payload):
    /// ----------------------------
    /// S_LENGTH(uint16)(2)          = header and payload length
    /// S_SEQUENCE(uint16)(2)        = Sequence number
    /// S_FLAGS(uint16)(2)           = the flags (see PlayerMessageFlags)
    /// S_TYPE(UInt16)(2)            = PlayerMessageType
    /// S_PAYLOAD                    = message specific data
    /// ----------------------------
    /// </remarks>
    public abstract class PlayerMessage {
        #region private static fields

        /// <summary>
        /// Four UInt16 header fields of 2 bytes each.
        /// </summary>
        private const int HEADER_LENGTH = 8;

        /// <summary>Log4net logger.</summary>
        private static ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Maps a boxed UInt16 type code to the public constructor taking a PlayerMessageReader. It
        /// is filled only by the static constructor.
        /// </summary>
        private static IDictionary constructorDictionary = null;
        /// <summary>
        /// One argument array shared by every Deserialize call, which overwrites slot 0 each time.
        /// </summary>
        private static object[] constructorArguments = null;

        #endregion

        #region instance fields

        /// <summary>
        /// Written into the header on send and overwritten from the received header on
        /// deserialization.
        /// </summary>
        private ushort sequenceNumber = 0;
        private bool requestAcknowledge = false;

        #endregion

        /// <summary>
        /// On write at most one of these bits is emitted, and on read only RequestAcknowledge is
        /// examined.
        /// </summary>
        private enum PlayerMessageFlags {
            /// <summary>Message has no flags for playback by player.</summary>
            Default = 0x00,

            /// <summary>Message needs to be acknowledged.</summary>
            RequestAcknowledge = 0x01,

            /// <summary>Message is an acknowledge for playback by player</summary>
            Acknowledge = 0x02,
        }

        #region Static

        /// <summary>Creates the dictionaries.</summary>
        static PlayerMessage() {
            // 50 is only an initial capacity; 18 types are registered below.
            constructorDictionary = new Hashtable(50);
            constructorArguments = new Object[1];

            // A type without a public PlayerMessageReader constructor is stored with a null value,
            // so Deserialize logs it as not implemented. Registering the same code twice would
            // make Hashtable.Add throw inside the type initializer.
            RegisterMessageType(PlayerMessageType.Acknowledge, typeof(AcknowledgeMessage));
            RegisterMessageType(PlayerMessageType.ClusterStatus, typeof(ClusterStatusMessage));
            RegisterMessageType(PlayerMessageType.Load, typeof(LoadMessage));
            RegisterMessageType(PlayerMessageType.Log, typeof(LogMessage));
            RegisterMessageType(PlayerMessageType.Login, typeof(LoginMessage));
            RegisterMessageType(PlayerMessageType.Logout, typeof(LogoutMessage));
            RegisterMessageType(PlayerMessageType.ManualCalibration, typeof(ManualCalibrationMessage));
            RegisterMessageType(PlayerMessageType.Pause, typeof(PauseMessage));
            RegisterMessageType(PlayerMessageType.Ping, typeof(PingMessage));
            RegisterMessageType(PlayerMessageType.Pong, typeof(PongMessage));
            RegisterMessageType(PlayerMessageType.Play, typeof(PlayMessage));
            RegisterMessageType(PlayerMessageType.PlayStatus, typeof(PlayStatusMessage));
            RegisterMessageType(PlayerMessageType.Seek, typeof(SeekMessage));
            RegisterMessageType(PlayerMessageType.Stop, typeof(StopMessage));
            RegisterMessageType(PlayerMessageType.StringCommand, typeof(StringCommandMessage));
            RegisterMessageType(PlayerMessageType.LoadStatus, typeof(LoadStatusMessage));
            RegisterMessageType(PlayerMessageType.NodeStatus, typeof(NodeStatusMessage));
            RegisterMessageType(PlayerMessageType.Performance, typeof(PerformanceMessage));
        }

        #endregion Static

        #region Properties

        /// <summary>Gets the message type.</summary>
        public abstract PlayerMessageType Type {
            get;
        }

        /// <summary>The message sequence number.</summary>
        internal ushort SequenceNumber {
            get { return sequenceNumber; }
            set { sequenceNumber = value; }
        }

        /// <summary>Checks if an acknowledge is requested for this message</summary>
        internal bool RequestAcknowledge {
            get { return requestAcknowledge; }
            set { requestAcknowledge = value; }
        }

        #endregion

        #region Functionality

        /// <summary>Write the entire message to the stream.</summary>
        /// <param name="stream">The stream to use.</param>
        internal virtual void Serialize(PlayerMessageWriter stream) {
            int headerLength  = stream.Position;
            // Despite their names, headerLength is the header's start offset and payloadLength is
            // the payload's start offset.
            int payloadLength = headerLength + HEADER_LENGTH;
            stream.Position   = payloadLength;
            WritePayload(stream);
            // Trace: starting at 0, a 10-byte acknowledge payload is written from 8 to 18, so end
            // = 18 and length = 10.
            int end           = stream.Position;
            int length        = end - payloadLength;

            // The header is back-filled only now, because its length field depends on the payload
            // just written.
            stream.Position   = headerLength;
            WriteHeader(stream, length);
            // Restoring the end matters because PlayerClient passes Position to SendTo as the
            // datagram size.
            stream.Position   = end;
        }

        /// <summary>Deserializes the specified stream.</summary>
        /// <param name="stream">The stream.</param>
        internal static PlayerMessage Deserialize(PlayerMessageReader stream) {
            PlayerMessage playerMessage = null;

            try {
                // The length field is skipped; each payload constructor reads its own fixed
                // fields.
                stream.ReadUInt16();

                ushort sequenceNumber   = stream.ReadUInt16();
                ushort flags            = stream.ReadUInt16();
                ushort rawMessageType   = stream.ReadUInt16();

                // An unregistered code makes the Hashtable indexer return null, which takes the
                // logging branch.
                ConstructorInfo constructor = GetMessageConstructor(rawMessageType);
                if (constructor != null) {
                    constructorArguments[0] = stream;
                    // The constructor reads from the current position, just past the header. Its
                    // exceptions arrive wrapped in TargetInvocationException and are caught below,
                    // leaving the result null.
                    playerMessage  = constructor.Invoke(constructorArguments) as PlayerMessage;
                }
                else {
                    String errorMessage = String.Format(
                       "Deserialization of {0}-PlayerMessage failed " +
                       "because: message type is not implemented yet. " +
                       "Deserialization-Constructor was 'null'.",
                            ((PlayerMessageType)rawMessageType));
                    log.Error(errorMessage);
                }

                if (playerMessage != null) {
                    // The header values are applied after construction, so they replace anything
                    // the constructor set.
                    playerMessage.sequenceNumber = sequenceNumber;
                    playerMessage.SetFlagsFromBitField(flags);
                }
            }
            catch (Exception e) {
                String errorMessage = String.Format(
                       "Deserialization of PlayerMessage failed because: {0}",
                        e.Message);
                log.Error(errorMessage);
            }

            // Null means an unknown type or a failed read; PlayerClient.OnReceive logs it and
            // drops the datagram.
            return playerMessage;
        }

        #endregion

        #region Private Utility

        /// <summary>Write the message header to the stream.</summary>
        /// <param name="stream">The stream.</param>
        /// <param name="payloadLength">The payload length.</param>
        private void WriteHeader(PlayerMessageWriter stream, int payloadLength) {
            // Total length is header plus payload, for example 8 + 10 = 18 for an acknowledge.
            stream.Write((UInt16)(HEADER_LENGTH + payloadLength));
            stream.Write(sequenceNumber);
            stream.Write(GetFlagsAsBitField());
            stream.Write((UInt16) Type);
        }

        #endregion

        #region Double Dispatch Helper

        /// <summary>Write the payload (without header) to the stream.</summary>
        /// <param name="stream">The stream.</param>
        protected abstract void WritePayload(PlayerMessageWriter stream);

        /// <summary>
        /// Registers a message type at the static constructor dictionary.
        /// </summary>
        /// <param name="messageType">Enum of message type.</param>
        /// <param name="objectType">Class type of message type.</param>
        private static void RegisterMessageType(PlayerMessageType messageType, Type objectType) {
            Type[] constructorTypes = new Type[] { 
                typeof(PlayerMessageReader), 
            };
            constructorDictionary.Add(
                (UInt16) messageType,
                objectType.GetConstructor(constructorTypes));
        }

        private static ConstructorInfo GetMessageConstructor(UInt16 rawMessageType) {
            // The key must be a UInt16, because a boxed Int32 with the same value is not equal to
            // the boxed UInt16 keys.
            return (constructorDictionary[rawMessageType] as ConstructorInfo);
        }

        private UInt16 GetFlagsAsBitField() {
            // RequestAcknowledge takes precedence, so an acknowledge that asks for an acknowledge
            // carries only 0x01.
            if (requestAcknowledge) {
                return (UInt16) PlayerMessageFlags.RequestAcknowledge;
            }
            else {
                if (this.Type == PlayerMessageType.Acknowledge) {
                    return (UInt16) PlayerMessageFlags.Acknowledge;
                }
                else {
                    return (UInt16) PlayerMessageFlags.Default;
                }
            }
        }

        private void SetFlagsFromBitField(UInt16 bitfield) {
            // The flag is only ever set, never cleared; fresh instances start false. The
            // Acknowledge bit is not read back.
            if ((bitfield & (UInt16) PlayerMessageFlags.RequestAcknowledge) != 0) {
                requestAcknowledge = true;
            }
        }

        #endregion
    }
}
