using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player {
    /// <summary>Message that is sent as an acknowledge.</summary>
    public class AcknowledgeMessage : PlayerMessage {
        /// <summary>
        /// Held as int, but read and written as a UInt16 on the wire; values above 65535 make
        /// Convert.ToUInt16 throw during serialization.
        /// </summary>
        private int ackSequenceNumber;
        private PlayerMessageType ackMessageType;

        #region Construction

        /// <summary>Creates a new instance.</summary>
        public AcknowledgeMessage(int ackSequenceNumber, PlayerMessageType ackMessageType) {
            this.ackMessageType = ackMessageType;
            this.ackSequenceNumber  = ackSequenceNumber;
        }

        /// <summary>Creates a new instance and tries to initialize it with data in the stream.</summary>
        public AcknowledgeMessage(PlayerMessageReader stream) {
            Helper.HandleArgumentNullAsException(stream);

            // read data from stream.
            try {
                // Payload order is type, sequence number, two reserved bytes and four reserved
                // bytes, 10 bytes in all; it must match WritePayload.
                ackMessageType          = (PlayerMessageType)stream.ReadUInt16();
                ackSequenceNumber       = stream.ReadUInt16();
                stream.ReadUInt16();
                stream.ReadInt32();
            }
            catch (Exception e) {
                // Read errors are wrapped in SerializationException, which Deserialize logs and
                // turns into a null message.
                throw new SerializationException(
                    "Error while deserializing an player acknowledge message.", e);
            }
        }

        #endregion

        #region Properties

        /// <summary>Which message type is acknowledged?</summary>
        public PlayerMessageType AckMessageType {
            get { return this.ackMessageType; }
        }

        /// <summary>Which message sequenceID is acknowledged?</summary>
        public int AckSequenceNumber {
            get { return this.ackSequenceNumber; }
        }

        public override PlayerMessageType Type{
            get { return PlayerMessageType.Acknowledge; }
        }

        #endregion

        #region Double-Dispatch Helpers

        protected override void WritePayload(PlayerMessageWriter stream) {
            Helper.HandleArgumentNullAsException(stream);

            // ACK message.
            stream.Write(Convert.ToUInt16(ackMessageType));
            stream.Write(Convert.ToUInt16(ackSequenceNumber));
            stream.Write(Convert.ToUInt16(0)); // reserve - align
            stream.Write(Convert.ToInt32(0)); // reserve
        }

        #endregion
    }
}
