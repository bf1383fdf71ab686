using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform the player to load a video from the specified file path.
	/// </summary>
	public class LoadMessage : PlayerMessage
	{
		private string path;


	/// <summary>
	/// Initializes a new instance of the <see cref="LoadMessage"/> class.
	/// </summary>
	/// <param name="path">The path to load.</param>
		public LoadMessage(string path)
		{
			// A null path is stored as an empty string, so Path never returns null for messages
			// built here.
			this.path = Helper.HandleNullAsEmptyString(path);
		}

	/// <summary>
	/// Initializes a new instance of the <see cref="LoadMessage"/> class.
	/// </summary>
	/// <param name="stream">The stream used for deserialization.</param>
		public LoadMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// The media command header comes before the path on the wire; reading must follow
				// the same order as WritePayload.
				stream.ReadMediaCommandHeader();
				this.path = stream.ReadString();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a load player message.", exc);
			}
		}


	/// <summary>
	/// Direct access to the video path.
	/// </summary>
	/// <value>The path to the video file.</value>
		public string Path
		{
			get
			{
				return (this.path);
			}
		}

	/// <summary>
	/// Type of the message.
	/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Load);
			}
		}
		

	/// <summary>
	/// Obtains the information of the specified player message.
	/// </summary>
	/// <param name="stream">The stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// The header and the path must stay in this order to match the reading constructor.
			stream.WriteMediaCommandHeader();
			stream.Write(this.path);
		}
	}
}
