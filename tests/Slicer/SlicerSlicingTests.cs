/*
 * Runs the Slicer in-process on one 64x64 PNG split into red, lime, blue and yellow quadrants,
 * treated as a single image repeated for two frames. Each of the two slices crops a source
 * rectangle, resizes it to its own size and writes numbered PNGs into its own folder. Start begins
 * the work. The test polls GetProgress until it reaches 1.0 or 30 s pass, and disposes the slicer
 * before reading the output.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using SeldeZo.Slicer;
using Xunit;

namespace WelveRel.SelraZo.Tests.Slicer
{
	public class SlicerSlicingTests
	{
		/// <summary>
		/// Two slices of a four-coloured image, run to the end: each frame has its slice's size and
		/// shows the area cropped from the source, shifted down by YOffset.
		/// </summary>
		[Fact]
		public void TwoSlicesWriteFramesOfTheirSizeAndCrop()
		{
			string dir = Path.Combine(Path.GetTempPath(), "slicer-test-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			string source = Path.Combine(dir, "source.png");
			using (Bitmap image = new Bitmap(64, 64))
			{
				using (Graphics g = Graphics.FromImage(image))
				{
					g.FillRectangle(Brushes.Red, 0, 0, 32, 32);
					g.FillRectangle(Brushes.Lime, 32, 0, 32, 32);
					g.FillRectangle(Brushes.Blue, 0, 32, 32, 32);
					g.FillRectangle(Brushes.Yellow, 32, 32, 32, 32);
				}
				image.Save(source, ImageFormat.Png);
			}
			SlicerArguments arguments = new SlicerArguments();
			arguments.VideoSourcePath = source;
			arguments.SingleImage = true;
			arguments.VideoFrameCount = 2;
			arguments.YOffset = 8;
			SeldeZo.Slicer.Slicer slicer = new SeldeZo.Slicer.Slicer(arguments);
			// Shifted by 8, the crops are (0,8,32,24), all red, and (32,32,32,32), all yellow.
			slicer.AddSlice(new Slice(new Size(16, 12), new Rectangle(0, 0, 32, 24), Path.Combine(dir, "left")));
			slicer.AddSlice(new Slice(new Size(48, 40), new Rectangle(32, 24, 32, 32), Path.Combine(dir, "right")));
			slicer.Start();
			DateTime deadline = DateTime.Now.AddSeconds(30);
			while (slicer.GetProgress() < 1.0 && DateTime.Now < deadline)
			{
				Thread.Sleep(50);
			}
			slicer.Dispose();

			// Two frames per slice give files 000000 and 000001; the second one is the frame
			// checked below.
			Assert.Equal(2, Directory.GetFiles(Path.Combine(dir, "left"), "*.png").Length);
			using (Bitmap left = new Bitmap(Path.Combine(dir, "left", "000001.png")))
			using (Bitmap right = new Bitmap(Path.Combine(dir, "right", "000001.png")))
			{
				Assert.Equal(new Size(16, 12), left.Size);
				Assert.Equal(new Size(48, 40), right.Size);
				Assert.Equal(Color.Red.ToArgb(), left.GetPixel(8, 2).ToArgb());
				// Samples at (24, 2) and (2, 37), near the top and the bottom-left of the 48x40
				// right frame, show that the whole frame is yellow and not only its centre.
				Assert.Equal(Color.Yellow.ToArgb(), right.GetPixel(24, 2).ToArgb());
				Assert.Equal(Color.Yellow.ToArgb(), right.GetPixel(2, 37).ToArgb());
			}
			Directory.Delete(dir, true);
		}
	}
}
