using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.ComponentModel;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// The TriggerRepresentation class displays a Trigger.
	/// </summary>
	public class TriggerRepresentation : BookmarkRepresentation
	{
		#region Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="representedTrigger"></param>
		/// <param name="owner"></param>
		public TriggerRepresentation(Trigger representedTrigger, ChapterRepresentation owner)
			: base(representedTrigger, owner)
		{
			// The trigger draws at its own z layer instead of the bookmark default.
			_drawingZIndex = DrawingUtils.ZIndex.Trigger;

			// Initialize fonts
			_descriptionFont = DrawingUtils.Fonts.TriggerDescription;

			// Initialize different sizes
			_textWidthAdditionalSpace = 15;	// additional space on the right side of the text
		}
		#endregion

		#region Properties
		/// <summary>
		/// Gets the represented trigger
		/// </summary>
		public Trigger RepresentedTrigger
		{
			get
			{
				return _representedBookmark as Trigger;
			}
		}

		public override Point Position
		{
			get
			{
				// The left edge is shifted by half the border pen width, so the pen's stroke
				// centres on Center. The top is always 0.
				return new Point(Center - DrawingUtils.HalfWidth(DrawingUtils.Pens.BookmarkBorder), 0);
			}
		}
		#endregion

		#region Helper Methods

		/// <summary>
		/// Updates images that make up this BookmarkRepresentation.
		/// </summary>
		public override void UpdateImages()
		{
			if (_pathBookmark == null)
			{
				UpdateBookmarkPath();
			}

			// Create bitmap with bookmark image only
			RectangleF r = _pathBookmark.GetBounds();

			// Casting truncates the float bounds, so fractional parts of the path bounds are
			// dropped.
			Rectangle boundingRect = new Rectangle((int) r.X, (int) r.Y, (int) r.Width, (int) r.Height) ;
			Rectangle bookmarkTotalBounds = DrawingUtils.GetBoundingRect(boundingRect, DrawingUtils.Pens.TriggerBorder);
			int borderWidth = DrawingUtils.FullWidth(DrawingUtils.Pens.TriggerBorder);
		
			// A zero offset leaves the text starting at x 0 of the image and makes the translate
			// below a no-op.
			int rightX = 0;

			// Total width
			int totalWidth = _textWidth + rightX;	// space left + space right

			// Check if text will be displayed in same area as bookmark
			bool textIntersectsBookmark = TextIntersects(Center + totalWidth);

			// The image height is the path bounds plus the pen, plus one more pen width of margin.
			int marginY = bookmarkTotalBounds.Height + borderWidth;

			// Redraw Triggerknob image
			_knobImage = new Bitmap(Width, marginY, PixelFormat.Format32bppArgb);
			Graphics gTriggerKnobImages = Graphics.FromImage(_knobImage);
			gTriggerKnobImages.FillPath(DrawingUtils.Brushes.TriggerBackground, _pathBookmark);
			gTriggerKnobImages.DrawPath(DrawingUtils.Pens.TriggerBorder, _pathBookmark);
			gTriggerKnobImages.Dispose();

			// Create bitmap (whole area, transparent!) and fill with background
			int imageWidth = (textIntersectsBookmark)? Width : Math.Max(Width, Width + _textWidth);
			_image = new Bitmap(imageWidth, marginY, PixelFormat.Format32bppArgb);
			_image.MakeTransparent();
			Graphics gTrigger = Graphics.FromImage(_image);
			gTrigger.FillPath(DrawingUtils.Brushes.TriggerBackground, _pathBookmark);

			// Draw the bookmark outline only
			gTrigger.DrawPath(DrawingUtils.Pens.TriggerBorder, _pathBookmark);

			// Space between text and bookmark
			if (!textIntersectsBookmark)
			{
				// Center the text
				int textheight = (int)Math.Ceiling((float)_descriptionFont.GetHeight(gTrigger));
				// The text is centred in a 20 pixel band. For example, a 14 pixel line gives a
				// space of 3. A font taller than 20 makes the space negative.
				int space = (20 - textheight)/2;
				// The text sits above the bottom edge of Height, so it lies below the flag only
				// when Height exceeds the banner.
				int textTop = Height - (textheight + space);

				// Set offset where image will be printed to.
				gTrigger.TranslateTransform(rightX, 0);

				// Draw tigger text
				gTrigger.DrawString(RepresentedTrigger.Description, _descriptionFont, DrawingUtils.Brushes.TriggerText, rightX, textTop);
			}

			// After drawing the Graphics *must* be disposed
			gTrigger.Dispose();
		}

		protected override void UpdateBookmarkPath()
		{
			// Five points make up the trigger banner:
			// (0, 0): left-upper corner
			// (x1, 0): right-upper corner of the banner
			// (banner_width, banner_half_Height): tip of the triangle on the right side of the banner
			// (x1, banner_height): right-lower corner of the banner
			// (0, banner_height): left-lower corner

			int banner_width = 15;
			// With a width of 15 and a height of 10, the half height is 5 and x1 is 10. The tip is
			// then at (15, 5) and the rectangle part is 10 wide.
			int banner_height = 10;
			int banner_half_Height = banner_height/2;
			int x1 = banner_width - banner_half_Height;
			Point[] trigger_bookmark_points = new Point[] { new Point(0, 0), new Point(x1, 0), new Point(banner_width, banner_half_Height), new Point(x1, banner_height), new Point(0, banner_height) };
			
			_pathBookmark = new GraphicsPath();

			// This is the vertical pole running from the bottom of the banner down to Height. It
			// draws nothing visible when Height is at most 10.
			_pathBookmark.AddLine(0, banner_height, 0, Height);
			
			_pathBookmark.AddPolygon(trigger_bookmark_points);
		}

		#endregion
	}
}
