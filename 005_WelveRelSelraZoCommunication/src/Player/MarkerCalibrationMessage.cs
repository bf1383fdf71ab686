using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	///<summary>
	/// Message to act the inner configuration routines of a player to handle an optical droid calibration.
	///</summary>
	public class MarkerCalibrationMessage : PlayerMessage
	{
		/// <summary>
		/// The meaning of the integer and float arguments depends on the command; this class only
		/// carries them.
		/// </summary>
		private MarkerCalibrationCommand command;
		private int channel;
		private int int0;
		private int int1;
		private float float0;
		private float float1;
		private float float2;
		private float float3;


		/// <summary>
		/// Initializes a new instance of the <see cref="MarkerCalibrationMessage"/> class.
		/// </summary>
		/// <param name="command">The command.</param>
		/// <param name="channel">The channel.</param>
		/// <param name="int0">The int0.</param>
		/// <param name="int1">The int1.</param>
		/// <param name="float0">The float0.</param>
		/// <param name="float1">The float1.</param>
		/// <param name="float2">The float2.</param>
		/// <param name="float3">The float3.</param>
		public MarkerCalibrationMessage(MarkerCalibrationCommand command, int channel, int int0, int int1, float float0, float float1, float float2, float float3)
		{	
			// Values are stored unchecked; range checks, if any, are left to the receiver.
			this.command = command;
			this.channel = channel;
			this.int0 = int0;
			this.int1 = int1;
			this.float0 = float0;
			this.float1 = float1;
			this.float2 = float2;
			this.float3 = float3;
		}
		
		
		/// <summary>
		/// Initializes a new instance of the <see cref="MarkerCalibrationMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream used for deserialization.</param>
		public MarkerCalibrationMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// The command travels as an Int32; a value with no matching enum member is
				// accepted without error by the cast.
				this.command = (MarkerCalibrationCommand)stream.ReadInt32();
				// Order is command, channel, two ints, then four floats; WritePayload uses the
				// same order.
				this.channel = stream.ReadInt32();
				this.int0 = stream.ReadInt32();
				this.int1 = stream.ReadInt32();
				this.float0 = stream.ReadSingle();
				this.float1 = stream.ReadSingle();
				this.float2 = stream.ReadSingle();
				this.float3 = stream.ReadSingle();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a marker calibration player message.", exc);
			}
		}
		
		
		/// <summary>
		/// Gets the command.
		/// </summary>
		/// <value>The command.</value>
		public MarkerCalibrationCommand Command
		{
			get
			{
				return (this.command);
			}
		}

		/// <summary>
		/// Gets the channel.
		/// </summary>
		/// <value>The channel.</value>
		public int Channel
		{
			get
			{
				return (this.channel);
			}
		}

		/// <summary>
		/// Gets the int0.
		/// </summary>
		/// <value>The int0.</value>
		public int Int0
		{
			get
			{
				return (this.int0);
			}
		}

		/// <summary>
		/// Gets the int1.
		/// </summary>
		/// <value>The int1.</value>
		public int Int1
		{
			get
			{
				return (this.int1);
			}
		}

		/// <summary>
		/// Gets the float0.
		/// </summary>
		/// <value>The float0.</value>
		public float Float0
		{
			get
			{
				return (this.float0);
			}
		}
		
		/// <summary>
		/// Gets the float1.
		/// </summary>
		/// <value>The float1.</value>
		public float Float1
		{
			get
			{
				return (this.float1);
			}
		}		

		/// <summary>
		/// Gets the float2.
		/// </summary>
		/// <value>The float2.</value>
		public float Float2
		{
			get
			{
				return (this.float2);
			}
		}	

		/// <summary>
		/// Gets the float3.
		/// </summary>
		/// <value>The float3.</value>
		public float Float3
		{
			get
			{
				return (this.float3);
			}
		}		

		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.MarkerCalibration);
			}
		}
		

	/// <summary>
	/// Obtains the information of the specified player message.
	/// </summary>
	/// <param name="stream">The stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// The enum is cast to Int32 so the wire width stays four bytes whatever the enum's
			// underlying type.
			stream.Write((Int32)this.command);
			// This must follow the same order as the reading constructor.
			stream.Write(this.channel);
			stream.Write(this.int0);
			stream.Write(this.int1);
			stream.Write(this.float0);
			stream.Write(this.float1);
			stream.Write(this.float2);
			stream.Write(this.float3);
		}
	}
}
