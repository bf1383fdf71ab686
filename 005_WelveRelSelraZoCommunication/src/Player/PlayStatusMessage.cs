using System;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a requester about the status of a video.
	/// </summary>
	public class PlayStatusMessage : PlayerMessage
	{
		private string chapterId;
		private TimeSpan position;
		private TimeSpan duration;
		private PlayerState playerState;


		/// <summary>
		/// Initializes a new instance of the <see cref="PlayStatusMessage"/> class.
		/// </summary>
		/// <param name="chapterId">Id of the video.</param>
		/// <param name="position">Current position in timespan</param>
		public PlayStatusMessage(string chapterId, TimeSpan position)
		{	
			// Duration and state keep their defaults (zero) for messages built with this
			// constructor.
			this.chapterId = Helper.HandleNullAsEmptyString(chapterId);
			this.position = position;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlayStatusMessage"/> class, as a player sends it.
		/// </summary>
		/// <param name="chapterId">Id of the chapter.</param>
		/// <param name="position">Current position.</param>
		/// <param name="duration">Duration of the chapter.</param>
		/// <param name="playerState">The play state.</param>
		public PlayStatusMessage(string chapterId, TimeSpan position, TimeSpan duration, PlayerState playerState)
			: this(chapterId, position)
		{
			this.duration = duration;
			this.playerState = playerState;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PlayStatusMessage"/> class.
		/// </summary>
		/// <param name="stream">The data stream used for deserialization.</param>
		public PlayStatusMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				stream.ReadMediaCommandHeader();
				// This leading time value is read and discarded; only position, duration, state
				// and chapter id are kept.
				stream.ReadTimeSpan();
				this.position = stream.ReadTimeSpan();
				this.duration = stream.ReadTimeSpan();
				// The state goes on the wire as a UInt16; a value with no matching enum member is
				// kept as is.
				this.playerState = (PlayerState)stream.ReadUInt16();
				this.chapterId = stream.ReadString();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a player playstatus message.", exc);
			}
		}


		/// <summary>
		/// Direct access to the chapter id.
		/// </summary>
		/// <value>The id of the playing chapter.</value>
		public string ChapterId
		{
			get
			{
				return (this.chapterId);
			}
		}

		/// <summary>
		/// Direct access to the playing position.
		/// </summary>
		/// <value>The position of the playing chapter.</value>
		public TimeSpan CurrentPosition
		{
			get
			{
				return (this.position);
			}
		}

		/// <summary>
		/// Direct access to the playing duration.
		/// </summary>
		/// <value>The duration of the playing chapter.</value>
		public TimeSpan Duration
		{
			get
			{
				return (this.duration);
			}
		}
		
		/// <summary>
		/// Direct access to the playing state.
		/// </summary>
		/// <value>The play State of the player.</value>
		public PlayerState PlayerState
		{
			get
			{
				return (this.playerState);
			}
		}


		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.PlayStatus);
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
			// Local ticks fill the leading time slot that the reader discards.
			stream.Write(DateTime.Now.Ticks);

			stream.Write(this.position); 
			stream.Write(this.duration); 
			stream.Write((UInt16)this.playerState);
			stream.Write(this.chapterId);
		}
	}
};
