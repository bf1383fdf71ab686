using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelveRel.SelraZo.Gui.View.Drawing
{
	/// <summary>
	/// Path that might be drawn on a graphics.
	/// </summary>
	public class DrawablePath : IDrawable
	{
		// Fields...
		private GraphicsPath _path;
		private Pen _pen;
	    /// <summary>
	    /// Layer ordering only. Draw itself ignores both this and Visible.
	    /// </summary>
	    private DrawingUtils.ZIndex _zIndex;
		private bool _visible = false;

		/// <summary>
		/// Default constructor.
		/// </summary>
		public DrawablePath()
		{
		}

		/// <summary>
		/// Constructs DrawablePath with pen and ZIndex attributes.
		/// </summary>
		public DrawablePath(Pen pen, DrawingUtils.ZIndex zIndex)
		{
			_pen = pen;
			_zIndex = zIndex;
		}
		
		/// <summary>
		/// Gets/sets the path that holds the shape of this DrawablePath.
		/// </summary>
		public GraphicsPath Path
		{
			get { return _path;	}
			set { _path = value;	}
		}
		
		#region IDrawable implementation
		
		public Rectangle DestRect
		{
			get
			{
				// With no path, the bounds are an empty rectangle.
				if (_path == null)
					return new Rectangle();

				RectangleF rect = _path.GetBounds();
				// The float bounds are truncated to integers and then grown by the pen width when
				// a pen is set.
				Rectangle rRect = new Rectangle((int)rect.X, (int)rect.Y, (int)rect.Width, (int)rect.Height);

				if (_pen != null)
				{
					rRect = DrawingUtils.GetBoundingRect(rRect, _pen);
				}
				
				return rRect;
			}
		}

		public DrawingUtils.ZIndex ZIndex 
		{
			get
			{
				return _zIndex;
			}
			set
			{
				_zIndex = value;
			}
		}
		
		/// <summary>
		/// Gets/sets the pen that will be used to draw this drawable. This pen is used for drawing the shape
		/// of the path.
		/// </summary>
		public Pen Pen
		{
			get
			{
				return _pen;
			}
			set
			{
				_pen = value;
			}
		}
		
		public bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				_visible = value;
			}
        }

		public void Draw(Graphics g)
		{
			if (_path != null)
			{
				// This requires a pen whenever a path is set; the default constructor leaves the
				// pen null.
				g.DrawPath(_pen, _path);
			}
		}
		
		#endregion IDrawable implementation
	}
}
