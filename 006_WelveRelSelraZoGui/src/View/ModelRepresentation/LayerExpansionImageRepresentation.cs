using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Represents the expansion image (the triangle pointing down or right) within a layer.
	/// </summary>
	public class LayerExpansionImageRepresentation : IPickable
	{
		public LayerExpansionImageRepresentation(LayerRepresentation layer)  {
			_layer = layer;
		}

		public LayerRepresentation Layer {
			get { return _layer; }
		}

		public int Width {
			get { return _width; }
			set { _width = value; }
		}

		public int Height {
			get { return _height; }
			set { _height = value; }
		}

	    public Point Offset {
	        get { return _offset; }
	        set { _offset = value; }
	    }

	    /// <summary>
	    /// The rectangle is relative to the layer's inner position, so it moves with the layer
	    /// without being updated.
	    /// </summary>
	    public Rectangle Rect {
	        get {
	            Point pos = new Point(_layer.PositionExclBorders.X + _offset.X, _layer.PositionExclBorders.Y + _offset.Y);
	            return new Rectangle(pos, new Size(_width, _height)); 
	        }
	    }

	    public IPickable PickObject(Point coordinates, Type[] permittedTypes) {
			if (Permitted(permittedTypes, GetType()) && DrawingUtils.LaysInRect(coordinates, Rect, true)) {
				return this;
			}
			return null;
		}

	    public GraphicsPath GetBorderPath(Pen drawingPen) {
			GraphicsPath borderPath = new GraphicsPath();
			borderPath.AddRectangle(Rect);
			return borderPath;
		}

		// Internal stuff

		/// <summary>
		/// Internal method that determines whether or not a type equals or derives from one of the permitted types.
		/// </summary>
		protected bool Permitted(Type[] permittedType, Type subClass) {
			foreach (Type type in permittedType) {
				if (subClass.Equals(type) || subClass.IsSubclassOf(type)) {
					return true;
				}
			}
			return false;
		}

		private LayerRepresentation _layer;
		private int _width;
		private int _height;
	    private Point _offset;
	}
}
