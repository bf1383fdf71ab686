using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	///<summary>
	/// Message to act the inner configuration routines of a player to handle an optical droid calibration.
	///</summary>
	public class ManualCalibrationMessage : PlayerMessage
	{
		/// <summary>
		/// The arguments are generic; how they are read depends on the command.
		/// </summary>
		private ManualCalibrationCommand command;
		private int arg0;
		private float arg1;
		private float arg2;
		private float arg3;

	/// <summary>
	/// Initializes a new instance of the <see cref="ManualCalibrationMessage"/> class.
	/// </summary>
	/// <param name="command">The command.</param>
	/// <param name="arg0">The arg0.</param>
	/// <param name="arg1">The arg1.</param>
	/// <param name="arg2">The arg2.</param>
	/// <param name="arg3">The arg3.</param>
		public ManualCalibrationMessage(ManualCalibrationCommand command, int arg0, float arg1, float arg2, float arg3)
		{	
			this.command = command;
			this.arg0 = arg0;
			this.arg1 = arg1;
			this.arg2 = arg2;
			this.arg3 = arg3;
		}
		
		
	/// <summary>
	/// Initializes a new instance of the <see cref="ManualCalibrationMessage"/> class.
	/// </summary>
	/// <param name="stream">The stream used for deserialization.</param>
		public ManualCalibrationMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// Order is command, one Int32, three floats, for 20 bytes in all; WritePayload
				// must match.
				this.command = (ManualCalibrationCommand)stream.ReadInt32();
				// A command value outside the enum is kept as is by the cast.
				this.arg0 = stream.ReadInt32();
				this.arg1 = stream.ReadSingle();
				this.arg2 = stream.ReadSingle();
				this.arg3 = stream.ReadSingle();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a manual calibration player message.", exc);
			}
		}
		
		
		/// <summary>
		/// Gets the command.
		/// </summary>
		/// <value>The command.</value>
		public ManualCalibrationCommand Command
		{
			get
			{
				return (this.command);
			}
		}

		/// <summary>
		/// Gets the arg0.
		/// </summary>
		/// <value>The arg0.</value>
		public int Arg0
		{
			get
			{
				return (this.arg0);
			}
		}

		/// <summary>
		/// Gets the arg1.
		/// </summary>
		/// <value>The arg1.</value>
		public float Arg1
		{
			get
			{
				return (this.arg1);
			}
		}

		/// <summary>
		/// Gets the arg2.
		/// </summary>
		/// <value>The arg2.</value>
		public float Arg2
		{
			get
			{
				return (this.arg2);
			}
		}

		/// <summary>
		/// Gets the arg3.
		/// </summary>
		/// <value>The arg3.</value>
		public float Arg3
		{
			get
			{
				return (this.arg3);
			}
		}
		

		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.ManualCalibration);
			}
		}
		

	/// <summary>
	/// Obtains the information of the specified player message.
	/// </summary>
	/// <param name="stream">The stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// The command is written as Int32 to keep its wire width fixed at four bytes.
			stream.Write((Int32)this.command);
			stream.Write(this.arg0);
			stream.Write(this.arg1);
			stream.Write(this.arg2);
			stream.Write(this.arg3);
		}
	}
}
