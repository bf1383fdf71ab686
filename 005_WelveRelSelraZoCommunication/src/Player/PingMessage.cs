using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Verifies the connection by requesting the remote application to send a pong message.
	/// </summary>
	public class PingMessage : PlayerMessage
	{
		/// <summary>
		/// Sampled when the object is created, so a new ping carries the local clock at
		/// construction, not at send time.
		/// </summary>
		private long clockSampleInTicks = DateTime.Now.Ticks;


		/// <summary>
		/// Initializes a new instance of the <see cref="PingMessage"/> class.
		/// </summary>
		public PingMessage()
		{ }

		/// <summary>
		/// Initializes a new instance of the <see cref="PingMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream to deserialize.</param>
		public PingMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);

			try
			{
				// A received ping takes the sender's tick sample in place of the local one.
				this.clockSampleInTicks = stream.ReadInt64();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a ping player message.", exc);
			}
		}


		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
                return (PlayerMessageType.Ping);
			}
		}


		/// <summary>
		/// Obtains the information of the specified player message.
		/// </summary>
		/// <param name="stream">The stream to serialize.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);

			stream.Write(this.clockSampleInTicks);
		}
	}
}
