using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a loaded video to pause.
	/// </summary>
	public class PauseMessage : PlayerMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PauseMessage"/> class.
		/// </summary>
		public PauseMessage()
		{ }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="PauseMessage"/> class.
	    /// </summary>
	    /// <param name="stream">The stream used for serialization</param>
		public PauseMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// The payload is the media command header followed by a UInt16 that is read and
				// discarded.
				stream.ReadMediaCommandHeader();
				stream.ReadUInt16();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a pause player message.", exc);
			}
		}


	    /// <summary>
	    /// Gets the Type of this message
	    /// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Pause);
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
			// A zero UInt16 follows the header to fill the slot that the reading constructor
			// skips.
			stream.Write((UInt16)0);
		}
	}
}
