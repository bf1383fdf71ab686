using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Representation of a bookmark.
	/// </summary>
	public class BookmarkRepresentation : ShowObjectBaseRepresentation, IPickable, IDrawable
	{
		/// <summary>Defined Bookmark</summary>
		protected Bookmark		_representedBookmark;

		/// <summary>Owning ChapterRepresentation</summary>
		protected ChapterRepresentation			_owningChapter;

		/// <summary>X value of bookmark in pixels (parent coordinates), considers cursor position.</summary>
		protected int _center;

		/// <summary>Height of the bookmark image in pixels (value is used to calculate absolute position).</summary>
		protected int _height;

		/// <summary>Bookmark representation depicted as an image</summary>
		protected Bitmap _image;

		/// <summary>Knob representation depicted as an image</summary>
		protected Bitmap _knobImage;

		/// <summary>Path that declares the shape of the bookmark.</summary>
		protected GraphicsPath _pathBookmark;

		/// <summary>
		/// Visibility of the bookmark; bookmarks are drawable objects that need a ZIndex.
		/// </summary>
		protected bool _visible = true;

		/// <summary>
		/// attributes applied to draw images.
		/// </summary>
		protected ImageAttributes _imageAttributes = new ImageAttributes();

		/// <summary>
		/// the horizontal value of bookmark description text width in pixels based on bookmarks description text
		/// </summary>
		protected int _textWidth = 0;
	
		/// <summary>
		/// can be used to set TextWidth for derived bookmark types.
		/// </summary>
		protected int _textWidthAdditionalSpace = 0;
	
		/// <summary>
		/// the ZIndex of this object.
		/// </summary>
		protected DrawingUtils.ZIndex _drawingZIndex = DrawingUtils.ZIndex.Bookmark;

		/// <summary>
		/// the Font used to draw description
		/// </summary>
		protected Font _descriptionFont = DrawingUtils.Fonts.BookmarkDescription;

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="representedBookmark"></param>
		/// <param name="owner"></param>
		public BookmarkRepresentation(Bookmark representedBookmark, ChapterRepresentation owner)
		{
			_representedBookmark = representedBookmark;
			_owningChapter		 = owner;
			// The handler is removed again in Dispose.
			_representedBookmark.PropertyChanged += new ShowObjectBase.PropertyChangedDelegate(OnPropertyChanged);

			// update internal text width
			UpdateTextWidth();
		}

		/// <summary>The represented bookmark.</summary>
		public Bookmark RepresentedBookmark
		{
			get { return _representedBookmark; }
		}

		/// <summary>
		/// Repräsentiertes Objekt
		/// </summary>
		public override ShowObjectBase RepresentedObject
		{
			get {return _representedBookmark;}
		}

		/// <summary>
		/// repräsentierende Chapter.
		/// </summary>
		public ChapterRepresentation Chapter
		{
			get{return _owningChapter;}
		}

		/// <summary>
		/// Public Getter/Setter.
		/// </summary>
		public int Center
		{
			get {return _center; }
			set {_center = value; }
		}

		/// <summary>
		/// Width of this representation in pixels.
		/// </summary>
		public int Width
		{
			get
			{
				if (_pathBookmark == null)
					UpdateBookmarkPath();

				// The border pen's full width is added on top of the pen-expanded bounds. With the
				// base shape the path spans x -4..4, so the bounds are 8 wide before the pen is
				// added.
				int borderWidth = DrawingUtils.FullWidth(DrawingUtils.Pens.BookmarkBorder);

				RectangleF boundsF	= _pathBookmark.GetBounds();
				Rectangle boundsR	= Rectangle.Truncate(boundsF);

				Rectangle boundingPathBound = DrawingUtils.GetBoundingRect(boundsR, DrawingUtils.Pens.BookmarkBorder);

				return boundingPathBound.Width + borderWidth;
			}
		}

		/// <summary>
		/// Height of the bookmark representation in pixels.
		/// </summary>
		public int Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
				// The path must be rebuilt before the images, because UpdateImages draws the path
				// and sizes the bitmaps from its bounds.
				UpdateBookmarkPath();
                UpdateImages();
			}
		}

		/// <summary>
		/// Position of the bookmark representation in parent coordinates.
		/// </summary>
		public virtual Point Position
		{
			get
			{
				if (_pathBookmark == null)
					UpdateBookmarkPath();

				RectangleF boundsF	= _pathBookmark.GetBounds();
				Rectangle boundsR	= System.Drawing.Rectangle.Truncate(boundsF);

				// consider framewidth
				Rectangle boundingPathBound = DrawingUtils.GetBoundingRect(boundsR, DrawingUtils.Pens.BookmarkBorder);

				// The shape is centred on Center; integer division rounds an odd width down,
				// shifting the image half a pixel right.
				return new Point(Center - boundingPathBound.Width / 2, 0);
			}
		}

		/// <summary>
		/// Rect of this representation in parent coordinates.
		/// </summary>
		public Rectangle Rect
		{
			get
			{
				// The width comes from the path, not the text, so picking covers the knob and not
				// the label.
				return new Rectangle(Position, new Size(Width,_height));				
			}
		}

		/// <summary>
		/// the representation image.
		/// </summary>
		public Image KnobImage
		{
			get
			{
				return _knobImage;
			}
		}

		/// <summary>
		/// Releases resources.
		/// </summary>
		public override void Dispose()
		{
			_representedBookmark.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(OnPropertyChanged);
			if (_image != null)
				_image.Dispose();
			if (_knobImage != null)
				_knobImage.Dispose();
			if (_imageAttributes != null)
				_imageAttributes.Dispose();
			if (_pathBookmark != null)
				_pathBookmark.Dispose();
		}

		public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj)
		{
			if (obj == _representedBookmark)
				return this;

			return null;
		}
        	/// <summary>
		/// The image is updated with the currently assigned bookmark description.
		/// </summary>
		public virtual void UpdateImages()
		{
			if (_pathBookmark == null)
				UpdateBookmarkPath();

			/* erzeuge Knopf Image */
			if (_knobImage != null)
				_knobImage.Dispose();

			/* erzeuge Bookmark Image */
			if (_image != null)
				_image.Dispose();

			RectangleF boundsF	= _pathBookmark.GetBounds();
			Rectangle boundsR	= System.Drawing.Rectangle.Truncate(boundsF);
            // consider framewidth
            Rectangle boundingPathBoundSource = DrawingUtils.GetBoundingRect(boundsR,DrawingUtils.Pens.BookmarkBorder);

            int borderWidth = DrawingUtils.FullWidth(DrawingUtils.Pens.BookmarkBorder);

			// generate knob image with parent bookmark image size
			int halfWidth = Width / 2;				
			// The knob bitmap is as tall as the pen-expanded path plus one border width, so the
			// stroked outline is not cut off at the bottom.
			_knobImage = new System.Drawing.Bitmap(Width, boundingPathBoundSource.Height + borderWidth, PixelFormat.Format32bppArgb);
			{
				Graphics g = Graphics.FromImage(_knobImage);
				// The path is centred on x = 0, so shifting by half the width moves its left half
				// into the bitmap.
				g.TranslateTransform(halfWidth, 0);
				g.FillPath(DrawingUtils.Brushes.BookmarkBackground, _pathBookmark);
				g.DrawPath(DrawingUtils.Pens.BookmarkBorder,		_pathBookmark);
				g.Dispose();
			}

			int imageWidth = _textWidth + halfWidth;
			// The label would end at Center + halfWidth + text width. If that reaches the left
			// edge of any later marker, the label is dropped and the image keeps only the knob
			// width.
			bool textClipping = TextIntersects(Center + imageWidth);
			if (textClipping)
				imageWidth = Width;
			else
				imageWidth = Width + _textWidth;

			_image = new Bitmap(imageWidth, boundingPathBoundSource.Height + borderWidth, PixelFormat.Format32bppArgb);
			// MakeTransparent with no colour uses the bitmap's lower-left pixel; on a fresh 32bpp
			// bitmap that pixel is already transparent black.
			_image.MakeTransparent();
			{
				Graphics g = Graphics.FromImage(_image);
				g.TranslateTransform(Width / 2, 0);
				g.FillPath(DrawingUtils.Brushes.BookmarkBackground, _pathBookmark);
				g.DrawPath(DrawingUtils.Pens.BookmarkBorder, _pathBookmark);
				
				/* cover text location */
				int textHeight = (int)Math.Ceiling(_descriptionFont.GetHeight(g));
				// The text is centred in a 20 px band at the bottom of the marker, 20 matching the
				// space below knobHeight in UpdateBookmarkPath. Example: a 14 px font gives pad =
				// 3 and locationFrom_top = Height - 17.
				int pad = (20 - textHeight) / 2;
				int locationFrom_top = _height - (textHeight + pad);

				if (!textClipping)
				{
					// The two half-width shifts together start the text one full knob width from
					// the left edge, just right of the knob.
					g.TranslateTransform(halfWidth, 0);
					g.DrawString(RepresentedBookmark.Description, _descriptionFont, DrawingUtils.Brushes.BookmarkText, 0, locationFrom_top);	
				}
				
				g.Dispose();
			}
		}

		/// <summary>
		/// Prüft die Zeitpunkte (anhand der Position im Frame) ob Text ohne Clipping darstellbar ist.
		/// Die Prüfung basiert auf die bisher erststellten (d.h. Bildbearbeiteten) Rechtecke der Chapter-Repräsentanz.(i.d.R. sind diese Rechtecke von links nach rechts zeilenweise bearbeitet)
		/// </summary>
		/// <param name="textEndPx">Anzuzeigender Text in Pixel bzg. zu prüfender Zeitpunkt</param>
		/// <returns>true, Bookmark-Darstellung mit zusätzlichem Text abschneiden</returns>
		public bool TextIntersects(int textEndPx)
		{
			// prüfe ob das Rechteck von einem nachfolgenden Rechteck geschnitten wird.
			ArrayList list = new ArrayList(_owningChapter.BookmarkRepresentationList);
			// Triggers and external commands are enumerated as BookmarkRepresentation, so those
			// lists must hold only this type or subclasses, or the foreach throws an
			// InvalidCastException.
			list.AddRange(_owningChapter.TriggerRepresentationList);
			list.AddRange(_owningChapter.ExternalCommandRepresentationList);

			foreach(BookmarkRepresentation rep in list)
			{
				// Only markers strictly later in time can hide the label. A marker at the same
				// time never does, even if its knob overlaps.
				if ( !ReferenceEquals(rep, this) && rep.RepresentedBookmark.Time > RepresentedBookmark.Time)
				{
					// Comparing against Rect.Left of every later marker, not just the next one,
					// hides the label if any of them starts before the text ends.
					if (textEndPx >= rep.Rect.Left)
						return true;	
				}
			}

			return false;
		}
 
		/// <summary>
		/// Zurückgegeben wird das Objekt an bzw. in den übergebenen Pixelkoordinaten
		/// </summary>
		/// <param name="coordinates">Zu prüfende Pixelkoordinaten</param>
		/// <param name="permittedTypes">zulässige Typen</param>
		/// <returns>Treffer, oder null wenn kein passendes Objekt gefunden wurde.</returns>
		public virtual IPickable PickObject(Point coordinates, Type[] permittedTypes)
		{
            // Hidden bookmarks never pick; the animation markers have no such check.
            if (!Visible)
                return null;

			if (Permitted(permittedTypes, GetType()) && DrawingUtils.LaysInRect(coordinates, Rect, true))
				return this;	
			return null;
		}

		/// <summary>
		/// Returns the border path of the Representation in pixel coordinates if the Representation
		/// is drawn with the passed pen. The border path is the path expanded to half of the drawing
		/// pen width on each side. This is especially useful for highlighting
		/// </summary>
        public GraphicsPath GetBorderPath(Pen drawingPen)
	    {
			// generate the path
			if (_pathBookmark == null)
				UpdateBookmarkPath();
					
			// copy the path and transform it to the right position
			Matrix translate = new Matrix();
			// The path is stored around x = 0, so translating by _center alone places it. The y
			// offset is 0, matching Position.
			translate.Translate(_center, 0);

			GraphicsPath path = new GraphicsPath();
			path.AddPath(_pathBookmark, false);
			path.Transform(translate);
			return path;
		}

		/// <summary>
		/// ZIndex für dieses Objekt
		/// </summary>
		public DrawingUtils.ZIndex ZIndex
		{
			get{return _drawingZIndex;}
		}

		/// <summary>
		/// Sichtbarkeit dieses Objektes
		/// </summary>
		public bool Visible
		{
			get{return _visible;}
			set{_visible = value;}
		}

		/// <summary>
		/// liefert das Destinationrechteck : 
		///	Location und Image-Größe eines Bookmark Knopfes.
		/// </summary>
		public Rectangle DestRect
		{
			get
			{
				// The size comes from the current image, so it includes the label width when the
				// label is shown; _image must exist, which only Draw ensures.
				return new Rectangle(Rect.Location, new Size(_image.Width, _image.Height));
			}
		}

		/// <summary>
		/// Zeichnen des Objektes in den übergebenen Graphics Kontext.
		/// </summary>
		/// <param name="g">Zu zeichnender Graphics-Kontext</param>
		public void Draw(Graphics g)
		{
			// Images are built lazily, so a bookmark whose Height was never set still draws once,
			// using whatever _height holds.
			if (_knobImage == null || _image == null)
				UpdateImages();

			int srcX = 0, srcY = 0;
			int width = _image.Width;
			int height = _image.Height;
			
			g.DrawImage(_image,								// image
						DestRect,							// destinationRect
						srcX, srcY, width, height,			// srcPoints & unit
						GraphicsUnit.Pixel,	
						_imageAttributes);
		}

		/// <summary>
		/// Aktualisiert den Bookmark-Pfad an Hand der derzeitig hinterlegten Beschreibung.
		/// </summary>
		protected virtual void UpdateBookmarkPath()
		{
			if (_pathBookmark != null)
				_pathBookmark.Dispose();

			int borderWidth	= DrawingUtils.FullWidth(DrawingUtils.Pens.BookmarkBorder);
			int width2		= 4;

			// Basic shape with border, not clipped path
			int knobHeight	= Height - 20;

			// Example: Height 60 with a 1 px border gives knobHeight 40, a stem from 0 to 40, a
			// tip at y 40, shoulders at y 44, and a base at y 59.
			int y_from = knobHeight + 20 - borderWidth;
			int y_fromBorder = knobHeight + width2;
			int y_toBorder = knobHeight;

			// generate path
			_pathBookmark = new GraphicsPath();

			// line of bookmark
			_pathBookmark.AddLine(0, 0,								// line
								  0, knobHeight);				

			Point[] polyBookmark = new Point[]					// polygon of bookmark
			{
				new Point(-width2, y_from),
				new Point(-width2, y_fromBorder),
				new Point(0, y_toBorder),
				new Point(width2,  y_fromBorder),
				new Point(width2,  y_from),
				new Point(-width2, y_from)
			};
			_pathBookmark.AddPolygon(polyBookmark);
		}

		/// <summary>
		/// Gets bookmark description text width in pixels.
		/// The image width must be calculated depending on the assumption that the bookmark text is anchored
		/// at the bookmark location relativ to parent coordinates.
		/// </summary>
		private void UpdateTextWidth()
		{
			// A throwaway 10x10 bitmap exists only to get a Graphics object for MeasureString.
			Image img = new Bitmap(10, 10);
			Graphics g = Graphics.FromImage(img);
			{
				string text = _representedBookmark.Description;
				Font font = _descriptionFont;
				// A null or empty description yields width 0, and _textWidthAdditionalSpace is
				// then not added.
				if (text == null || text == string.Empty)
					_textWidth = 0;
				else
					_textWidth = ( (int)Math.Ceiling( g.MeasureString(text,font).Width )  ) + _textWidthAdditionalSpace;
			}
			img.Dispose();
		}

		private void OnPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
		{
			if (sender == _representedBookmark)
			{
				if (propDesc.Name == "Description")
				{
					UpdateTextWidth();
					// The width must be measured before the images are rebuilt, because the image
					// width and the clipping test use _textWidth.
					UpdateImages();
					return;
				}

				if (propDesc.Name == "Time")
					UpdateImages();
			}
		}
	}
}
