using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a loaded video to seek to the beginning of the next frame.
	/// </summary>
	public class SeekNextMessage : PlayerMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SeekNextMessage"/> class.
		/// </summary>
		public SeekNextMessage()
		{ }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="SeekNextMessage"/> class.
	    /// </summary>
	    /// <param name="stream">The data stream used for deserialization.</param>
		public SeekNextMessage(PlayerMessageReader stream)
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
				throw new SerializationException("Error while deserializing a seek next player message.", exc);
			}
		}


	    /// <summary>
	    /// Gets the Type of this message
	    /// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.SeekNext);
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
			// A zero UInt16 is written so the layout matches the reading constructor.
			stream.Write((UInt16)0);
		}
	}
}
