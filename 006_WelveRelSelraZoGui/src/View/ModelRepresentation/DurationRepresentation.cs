/*
 * A narrow, pickable strip at the right edge of an owning media object's single-loop rectangle. It
 * is as tall as the owner and stands for no model object of its own.
 */
using System;
using System.Drawing;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	public class DurationRepresentation : ShowObjectBaseRepresentation, IPickable, IOwnedByMediaObjectRepresentation
	{

		public const int WIDTH = 2;
		private MediaObjectRepresentation _owner = null;
		private int _width = WIDTH;


		public DurationRepresentation( MediaObjectRepresentation owner)
		{
			_owner = owner;
		}

		public MediaObjectRepresentation Owner
		{
			get
			{
				return _owner;
			}
		}


		public override WelveRel.SelraZo.Gui.Model.ShowObjectBase RepresentedObject
		{
			get
			{
				return null;
			}
		}

		public int Width
		{
			get 
			{ 
				return _width; 
			}
			set 
			{
				// Caps the width at WIDTH: 5 becomes 2, 1 stays 1, and negative values pass
				// through unchanged.
				_width = ( value < WIDTH )?value:WIDTH;
			}
		}

		public int Height
		{
			get
			{
				return _owner.Height;
			}
		}

		public Point Position
		{
			get
			{				
				// The strip is right-aligned in the owner's single-loop rectangle: Right 100 and
				// width 2 give x 98, so the strip covers 98 to 100.
				return new Point( _owner.RectSingleLoop.Right - _width, _owner.Position.Y );
			}
		}
		public Rectangle Rect
		{
			get
			{
				return new Rectangle( Position, new Size( Width, Height ) );
			}
		}


		public override ShowObjectBaseRepresentation GetRepresentation(WelveRel.SelraZo.Gui.Model.ShowObjectBase obj)
		{
			// Always null, so tree searches by model object never match this strip.
			return null;
		}

		public override void Dispose()
		{

		}



		public IPickable PickObject( Point coordinates, Type[] permittedTypes )
		{
			// Both the permitted-type check and the hit test must pass before the strip is
			// returned.
			if ( Permitted( permittedTypes, this.GetType() ) )
			{
				if ( DrawingUtils.LaysInRect( coordinates, Rect, true )  )
					return this;
			}
			return null;
		}

		public System.Drawing.Drawing2D.GraphicsPath GetBorderPath( Pen drawingPen )
		{
			return null;
		}
	}
}
