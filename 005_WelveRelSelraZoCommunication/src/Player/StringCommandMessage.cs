using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;


namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a target player to execute the stored commands.
	/// </summary>
	/// <remarks>The command is evaluated by the internal Tcl interpreter.</remarks>
	public class StringCommandMessage : PlayerMessage
	{
		private string command = string.Empty;


		/// <summary>
		/// Initializes a new instance of the <see cref="StringCommandMessage"/> class.
		/// </summary>
		/// <param name="command">The internal tcl command to execute.</param>
		/// <example>Sample command message: 
		/// <code>
		/// wm/fullscreen false
		/// </code>
		/// </example>
		/// <remarks>Don't be worried about the forward and backward slashes. The slash is automatically
		/// replaced by a whitespace on the target player while it's still a readable construct on the source.</remarks>
		public StringCommandMessage(string command)
		{	
			// A null command is sent as an empty string.
			this.command = Helper.HandleNullAsEmptyString(command);
		}


		/// <summary>
		/// Initializes a new instance of the <see cref="StringCommandMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream used for deserialization.</param>
		public StringCommandMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// The payload is only the string, with no media command header in front of it.
				this.command = stream.ReadString();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a string command message.", exc);
			}
		}


		/// <summary>
		/// Direct access to the command.
		/// </summary>
		/// <value>The literal command string.</value>
		public string Command
		{
			get
			{
				return (this.command);
			}
		}

		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.StringCommand);
			}
		}
		

		/// <summary>
		/// Stores the message in the specified player message writer
		/// </summary>
		/// <param name="stream">The data stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// Written as UTF-16 with a two-byte terminator by PlayerMessageWriter.Write(string).
			stream.Write(this.command);
		}
	}
}
