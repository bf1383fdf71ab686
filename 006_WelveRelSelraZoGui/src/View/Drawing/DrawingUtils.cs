using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Runtime.CompilerServices;


namespace WelveRel.SelraZo.Gui.View.Drawing
{
	using Control = System.Windows.Forms.Control;
	/// <summary>
	/// Utility functions and properties related with drawing.
	/// </summary>
	/// <remarks>Maintains a lot of common used factory properties such as Brushes, Pens and Points</remarks>
	public abstract class DrawingUtils
	{
		/// <summary>
		/// Implement if you use internal colors which should be repainted in case of a system color change (for example  using 
		/// factory method like [DrawingUtils].[Colors].[YourColor] as return value)
		/// </summary>
		public static event EventHandler ColorsChanged;

		#region Static Methods
		/// <summary>
		/// returns if the given point given is inside the given rect
		/// </summary>
		/// <param name="p">the point which should be tested</param>
		/// <param name="r">the rect which should be tested</param>
		/// <param name="withBounds">if true border bounds of the rect are included</param>
		/// <returns>if the point lays within the rect</returns>
		public static bool LaysInRect(Point p, Rectangle r, bool withBounds)
		{
			// With bounds, Right and Bottom count as inside, although Rectangle.Right and Bottom
			// are one past the last pixel row and column.
			if(withBounds)
			{
				if(p.X>=r.Left && p.X <=r.Right && p.Y >=r.Top && p.Y <=r.Bottom)
				{
					return true;
				}
				return false;
			}
			else 
			{
				if(p.X>r.Left && p.X <r.Right && p.Y >r.Top && p.Y <r.Bottom)
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns the center of a rect
		/// </summary>
		/// <param name="rect">The rect which center should be determined</param>
		/// <returns>Point describing the center of the Rect</returns>
		/// <remarks>Rounds down when an uneven number is processed</remarks>
		public static Point GetCenter(Rectangle rect)
		{
			// Integer division rounds down, so a width of 5 starting at 10 gives a centre X of 12.
			int x = rect.Left + rect.Width/2;
			int y = rect.Top + rect.Height/2;
			return new Point(x,y);
		}

		/// <summary>
		/// Returns the bounding rectangle of a given rectangle with a specified border pen.
		/// </summary>
		/// <param name="originalRect">The rect to be expanded. Bounds are going to be 'outside'.</param>
		/// <param name="borderPen">A Pen which defines the width of its expansion.</param>
		/// <returns>The bounding rectangle</returns>
		public static Rectangle GetBoundingRect(Rectangle originalRect, Pen borderPen)
		{
			// Expands on every side by half the pen width, because GDI+ centres a border stroke on
			// the rectangle edge. A 3 px pen gives HalfWidth 1, so odd widths lose the extra
			// pixel.
			return GetExpandedRect(originalRect, DrawingUtils.HalfWidth(borderPen));
		}

		/// <summary>
		/// Returns the bounding rectangle of a given rectangle with a specified border pen.
		///
		/// </summary>
		/// <param name="originalRect">The rect to be expanded. Bounds are going to be 'outside'.</param>
		/// <param name="borderPen">A Pen which defines the width of its expansion.</param>
		/// <returns>The bounding rectangle</returns>
		public static RectangleF GetBoundingRect(RectangleF originalRect, Pen borderPen)
		{
			return GetExpandedRect(originalRect, (float)DrawingUtils.HalfWidth(borderPen));
		}

		/// <summary>
		/// Returns an expanded rectangle (controll mass and direction using amount)
		/// </summary>
		/// <param name="originalRect">The rect to be expanded. Bounds are going to be 'outside'.</param>
		/// <param name="amount">the mass to be expaned from all directions.</param>
		/// <returns>The expanded rectangle</returns>
		public static Rectangle GetExpandedRect(Rectangle originalRect, int amount)
		{
			return GetExpandedRect(originalRect, amount, amount, amount, amount);
		}

		public static RectangleF GetExpandedRect(RectangleF originalRect, float amount)
		{
			return GetExpandedRect(originalRect, amount, amount, amount, amount);
		}
		
		/// <summary>
		/// Moves the left and top edges out by amountX and amountY and the right and bottom edges
		/// by amountR and amountB. Negative amounts shrink the rectangle. With 10,10,20,20 and
		/// amounts 1,2,3,4 the result is 9,8,24,26.
		/// </summary>
		public static Rectangle GetExpandedRect(Rectangle originalRect, int amountX, int amountY, int amountR, int amountB)
		{
			int newX = originalRect.X - amountX;
			int newY = originalRect.Y - amountY;
			int newWidth = originalRect.Width + amountX + amountR;
			int newHeight = originalRect.Height + amountY + amountB ;
			
			return new Rectangle(newX, newY, newWidth, newHeight);
		}

		public static RectangleF GetExpandedRect(RectangleF originalRect, float amountX, float amountY, float amountR, float amountB)
		{
			float newX = originalRect.X - amountX;
			float newY = originalRect.Y - amountY;
			float newWidth = originalRect.Width + amountX + amountR;
			float newHeight = originalRect.Height + amountY + amountB ;
			
			return new RectangleF(newX, newY, newWidth, newHeight);
		}

		/// <summary>
		/// Determines half width of a pens border in pixels
		/// </summary>
		/// <param name="pen">The pen to be determined</param>
		/// <returns>the width of of its border in pixels</returns>
		public static int HalfWidth(Pen pen)
		{
			// Integer halving: a 1 px pen gives 0 and a 2 px pen gives 1.
			return DrawingUtils.FullWidth(pen)/2;
		}

		/// <summary>
		///  Determines width of a pens border in pixels
		/// </summary>
		/// <param name="pen">The pen to be determined</param>
		/// <returns>the width of of its border in pixels</returns>
		public static int FullWidth(Pen pen)
		{
			// Locks on the pen instance so width reads do not run concurrently on a pen that is
			// shared, such as a SystemPens entry.
			lock(pen)
			{
				// Width comes from the cached map where possible and is rounded to the nearest
				// pixel, so 1.5 gives 2.
				return (int)Math.Round(Pens.GetWidth(pen));
			}
		}

		/// <summary>
		/// Creates points starting at the left corner walking to the right and filling height (zigzag-like)
		/// </summary>
		/// <param name="points">A reference to the points which are going to be filled. Points must be specified with width*2</param>
		/// <param name="numPoints">The amount of points. Means amount of spikes to be added.</param>
		/// <param name="totalHeight">The complete heighto points are going to be filled with</param>
		/// <param name="widthSpikes">The width of spikes. (2* widthSpikes =  total width.</param>
		/// <param name="offsetY">An offset which is going to be added to all points Y value</param>
		public static void FillPointsVerticalZigZag(ref Point[] points, int numPoints, int totalHeight, int widthSpikes, float offsetY)
		{
			FillPointsVerticalZigZag(ref points, 0, numPoints, totalHeight, widthSpikes, offsetY);
		}

		/// <summary>
		/// Fills numPoints points from startIndex on, spread evenly over totalHeight from offsetY down,
		/// alternating between the left edge (x 0) and the tip of a spike (x widthSpikes).
		/// </summary>
		public static void FillPointsVerticalZigZag(ref Point[] points, int startIndex, int numPoints, int totalHeight, int widthSpikes, float offsetY)
		{
			for (int i = 0; i < numPoints; i++)
			{
				float y = offsetY;
				if (numPoints > 1)
				{
					y += (float)totalHeight * i / (numPoints - 1);
				}
				points[startIndex + i] = new Point((i % 2 == 0) ? 0 : widthSpikes, (int)Math.Round(y));
			}
		}

		/// <summary>
		/// Creates an ImageAttributes object with a color matrix controlling alpha values (very slow)
		/// </summary>
		/// <param name="alpha">0..255</param>
		/// <returns>ImageAttributes object</returns>
		public static ImageAttributes CreateAttributes(int alpha)
		{
			// Maps 0..255 onto 0..1; for example 128 gives about 0.502.
			return CreateAttributes(alpha/255f);
		}

		/// <summary>
		/// Creates an ImageAttributes object with a color matrix controlling alpha values (very slow)
		/// </summary>
		/// <param name="alpha">0.f ~ 1.f</param>
		/// <returns>ImageAttributes object</returns>
		public static ImageAttributes CreateAttributes(float alpha)
		{
			ImageAttributes att = new ImageAttributes();
			ColorMatrix matrix = new ColorMatrix();
			// Matrix33 scales the alpha channel of every pixel, while the rest of the identity
			// matrix leaves the colour unchanged.
			matrix.Matrix33 = alpha;
			att.SetColorMatrix(matrix); 
			return att;
		}

		/// <summary>
		/// Adds, overwrites or modifies transparency of a given SolidBrush
		/// </summary>
		/// <param name="original">The original brush</param>
		/// <param name="alpha">The alpha value to be added (0.0f-1.0f)</param>
		/// <returns>the source brush with a new alpha value</returns>
		public static SolidBrush AddTransparency(SolidBrush original, float alpha)
		{
			// Truncates rather than rounds: 0.3 gives 76, not 77. Values outside 0..1 give an
			// alpha outside 0..255, which Color.FromArgb rejects.
			return AddTransparency(original, (int)(alpha*255));
		}

		/// <summary>
		/// Adds, overwrites or modifies transparency of a given SolidBrush
		/// </summary>
		/// <param name="original">The original brush</param>
		/// <param name="alpha">The alpha value to be added (0-255)</param>
		/// <returns>the source brush with a new alpha value</returns>
		public static SolidBrush AddTransparency(SolidBrush original, int alpha)
		{
			// Always returns a new brush, so a shared system brush passed in is never changed; the
			// caller owns the result.
			return new SolidBrush(AddTransparency(original.Color, alpha));
		}

		/// <summary>
		/// Adds, overwrites or modifies transparency of a given Pen
		/// </summary>
		/// <param name="original">The original Pen</param>
		/// <param name="alpha">The alpha value to be added (0.0f-1.0f)</param>
		/// <returns>the source Pen with a new alpha value</returns>
		public static Pen AddTransparency(Pen original, float alpha)
		{
			return AddTransparency(original, (int)(alpha*255));
		}

		/// <summary>
		/// Adds, overwrites or modifies transparency of a given Pen
		/// </summary>
		/// <param name="original">The original Pen</param>
		/// <param name="alpha">The alpha value to be added (0-255)</param>
		/// <returns>the source Pen with a new alpha value</returns>
		public static Pen AddTransparency(Pen original, int alpha)
		{
			// Only colour and width are copied to the new pen; dash style, caps and other pen
			// settings are not carried over.
			return new Pen(AddTransparency(original.Color, alpha), original.Width);
		}

		/// <summary>
		/// Adds, overwrites or modifies transparency of a given color.
		/// </summary>
		/// <param name="original">The original color.</param>
		/// <param name="alpha">Alpha amount between 0.0f and 1.0f</param>
		/// <returns>The color with added transparency</returns>
		public static Color AddTransparency(Color original, float alpha)
		{
			return AddTransparency(original, (int)(alpha*255));
		}

		/// <summary>
		/// Adds, overwrites or modifies transparency of a given color.
		/// </summary>
		/// <param name="original">The original color.</param>
		/// <param name="alpha">Alpha amount between 0 and 255</param>
		/// <returns>The color with added transparency</returns>
		public static Color AddTransparency(Color original, int alpha)
		{
			// The original alpha is dropped and replaced, not multiplied.
			return Color.FromArgb(alpha, original.R, original.G, original.B);
		}

		/// <summary>
		/// Brushes, Pens and Colors are rebuilt before ColorsChanged fires, so handlers already
		/// read the new values. The event sender is null.
		/// </summary>
		public static void OnSystemColorsChanged()
		{
			// Reaching a nested class here also runs its static constructor first when it has not
			// run yet.
			DrawingUtils.Brushes.OnSystemColorsChanged();
			DrawingUtils.Pens.OnSystemColorsChanged();
			DrawingUtils.Colors.OnSystemColorsChanged();
			if(ColorsChanged!=null)
			{
				ColorsChanged(null, EventArgs.Empty);
			}
		}
		#endregion
		
		#region Embedded Classes

		/// <summary>
		/// Declaration order sets the values from 0 upward, and DrawingManager paints lower values
		/// first, so inserting or reordering members changes what is drawn on top.
		/// </summary>
		public enum ZIndex
		{
			Layer,
			Track,
			MediaObject,
			Bookmark,
			Trigger,
			ExternalCommand,
			AnimationStartTime,
			AnimationEndTime,
			KeyFrame,
			HighlightPath,
			SelectionPath,
			DraggedObject,
			PlayCursor
		}

		/// <summary>
		/// Brushes. Maintains a lot of common used brushes.
		/// </summary>
		/// <remarks>Use Brushes instead of <see cref="System.Drawing.SystemBrushes"/>.</remarks>
		public abstract class Brushes
		{
			/// <summary>
			/// Fills the fields on first use of the class, so they are never read before they are
			/// set.
			/// </summary>
			static Brushes()
			{
				OnSystemColorsChanged();
			}

			// Milieu specific (drawing model objects)
			
			/// <summary>
			/// Draws CaptionText color of a Milieu.Layer.
			/// </summary>
			public static SolidBrush LayerCaptionText;

			public static SolidBrush LayerEmptyCaptionText;

			public static SolidBrush TrackBackground;

			public static SolidBrush MediaObjectBackground;

			public static SolidBrush MediaObjectText;

			public static SolidBrush TimeLineTimeMarks;

			public static SolidBrush BookmarkBackground;

			public static SolidBrush BookmarkText;

			public static SolidBrush TriggerText;

			public static SolidBrush ExternalCommandText;

			public static SolidBrush TriggerBackground;

			public static SolidBrush ExternalCommandBackground;

			public static SolidBrush PlayCursorBackground;

			public static SolidBrush LayerOverviewChapterName;

			public static SolidBrush AnimatedParameterName;

			public static SolidBrush KeyFrameBackground;

			public static SolidBrush AnimationBackground;

			public static SolidBrush AnimationStartTime;

			public static SolidBrush AnimationEndTime;

			public static SolidBrush ParameterGroupNameText;
		
			public static void OnSystemColorsChanged()
			{
				// Many of these fields hold the shared SystemBrushes instances themselves;
				// changing such a brush would change every user of it, so derive new brushes with
				// AddTransparency.
				LayerCaptionText		= SystemBrushes.ControlText as SolidBrush;
				// Transparent variants are new brushes built from the current system colour, which
				// is why they have to be rebuilt when system colours change.
				LayerEmptyCaptionText	= DrawingUtils.AddTransparency(SystemBrushes.ControlText as SolidBrush, Constants.TRANSPARENCY_EMPTY_LAYER);
				TrackBackground			= SystemBrushes.Control as SolidBrush;
				MediaObjectBackground	= SystemBrushes.ControlLightLight as SolidBrush;
				MediaObjectText			= SystemBrushes.ControlText as SolidBrush;
				TimeLineTimeMarks		= SystemBrushes.ControlText as SolidBrush;
				BookmarkBackground		= new SolidBrush(Color.Lime);
				BookmarkText			= SystemBrushes.ControlText as SolidBrush;
				TriggerText				= SystemBrushes.ControlText as SolidBrush;
				TriggerBackground		= new SolidBrush(Color.Blue);
				ExternalCommandBackground = new SolidBrush(Color.Yellow);
				ExternalCommandText		= SystemBrushes.ControlText as SolidBrush;
				PlayCursorBackground	= SystemBrushes.ControlDarkDark as SolidBrush;
				LayerOverviewChapterName = SystemBrushes.ControlText as SolidBrush;
				AnimatedParameterName	 = SystemBrushes.ControlText as SolidBrush;
				KeyFrameBackground		= new SolidBrush(Color.Blue);
				AnimationBackground		= DrawingUtils.AddTransparency(SystemBrushes.ControlText as SolidBrush, Constants.TRANSPARENCY_ANIMATION_BACKGROUND);
				AnimationStartTime		= SystemBrushes.ControlText as SolidBrush;
				AnimationEndTime		= SystemBrushes.ControlText as SolidBrush;
				ParameterGroupNameText	= SystemBrushes.ControlText as SolidBrush;
			}
		}

		/// <summary>
		/// Pens. Maintains a lot of common use pens. 
		/// </summary>
		/// <remarks>
		/// Use Pens instead of <see cref="SystemPens"/>. 
		/// Pens such as (SystemPens.ControlText) can't be modified because they share values.
		/// Changing these e.g. using UseTransparency would cause changes in several values. Avoid this at all cost.
		/// </remarks>
		public abstract class Pens
		{
			/// <summary>
			/// Keyed by pen instance. Pens created later in OnSystemColorsChanged are not added
			/// here, so their width is read from the pen itself.
			/// </summary>
			static Hashtable _penWidthMap = new Hashtable();

			/// <summary>
			/// The fields are filled first so the reflection loop below finds the pens and caches
			/// their widths.
			/// </summary>
			static Pens()
			{
				OnSystemColorsChanged();

				// Every public static Pen field is picked up, so a new Pen field is cached without
				// further code.
				System.Reflection.FieldInfo[] fis = typeof(Pens).GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);

				foreach(System.Reflection.FieldInfo fi in fis)
				{
					System.Object fo = fi.GetValue(null);
					if(fo is Pen)
					{
						Pens.MapPen(fo as Pen);
					}
				}
			}


			
			
			/// <summary>
			/// Returns the width of a given Pen
			/// </summary>
			/// <param name="pen">Pen to be determined</param>
			/// <returns>Width of the Pen</returns>
			/// <remarks>
			/// Something was wrong with the .Net Framework's internal pen width counting using the Pen instance itself (Thread Locking).
			/// This is a workaround. Pens initialized in this class are saved in _penWidthMap; for all others the pen's own width is returned.
			/// </remarks>
			public static float GetWidth(System.Drawing.Pen pen) 
			{
				// Falls back to the pen's own Width for pens that are not in the map.
				if(_penWidthMap.Contains(pen))
				{
					return (float)(_penWidthMap[pen] );

				}

				return pen.Width;
			}

			private static void MapPen(Pen p)
			{
				_penWidthMap[p] = p.Width;
			}

			// Milieu specific (drawing model objects)

			/// <summary>
			/// Used to draw the border of a Milieu.Layer.
			/// </summary>
			public static System.Drawing.Pen LayerBorder;

			/// <summary>
			/// Used to draw the border of a Milieu.Layer when its empty (e.g. when being dragged.
			/// </summary>
			public static System.Drawing.Pen LayerEmptyBorder;

			/// <summary>
			/// Used to draw the border of a Milieu.MediaObject.
			/// </summary>
			public static System.Drawing.Pen MediaObjectBorder;

			public static System.Drawing.Pen MediaObjectIconBorder;

			public static System.Drawing.Pen HighlightBorder;

			public static System.Drawing.Pen SelectionBorder;

			public static System.Drawing.Pen TimeLineDashes;

			public static System.Drawing.Pen BookmarkBorder;

			public static System.Drawing.Pen TriggerBorder;

			public static System.Drawing.Pen ExternalCommandBorder;

			public static System.Drawing.Pen TimeLineBottomLine;

			public static System.Drawing.Pen PlayCursorBorder;

			public static System.Drawing.Pen ChapterOverviewBorder;

			public static System.Drawing.Pen ChapterOverviewBorderRepeat;

			public static System.Drawing.Pen MediaObjectRepeatInfinitelyEnd;

			public static System.Drawing.Pen AnimatedParameterBorder;

			public static System.Drawing.Pen AnimatedParameterNameSeperator;

			public static System.Drawing.Pen AnimatedParameterKeyFrameLine;

			public static System.Drawing.Pen KeyFrameBorder;

			public static System.Drawing.Pen ParameterGroupBorder;

			public static void OnSystemColorsChanged()
			{
				LayerBorder				= new Pen(SystemColors.ControlText, 2);
				LayerEmptyBorder		= new Pen(DrawingUtils.AddTransparency(SystemColors.ControlText, Constants.TRANSPARENCY_EMPTY_LAYER), 2);
				MediaObjectBorder		= new Pen(SystemColors.ControlText, 1);
				MediaObjectIconBorder	= new Pen(System.Drawing.Color.FromArgb(180,System.Drawing.Color.Black), 1);
				HighlightBorder			= new Pen(SystemColors.ControlLightLight, 2);
				SelectionBorder			= new Pen(Color.FromArgb(220,30,60), 2);
				// These fields are the shared SystemPens instances and must not be changed in
				// place; use AddTransparency to get a separate copy.
				TimeLineDashes			= SystemPens.ControlText;
				BookmarkBorder			= SystemPens.ControlText;
				TriggerBorder			= SystemPens.ControlText;
				ExternalCommandBorder	= SystemPens.ControlText;
				TimeLineBottomLine		= SystemPens.ControlDarkDark;
				PlayCursorBorder		= SystemPens.ControlText;
				ChapterOverviewBorder	= new Pen(SystemColors.ControlDarkDark, 1);
				ChapterOverviewBorderRepeat = new Pen(DrawingUtils.AddTransparency(SystemColors.ControlDarkDark, Constants.TRANSPARENCY_SHOWOBJECT_REPEATS),1);
				MediaObjectRepeatInfinitelyEnd = new Pen(DrawingUtils.AddTransparency(SystemColors.ControlText, Constants.TRANSPARENCY_SHOWOBJECT_REPEATS),1);
				AnimatedParameterBorder = new Pen(SystemColors.ControlText, 2);
				AnimatedParameterNameSeperator = new Pen(SystemColors.ControlText, 2);
				AnimatedParameterKeyFrameLine = new Pen(Color.DarkGreen, 2);
				KeyFrameBorder			= SystemPens.ControlText;
				ParameterGroupBorder	= new Pen(DrawingUtils.AddTransparency(SystemColors.ControlText, Constants.TRANSPARENCY_PARAMETER_GROUP_BORDER),1);
			}
		}

		/// <summary>
		/// Use Fonts instead of <see cref="System.Drawing.SystemFonts"/>.
		/// </summary>
		public abstract class Fonts
		{			
			/// <summary>
			/// Used to draw the name of a Milieu.Layer
			/// </summary>
			public static readonly Font LayerCaptionName = Control.DefaultFont;

			/// <summary>
			/// Used to draw the type of a Milieu.Layer
			/// </summary>
			public static readonly Font LayerCaptionType = new Font(LayerCaptionName, FontStyle.Regular);

			/// <summary>
			/// used do draw the resource name of a Milieu.MediaObject
			/// </summary>
			public static readonly Font MediaObjectResourceName = new Font(Control.DefaultFont, FontStyle.Bold);

			/// <summary>
			/// Used to draw a media objects kind
			/// </summary>
			public static readonly Font MediaObjectType = new Font(MediaObjectResourceName, FontStyle.Regular);
			
			/// <summary>
			/// Used to describe a TimeLine TimeMark
			/// </summary>
			public static readonly Font TimeLineTimeMarks = Control.DefaultFont;

			public static readonly Font BookmarkDescription = Control.DefaultFont;

			public static readonly Font TriggerDescription = new Font(Control.DefaultFont, FontStyle.Italic);

			public static readonly Font ExternalCommandDescription = Control.DefaultFont;

			public static readonly Font LayerOverviewChapterName = new Font(Control.DefaultFont, FontStyle.Bold);

			public static readonly Font AnimatedParameterName = new Font(Control.DefaultFont, FontStyle.Bold);
			public static readonly Font ParameterGroupName = new Font(Control.DefaultFont, FontStyle.Bold);
		}
		
		/// <summary>
		/// Use Colors instead of <see cref="System.Drawing.SystemColors"/> in factory methods.
		/// </summary>
		public abstract class Colors
		{

			/// <summary>
			/// Fills the colour fields on first use, the same way as Brushes and Pens.
			/// </summary>
			static Colors()
			{
				OnSystemColorsChanged();
			}
			
			/// <summary>
			/// Layer Caption Color 1. For linear gradient brushes. Use in conjuntion with <see cref="LayerCaption2"/>.
			/// </summary>
			public static Color LayerCaption1;
			/// <summary>
			/// Layer Caption Color 2. For linear gradient brushes. Use in conjuntion with <see cref="LayerCaption1"/>.
			/// </summary>
			public static Color LayerCaption2;

			public static Color LayerEmptyCaption1;

			public static Color LayerEmptyCaption2;

			public static Color TrackBorderColor1;

			public static Color TrackBorderColor2;

			public static Color AnimatableParameterBackground1;

			public static Color AnimatableParameterBackground2;

			public static void OnSystemColorsChanged()
			{
				LayerCaption1				= SystemColors.ControlLightLight;
				LayerCaption2				= SystemColors.ControlDarkDark;
				LayerEmptyCaption1			= DrawingUtils.AddTransparency(SystemColors.ControlLightLight, Constants.TRANSPARENCY_EMPTY_LAYER);
				LayerEmptyCaption2			= DrawingUtils.AddTransparency(SystemColors.ControlDarkDark, Constants.TRANSPARENCY_EMPTY_LAYER);
				TrackBorderColor1			= SystemColors.ControlLightLight;
				TrackBorderColor2			= SystemColors.ControlDarkDark;
				AnimatableParameterBackground1 = SystemColors.ControlDarkDark;
				AnimatableParameterBackground2 = SystemColors.Control;
			}
		}

		/// <summary>
		/// Number factory class
		/// </summary>
		public abstract class Constants
		{
			/// <summary>
			/// A constant holding Windows maximum image dimension
			/// </summary>
			public const int MAX_IMAGE_DIMENSION = 32000;

			public const int TRACK_HEIGHT = 30;

			public const int TRACK_BORDER_SIZE = 3;

			public const int SPACE_TRACK_MEDIAOBJECT = 1;

			/// <summary>
			/// Use this value when determining where a MediaObject should be drawn on screen.
			/// </summary>
			public const int MEDIAOBJECT_HEIGHT = TRACK_HEIGHT-SPACE_TRACK_MEDIAOBJECT-SPACE_TRACK_MEDIAOBJECT;

			public const int BOOKMARK_KNOB_HEIGHT = 20;

			public const int BOOKMARK_WIDTH = 8;

			public const int TRIGGER_WIDTH = 15;

			public const int TRIGGER_HEIGHT = 10;

			public const int EXTERNALCOMMAND_WIDTH = 15;

			public const int EXTERNALCOMMAND_HEIGHT = 10;

			public const int KEYFRAME_WIDTH = 10;

			public const int KEYFRAME_HEIGHT = 15;

			/// <summary>
			/// Alpha fractions for AddTransparency; 0.3 becomes alpha 76.
			/// </summary>
			public const float TRANSPARENCY_EMPTY_LAYER = 0.3f;

			public const float TRANSPARENCY_DRAGGED_OBJECT = 0.7f;

			public const float TRANSPARENCY_DRAGGED_KEY_FRAME_BACK = 0.3f;

			public const float TRANSPARENCY_DRAGGED_KEY_FRAME_BORDER = 0.85f;

			public const float TRANSPARENCY_SHOWOBJECT_REPEATS = 0.4f;

			public const float TRANSPARENCY_MEDIA_OBJECT_OVERLAY_ICON = 0.8f;

			public const float TRANSPARENCY_ANIMATION_BACKGROUND = 0.2f;
			
			public const float TRANSPARENCY_PARAMETER_GROUP_BORDER  = 0.6f;

			public static readonly Point LAYER_CAPTION_TEXT_PADDING_LEFT = new Point(2,2);

			public const int MARGIN_ANIMATABLE_PARAMETER_NAME_LEFT = 5;
			public const int MARGIN_ANIMATABLE_PARAMETER_NAME_RIGHT = 15;

			public const int MARGIN_ANIMATABLE_PARAMETER_KEYFRAME_LINE = 10;

			public const int ANIMATION_STARTTIME_RECT_HEIGHT = 5;

			public const int ANIMATION_STARTTIME_RECT_WIDTH = 8;

			public const int ANIMATION_ENDTIME_RECT_HEIGHT = 5;

			public const int ANIMATION_ENDTIME_RECT_WIDTH = 8;

			public const int SNAP_TO_OBJECT_MARGIN = 7;

			/// <summary>
			/// Not const or readonly, so it can be reassigned at run time.
			/// </summary>
			public static System.Windows.Forms.Keys SURPRESS_SNAP_KEYS = System.Windows.Forms.Keys.Control;

		}
		#endregion
	}
}
