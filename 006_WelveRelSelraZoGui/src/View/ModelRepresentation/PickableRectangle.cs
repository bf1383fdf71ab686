using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// An arbitrary rectangle within another user interface (can be picked).
	/// </summary>
	public class PickableRectangle : IPickable
	{
		public PickableRectangle(ShowObjectBaseRepresentation representedObject)
		{
			_representedObject = representedObject;
		}

		public ShowObjectBaseRepresentation RepresentedObject {
			get { return _representedObject; }
		}

		public Rectangle Rect {
			get { return _rect; }
			set { _rect = value; }
		}
		
		/// <summary>
		/// The permitted-type test uses the represented object's type, not this rectangle's, so the
		/// rectangle picks on behalf of its owner.
		/// </summary>
		public IPickable PickObject(Point coordinates, Type[] permittedTypes) {
			if (Permitted(permittedTypes, _representedObject.GetType()) && DrawingUtils.LaysInRect(coordinates, _rect, true)) {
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

		private ShowObjectBaseRepresentation _representedObject;
		private Rectangle _rect;
	}
}
