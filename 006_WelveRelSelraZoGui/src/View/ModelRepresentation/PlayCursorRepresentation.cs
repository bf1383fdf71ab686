using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Summary description for PlayCursor.
	/// </summary>
	public class PlayCursorRepresentation : IPickable, IDrawable
	{
		public Size CURSOR_KNOB_SIZE = new Size(20, 30); //Width and height of playcursor's top
		public int MARGIN_CURSOR_LINE= 6; //Gap between cursorKnob and vertical line
		
		PlayCursor _representedPlayCursor = null;
		
		private bool _cursorKnobIsVisible = true; //If true, the knob will be drawn, otherwise not
		
		int _height = 0; //Height of vertical line in pixels
		int _posY = 0; //y-offset of verical line in pixels

		int _center = 0;
		
		bool _visible = false;
		
		GraphicsPath _borderPath = null;

		/// <summary>
		/// Represents the given play cursor; cursorKnobIsVisible says whether the knob on top is
		/// drawn (the show overview draws it, the chapter panels draw only the line).
		/// </summary>
		public PlayCursorRepresentation(PlayCursor representedPlayCursor, bool cursorKnobIsVisible)
		{
			_representedPlayCursor = representedPlayCursor;
			_cursorKnobIsVisible = cursorKnobIsVisible;
		}

		public PlayCursor RepresentedPlayCursor
		{
			get { return _representedPlayCursor; }
		}

        public bool CursorKnobIsVisible
        {
            get { return _cursorKnobIsVisible; }
            // Changing knob visibility, Center or Height rebuilds the cached border path at once.
            set { _cursorKnobIsVisible = value; UpdateBorderPath(); }
        }

        public int Center
        {
            get { return _center; }
            set { _center = value; UpdateBorderPath(); }
        }
        
        public int Height
        {
            get { return _height; }
            set { _height = value; UpdateBorderPath(); }
        }

        public int PositionY
        {
            get { return _posY; }
            set { _posY = value; }
        }

		#region IPickable Members

		public Rectangle Rect
		{
			get
			{
				// The path is built lazily on first use, so Rect and GetBorderPath also work
				// before any setter has run.
				if(_borderPath == null) 
					UpdateBorderPath();
                
				RectangleF borderPathRect = _borderPath.GetBounds();
                Rectangle drawingRect = new Rectangle((int)borderPathRect.X,
                                                                  (int)borderPathRect.Y, 
                                                                  (int)(borderPathRect.Width), 
                                                                  (int)(borderPathRect.Height));

                // Add some space for drawing the border.
                drawingRect = DrawingUtils.GetBoundingRect(drawingRect, WelveRel.SelraZo.Gui.View.Drawing.DrawingUtils.Pens.PlayCursorBorder);

				// Rect keeps only the bounds' size and re-centres it horizontally on Center at the
				// path's top, so the path's own X offset is dropped. With a 20-wide knob and Center
				// 100 the rect starts near x 90.
				Point rectPos = new Point(Center - drawingRect.Width / 2, (int)borderPathRect.Y);
				return new Rectangle(rectPos, drawingRect.Size);
			}
		}
		
		public virtual IPickable PickObject(Point coordinates, Type[] permittedTypes)
		{
			// A hit needs both a permitted type and a point inside Rect; an empty type array never
			// matches.
			if(Permitted(permittedTypes, this.GetType()) && DrawingUtils.LaysInRect(coordinates, Rect, true))
				return this;
			return null;
		}
		
		public GraphicsPath GetBorderPath(Pen drawingPen)
		{
			if(_borderPath == null) 
				UpdateBorderPath();
			return _borderPath;
		}

		public DrawingUtils.ZIndex ZIndex
		{
			get { return DrawingUtils.ZIndex.PlayCursor; }
		}

		#endregion

		#region IDrawable Members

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

		public Rectangle DestRect { get { return Rect; } }

		/// <summary>
		/// Draws the playcursor on the canvas
		/// </summary>
		/// <param name="g"></param>
		public void Draw(Graphics g)
		{
            GraphicsPath path = GetBorderPath(DrawingUtils.Pens.PlayCursorBorder);

			// Filling before stroking keeps the border on top of the fill.
			g.FillPath(DrawingUtils.Brushes.PlayCursorBackground, path);
			g.DrawPath(DrawingUtils.Pens.PlayCursorBorder, path);
		}

		#endregion

		private void UpdateBorderPath()
		{
			// The old path is disposed before it is replaced, so a path returned earlier by
			// GetBorderPath is no longer usable after any setter that rebuilds it.
			if(_borderPath != null) 
				_borderPath.Dispose();
			_borderPath = new GraphicsPath();

			Console.WriteLine("UpdateBorderPath, Center: " + Center.ToString() + ", _cursorKnobIsVisible: " + _cursorKnobIsVisible);
			
			if(_cursorKnobIsVisible)
			{
				// The knob is an isosceles triangle pointing down: a 20-wide knob gives
				// halfCursorWidth 10, so corners at Center-10 and Center+10 on y 0 and the tip at
				// Center, y 30.
				int halfCursorWidth = (int)Math.Round(CURSOR_KNOB_SIZE.Width / 2f);  // Knob width * 0.5
				Point[] knobCorners = { new Point(Center - halfCursorWidth, 0), 
										new Point(Center + halfCursorWidth, 0), 
										new Point(Center, CURSOR_KNOB_SIZE.Height) };

				Point cursorCenterTop = new Point(Center, CURSOR_KNOB_SIZE.Height);
                Point cursorCenterBottom = new Point(Center, Height);
				_borderPath.AddPolygon(knobCorners);
				// The vertical line starts at the knob tip and runs to Height, so Height is an
				// absolute y and should exceed CURSOR_KNOB_SIZE.Height for the line to point
				// downward.
				_borderPath.AddLine(cursorCenterTop, cursorCenterBottom);
			}
			else
			{
				// Without the knob the line starts at _posY instead of 0. PositionY does not
				// rebuild the path, so a new value only shows after Center, Height or
				// CursorKnobIsVisible is set again.
				Point cursorCenterTop = new Point(Center, _posY);
				Point cursorCenterBottom = new Point(Center, Height);
				_borderPath.AddLine(cursorCenterTop, cursorCenterBottom);
			}
		}
		
		protected bool Permitted(Type[] permittedType, Type subClass)
		{
			foreach(Type t in permittedType)
				if(subClass.Equals(t) || subClass.IsSubclassOf(t))
					return true;
			return false;
		}

	}
}
