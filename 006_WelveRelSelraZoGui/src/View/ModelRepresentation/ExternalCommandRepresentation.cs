using System.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Represents an external command in the viewer
	/// </summary>
	public class ExternalCommandRepresentation : BookmarkRepresentation
	{
		#region Public constructors

		public ExternalCommandRepresentation(WelveRel.SelraZo.Gui.Model.ExternalCommand representedExternalCommand,
			ModelRepresentation.ChapterRepresentation owner) : base(representedExternalCommand, owner)
		{
			// Set the drawing constants
			// =========================
			this._drawingZIndex = Drawing.DrawingUtils.ZIndex.ExternalCommand;
			// Drawing dependent constants
			this._descriptionFont = Drawing.DrawingUtils.Fonts.ExternalCommandDescription;
			this._textWidthAdditionalSpace = 15;
			// END Set the drawing constants
		}
		#endregion


		#region Public properties

		public WelveRel.SelraZo.Gui.Model.ExternalCommand RepresentedExternalCommand
		{
			get
			{
				// Yields null if the represented bookmark is not an ExternalCommand.
				return (_representedBookmark as WelveRel.SelraZo.Gui.Model.ExternalCommand);
			}
		}

		public override System.Drawing.Point Position
		{
			get
			{
				// x is Center moved left by half the bookmark border pen width; y is always 0.
				return new System.Drawing.Point(
					Center - (int) (Drawing.DrawingUtils.HalfWidth(Drawing.DrawingUtils.Pens.BookmarkBorder))
					, 0);
			}
		}
		#endregion


		#region Public methods
		/// <summary>
		/// Builds two images. The knob image is Width wide and holds only the symbol. _image also
		/// holds the description to the right when TextIntersects reports no overlap; that widens
		/// it to Width + _textWidth.
		/// </summary>
		public override void UpdateImages()
		{
			// Create bookmark path for this bookmark if not already done
			if (_pathBookmark == null)
			{
				// The path is built only when missing; later calls reuse it as it stands.
				UpdateBookmarkPath();
			}

		
			// Get the size of the bookmark independent of the bookmarks graphics backend (i.e. bookmark symbol on slider)
			RectangleF boundsBookmark = _pathBookmark.GetBounds();
			// Each float is truncated toward zero, so X 0.5 and Width 15.5 become 0 and 15.
			Rectangle boundsBookmarkRounded = new System.Drawing.Rectangle((int) boundsBookmark.X, (int) boundsBookmark.Y, (int) boundsBookmark.Width, (int) boundsBookmark.Height);

			// This rect defines the bounds of the bookmark plus half the bookmark border
			Rectangle boundsBookmarkOuter =
				Drawing.DrawingUtils.GetBoundingRect(boundsBookmarkRounded, Drawing.DrawingUtils.Pens.ExternalCommandBorder);

			// The full width of the border
			int borderWidth = Drawing.DrawingUtils.FullWidth(Drawing.DrawingUtils.Pens.ExternalCommandBorder);
			
			// Reserve some additional pixels if there is no text
			int additionalPixelsIfNoTextButRoomForThem = 0;
			// If we show the description, we will have a width of
			int widthIfWeShowText = _textWidth + additionalPixelsIfNoTextButRoomForThem;

			// Do we have to show the text?
			bool doesTextIntersect = TextIntersects(Center + widthIfWeShowText);
			// If we don't, the width is the real width, otherwise we take the max
			int widthImage = doesTextIntersect ? Width : System.Math.Max(Width, Width + _textWidth);

			// Height is bounding box height plus border width
			int heightImage = boundsBookmarkOuter.Height + borderWidth;


			// The knob image:
			_knobImage = new Bitmap(this.Width, heightImage
				, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			// Graphics for the knob image
			System.Drawing.Graphics ImageGraphics =	System.Drawing.Graphics.FromImage(_knobImage);
			// Draw bookmark itself
			ImageGraphics.FillPath(Drawing.DrawingUtils.Brushes.ExternalCommandBackground
				, _pathBookmark);
			// The knob image is only Width wide, so no description is ever drawn into it.
			ImageGraphics.DrawPath(Drawing.DrawingUtils.Pens.ExternalCommandBorder,_pathBookmark);
			// END Draw bookmark itself
			ImageGraphics.Dispose();

	
			// The additional image:
			_image = new Bitmap(
				// Width does not include borders
				widthImage,
				heightImage,
				System.Drawing.Imaging.PixelFormat.Format32bppArgb
				);
			// Bitmap will be completely transparent
			_image.MakeTransparent();
			// Graphics for the final image
			System.Drawing.Graphics ImageFullGraphics =	System.Drawing.Graphics.FromImage(_image);
			// Draw bookmark itself
			ImageFullGraphics.FillPath(Drawing.DrawingUtils.Brushes.ExternalCommandBackground,
				_pathBookmark);
			// The same path at the same origin, so the symbol here lines up exactly with the knob
			// image.
			ImageFullGraphics.DrawPath(Drawing.DrawingUtils.Pens.ExternalCommandBorder,
				_pathBookmark);
			// END Draw bookmark itself					

			// Draw additional stuff
			// We only draw the description, if
			if (!doesTextIntersect)
			{
				// Rounded up so the text is not clipped. A 13.2 px font height gives 14, then (20
				// - 14) / 2 = 3, and the text top is Height - 17.
				int descriptionHeight = (int) System.Math.Ceiling(_descriptionFont.GetHeight(ImageFullGraphics));

				// Now we center the additional text
				int nSpaceOnOneSideY = (20 - descriptionHeight) / 2 ;

				// The top of the text
				int topOfDescriptionText = Height - (descriptionHeight + nSpaceOnOneSideY);
				
				// Translate the origin so the text will be placed at the correct position
				// like the bookmark itself, the additional stuff will be placed INSIDE of the symbol,
				// because at the down side, it is free space and at the top side, the bookmark is not visible
				ImageFullGraphics.TranslateTransform(0, 0);

				// Draw the text
				ImageFullGraphics.DrawString(RepresentedExternalCommand.Description, 
					_descriptionFont, Drawing.DrawingUtils.Brushes.ExternalCommandText, 
					0, topOfDescriptionText);
			}
			ImageFullGraphics.Dispose();
			// END Draw additional image
		}
		

		/// <summary>
		/// Updates only the graphics path for the bookmark
		/// </summary>
		protected override void UpdateBookmarkPath()
		{
			// Our border width is 1 px wide
			int borderWidth = Drawing.DrawingUtils.FullWidth(Drawing.DrawingUtils.Pens.BookmarkBorder);

			// Sonderinfo
			int rightTextBlockWidth = 15;
			// The symbol is 15 x 10 px: straight edges to x = 10, then an arrow tip at (15, 5). A
			// separate line from y = 10 down to Height forms the stem at x = 0.
			int rightTextBlockHeight = 10;// Eight pixle + 1 oben + 1 unten
			// 10 / 2 = 5, the y of the arrow tip, so the tip sits halfway down the block.
			int rightTextBlockHeightWithoutBorder = rightTextBlockHeight / 2;
			// 15 - 5 = 10, so the tip leans 5 px right over 5 px up and down, a 45-degree point.
			int rightTextBlockWidthWithoutBorder = rightTextBlockWidth - rightTextBlockHeightWithoutBorder;
			
			// Create the symbol
			// ==================
			// One point for each corner of the symbol
			System.Drawing.Point[] pointsOfPath = new System.Drawing.Point[] 		
				{
					// Linke obere Ecke
					new System.Drawing.Point(0,0), 
					// Rechte obere Ecke
					new System.Drawing.Point(rightTextBlockWidthWithoutBorder, 0),
					// Spitze des auszeichnenden pfeiles
					new System.Drawing.Point(rightTextBlockWidth, rightTextBlockHeightWithoutBorder),
					// Rechte untere Ecke
					new System.Drawing.Point(rightTextBlockWidthWithoutBorder, rightTextBlockHeight),
					// Linke untere Ecke
					new System.Drawing.Point(0, rightTextBlockHeight)
				};

			// Start with a new path for the bookmark
			_pathBookmark = new System.Drawing.Drawing2D.GraphicsPath();
			// Start not at leftIndex,0, because the bookmark should be aligned on its bottom
			_pathBookmark.AddLine(0, rightTextBlockHeight, 0, Height);
			// Add the rest of the bookmark
			_pathBookmark.AddPolygon(pointsOfPath);
		}
		#endregion
	}
}
