using System;
using System.Net;
using System.Runtime.Serialization;

using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Player;

namespace WelveRel.SelraZo.Communication.Service
{
	/// <summary>
	/// Type of a message between the GUI's ServiceClient and a node's Service.
	/// </summary>
	public enum ServiceMessageType : ushort
	{
		/// <summary>Asks whether the service answers.</summary>
		IsServiceStarted = 1,
		/// <summary>Asks whether the service's player process runs.</summary>
		IsPlayerStarted = 2,
		/// <summary>Starts the player process: executable, working directory, arguments.</summary>
		StartPlayer = 3,
		/// <summary>Stops the player process.</summary>
		StopPlayer = 4,
		/// <summary>Answer to a request: result and an optional error text.</summary>
		Answer = 5,
		/// <summary>Sent by the service when its player process exited.</summary>
		PlayerStopped = 6
	}

	/// <summary>
	/// Handler of a message a service sent; origin is the end point of that service.
	/// </summary>
	public delegate void ServiceMessageCallback(ServiceMessage serviceMessage, IPEndPoint origin);

	/// <summary>
	/// A message of the remote computer service protocol, sent over TCP after its length (UInt16).
	/// </summary>
	/// <remarks>
	/// Format, written with the player protocol's writer: type(UInt16), sequence(UInt16),
	/// result(bool), count(UInt16), then count zero-terminated UTF-16 strings.
	/// </remarks>
	public class ServiceMessage
	{
		private ServiceMessageType type;
		private ushort sequenceNumber;
		private bool result;
		private string[] texts;

		/// <summary>
		/// Creates a new message.
		/// </summary>
		/// <param name="type">The message type.</param>
		/// <param name="sequenceNumber">The request's number, repeated in its answer.</param>
		/// <param name="result">The result of an answer.</param>
		/// <param name="texts">The string arguments.</param>
		public ServiceMessage(ServiceMessageType type, ushort sequenceNumber, bool result, params string[] texts)
		{
			this.type = type;
			this.sequenceNumber = sequenceNumber;
			this.result = result;
			this.texts = texts;
		}

		/// <summary>
		/// Creates a message from the stream.
		/// </summary>
		/// <param name="stream">The stream, positioned at the message start.</param>
		public ServiceMessage(PlayerMessageReader stream)
		{
			Helper.HandleArgumentNullAsException(stream);

			try
			{
				type = (ServiceMessageType)stream.ReadUInt16();
				sequenceNumber = stream.ReadUInt16();
				result = stream.ReadBoolean();
				texts = new string[stream.ReadUInt16()];
				for (int i = 0; i < texts.Length; i++)
				{
					texts[i] = stream.ReadString();
				}
			}
			catch (Exception e)
			{
				throw new SerializationException("Error while deserializing a service message.", e);
			}
		}

		/// <summary>The message type.</summary>
		public ServiceMessageType Type
		{
			get { return type; }
		}

		/// <summary>The sequence number of the request.</summary>
		public ushort SequenceNumber
		{
			get { return sequenceNumber; }
		}

		/// <summary>The result of an answer.</summary>
		public bool Result
		{
			get { return result; }
		}

		/// <summary>The string arguments.</summary>
		public string[] Texts
		{
			get { return texts; }
		}

		/// <summary>
		/// Writes the message to the stream.
		/// </summary>
		/// <param name="stream">The stream.</param>
		public void Serialize(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);

			stream.Write((UInt16)type);
			stream.Write(sequenceNumber);
			stream.Write(result);
			stream.Write((UInt16)texts.Length);
			foreach (string text in texts)
			{
				stream.Write(Helper.HandleNullAsEmptyString(text));
			}
		}
	}

	/// <summary>Indicates that a remote computer service failed or did not answer.</summary>
	public class ServiceException : Exception
	{
		/// <summary>Creates a new exception instance.</summary>
		/// <param name="message">Error message.</param>
		public ServiceException(String message)
			: base(message)
		{
		}
	}
}
