using System;
using System.Net;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform about an internal system state.
	/// </summary>
	public class LogMessage : PlayerMessage
	{
		/// <summary>
		/// Defaults to IPAddress.Any, so Origin is not null unless a null sender is passed to the
		/// constructor.
		/// </summary>
		private IPAddress origin = IPAddress.Any;
		private int resultCode = 0;
		private string message = string.Empty;


		/// <summary>
		/// Initializes a new instance of the <see cref="LogMessage"/> class.
		/// </summary>
		/// <param name="senderIPAddress">The ip address of the sender.</param>
		/// <param name="message">The contents of the log message.</param>
		public LogMessage(IPAddress senderIPAddress, string message)
		{	
			this.origin  = senderIPAddress;
			// The message text is stored as given; a null text is not replaced by an empty string
			// here.
			this.message = message;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LogMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream to deserialize.</param>
		public LogMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// Order is origin address, result code, text; WritePayload writes them in the same
				// order.
				this.origin  = stream.ReadIPAddress();
				this.resultCode  = stream.ReadInt32();
				this.message = stream.ReadString();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a log player message.", exc);
			}
		}


		/// <summary>
		/// Returns the origin of this message.
		/// </summary>
		/// <value>The ip adress of the message origin.</value>
		public IPAddress Origin
		{
			get
			{
				return (this.origin);
			}
		}


		/// <summary>
		/// Returns the message of this message.
		/// </summary>
		/// <value>The literal message.</value>
		public string Text
		{
			get
			{
				return (this.message);
			}
		}
		
		/// <summary>
		/// Returns the number of this message.
		/// </summary>
		/// <value>The result code transmitted with this message.</value>
		public int ResultCode
		{
			get
			{
				return (this.resultCode);
			}
		}


		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Log);
			}
		}
		

		/// <summary>
		/// Stores the message in the specified player message writer
		/// </summary>
		/// <param name="stream">The data stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// The address is written as raw bytes from GetAddressBytes, so its length depends on
			// the address family.
			stream.Write(this.origin);
			stream.Write(this.resultCode);
			stream.Write(this.message);
		}
	}
}
