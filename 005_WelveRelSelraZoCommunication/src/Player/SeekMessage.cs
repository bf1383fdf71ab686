using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a loaded video to seek to the specified chapter at the specified position.
	/// </summary>
	public class SeekMessage : PlayerMessage
	{
		private string chapterId = string.Empty;
		private TimeSpan position = TimeSpan.Zero;


	/// <summary>
	/// Initializes a new instance of the <see cref="SeekMessage"/> class.
	/// </summary>
	/// <param name="chapterId">The chapter unid to seek.</param>
	/// <param name="position">The time position in format hh:mm:ss.</param>
		public SeekMessage(string chapterId, TimeSpan position)
		{	
			// A null chapter id is stored as empty, so ChapterId is never null for messages built
			// here.
			this.chapterId = Helper.HandleNullAsEmptyString(chapterId);
			this.position = position;
		}

	/// <summary>
	/// Initializes a new instance of the <see cref="SeekMessage"/> class.
	/// </summary>
	/// <param name="stream">The stream used for deserialization.</param>
		public SeekMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				stream.ReadMediaCommandHeader();
				// Position comes before the chapter id on the wire, unlike the constructor's
				// argument order.
				this.position = stream.ReadTimeSpan();
				this.chapterId = stream.ReadString();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a seek player message.", exc);
			}
		}


	/// <summary>
	/// Direct access to the seek position.
	/// </summary>
	/// <value>The position to seek in format hh:mm:ss.</value>
		public TimeSpan Position
		{
			get
			{
				return (this.position);
			}
		}

	/// <summary>
	/// Direct access to the media id.
	/// </summary>
	/// <value>The media in which to seek.</value>
		public string ChapterId
		{
			get
			{
				return (this.chapterId);
			}
		}


	/// <summary>
	/// Type of the message.
	/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Seek);
			}
		}
		

	/// <summary>
	/// Obtains the information of the specified player message.
	/// </summary>
	/// <param name="stream">The stream used by serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			stream.WriteMediaCommandHeader();
			// Position is written as TimeSpan ticks, then the chapter id as a null-terminated
			// UTF-16 string.
			stream.Write(this.position);
			stream.Write(this.chapterId);
		}
	}
};
