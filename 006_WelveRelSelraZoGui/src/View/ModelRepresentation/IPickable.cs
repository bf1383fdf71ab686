using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Interface to be implemented by all objects that provide click-ability of
	/// their represented models
	/// </summary>
	public interface IPickable
	{
		/// <summary>
		/// Returns the picked object at these coordinates, restricted to the permitted types.
		/// </summary>
		IPickable PickObject(Point coordinates, Type[] permittedTypes);
		/// <summary>
		/// The outline path depends on the pen passed in.
		/// </summary>
		GraphicsPath GetBorderPath(Pen drawingPen);
	}
}
