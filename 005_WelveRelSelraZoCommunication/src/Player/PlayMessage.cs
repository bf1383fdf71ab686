using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform the receiver to start playing, it's the first video in the list.
	/// </summary>
	public class PlayMessage : PlayerMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlayMessage"/> class.
		/// </summary>
		public PlayMessage() : base()
		{ }

		
		/// <summary>
		/// Initializes a new instance of the <see cref="PlayMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream used for deserialization.</param>
		public PlayMessage(PlayerMessageReader stream)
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
				throw new SerializationException("Error while deserializing a play player message.", exc);
			}
		}


		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Play);
			}
		}
		

		/// <summary>
		/// Stores the message in the specified player message writer
		/// </summary>
		/// <param name="stream">The data stream used by serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			stream.WriteMediaCommandHeader();
			// A zero UInt16 fills the slot that the reading constructor skips.
			stream.Write((UInt16)0);
		}
	}
};
