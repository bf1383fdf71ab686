// STAND-IN: not the native MPEG-2 encoder. The slicer's encoder is a native codec that no package
// serves; these structs only give its objects the size and the byte offsets that Slicer writes to.
// The encoding itself is done by EncoderJob, which writes PNG frames and no MPEG-2.
using System;
using System.Runtime.InteropServices;

namespace SeldeZo.Slicer
{
	/// <summary>
	/// The base part of the encoder object, at offset 0 of Mpeg2Encoder. Its first bytes hold the
	/// handle of the managed job that does the work.
	/// </summary>
	[StructLayout(LayoutKind.Sequential)]
	public struct Encoder
	{
		internal IntPtr job;
	}

	/// <summary>
	/// The encoder object as Slicer allocates it: 35184 bytes, with the settings that Slicer writes
	/// straight into memory at the offsets it uses. The job reads them back from here on Start.
	/// </summary>
	[StructLayout(LayoutKind.Explicit, Size = 35184)]
	public struct Mpeg2Encoder
	{
		[FieldOffset(0)]
		internal Encoder encoder;
		[FieldOffset(35136)]
		internal bool generateThumb;
		[FieldOffset(35140)]
		internal int thumbFrame;
		[FieldOffset(35144)]
		internal bool generatePreview;
		[FieldOffset(35145)]
		internal bool encryption;
		[FieldOffset(35168)]
		internal double frameRate;
		[FieldOffset(35176)]
		internal int bitRate;
	}
}
