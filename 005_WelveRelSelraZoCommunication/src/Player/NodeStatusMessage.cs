using System;
using System.Net;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player {
    /// <summary>Message that is sent to inform about the state of a single player node.</summary>
    public class NodeStatusMessage : PlayerMessage {
        private ushort  stateFlags   = 0; 
        private ushort  stateEntries = 0; 
        private string  nodeMessage  = null;
        private IPAddress ipAddress;
        private float cpuLoad;
        private float progress;
        private float fps;

        #region Construction

        /// <summary>Creates a new instance.</summary>
        public NodeStatusMessage(PlayerMessageReader stream) {
            Helper.HandleArgumentNullAsException(stream);

            // read data from stream.
            try {
                // Field order here is the wire order; any change must be matched on the sending
                // side.
                ipAddress = stream.ReadIPAddress();
                stateFlags = stream.ReadUInt16();
                stateEntries = stream.ReadUInt16();
                // Each byte is scaled by 0.01, so 75 becomes 0.75 and the range is 0 to 2.55.
                cpuLoad = 0.01f * stream.ReadByte();
                progress = 0.01f * stream.ReadByte();
                // The UInt16 is multiplied by 100, so a raw 3 becomes 300.
                fps = 100 * stream.ReadUInt16();
                nodeMessage = stream.ReadString();
                stream.ReadUInt16();
            }
            catch (Exception e) {
                throw new SerializationException(
                    "Error while deserializing a cluster status message.", e);
            }
        }
        #endregion

        #region Properties

        /// <summary>Returns the state flags of the node.</summary>
        public ushort StateFlags {
            get { return stateFlags; }
        }

        /// <summary>Returns the state entries of the node.</summary>
        public ushort StateEntries {
            get { return stateEntries; }
        }


        /// <summary>Returns the message reported by the node.</summary>
        public string Message {
            get { return nodeMessage; }
        }
        /// <summary>Returns the ip address of the node.</summary>
        public IPAddress IpAddress {
            get { return ipAddress; }
        }

        public override PlayerMessageType Type {
            get { return PlayerMessageType.NodeStatus; }
        }

        #endregion

        #region Double-Dispatch Helpers

        protected override void WritePayload(PlayerMessageWriter stream) {
            Helper.HandleArgumentNullAsException(stream);

            // The layout written here is not the layout the reading constructor expects, so a
            // message written by this method does not read back into the same values.
            stream.Write(Convert.ToUInt32(0));
            stream.Write(Convert.ToUInt16(0));
            stream.Write(Convert.ToUInt16(0));
            stream.Write(Convert.ToUInt32(0));                              // reserve for manual time
            stream.Write(Convert.ToUInt16(0));                              // reserve for UTF-8-Message
        }
        #endregion
    }
}
