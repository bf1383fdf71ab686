/*
 * Draws each chapter of a show in a frame topped by a caption box showing the chapter's name, on
 * top of what the base panel paints. The caption boxes are kept as pickable rectangles in a map
 * and registered with the picking manager, so chapters can be picked by their caption; Initialize,
 * PerformResizeUpdate and OnResize keep those rectangles current. Endlessly repeating chapters end
 * in a zigzag: one shared pair of paths, rebuilt on every resize, is shifted to each chapter's
 * right edge for painting and clipping and then shifted back.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.Player
{
	/// <summary>
	/// Multi chapter panel drawing each chapter inside a captioned frame.
	/// </summary>
	public partial class FramedMultiChapterPanel : MultiChapterPanel
	{
		public static SizeF PREFERRED_SIZE_CHAPTER_REPEAT_INFINITE = new SizeF(0.95F, 0);

		/// <summary>
		/// Height of the first chapter's name in the caption font, or 15 when there are no
		/// chapters; every caption box is sized from it.
		/// </summary>
		private int _heightChapterCaptionText;
		private int _paddingChapterNameLeft = 5;
		private int _paddingChapterNameTop = 5;
	 	private GraphicsPath _pathInfiniteBorder;
		private GraphicsPath _clipPathInfiniteBorder;
		/// <summary>
		/// Maps each ChapterRepresentation to the PickableRectangle over its caption box; a chapter
		/// gets its rectangle, and its picking registration, only once.
		/// </summary>
		private Hashtable _pickableChapterCaptionMap = new Hashtable();
		/// <summary>
		/// Width the control takes while the show has no duration.
		/// </summary>
		private int _emptyWidth = 150;
		/// <summary>
		/// Each zigzag spike is 6 pixels wide, and the zigzag gets one spike pair per 12 pixels of
		/// control height.
		/// </summary>
		private const int WIDTH_SPIKE_INFINITE_BORDER = 6;
		private const int HEIGHT_SPIKE_INFINITE_BORDER = 12;

		public FramedMultiChapterPanel(ShowRepresentation show, IList visualizedChapters, Controller controller,
			ZoomTimeManager zoomTimeManager, ZoomControl zoomControl):
			base(show, visualizedChapters, controller, zoomTimeManager, zoomControl, true)
		{}
		
		/// <summary>
		/// Unlike the other constructor, this one calls Initialize itself, passing only the
		/// chapters whose represented chapter is enabled.
		/// </summary>
		public FramedMultiChapterPanel(ShowRepresentation show, Controller controller,
			ZoomTimeManager zoomTimeManager, ZoomControl zoomControl):
			base(show, controller, zoomTimeManager, zoomControl, false)
		{
			IList visualizedChapters = new ArrayList();
			
			foreach (ChapterRepresentation chapter in show.Chapters) {
				if (chapter.RepresentedChapter.Enabled)	visualizedChapters.Add(chapter);
			}
			
			Initialize(show, visualizedChapters, controller, zoomTimeManager, zoomControl);
		}

		protected override void Initialize(ShowRepresentation show, IList chapters,
			Controller controller, ZoomTimeManager zoomTimeManager, ZoomControl zoomControl)
		{
			base.Initialize(show, chapters, controller, zoomTimeManager, zoomControl);
			this._stretchOnZooming = false;
			_delayResizeOperations = true;
			if (this._chapters.Count > 0) {
				using(Graphics g = CreateGraphics()) {
					// Only the first chapter's name is measured, so all captions are treated as
					// one text line of the same height.
					this._heightChapterCaptionText = (int)g.MeasureString(
						((ChapterRepresentation)_chapters[0]).RepresentedChapter.Name, DrawingUtils.Fonts.LayerOverviewChapterName).Height
						;
				}
			}
			else this._heightChapterCaptionText = 15;
			// Moves content below the caption box: text height plus top and bottom padding plus
			// half the border pen. With a 15 pixel caption and padding 5, that adds 25 plus half
			// the pen.
			int verticalMargin = this._marginVert 
				+ this._heightChapterCaptionText
				+ _paddingChapterNameTop * 2
				+ DrawingUtils.HalfWidth(DrawingUtils.Pens.ChapterOverviewBorder);
			MarginVertical = verticalMargin;

			// Creates and registers the caption rectangles before ChapterRepresentation is added
			// to the permitted picking types.
			this.UpdatePickableChapterCaptionMap();

			// Arrays have a fixed length, so the permitted types are copied into a list,
			// ChapterRepresentation is appended, and the list is copied back into a new array.
			IList t = new ArrayList(PERMITTED_PICKING_TYPES);
			t.Add(typeof(ChapterRepresentation));
			this.PERMITTED_PICKING_TYPES = new System.Type[t.Count];
			t.CopyTo(PERMITTED_PICKING_TYPES, 0);

			DisplayChapterRepeats = true;
		}

		public int EmptyWidth
		{
			get { return this._emptyWidth; }
			set 
			{ 
				// Setting the same value does nothing; the control is only resized while the total
				// duration is zero.
				if (this._emptyWidth != value) {
					this._emptyWidth = value;
					if (TotalDuration == TimeSpan.Zero) {
						this.Width = this._emptyWidth;
					}
				}
			}
		}

		protected override void OnResize(EventArgs e)
		{
			// The zigzag's point count and span depend on Height, so it is rebuilt before anything
			// that draws or clips with it.
			UpdateChapterBorderGraphicsPaths();

			Rectangle rectBordersComplete, rectBordersInner;
			foreach (DictionaryEntry entry in this._pickableChapterCaptionMap)
			{
				CalcBorderRectsOneLoop(out rectBordersComplete, out rectBordersInner,
					((ChapterRepresentation)entry.Key));
				((PickableRectangle)entry.Value).Rect = rectBordersInner;
			}
			base.OnResize(e);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DisposePaths();
			}
			base.Dispose (disposing);
		}

		private void DisposePaths()
		{
			if (this._pathInfiniteBorder != null) 
			{
				this._pathInfiniteBorder.Dispose();
				// Fields are nulled so repeated calls do nothing and PaintChapterLoop skips its
				// frame painting until the paths are rebuilt.
				this._pathInfiniteBorder = null;
			}
			if (this._clipPathInfiniteBorder != null) 
			{
				this._clipPathInfiniteBorder.Dispose();
				this._clipPathInfiniteBorder = null;
			}
			
		}

		/// <summary>
		/// Rebuilds, for the current height, the zigzag that closes an endlessly repeating
		/// chapter: the line drawn at the chapter's right edge and the clip shape just left of
		/// that edge. Both lie left of x 0; the painting code moves them to the edge.
		/// </summary>
		private void UpdateChapterBorderGraphicsPaths()
		{
			this.DisposePaths();
			// Example: Height 100 gives 100 / 12 = 8, so 17 points; any height below 12 still
			// gives 3 points.
			int numPoints = 2 * Math.Max(1, Height / HEIGHT_SPIKE_INFINITE_BORDER) + 1;
			Point[] points = new Point[numPoints];
			DrawingUtils.FillPointsVerticalZigZag(ref points, numPoints, Height, WIDTH_SPIKE_INFINITE_BORDER, 0);
			for (int i = 0; i < numPoints; i++)
			{
				points[i].X -= WIDTH_SPIKE_INFINITE_BORDER;
			}
			this._pathInfiniteBorder = new GraphicsPath();
			this._pathInfiniteBorder.AddLines(points);
			this._clipPathInfiniteBorder = new GraphicsPath();
			// The clip shape closes the same points into a polygon, while the border path stays an
			// open line.
			this._clipPathInfiniteBorder.AddPolygon(points);
		}

		/// <summary>
		/// Gives the frame of one loop of the chapter and the caption box at its top that holds
		/// the chapter's name, both relative to the chapter's start pixel.
		/// </summary>
		private void CalcBorderRectsOneLoop(out Rectangle rectBordersComplete, out Rectangle rectBordersInner,
			ChapterRepresentation chapter)
		{
			// The frame is inset by half the pen so its stroke stays inside the chapter. If the
			// pen gives halfPen 1 and fullPen 2, a 100 pixel wide chapter in a 60 pixel control
			// gets (1, 1, 98, 58), and its caption box is (1, 1, 98, 25) with a 15 pixel caption.
			int halfPen = DrawingUtils.HalfWidth(DrawingUtils.Pens.ChapterOverviewBorder);
			int fullPen = DrawingUtils.FullWidth(DrawingUtils.Pens.ChapterOverviewBorder);
			rectBordersComplete = new Rectangle(halfPen, halfPen,
				GetChapterWidth(chapter, false) - fullPen, Height - fullPen);
			rectBordersInner = new Rectangle(halfPen, halfPen, rectBordersComplete.Width,
				this._heightChapterCaptionText + 2 * _paddingChapterNameTop);
		}

		private void UpdatePickableChapterCaptionMap() 
		{
			// Without chapters there is nothing to map.
			if (this._chapters == null)	return;
			PickableRectangle pickableRectangle = null;
			Rectangle rectBordersComplete, rectBordersInner;
			foreach (ChapterRepresentation chapter in this._chapters) 
			{
				pickableRectangle = this._pickableChapterCaptionMap[chapter] as PickableRectangle;
				if (pickableRectangle == null) {
					pickableRectangle = new PickableRectangle(chapter);
					this._pickableChapterCaptionMap.Add(chapter, pickableRectangle);
					this._pickingManager.Register(pickableRectangle);
				}

				CalcBorderRectsOneLoop(out rectBordersComplete, out rectBordersInner, chapter);
				// CalcBorderRectsOneLoop works relative to the chapter, so the start pixel is
				// added to put the pickable rectangle in control coordinates.
				rectBordersInner.X += GetChapterStartPixel(chapter);
				pickableRectangle.Rect = rectBordersInner;
			}
		}

		protected override void PerformResizeUpdate()
		{
			base.PerformResizeUpdate();
			// Runs after the base update so the caption rectangles follow the chapters' new start
			// pixels and widths.
			this.UpdatePickableChapterCaptionMap();
		}

		protected override void PaintChapterLoop(Graphics g, ChapterRepresentation chapter, int loop, bool lastLoop)
		{
			base.PaintChapterLoop(g, chapter, loop, lastLoop);

			// The paths exist only after the first resize; until then the frames are not drawn.
			if (_pathInfiniteBorder == null) return;

			int width = GetChapterWidth(chapter, false);
			Matrix transformOriginal = g.Transform;
			// Shifts the origin to the chapter's start pixel, so the rectangles from
			// CalcBorderRectsOneLoop can be drawn as they are.
			g.TranslateTransform(GetChapterStartPixel(chapter), 0);

			Rectangle r1, r2;
			CalcBorderRectsOneLoop(out r1, out r2, chapter);

			g.DrawRectangle(DrawingUtils.Pens.ChapterOverviewBorder, r1);
			g.DrawRectangle(DrawingUtils.Pens.ChapterOverviewBorder, r2);
			Region transformOriginalCaption = g.Clip;
			// Clips to the caption box shrunk by one pixel, so a long name cannot paint over the
			// frame; the previous clip is restored afterwards.
			g.SetClip(DrawingUtils.GetExpandedRect(r2, -1), CombineMode.Intersect);
			g.DrawString(chapter.RepresentedChapter.Name, DrawingUtils.Fonts.LayerOverviewChapterName, DrawingUtils.Brushes.LayerOverviewChapterName,
				_paddingChapterNameTop, _paddingChapterNameLeft);
			g.SetClip(transformOriginalCaption, CombineMode.Replace);

			int lineX = r1.Left;
			// The separator line sits two pen widths below the caption box and runs across the
			// whole frame.
			int lineY = r2.Bottom + 2 * DrawingUtils.FullWidth(DrawingUtils.Pens.ChapterOverviewBorder);
			int lineX2 = r1.Right;
			int lineY2 = lineY;
			g.DrawLine(DrawingUtils.Pens.ChapterOverviewBorder, lineX, lineY, lineX2, lineY2);

			if (DisplayChapterRepeats && ModelUtils.RepeatsInfinitely(chapter.RepresentedChapter))
			{
				Matrix transform = new Matrix();
				transform.Translate(width - DrawingUtils.FullWidth(DrawingUtils.Pens.ChapterOverviewBorder), 0);
				Matrix transformBack = new Matrix();
				transformBack.Translate(-transform.OffsetX, -transform.OffsetY);

				// The path is shared and Transform changes it in place, so the reverse translation
				// must follow to put it back left of x 0 for the next chapter.
				_pathInfiniteBorder.Transform(transform);
				g.DrawPath(DrawingUtils.Pens.ChapterOverviewBorder, _pathInfiniteBorder);
				_pathInfiniteBorder.Transform(transformBack);
			}

			// A finitely repeating chapter gets a vertical line in the repeat pen at the right
			// edge of its last loop only.
			if (lastLoop && DisplayChapterRepeats && ModelUtils.RepeatsFinitely(chapter.RepresentedChapter)) 
			{
				int lineX3 = width - DrawingUtils.FullWidth(DrawingUtils.Pens.ChapterOverviewBorderRepeat);
				g.DrawLine(DrawingUtils.Pens.ChapterOverviewBorderRepeat, lineX3, 0, lineX3, Height);
			}
			g.Transform = transformOriginal;
		}

		protected override Region GetClipRegionForChapter(ChapterRepresentation chapter)
		{
			GraphicsPath gpath = new GraphicsPath();

			// When repeats are not displayed, the content is clipped to the zigzag end as well,
			// just as for endless chapters.
			if (!DisplayChapterRepeats || ModelUtils.RepeatsInfinitely(chapter.RepresentedChapter))
			{
				int width = GetChapterWidth(chapter);
				RectangleF r = new RectangleF();
				r.X = 0;
				r.Y = 0;
				// The rectangle ends where the zigzag starts. If the zigzag spans x from -6 to 0,
				// then for width 200 the rectangle covers 0 to 194 and the shifted polygon covers
				// 194 to 200.
				r.Width = width - _clipPathInfiniteBorder.GetBounds().Width;
				r.Height = Height;

				gpath.AddRectangle(r);

				Matrix transform = new Matrix();
				transform.Translate(r.X + width, r.Y);
				Matrix transformBack = new Matrix();
				transformBack.Translate(-transform.OffsetX, -transform.OffsetY);

				_clipPathInfiniteBorder.Transform(transform);
				gpath.AddPath(_clipPathInfiniteBorder, true);
				// The shared clip path is shifted back so later calls start from the same
				// position.
				_clipPathInfiniteBorder.Transform(transformBack);
			}
			else {
				gpath.AddRectangle(new RectangleF(0, 0, GetChapterWidth(chapter), Height));
			}

			Matrix transformStartPixel = new Matrix();
			transformStartPixel.Translate(GetChapterStartPixel(chapter), 0);

			gpath.Transform(transformStartPixel);

			// The path is disposed after the region is built from it; the caller owns the returned
			// Region.
			Region result = new Region(gpath);
			gpath.Dispose();
			return result;
		}
	}
}
