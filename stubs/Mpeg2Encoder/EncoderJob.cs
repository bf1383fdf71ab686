// STAND-IN: not the native MPEG-2 encoder. This managed job does the part of the encoder's work
// that System.Drawing can: it reads the source frames (a still image, or a multi-frame TIFF or
// GIF), crops, scales, flips and gamma-corrects each slice and writes the frames as PNG files into
// the slice's destination folder. It writes no MPEG-2; bit rate, frame rate, encryption, preview
// and audio are recorded only.
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;

namespace SeldeZo.Slicer
{
	/// <summary>
	/// The settings, slices and worker thread of one encoder object.
	/// </summary>
	internal class EncoderJob
	{
		internal int StartFrame;
		internal int FrameCount;
		internal int YOffset;
		internal bool SingleImage;
		internal bool FlipVertical;
		internal bool FlipHorizontal;
		internal double Gamma;
		internal string VideoSourcePath;
		internal string AudioSourcePath;
		internal bool GenerateThumb;
		internal int ThumbFrame;
		internal bool GeneratePreview;
		internal bool Encryption;
		internal double FrameRate;
		internal int BitRate;

		private ArrayList slices = new ArrayList();
		private Thread worker;
		private ManualResetEvent running = new ManualResetEvent(true);
		private Stopwatch clock = new Stopwatch();
		private volatile bool stopped;
		private volatile bool finished;
		private int framesDone;
		private int framesToDo;

		private class SliceTarget
		{
			internal Size Size;
			internal Rectangle Crop;
			internal string Destination;
			internal bool Audio;
		}

		internal void AddSlice(int width, int height, int x, int y, int cropWidth, int cropHeight, string destination, bool audio)
		{
			SliceTarget slice = new SliceTarget();
			slice.Size = new Size(width, height);
			slice.Crop = new Rectangle(x, y, cropWidth, cropHeight);
			slice.Destination = destination;
			slice.Audio = audio;
			slices.Add(slice);
		}

		/// <summary>
		/// Starts the worker the first time; afterwards only resumes it, so a finished job is not
		/// run again.
		/// </summary>
		internal void Start()
		{
			if (worker == null)
			{
				Console.Error.WriteLine("Mpeg2Encoder stand-in: writing PNG frames, no MPEG-2 (frame rate {0}, bit rate {1}, encryption {2}, preview {3} not applied).",
					FrameRate, BitRate, Encryption, GeneratePreview);
				worker = new Thread(new ThreadStart(Run));
				worker.IsBackground = true;
				worker.Start();
			}
			if (!finished)
			{
				clock.Start();
			}
			running.Set();
		}

		internal void Suspend()
		{
			running.Reset();
			clock.Stop();
		}

		internal void Stop()
		{
			stopped = true;
			running.Set();
			if (worker != null && worker != Thread.CurrentThread)
			{
				worker.Join();
			}
			clock.Stop();
		}

		internal double GetProgress()
		{
			if (finished)
			{
				return 1.0;
			}
			if (framesToDo <= 0)
			{
				return 0.0;
			}
			return (double)framesDone / framesToDo;
		}

		internal double GetRemainingTime()
		{
			double progress = GetProgress();
			if (progress <= 0.0)
			{
				return -1.0;
			}
			return GetElapsedTime() * (1.0 - progress) / progress;
		}

		internal double GetElapsedTime()
		{
			return clock.Elapsed.TotalSeconds;
		}

		private void Run()
		{
			try
			{
				using (Image source = Image.FromFile(VideoSourcePath))
				{
					FrameDimension dimension = new FrameDimension(source.FrameDimensionsList[0]);
					int sourceFrames = source.GetFrameCount(dimension);
					int total = FrameCount;
					if (total <= 0)
					{
						total = SingleImage ? 1 : sourceFrames - StartFrame;
					}
					framesToDo = total;
					byte[] table = GammaTable(Gamma);
					for (int i = 0; i < total && !stopped; i++)
					{
						running.WaitOne();
						if (stopped)
						{
							break;
						}
						int frame = SingleImage ? StartFrame : StartFrame + i;
						source.SelectActiveFrame(dimension, frame);
						foreach (SliceTarget slice in slices)
						{
							WriteFrame(source, slice, i, frame, table);
						}
						framesDone = i + 1;
					}
				}
			}
			catch (Exception ex)
			{
				Console.Error.WriteLine("Mpeg2Encoder stand-in: " + ex.GetType().Name + ": " + ex.Message);
			}
			finished = true;
			clock.Stop();
		}

		/// <summary>
		/// An empty crop rectangle takes the whole frame; any other is shifted down by YOffset.
		/// </summary>
		private void WriteFrame(Image source, SliceTarget slice, int index, int frame, byte[] table)
		{
			Rectangle crop = slice.Crop;
			if (crop.IsEmpty)
			{
				crop = new Rectangle(0, 0, source.Width, source.Height);
			}
			else
			{
				crop.Y += YOffset;
			}
			using (Bitmap output = new Bitmap(slice.Size.Width, slice.Size.Height, PixelFormat.Format32bppArgb))
			{
				using (Graphics g = Graphics.FromImage(output))
				using (ImageAttributes attributes = new ImageAttributes())
				{
					attributes.SetWrapMode(WrapMode.TileFlipXY);
					g.InterpolationMode = InterpolationMode.HighQualityBilinear;
					g.DrawImage(source, new Rectangle(0, 0, output.Width, output.Height),
						crop.X, crop.Y, crop.Width, crop.Height, GraphicsUnit.Pixel, attributes);
				}
				if (FlipVertical && FlipHorizontal)
				{
					output.RotateFlip(RotateFlipType.RotateNoneFlipXY);
				}
				else if (FlipVertical)
				{
					output.RotateFlip(RotateFlipType.RotateNoneFlipY);
				}
				else if (FlipHorizontal)
				{
					output.RotateFlip(RotateFlipType.RotateNoneFlipX);
				}
				ApplyTable(output, table);
				Directory.CreateDirectory(slice.Destination);
				output.Save(Path.Combine(slice.Destination, index.ToString("D6") + ".png"), ImageFormat.Png);
				if (GenerateThumb && (frame == ThumbFrame || (ThumbFrame < 0 && index == 0)))
				{
					output.Save(Path.Combine(slice.Destination, "thumb.png"), ImageFormat.Png);
				}
			}
		}

		/// <summary>
		/// Gamma is destination over source gamma, so a value v becomes v^(1/gamma): a source of
		/// gamma 2.2 written for gamma 1.0 (gamma 0.4545) comes out darker.
		/// </summary>
		private static byte[] GammaTable(double gamma)
		{
			byte[] table = new byte[256];
			for (int i = 0; i < 256; i++)
			{
				table[i] = (byte)Math.Round(255.0 * Math.Pow(i / 255.0, 1.0 / gamma));
			}
			return table;
		}

		private static unsafe void ApplyTable(Bitmap bitmap, byte[] table)
		{
			BitmapData data = bitmap.LockBits(new Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			try
			{
				for (int y = 0; y < data.Height; y++)
				{
					byte* row = (byte*)data.Scan0.ToPointer() + y * data.Stride;
					for (int x = 0; x < data.Width * 4; x++)
					{
						// Every fourth byte is alpha, which stays as it is.
						if (x % 4 != 3)
						{
							row[x] = table[row[x]];
						}
					}
				}
			}
			finally
			{
				bitmap.UnlockBits(data);
			}
		}
	}
}
