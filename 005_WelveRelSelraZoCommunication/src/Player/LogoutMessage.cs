using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Makes the instance quit all of its distribution lists the client is added to.
	/// A player is allowed to communicate with only 1 control client at a time,
	/// opening further client channels is denied.
	/// </summary>
	public class LogoutMessage : PlayerMessage
	{
		/// <summary>
		/// Session of the control client.
		/// </summary>
		private Guid sessionId;


		/// <summary>
		/// Initializes a new instance of the <see cref="LogoutMessage"/> class.
		/// </summary>
		/// <param name="sessionId">Session id of instance used for message distribution</param>
		public LogoutMessage(Guid sessionId)
		{	
			// Pass the same session id that was used for login so the player can find the client's
			// distribution lists.
			this.sessionId = sessionId;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LogoutMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream to deserialize.</param>
		public LogoutMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);

			try
			{
				// The payload is only the 16 GUID bytes.
				this.sessionId = stream.ReadGuid();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a player logout message.", exc);
			}
		}


		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Logout);
			}
		}
		

		/// <summary>
		/// Stores the message in the specified player message writer
		/// </summary>
		/// <param name="stream">The data stream used for storing the message</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// The GUID is written with Guid.ToByteArray, so its byte order follows that method.
			stream.Write(this.sessionId);
		}
	}
}
