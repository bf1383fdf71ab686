using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player {
    /// <summary>Message that is sent to inform about the cluster synchronization state.</summary>
    public class ClusterStatusMessage : PlayerMessage {
        private ushort totalNumberOfNodes = 0;
        private ushort numberOfSynchronizedNodes = 0;

        #region Construction

        /// <summary>Creates a new instance, as a player sends it.</summary>
        /// <param name="totalNumberOfNodes">Number of player nodes in the cluster.</param>
        /// <param name="numberOfSynchronizedNodes">Number of synchronized player nodes.</param>
        public ClusterStatusMessage(ushort totalNumberOfNodes, ushort numberOfSynchronizedNodes) {
            this.totalNumberOfNodes = totalNumberOfNodes;
            this.numberOfSynchronizedNodes = numberOfSynchronizedNodes;
        }

        /// <summary>Creates a new instance.</summary>
        public ClusterStatusMessage(PlayerMessageReader stream) {
            Helper.HandleArgumentNullAsException(stream);
            
            // read data from stream.
            try {
                // The leading time value is read and discarded, but it must be consumed to reach
                // the node counts.
                stream.ReadTimeSpan();
                // Both counts are UInt16 on the wire, so NumberOfPlayerNodes and
                // NumberOfSynchronizedNodes range from 0 to 65535.
                totalNumberOfNodes = stream.ReadUInt16();
                numberOfSynchronizedNodes = stream.ReadUInt16();
                stream.ReadUInt16();
            }
            catch (Exception e) {
                throw new SerializationException(
                    "Error while deserializing a cluster status message.", e);
            }
        }

        #endregion

        #region Properties

        ///<summary> Returns total amount of nodes from cluster.</summary>
        public int NumberOfPlayerNodes {
            get { return totalNumberOfNodes; }
        }

        /// <summary>Returns amount of nodes which are synchronized.</summary>
        public int NumberOfSynchronizedNodes {
            get { return numberOfSynchronizedNodes; } 
        }

        public override PlayerMessageType Type {
            get { return PlayerMessageType.ClusterStatus; }
        }

        #endregion

        #region Double-Dispatch Helpers

        protected override void WritePayload(PlayerMessageWriter stream) {
            Helper.HandleArgumentNullAsException(stream);

            // Field order mirrors the reading constructor, with a zero time value and a trailing
            // zero UInt16.
            stream.Write(TimeSpan.Zero);
            stream.Write(totalNumberOfNodes);
            stream.Write(numberOfSynchronizedNodes);
            stream.Write(Convert.ToUInt16(0));
        }

        #endregion

    }

 
}
