using System;
using System.Drawing;
using System.Drawing.Imaging;

using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Object to draw a BookmarkRepresentation during a Drag'n'Drop
	/// </summary>
	public class DraggedBookmarkRepresentation : IDrawable
	{
		/// <summary>
		/// Bookmark dragged
		/// </summary>
		private BookmarkRepresentation _bookmark;
		
		/// <summary>
		/// Drag offset of the bookmark during Drag'n'Drop
		/// </summary>
		private Point _dragOffset;
		
		/// <summary>
		/// Image attributes to draw the bookmark when dragged
		/// </summary>
		private ImageAttributes _imageAttributesDragged=new ImageAttributes();

		/// <summary>
		/// The component is visible if true
		/// </summary>
		private bool _visible=true;

		/// <summary>
		/// Creates a new dragged bookmark representation
		/// </summary>
		/// <param name="bookmark">Dragged bookmark</param>
		public DraggedBookmarkRepresentation(BookmarkRepresentation bookmark)
		{
			_bookmark=bookmark;
			
			// Create image attributes to draw bookmark when dragged
			ColorMatrix cm=new ColorMatrix();
			// Scales the alpha channel to 70%, so the knob image is drawn semi-transparent.
			cm.Matrix33=0.7f;
			_imageAttributesDragged.SetColorMatrix(cm);
		}

		/// <summary>
		/// Bookmark dragged
		/// </summary>
		public BookmarkRepresentation Bookmark
		{
			get { return _bookmark; }
			set { _bookmark=value; }
		}

		/// <summary>
		/// Drag offset of the bookmark during Drag'n'Drop
		/// </summary>
		public Point DragOffset
		{
			get { return _dragOffset; }
			set { _dragOffset=value; }
		}

		
		/// <summary>
		/// Drawing index of this object
		/// </summary>
		public DrawingUtils.ZIndex ZIndex
		{
			get { return DrawingUtils.ZIndex.DraggedObject; }
		}

		/// <summary>
		/// The component is visible if true
		/// </summary>
		public bool Visible
		{
			get { return _visible; }
			set { _visible=value; }
		}

		/// <summary>
		/// Rectangle to draw into (destination)
		/// </summary>
		public Rectangle DestRect
		{
			get
			{
				// Rectangle is a value type, so offsetting this copy leaves the bookmark's own
				// rectangle unchanged.
				Rectangle destRect=_bookmark.Rect;
				destRect.Offset(_dragOffset);
				return destRect;
			}
		}

		/// <summary>
		/// Draws this object on the specified graphics context
		/// </summary>
		/// <param name="g">Graphics context to draw on</param>
		public void Draw(Graphics g)
		{
			int sourceX=0;
			int sourceY=0;
			int sourceWidth=_bookmark.KnobImage.Width;
			int sourceHeight=_bookmark.KnobImage.Height;
			// The whole knob image is stretched into DestRect using the translucent attributes.
			g.DrawImage(_bookmark.KnobImage,
			            DestRect,
			            sourceX,
			            sourceY,
			            sourceWidth,
			            sourceHeight,
			            GraphicsUnit.Pixel,
			            _imageAttributesDragged);
		}

		/// <summary>
		/// Set the x-coordinate of the object
		/// </summary>
		/// <param name="newX">New x-coordinate</param>
		public void SetCurrentX(int newX)
		{
			// The position is kept as an offset from the bookmark's DestRect. For example,
			// DestRect.X 100 and newX 140 store 40.
			_dragOffset.X=newX-_bookmark.DestRect.X;
		}
		
		/// <summary>
		/// Set the y-coordinate of the object
		/// </summary>
		/// <param name="newY">New y-coordinate</param>
		public void SetCurrentY(int newY)
		{
			_dragOffset.Y=newY-_bookmark.DestRect.Y;
		}
	}
}
