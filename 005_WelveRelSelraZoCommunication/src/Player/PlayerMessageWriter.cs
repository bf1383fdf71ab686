using System;
using System.Text;
using System.Net;
using System.IO;
using WelveRel.SelraZo.Communication.Common;

namespace WelveRel.SelraZo.Communication.Player
{
	/// <summary>
	/// Common stream used for serialization of data to be part of a message transmitted
	/// to the remote endpoint.
	/// </summary>
	/// <remarks>Special serialization format, don't be confused while trying to use the base methods.</remarks>
	public class PlayerMessageWriter : BinaryWriter
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="PlayerMessageWriter"/> class.
		/// </summary>
		/// <param name="buffer">The buffer used for stream allocation.</param>
		/// <remarks>Other than using the .NET class MemoryStream, the specified buffer
		/// won't be copied, it's only referenced throughout this stream.</remarks>
		public PlayerMessageWriter(byte[] buffer) : base(new MemoryStream(buffer, 0, buffer.Length, true, true))
		{ }

		/// <summary>
		/// Returns the current size of the stream.
		/// </summary>
		/// <value>Number of significant bytes inside the stream.</value>
		public int Length
		{
			get
			{
				// Length is the used length of the stream, which can be less than the buffer size.
				return ((int)this.BaseStream.Length);
			}
		}

		/// <summary>
		/// Returns the current cursor position of the stream.
		/// </summary>
		/// <value>The cursor position in bytes from the stream's origin</value>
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
		/// Writes a string into the stream.
		/// </summary>
		/// <param name="value">The string value to write.</param>
		public override void Write(string value)
		{
			// Strings go as UTF-16LE without a length prefix, ended by a two-byte zero. For
			// example, "ab" takes 6 bytes. A string that itself holds a '\0' would end early for a
			// reader that scans for the terminator.
			Byte[] units = Encoding.Unicode.GetBytes(value);
			base.Write(units, 0, units.Length);
			base.Write((UInt16)0); // Add terminating \0
		}

		/// <summary>
		/// Writes an IP end point into the stream.
		/// </summary>
		/// <param name="endPoint">The end point to store.</param>
		public void Write(IPEndPoint endPoint)
		{
			// Address bytes are written raw: 4 bytes for IPv4, 16 for IPv6, with no length prefix.
			// The port follows as a UInt16.
			base.Write(endPoint.Address.GetAddressBytes());	// ip address
			base.Write((UInt16)endPoint.Port);	// port
		}

		/// <summary>
		/// Writes an IP address into the stream.
		/// </summary>
		/// <param name="address">The IP address to store.</param>
		public void Write(IPAddress address)
		{
			base.Write(address.GetAddressBytes());	// ip address
		}

		/// <summary>
		/// Writes a timespan into the stream.
		/// </summary>
		/// <param name="value">The value to store.</param>
		public void Write(TimeSpan value)
		{
			// Only the tick count is stored, as an Int64.
			base.Write(value.Ticks);
		}

		/// <summary>
		/// Writes a GUID into the stream.
		/// </summary>
		/// <param name="guid">The GUID to store.</param>
		public void Write(Guid guid)
		{
			base.Write(guid.ToByteArray());
		}
		
		/// <summary>
		/// Writes the media command header into the stream
		/// </summary>
		public void WriteMediaCommandHeader() {
			// The header is a four-byte zero.
			base.Write((int) 0);
		}
	};
}
