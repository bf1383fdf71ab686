using System;
using System.Drawing;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Class to simplify working with graphics and double buffers
	/// </summary>
	public class DoubleBufferedGraphics : System.IDisposable
	{
		#region Private fields
		/// <summary>
		/// Graphics of the double buffer
		/// </summary>
		private System.Drawing.Graphics _graphics;
		
		/// <summary>
		/// Bitmap to back the double buffer
		/// </summary>
		private System.Drawing.Bitmap _memoryBitmap;

		/// <summary>
		/// Log4Net logger.
		/// </summary>
		private log4net.ILog _log = log4net.LogManager.GetLogger(typeof(DoubleBufferedGraphics));
		#endregion

		#region Properties
		/// <summary>
		/// Gets the graphics to be used as double buffer.
		/// Null if no buffer has been created yet
		/// </summary>
		public System.Drawing.Graphics Graphics
		{
			get
			{
				return _graphics;
			}
		}
		#endregion

		#region Public constructors
		/// <summary>
		/// Creates an object
		/// </summary>
		public DoubleBufferedGraphics()
		{}
		#endregion

		#region Public methods
		/// <summary>
		/// Gets a flag indicating if you can use this object for double buffering
		/// </summary>
		public bool CanDoubleBuffer
		{
			get
			{
				return _graphics != null;
			}
		}

		/// <summary>
		/// The size of the memory bitmap backing the double buffer
		/// </summary>
		public Size Size
		{
			get
			{
				if (_memoryBitmap != null)
				{
					return _memoryBitmap.Size;
				}
				else
				{
					return new Size(0, 0);
				}
			}
		}

		/// <summary>
		/// Creates a double buffer with the given size.
		/// </summary>
		/// <param name="width">Width of the double buffer.</param>
		/// <param name="height">Height of the double buffer.</param>
		/// <returns>True if the double buffer was created, false otherwise. 
		/// Note that if the creation fails (in case of error), the double buffer 
		/// is not valid, thus the function will have a normal behavior.</returns>
		public bool CreateDoubleBuffer(int width, int height)
		{
			// Releases any earlier buffer first, so a zero-size or failed call leaves
			// CanDoubleBuffer false instead of keeping the old buffer.
			Dispose(); // Safeguarded

			// Bitmap throws for a zero dimension, so this returns early without logging. Negative
			// sizes are not checked here and go to the try block.
			if (width == 0 || height == 0)
			{
				return false;
			}

			// Try to create the double buffer
			try
			{
				// If either step throws, the method returns false and _graphics stays null until
				// the next successful call.
				this._memoryBitmap = new Bitmap(width, height);
				this._graphics = System.Drawing.Graphics.FromImage(_memoryBitmap);
			}
			catch (System.Exception e)
			{
				_log.Error("Exception while trying to create the double buffer (requested size was " 
					+ new Size(width, height) + "): " + e, e);
			
				// We failed - no cleanup required, as we never succeeded
				return false;
			}
			
			// Success!
			return true;
		}

		/// <summary>
		/// Disposes the double buffer
		/// </summary>
		public void Dispose()
		{
			// Each field is nulled after release, so the method can be called any number of times
			// and a repeat call does nothing.
			if( _memoryBitmap != null )
			{
				_memoryBitmap.Dispose();
				_memoryBitmap = null;
			}
			if (_graphics != null)
			{
				_graphics.Dispose();
				_graphics = null;
			}
		}
		
		/// <summary>
		/// Renders the double buffer to the given graphics.
		/// Both graphics will have the same surface.
		/// </summary>
		/// <param name="g">Graphics to be rendered</param>
		public void Render(System.Drawing.Graphics g)
		{
			// Do the rendering
			if (_memoryBitmap != null)
			{
				// Draws the whole buffer at the origin of g. With no buffer, nothing is drawn.
				g.DrawImageUnscaled(_memoryBitmap, 0, 0);
			}
		}
		
		/// <summary>
		/// Renders the double buffer to the given graphics.
		/// Both graphics will have the same surface.
		/// </summary>
		/// <param name="g">Graphics to be rendered</param>
		/// <param name="sourceRectangle">The area of the double buffer to be copied</param>
		/// <param name="destinationRectangle">The area of the target graphics to be filled with source content</param>
		public void Render(System.Drawing.Graphics g, System.Drawing.Rectangle sourceRectangle, System.Drawing.Rectangle destinationRectangle)
		{
			// Do the rendering
			if (_memoryBitmap != null)
			{
				// sourceRectangle is in buffer pixels. If the two rectangles differ in size, the
				// content is stretched to fit the destination.
				g.DrawImage(_memoryBitmap, destinationRectangle, sourceRectangle, GraphicsUnit.Pixel);
			}
		}
		#endregion
	}
}
