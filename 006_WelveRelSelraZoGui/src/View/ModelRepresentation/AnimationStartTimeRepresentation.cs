using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Zeitliche Repräsentation einer Animation als rechteckiges Objektbegrenzungsrechteck.
	/// Die Breite in Pixel des Rechtecks repräsentiert die Lebenszeit des isolierten Medienobjektes.
	/// </summary>
	public class AnimationStartTimeRepresentation : IDrawable, IPickable, IDisposable
	{
		/// <summary>Repräsentanz der Animation an deren Anfang diese Linie steht.</summary>
		private AnimationRepresentation _owner;

		/// <summary>Border-Path der Startzeit in Pixelkoordinaten</summary>
		private GraphicsPath _pathBorder = null;

		/// <summary>Referenzpunkt der Startzeit in Pixelkoordinaten.</summary>
		private Point _location;

		/// <summary>Höhe/Stärke der Startzeit in Pixelkoordinaten.</summary>
		private int  _height;

		/// <summary>Sichtbarkeit der Repräsentation</summary>
		private bool _visible = true;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="owner">Owning AnimationRepresentation</param>
		public AnimationStartTimeRepresentation(AnimationRepresentation owner)
		{
			// The owner is only stored; this marker never draws or picks through it.
			_owner = owner;
		}

		/// <summary>The owning Animation.</summary>
		public AnimationRepresentation OwningAnimation
		{
			get { return _owner; }
		}

		/// <summary>
		/// Location of the start time border in pixels.
		/// </summary>
		public Point Location
		{
			get {return _location;}
			set
			{
				_location = value;
				UpdateBorderPath();
			}
		}

		/// <summary>
		/// Height of the start time border in pixels.
		/// </summary>
		public int Height
		{
			get {return _height;}
			set
			{
				_height = value;
				// The bracket tapers 5 px from each end, so heights under 10 give crossed inner
				// points.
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
			// The cached path already includes the Location translation.
			if (_pathBorder == null)
				UpdateBorderPath();

			// copy the path and transform it to the right position
			Matrix translate = new Matrix();
			// The identity matrix keeps the path where the filled shape lies.

			GraphicsPath ePath = new GraphicsPath();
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
				// The bounds span x from 0 to 8, so the pick rectangle is 8 px wide, extending
				// right from Location.
				int width = (int)Math.Ceiling(boundsF.Width);
				return new Rectangle(Location,new Size(width,Height));
			}
		}

		/// <summary>
		/// ZIndex für dieses Objekt
		/// </summary>
		public DrawingUtils.ZIndex ZIndex
		{
			get{return DrawingUtils.ZIndex.AnimationStartTime;}
		}

		/// <summary>
		/// Visibility of start time.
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

			g.FillPath(DrawingUtils.Brushes.AnimationStartTime,_pathBorder);
		}

		public void UpdateBorderPath()
		{
			// Positive offsets make the bracket open to the right, towards later time, mirroring
			// the end marker's -1 and -8.
			var nx = 1;
			var ox = 8;
			var points = new Point[]
			{
				new Point(0, 0),
				new Point(ox, 0),
				new Point(nx, 5),
				new Point(nx, Height - 5),
				new Point(ox, Height),
				new Point(0, Height),
				new Point(0, 0),
			};

			// generate a closed paths to highlight the renderer using the pick color
			_pathBorder = new GraphicsPath();
			_pathBorder.AddPolygon(points);

			// copy the path and transform it to the right position
			Matrix translate = new Matrix();
			translate.Translate(Location.X,Location.Y);
			// The cached path is left in parent coordinates and Draw fills it without a further
			// transform.
			_pathBorder.Transform(translate);
		}

		/// <summary>
		/// releases border path
		/// </summary>
		public void Dispose()
		{
			// Only the reference is dropped; the path is rebuilt lazily on the next use.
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
				if (subClass.Equals(permitted) || subClass.IsSubclassOf(permitted))
					return true;
			}

			return false;
		}

	}
}
