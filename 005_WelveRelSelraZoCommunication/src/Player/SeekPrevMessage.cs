using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a loaded video to seek to the beginning of the previous frame.
	/// </summary>
	public class SeekPrevMessage : PlayerMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SeekPrevMessage"/> class.
		/// </summary>
		public SeekPrevMessage() { }

	    /// <summary>
	    /// Initializes a new instance of the <see cref="SeekPrevMessage"/> class.
	    /// </summary>
	    /// <param name="stream">The stream where the deserialized data is stored.</param>
		public SeekPrevMessage(PlayerMessageReader stream)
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
				throw new SerializationException("Error while deserializing a seek prev player message.", exc);
			}
		}


		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.SeekPrev);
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
