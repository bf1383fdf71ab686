using System;
using System.IO;
using System.Net;
using System.Text;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Common stream used for deserialization of messages received from the remote endpoint;
	/// reads exactly what <see cref="PlayerMessageWriter"/> writes.
	/// </summary>
	public class PlayerMessageReader : BinaryReader
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerMessageReader"/> class.
		/// </summary>
		/// <param name="buffer">The buffer to read from; it is referenced, not copied.</param>
		public PlayerMessageReader(byte[] buffer) : base(new MemoryStream(buffer, 0, buffer.Length, false, true))
		{ }

		/// <summary>
		/// Returns or sets the current cursor position of the stream.
		/// </summary>
		public int Position
		{
			get
			{
				return ((int)this.BaseStream.Position);
			}
			set
			{
				this.BaseStream.Position = (long)value;
			}
		}

		/// <summary>
		/// Reads a UTF-16LE string ended by a two-byte zero.
		/// </summary>
		public override string ReadString()
		{
			MemoryStream units = new MemoryStream();
			ushort unit = ReadUInt16();
			while (unit != StaticInfoProvider.StringTerminator)
			{
				units.WriteByte((byte)(unit & 0xFF));
				units.WriteByte((byte)(unit >> 8));
				unit = ReadUInt16();
			}
			return Encoding.Unicode.GetString(units.ToArray());
		}

		/// <summary>
		/// Reads a timespan stored as Int64 ticks.
		/// </summary>
		public TimeSpan ReadTimeSpan()
		{
			return TimeSpan.FromTicks(ReadInt64());
		}

		/// <summary>
		/// Reads an IPv4 address.
		/// </summary>
		public IPAddress ReadIPAddress()
		{
			return new IPAddress(ReadBytes(4));
		}

		/// <summary>
		/// Reads an IPv4 end point: the address followed by a UInt16 port.
		/// </summary>
		public IPEndPoint ReadIPEndPoint()
		{
			IPAddress address = ReadIPAddress();
			return new IPEndPoint(address, ReadUInt16());
		}

		/// <summary>
		/// Reads a GUID.
		/// </summary>
		public Guid ReadGuid()
		{
			return new Guid(ReadBytes(16));
		}

		/// <summary>
		/// Reads the media command header.
		/// </summary>
		public void ReadMediaCommandHeader()
		{
			ReadInt32();
		}
	}
}
