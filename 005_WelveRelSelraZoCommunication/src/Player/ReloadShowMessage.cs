using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a player to reload the current show.
	/// </summary>
	public class ReloadShowMessage : PlayerMessage
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ReloadShowMessage"/> class.
		/// </summary>
		public ReloadShowMessage() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="ReloadShowMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream where the deserialized data is stored.</param>
		public ReloadShowMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// The payload is only the four-byte media command header.
				stream.ReadMediaCommandHeader();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a reload-show-player message.", exc);
			}
		}


		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.ReloadShow);
			}
		}
		

		/// <summary>
		/// Stores the message in the specified player message writer
		/// </summary>
		/// <param name="stream">The data stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// Nothing follows the header; the reading constructor expects exactly this.
			stream.WriteMediaCommandHeader();
		}
	};
}
