using System;
using System.Net;
using WelveRel.SelraZo.Communication.Common;
using System.Runtime.Serialization;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Indicates the conn of a control client to a player instance.
	/// A player is allowed to communicate with only 1 control client at a time,
	/// opening further client channels is denied.
	/// </summary>
	public class LoginMessage : PlayerMessage
	{
		/// <summary>
		/// Flags specifying the connection type of the client.
		/// </summary>
		internal enum ServiceType
		{
			/// <summary>
			/// Flag indicating support for transmitting and/or receiving video data.
			/// </summary>
			Video = 1,
			
			/// <summary>
			/// Flag indicating support for transmitting and/or receiving audio data.
			/// </summary>
			Audio = 2,
			
			/// <summary>
			/// Flag indicating support for transmitting and/or receiving sync signals
			/// for clock synchronization.
			/// </summary>
			Clock = 4,
			
			/// <summary>
			/// Flag indicating support for transmitting and/or receiving user interface signals
			/// for transding keyboard and window manager events.
			/// </summary>
			UserInterface = 8,
			
			/// <summary>
			/// Flag indicating support for transmitting and/or receiving configuration information
			/// data to detect the player nodes.
			/// </summary>
			Configurator = 16,
			
			/// <summary>
			/// Flag indicating support for transmitting and/or receiving monitoring data
			/// (Instance isn't involved in presenting but reports some events).
			/// </summary>
			Monitoring = 32
		}


		/// <summary>
		/// Endpoint of the control application.
		/// </summary>
		private IPEndPoint clientEndPoint;

		/// <summary>
		/// Supplied client services.
		/// </summary>
		private ServiceType serviceType;

		/// <summary>
		/// Requested role of the client.
		/// </summary>
		private PlayerClientRole role;

		/// <summary>
		/// Session of the control application.
		/// </summary>
		private Guid sessionId;


		/// <summary>
		/// Initializes a new instance of the <see cref="LoginMessage"/> class.
		/// </summary>
		/// <param name="clientEndPoint">IP end point on which you are listening,
		/// and on which you can be reached by the server.</param>
		/// <param name="loginRole">Login role for which a player will be initalized.</param>
		/// <param name="sessionId">Session id of instance used for message distribution</param>
		public LoginMessage(IPEndPoint clientEndPoint, PlayerClientRole loginRole, Guid sessionId)
		{
			// A null end point is rejected here because serialization needs its address and port.
			Helper.HandleArgumentNullAsException(clientEndPoint);
			
			this.clientEndPoint = clientEndPoint;
			this.role      = loginRole;
			this.sessionId = sessionId;
			
			// Determine which services are needed for the specified client role
			if (loginRole == PlayerClientRole.RemoteControl)
			{
				this.serviceType = ServiceType.UserInterface;
			}
			else
			{
				this.serviceType = ServiceType.Configurator;
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LoginMessage"/> class.
		/// </summary>
		/// <param name="stream">The data stream used for deserialization.</param>
		public LoginMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// Wire order is end point, protocol version, session id, application id, role,
				// service flags; this must match WritePayload.
				this.clientEndPoint = stream.ReadIPEndPoint();
				// The protocol version is read to advance the stream and is not kept.
				stream.ReadUInt16(); // Connection protocol version
				this.sessionId = stream.ReadGuid();
				// The application id is read to advance the stream and is not kept.
				stream.ReadUInt32(); // Application id
				this.role      = (PlayerClientRole)   stream.ReadUInt16();
				this.serviceType = (ServiceType) stream.ReadUInt32();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a player login message.", exc);
			}
		}

		/// <summary>
		/// Returns the endpoint of the connecting client.
		/// </summary>
		/// <value>The client end point.</value>
		public IPEndPoint ClientEndPoint
		{
			get
			{
				return (this.clientEndPoint);
			}
		}

		/// <summary>
		/// Returns the supplied client role.
		/// </summary>
		/// <value>The client role that will be applied to this login.</value>
		public PlayerClientRole ClientRole
		{
			get
			{
				return (this.role);
			}
		}

		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.Login);
			}
		}


		/// <summary>
		/// Stores the message in the specified player message writer
		/// </summary>
		/// <param name="stream">The data stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			stream.Write(this.clientEndPoint);
			// The connection protocol version is always sent as 5.
			stream.Write((UInt16)5); // Connection protocol version
			stream.Write(this.sessionId);
			// The application id is always sent as zero.
			stream.Write((UInt32)   0); // Application id
			// The role goes on the wire as a UInt16 and the service flags as a UInt32, matching
			// the casts in the reading constructor.
			stream.Write((UInt16)          (UInt16)      this.role);
			stream.Write((UInt32)           (UInt32)   this.serviceType);
		}
	}
}
