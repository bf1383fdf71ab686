using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a loaded video to stop.
	/// </summary>
	public class StopMessage : PlayerMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="StopMessage"/> class.
		/// </summary>
		public StopMessage()
		{ }

	/// <summary>
	/// Initializes a new instance of the <see cref="StopMessage"/> class.
	/// </summary>
	/// <param name="stream">The stream used for deserialization.</param>
		public StopMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// The header and a UInt16 are read only to advance past the payload; neither value
				// is kept.
				stream.ReadMediaCommandHeader();
				stream.ReadUInt16();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a stop player message.", exc);
			}
		}


		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Stop);
			}
		}
		

		/// <summary>
		/// Stores the message in the specified player message writer
		/// </summary>
		/// <param name="stream">The data stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			stream.WriteMediaCommandHeader();
			// A zero UInt16 fills the slot that the reading constructor skips.
			stream.Write((UInt16)0);
		}
	}
}
