/*
 * Wraps a native encoder object so managed callers can drive it. The constructor allocates and
 * constructs the object, then pushes each setting into it. AddSlice queues output slices, Start,
 * Stop and Suspend control the run, and the Get methods read progress and timing back. All members
 * share the one native pointer, which Dispose destructs, frees and clears, so no other member may
 * be used after Dispose.
 */
using System;
using System.Runtime.InteropServices;
using System.Diagnostics;
namespace SeldeZo.Slicer
{
	public class Slicer : IDisposable
	{
		/// <summary>
		/// Owned native object, set in the constructor and cleared only by Dispose.
		/// </summary>
		private unsafe Mpeg2Encoder* encoder;
		/// <summary>
		/// Allocates and constructs the native encoder and hands it every argument through the
		/// setters below. MpegM and MpegN have no setter and do not reach the encoder.
		/// </summary>
		public unsafe Slicer(SlicerArguments arguments)
		{
			// Raw memory of the struct's size is allocated and then constructed in place, so the
			// object is initialised before any setter writes to it.
			encoder = (Mpeg2Encoder*)Module.@new((ulong)sizeof(Mpeg2Encoder));
			Module.Mpeg2Encoder_Construct(encoder);
			SetVideoStartFrame(arguments.VideoStartFrame);
			SetVideoFrameCount(arguments.VideoFrameCount);
			SetVideoFrameRate(arguments.VideoFrameRate);
			SetVideoBitRate(arguments.VideoBitRate);
			SetThumbFrame(arguments.ThumbFrame);
			SetSingleImage(arguments.SingleImage);
			SetGenerateThumb(arguments.GenerateThumb);
			SetGeneratePreview(arguments.GeneratePreview);
			SetEncryption(arguments.Encryption);
			SetFlipVertical(arguments.FlipVertical);
			SetFlipHorizontal(arguments.FlipHorizontal);
			SetGamma(arguments.Gamma);
			SetYOffset(arguments.YOffset);
			SetVideoSourcePath(arguments.VideoSourcePath);
			SetAudioSourcePath(arguments.AudioSourcePath);
			SetProfilePath(arguments.ProfilePath);
		}
		/// <summary>
		/// Hands the slice's size, crop rectangle, destination and audio flag to the encoder.
		/// </summary>
		public unsafe void AddSlice(Slice slice)
		{
			IntPtr intPtr = Marshal.StringToHGlobalUni(slice.DestinationPath);
			// The Encoder_ functions take the same pointer typed as Encoder*. The output size
			// comes first, then the crop rectangle as X, Y, Width, Height.
			Module.Encoder_AddSlice((Encoder*)encoder, slice.VideoSize.Width, slice.VideoSize.Height,
				slice.VideoCropRectangle.X, slice.VideoCropRectangle.Y,
				slice.VideoCropRectangle.Width, slice.VideoCropRectangle.Height,
				(ushort*)intPtr.ToPointer(), slice.EnableAudioMultiplexing);
			// The unmanaged UTF-16 copy is freed as soon as the call returns, so the pointer is
			// valid only for the duration of that call.
			Marshal.FreeHGlobal(intPtr);
		}
		public virtual unsafe void Dispose()
		{
			// Clearing the pointer below makes any later Dispose call do nothing.
			if (encoder != null)
			{
				Mpeg2Encoder* mpeg2Encoder = encoder;
				if (mpeg2Encoder != null)
				{
					// Destruct runs before delete, mirroring the new-then-construct order in the
					// constructor.
					Module.Mpeg2Encoder_Destruct(mpeg2Encoder);
					Module.delete(mpeg2Encoder);
				}
				encoder = null;
			}
		}
		public unsafe void Start()
		{
			// Start, Stop and Suspend call straight into native code and assume the encoder has
			// not been disposed.
			Module.Encoder_Start((Encoder*)encoder);
		}
		public unsafe void Stop()
		{
			Module.Encoder_Stop((Encoder*)encoder);
		}
		public unsafe void Suspend()
		{
			Module.Encoder_Suspend((Encoder*)encoder);
		}
		/// <summary>
		/// Returns the value reported by the encoder unchanged.
		/// </summary>
		public unsafe double GetProgress()
		{
			return Module.Encoder_GetProgress((Encoder*)encoder);
		}
		public unsafe double GetRemainingTime()
		{
			return Module.Encoder_GetRemainingTime((Encoder*)encoder);
		}
		public unsafe double GetElapsedTime()
		{
			return Module.Encoder_GetElapsedTime((Encoder*)encoder);
		}
		private unsafe void SetVideoStartFrame(int frameId)
		{
			Module.Encoder_SetVideoStartFrame((Encoder*)encoder, frameId);
		}
		private unsafe void SetVideoFrameCount(int frameCount)
		{
			Module.Encoder_SetVideoFrameCount((Encoder*)encoder, frameCount);
		}
		/// <summary>
		/// Unlike the setters that call Module functions, this setter and the similar ones below
		/// write directly into the native object at a fixed byte offset. They depend on that
		/// object's exact memory layout.
		/// </summary>
		private unsafe void SetVideoFrameRate(double framesPerSecond)
		{
			*(double*)((long)encoder + 35168L) = framesPerSecond;
		}
		private unsafe void SetVideoBitRate(int bitRate)
		{
			*(int*)((long)encoder + 35176L) = bitRate;
		}
		private unsafe void SetThumbFrame(int frame)
		{
			*(int*)((long)encoder + 35140L) = frame;
		}
		/// <summary>
		/// The bool is marshalled as a single byte.
		/// </summary>
		private unsafe void SetSingleImage([MarshalAs(UnmanagedType.U1)] bool b)
		{
			Module.Encoder_SetSingleImage((Encoder*)encoder, b);
		}
		private unsafe void SetGenerateThumb([MarshalAs(UnmanagedType.U1)] bool b)
		{
			*(bool*)((long)encoder + 35136L) = b;
		}
		private unsafe void SetGeneratePreview([MarshalAs(UnmanagedType.U1)] bool b)
		{
			*(bool*)((long)encoder + 35144L) = b;
		}
		private unsafe void SetEncryption([MarshalAs(UnmanagedType.U1)] bool b)
		{
			*(bool*)((long)encoder + 35145L) = b;
		}
		private unsafe void SetFlipVertical([MarshalAs(UnmanagedType.U1)] bool b)
		{
			Module.Encoder_SetFlipVertical((Encoder*)encoder, b);
		}
		private unsafe void SetFlipHorizontal([MarshalAs(UnmanagedType.U1)] bool b)
		{
			Module.Encoder_SetFlipHorizontal((Encoder*)encoder, b);
		}
		private unsafe void SetGamma(double g)
		{
			Module.Encoder_SetGamma((Encoder*)encoder, g);
		}
		private unsafe void SetYOffset(int y)
		{
			Module.Encoder_SetYOffset((Encoder*)encoder, y);
		}
		private unsafe void SetVideoSourcePath(string path)
		{
			// Debug.Assert is checked only in debug builds.
			Debug.Assert(path != null);
			// The path is copied into a temporary unmanaged UTF-16 buffer, passed to the encoder,
			// and freed right after the call.
			IntPtr intPtr = Marshal.StringToHGlobalUni(path);
			Module.Encoder_SetVideoSourcePath((Encoder*)encoder, (ushort*)intPtr.ToPointer());
			Marshal.FreeHGlobal(intPtr);
		}
		private unsafe void SetAudioSourcePath(string path)
		{
			Debug.Assert(path != null);
			IntPtr intPtr = Marshal.StringToHGlobalUni(path);
			Module.Encoder_SetAudioSourcePath((Encoder*)encoder, (ushort*)intPtr.ToPointer());
			Marshal.FreeHGlobal(intPtr);
		}
		private void SetProfilePath(string path)
		{
			Debug.Assert(path != null);
			IntPtr ptr = Marshal.StringToHGlobalUni(path);
			Marshal.FreeHGlobal(ptr);
		}
		public void __dtor()
		{
			// Only suppresses finalization of this instance; it releases no native memory itself.
			GC.SuppressFinalize(this);
		}
	}
}
