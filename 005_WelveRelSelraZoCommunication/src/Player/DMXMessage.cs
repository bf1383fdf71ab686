/*
 * Wraps a DMXProtocol buffer as a DMXUpdate player message. The payload is the 513 buffered floats
 * in index order followed by the update string, so a reader must read them back in that same
 * order.
 */
using System;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
    public class DMXMessage: PlayerMessage
    {
        public DMXMessage(DMXProtocol protocol) {
            Helper.HandleArgumentNullAsException(protocol);
            // Only the reference is kept, so values set on the protocol after construction show up
            // in the next payload written.
            this.protocol = protocol;
        }

        public DMXProtocol Protocol {
            get {
                return this.protocol;
            }
        }

        public override PlayerMessageType Type
        {
            get { return PlayerMessageType.DMXUpdate; }
        }

        protected override void WritePayload(PlayerMessageWriter stream)
        {
            Helper.HandleArgumentNullAsException(stream);

            // 513 matches the array size in DMXProtocol; a larger bound would make GetValue throw.
            for (int i = 0; i < 513; i++)
            {
                stream.Write(this.protocol.GetValue(i));
            }
            stream.Write(this.protocol.GetUpdateString());
        }

        private DMXProtocol protocol;
    }
}
