using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Message to inform a requester about the video loading status.
	/// </summary>
	public class LoadStatusMessage : PlayerMessage
	{
		/// <summary>
		/// The load result code.
		/// </summary>
		private int resultCode = 0;

		/// <summary>
		/// Current loading progress.
		/// </summary>
		private float progress = 0.0F;

		/// <summary>
		/// The sequence number of the adressed LoadMessage
		/// (The same as the RemoteProcedureCallMessage SequenceNumber)
		/// </summary>
		private UInt16 sequenceNumberOfLoadRequest = 0;


		/// <summary>
		/// Initializes a new instance of the <see cref="LoadStatusMessage"/> class, as a player sends it.
		/// </summary>
		/// <param name="sequenceNumberOfLoadRequest">Sequence number of the LoadMessage.</param>
		/// <param name="progress">Loading progress in [0.0, 1.0].</param>
		/// <param name="resultCode">0 finished, 1 in progress, any other value failed.</param>
		public LoadStatusMessage(UInt16 sequenceNumberOfLoadRequest, float progress, int resultCode)
		{
			this.sequenceNumberOfLoadRequest = sequenceNumberOfLoadRequest;
			this.progress = progress;
			this.resultCode = resultCode;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="LoadStatusMessage"/> class.
		/// </summary>
		/// <param name="stream">The data stream for deserialization.</param>
		public LoadStatusMessage(PlayerMessageReader stream)
		{	
			// Any read failure, including a truncated payload, is rethrown as a
			// SerializationException with the original as inner exception.
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// Field order is sequence number, progress, result code; WritePayload must write
				// them in the same order.
				this.sequenceNumberOfLoadRequest = stream.ReadUInt16();
				this.progress = stream.ReadSingle();
				this.resultCode = stream.ReadInt32();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a load status message.", exc);
			}
		}


		/// <summary>
		/// Direct access to loading progress value.
		/// </summary>
		/// <value>An value in the range [0.0f, 1.0f], indicating
		/// the progress of loading the configuration.</value>
		public float Progress
		{
			get
			{
				return (this.progress);
			}
		}

		/// <summary>
		/// Is the load process is finished.
		/// </summary>
		/// <value><c>true</c> if the load process has finished with sucess;
		/// otherwise, <c>false</c>.</value>
		public bool IsFinished
		{
			get
			{
				// Only a result code of zero counts as finished.
				return (this.resultCode == 0);
			}
		}

		/// <summary>
		/// Has the load process has finished with an error.
		/// </summary>
		/// <value><c>true</c> if the load process has failed;
		/// otherwise, <c>false</c>.</value>
		public bool IsFailed
		{
			get
			{
				// Result code 1 is neither finished nor failed, so it is read as still in
				// progress; every other non-zero code is a failure.
				return ((this.resultCode != 0) && (this.resultCode != 1));
			}
		}

		/// <summary>
		/// Direct access to the sequence number of the request this message responses on.
		/// </summary>
		/// <value>Squence number of the request this message responses on.</value>
		/// <remarks>Must be the same as the remote procedure call messages sequenceNumber loaded video.</remarks>
		public UInt16 LoadSequenceNumber
		{
			get
			{
				return (this.sequenceNumberOfLoadRequest);
			}
		}
		

		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.LoadStatus);
			}
		}
		

		/// <summary>
		/// Serializes the container messages payload.
		/// </summary>
		/// <param name="stream">The data stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);

			// Writes the fields in the order the reading constructor expects: UInt16, float,
			// Int32.
			stream.Write(this.sequenceNumberOfLoadRequest);
			stream.Write(this.progress);
			stream.Write(this.resultCode);
		}
	};
}
