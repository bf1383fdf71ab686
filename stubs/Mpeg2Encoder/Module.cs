// STAND-IN: not the native MPEG-2 encoder. These are the native module functions that Slicer
// calls, written as plain managed code: memory comes from the process heap and each call is
// handed to the EncoderJob whose handle the encoder object holds. No MPEG-2 is written.
using System;
using System.Runtime.InteropServices;

namespace SeldeZo.Slicer
{
	/// <summary>
	/// The functions of the native module, called by Slicer with a pointer to the encoder object.
	/// </summary>
	public static unsafe class Module
	{
		/// <summary>
		/// Allocates a zeroed block of the given size.
		/// </summary>
		public static void* @new(ulong size)
		{
			IntPtr block = Marshal.AllocHGlobal((IntPtr)(long)size);
			byte* p = (byte*)block.ToPointer();
			for (ulong i = 0; i < size; i++)
			{
				p[i] = 0;
			}
			return p;
		}

		/// <summary>
		/// Frees a block that @new allocated.
		/// </summary>
		public static void delete(void* p)
		{
			Marshal.FreeHGlobal(new IntPtr(p));
		}

		/// <summary>
		/// Creates the job of a new encoder object and stores its handle in the object.
		/// </summary>
		public static void Mpeg2Encoder_Construct(Mpeg2Encoder* p)
		{
			GCHandle handle = GCHandle.Alloc(new EncoderJob());
			p->encoder.job = GCHandle.ToIntPtr(handle);
		}

		/// <summary>
		/// Ends the job of an encoder object and releases its handle.
		/// </summary>
		public static void Mpeg2Encoder_Destruct(Mpeg2Encoder* p)
		{
			Job((Encoder*)p).Stop();
			GCHandle.FromIntPtr(p->encoder.job).Free();
			p->encoder.job = IntPtr.Zero;
		}

		/// <summary>
		/// Starts the job with the settings held in the object, or resumes it after Suspend.
		/// </summary>
		public static void Encoder_Start(Encoder* e)
		{
			Mpeg2Encoder* p = (Mpeg2Encoder*)e;
			EncoderJob job = Job(e);
			job.GenerateThumb = p->generateThumb;
			job.ThumbFrame = p->thumbFrame;
			job.GeneratePreview = p->generatePreview;
			job.Encryption = p->encryption;
			job.FrameRate = p->frameRate;
			job.BitRate = p->bitRate;
			job.Start();
		}

		/// <summary>
		/// Ends the job.
		/// </summary>
		public static void Encoder_Stop(Encoder* e)
		{
			Job(e).Stop();
		}

		/// <summary>
		/// Pauses the job until the next Start.
		/// </summary>
		public static void Encoder_Suspend(Encoder* e)
		{
			Job(e).Suspend();
		}

		/// <summary>
		/// Frames done over frames to do, 1.0 when the job has ended.
		/// </summary>
		public static double Encoder_GetProgress(Encoder* e)
		{
			return Job(e).GetProgress();
		}

		/// <summary>
		/// Estimated seconds left, -1 before the first frame.
		/// </summary>
		public static double Encoder_GetRemainingTime(Encoder* e)
		{
			return Job(e).GetRemainingTime();
		}

		/// <summary>
		/// Seconds the job has been running, pauses left out.
		/// </summary>
		public static double Encoder_GetElapsedTime(Encoder* e)
		{
			return Job(e).GetElapsedTime();
		}

		/// <summary>
		/// Sets the first source frame.
		/// </summary>
		public static void Encoder_SetVideoStartFrame(Encoder* e, int frameId)
		{
			Job(e).StartFrame = frameId;
		}

		/// <summary>
		/// Sets the number of frames; 0 means up to the end of the source.
		/// </summary>
		public static void Encoder_SetVideoFrameCount(Encoder* e, int frameCount)
		{
			Job(e).FrameCount = frameCount;
		}

		/// <summary>
		/// Sets the vertical shift of the crop rectangles.
		/// </summary>
		public static void Encoder_SetYOffset(Encoder* e, int y)
		{
			Job(e).YOffset = y;
		}

		/// <summary>
		/// Makes the start frame repeat for every frame.
		/// </summary>
		public static void Encoder_SetSingleImage(Encoder* e, [MarshalAs(UnmanagedType.U1)] bool b)
		{
			Job(e).SingleImage = b;
		}

		/// <summary>
		/// Turns the vertical flip on or off.
		/// </summary>
		public static void Encoder_SetFlipVertical(Encoder* e, [MarshalAs(UnmanagedType.U1)] bool b)
		{
			Job(e).FlipVertical = b;
		}

		/// <summary>
		/// Turns the horizontal flip on or off.
		/// </summary>
		public static void Encoder_SetFlipHorizontal(Encoder* e, [MarshalAs(UnmanagedType.U1)] bool b)
		{
			Job(e).FlipHorizontal = b;
		}

		/// <summary>
		/// Sets the gamma, the ratio of destination to source gamma.
		/// </summary>
		public static void Encoder_SetGamma(Encoder* e, double g)
		{
			Job(e).Gamma = g;
		}

		/// <summary>
		/// Sets the source path from a zero-ended UTF-16 string.
		/// </summary>
		public static void Encoder_SetVideoSourcePath(Encoder* e, ushort* path)
		{
			Job(e).VideoSourcePath = new string((char*)path);
		}

		/// <summary>
		/// Sets the audio path from a zero-ended UTF-16 string.
		/// </summary>
		public static void Encoder_SetAudioSourcePath(Encoder* e, ushort* path)
		{
			Job(e).AudioSourcePath = new string((char*)path);
		}

		/// <summary>
		/// Adds a slice: output size, crop rectangle (empty for the whole frame), destination
		/// folder as a zero-ended UTF-16 string and the audio flag.
		/// </summary>
		public static void Encoder_AddSlice(Encoder* e, int width, int height, int x, int y, int cropWidth, int cropHeight, ushort* destination, [MarshalAs(UnmanagedType.U1)] bool audio)
		{
			Job(e).AddSlice(width, height, x, y, cropWidth, cropHeight, new string((char*)destination), audio);
		}

		private static EncoderJob Job(Encoder* e)
		{
			if (e == null || e->job == IntPtr.Zero)
			{
				throw new ObjectDisposedException("Mpeg2Encoder");
			}
			return (EncoderJob)GCHandle.FromIntPtr(e->job).Target;
		}
	}
}
