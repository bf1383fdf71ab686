using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Zeitliche Repräsentation der isolierten Animation als rechteckiges Objektbegrenzungsrechteck.
	/// Die Breite in Pixel des Rechtecks repräsentiert die Lebenszeit des komplett animierten Medienobjektes.
	/// </summary>
	public class AnimationEndTimeRepresentation : IDrawable, IPickable, IDisposable
	{
		/// <summary>Repräsentanz der Animation an deren Ende diese Linie steht.</summary>
		private AnimationRepresentation _owner;

		/// <summary>Border-Path der Endzeit in Pixelkoordinaten.</summary>
		private GraphicsPath _pathBorder = null;

		/// <summary>Location der endlinie in Pixelkoordinaten.</summary>
		private Point _location;

		/// <summary>Höhe der Endlinie in Pixelkoordinaten.</summary>
		private int  _height;

		/// <summary>Sichtbarkeit der Repräsentation</summary>
		private bool _visible = true;

		/// <summary>Constructor</summary>
		/// <param name="owner">Owning AnimationRepresentation</param>
		public AnimationEndTimeRepresentation(AnimationRepresentation owner)
		{
			// The owner is only stored; this marker never draws or picks through it, so a null
			// owner is allowed here.
			_owner = owner;
		}

		/// <summary>The owning Animation.</summary>
		public AnimationRepresentation OwningAnimation
		{
			get { return _owner; }
		}

		/// <summary>
		/// Location of the end time border in pixels.
		/// </summary>
		public Point Location
		{
			get {return _location;}
			set
			{
				_location = value;
				// Rebuilding on every set keeps the cached path in step with the marker; a later
				// Height change rebuilds it again.
				UpdateBorderPath();
			}
		}

		/// <summary>
		/// Height of the end time border in pixels.
		/// </summary>
		public int Height
		{
			get {return _height;}
			set
			{
				_height = value;
				// Rebuilding also rebuilds the taper, which sits 5 px from each end, so a height
				// below 10 crosses the two inner points over.
				UpdateBorderPath();
			}
		}

		/// <summary>
		/// Zurückgegeben wird das Objekt an bzw. in den übergebenen Pixelkoordinaten
		/// </summary>
		/// <param name="coordinates">Zu prüfende Pixelkoordinaten</param>
		/// <param name="permittedTypes">zulässige Typen</param>
		/// <returns>Treffer, oder null wenn kein passendes Objekt gefunden wurde.</returns>
		public IPickable  PickObject(Point coordinates, Type[] permittedTypes)
		{
			// A null permittedTypes array throws in Permitted; an empty array picks nothing.
			if (Permitted(permittedTypes, GetType()) && DrawingUtils.LaysInRect(coordinates, DestRect, true))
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
			// The cached path is already translated by Location in UpdateBorderPath.
			if (_pathBorder == null)
				UpdateBorderPath();

			// copy the path and transform it to the right position
			Matrix translate = new Matrix();
			// The identity matrix keeps the path where the filled shape lies.

			GraphicsPath ePath = new GraphicsPath();
			// The returned path is a new object built from the cached one, so the caller may
			// transform or dispose it without changing _pathBorder.
			ePath.AddPath(_pathBorder, false);
			ePath.Transform(translate);
			return ePath;
		}

		/// <summary>
		/// Bounding rect of border path.
		/// </summary>
		public Rectangle DestRect
		{
			get
			{
				if (_pathBorder == null)
					UpdateBorderPath();

				RectangleF boundsF	= _pathBorder.GetBounds();
				// The path spans x from -8 to 0, so its bounds are 8 px wide and the rectangle is
				// 8 px wide, ending at Location and reaching to its left.
				int width = (int)Math.Ceiling(boundsF.Width);
				return new Rectangle(new Point(Location.X - width, Location.Y),new Size(width,Height));
			}
		}

		/// <summary>
		/// ZIndex für dieses Objekt
		/// </summary>
		public DrawingUtils.ZIndex ZIndex
		{
			get{return DrawingUtils.ZIndex.AnimationEndTime;}
		}

		/// <summary>
		/// Visibility of end time.
		/// </summary>
		public bool Visible
		{
			get {return _visible;}
			set {_visible = value;}
		}

		public void Draw(Graphics g)
		{
			if (_pathBorder == null)
				UpdateBorderPath();

			g.FillPath(DrawingUtils.Brushes.AnimationEndTime,_pathBorder);
		}

		public void UpdateBorderPath()
		{
			// Negative offsets make the marker point left, towards earlier time, from the end line
			// at x = 0; the start marker uses the mirrored values +1 and +8.
			var nx = -1;
			var ox = -8;

			// The shape is a bracket: flanges 8 px wide at the top and bottom, tapering over 5 px
			// to a 1 px stem. With Height 40 the stem runs from y = 5 to y = 35.
			var points = new Point[]
			{
				new Point(0, 0),
				new Point(ox, 0),
        new Point(nx,	5),
				new Point(nx,		Height - 5),
				new Point(ox,	Height),
				new Point(0,	Height),
				new Point(0,	0),
			};

			// generate a closed paths to highlight the renderer using the pick color
			_pathBorder = new GraphicsPath();
			_pathBorder.AddPolygon(points);

			// copy the path and transform it to the right position
			Matrix translate = new Matrix();
			translate.Translate(Location.X,Location.Y);
			// After this translation the cached path lies in parent coordinates; Draw fills it as
			// it stands.
			_pathBorder.Transform(translate);
		}

		/// <summary>
		/// releases border path
		/// </summary>
		public void Dispose()
		{
			// Only the reference is dropped; the next Draw, DestRect or GetBorderPath call
			// rebuilds the path.
			if (_pathBorder != null)
				_pathBorder = null;
		}

		/// <summary>
		/// Ermittelt, ob wenigstens eine der Typen im zulässigen Typ-Array, in der Vererbungshierarchie
		/// der gegebenen Klasse enthalten ist.
		/// </summary>
		/// <param name="permittedType">Zulässige Typen</param>
		/// <param name="subClass">Auf Zulässigkeit zu prüfende Klasse</param>
		/// <returns>true, wenn ein zulässiger Typ gefunden wurde.</returns>
		private bool Permitted(Type[] permittedType, Type subClass)
		{
			foreach (Type permitted in permittedType)
			{
				// Equals together with IsSubclassOf accepts the exact type and any base class
				// given in the list.
				if (subClass.Equals(permitted) || subClass.IsSubclassOf(permitted))
					return true;
			}

			return false;
		}

	}
}
