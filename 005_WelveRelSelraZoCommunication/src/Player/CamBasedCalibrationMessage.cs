using System;
using System.Runtime.Serialization;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	///<summary>
	/// Message to act the inner configuration routines of a player to handle an optical droid calibration.
	///</summary>
	public class CamBasedCalibrationMessage : PlayerMessage
	{
		/// <summary>
		/// All fields travel in one fixed order: command, channel, six ints, two bools, three
		/// floats.
		/// </summary>
		CamBasedCalibrationParams parameters;

		/// <summary>
		/// Initializes a new instance of the <see cref="CamBasedCalibrationMessage"/> class.
		/// </summary>
		/// <param name="pars">The calibration parameters.</param>
		public CamBasedCalibrationMessage(CamBasedCalibrationParams pars)
		{	
			parameters = pars;
		}
		
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CamBasedCalibrationMessage"/> class.
		/// </summary>
		/// <param name="stream">The stream used for deserialization.</param>
		public CamBasedCalibrationMessage(PlayerMessageReader stream)
		{	
			Helper.HandleArgumentNullAsException(stream);
			
			try
			{
				// Each read fills one field of the parameters; the order must match WritePayload.
				parameters.command = (CamBasedCalibrationCommand)stream.ReadInt32();
				parameters.channel = stream.ReadInt32();
				parameters.int0 = stream.ReadInt32();
				parameters.int1 = stream.ReadInt32();
				parameters.int2 = stream.ReadInt32();
				parameters.int3 = stream.ReadInt32();
				parameters.int4 = stream.ReadInt32();
				parameters.int5 = stream.ReadInt32();
				parameters.bool0 = stream.ReadBoolean();
				parameters.bool1 = stream.ReadBoolean();
				parameters.float0 = stream.ReadSingle();
				parameters.float1 = stream.ReadSingle();
				parameters.float2 = stream.ReadSingle();
			}
			catch (Exception exc)
			{
				throw new SerializationException("Error while deserializing a cam based calibration player message.", exc);
			}
		}
		
		
		/// <summary>
		/// Type of the message.
		/// </summary>
		public override PlayerMessageType Type
		{
			get
			{
				return (PlayerMessageType.CamBasedCalibration);
			}
		}
		

	/// <summary>
	/// Obtains the information of the specified player message.
	/// </summary>
	/// <param name="stream">The stream used for serialization.</param>
		protected override void WritePayload(PlayerMessageWriter stream)
		{
			Helper.HandleArgumentNullAsException(stream);
			
			// Each bool takes one byte on the wire (BinaryWriter), so the float block starts after
			// 34 bytes.
			stream.Write((Int32)parameters.command);
			stream.Write(parameters.channel);
			stream.Write(parameters.int0);
			stream.Write(parameters.int1);
			stream.Write(parameters.int2);
			stream.Write(parameters.int3);
			stream.Write(parameters.int4);
			stream.Write(parameters.int5);
			stream.Write(parameters.bool0);
			stream.Write(parameters.bool1);
			stream.Write(parameters.float0);
			stream.Write(parameters.float1);
			stream.Write(parameters.float2);
		}
	}
}
