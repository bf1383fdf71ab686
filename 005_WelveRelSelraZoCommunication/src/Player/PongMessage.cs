using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// An answer to a PingMessage transmitted to validate the connection.
	/// </summary>
	public class PongMessage : PlayerMessage
	{
		private UInt16 referenceSequenceNumber = 0; // seq# of the ping answered


		/// <summary>
		/// Initializes a new instance of the <see cref="PongMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream to deserialize.</param>
		public PongMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// Only the ping sequence number is kept; the other fields are read to stay aligned
				// with the layout.
				stream.ReadTimeSpan(); // player responsetime of the received packages
				this.referenceSequenceNumber = stream.ReadUInt16(); // ping seq#
				stream.ReadTimeSpan(); // sync clock round trip time
				stream.ReadTimeSpan(); // sync clock offset to remote
				stream.ReadBoolean(); // clock sync was applied
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a pong message.", exc);
			}
		}


		/// <summary>
		/// Returns the sequence number of the ping used for effectice roundtrip measuring.
		/// </summary>
		/// <value>A sequence number.</value>
		public UInt16 PingSequenceNumber
		{
			get
			{
				return (this.referenceSequenceNumber);
			}
		}


		/// <summary>
		/// Returns the message type.
		/// </summary>
		/// <value>The association message type.</value>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Pong);
			}
		}


	    /// <summary>
	    /// Obtains the information for serialization.
	    /// </summary>
	    /// <param name="stream">The data steam used for storing.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// The writer sends zeros for the timing fields that the reader discards.
			stream.Write(TimeSpan.Zero); // player responsetime
			stream.Write(this.referenceSequenceNumber);
			// A TimeSpan is written here, so the layout stays the same as
			// the reader expects.
			stream.Write(TimeSpan.Zero); // sync clock round trip time
			stream.Write(TimeSpan.Zero); // sync clock offset to remote
			stream.Write(false); // Clock sync not applied
		}
	}
}
