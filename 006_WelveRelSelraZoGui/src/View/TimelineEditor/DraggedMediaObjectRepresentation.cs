using System;
using System.Drawing;

using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Object to draw a MediaObjectRepresentation during a Drag'n'Drop
	/// </summary>
	public class DraggedMediaObjectRepresentation : IDrawable
	{
		/// <summary>
		/// Media object dragged
		/// </summary>
		private MediaObjectRepresentation _mediaObject;
		
		/// <summary>
		/// Track currently above the dragged media object
		/// </summary>
		private TrackRepresentation _currentTrack;

		/// <summary>
		/// Drag offset of the track during Drag'n'Drop
		/// </summary>
		private Point _dragOffset;

		/// <summary>
		/// Set of drawing tools for dragged first loop
		/// </summary>
		private MediaObjectRepresentation.FullDrawingSet _drawingSetDragged=
			new MediaObjectRepresentation.FullDrawingSet();
		
		/// <summary>
		/// The component is visible if true
		/// </summary>
		private bool _visible=true;
		
		/// <summary>
		/// Creates a new dragged media object representation
		/// </summary>
		/// <param name="mediaObject">Dragged media object</param>
		public DraggedMediaObjectRepresentation(MediaObjectRepresentation mediaObject)
		{
			_mediaObject=mediaObject;
			// The track starts as the media object's own track until the drag moves it over
			// another.
			_currentTrack=mediaObject.Track;
			DrawingUtils.ColorsChanged+=new System.EventHandler(OnColorsChanged);
			UpdateDrawingSet();
		}

		/// <summary>
		/// Media object dragged
		/// </summary>
		public MediaObjectRepresentation MediaObject
		{
			get { return _mediaObject; }
			set { _mediaObject=value; }
		}
		
		/// <summary>
		/// Track currently above the dragged media object
		/// </summary>
		public TrackRepresentation CurrentTrack
		{
			get { return _currentTrack; }
			set { _currentTrack=value; }
		}
		
		/// <summary>
		/// Drag offset of the track during Drag'n'Drop
		/// </summary>
		public Point DragOffset
		{
			get { return _dragOffset; }
			set { _dragOffset=value; }
		}
		
		/// <summary>
		/// Drawing index of this object
		/// </summary>
		public DrawingUtils.ZIndex ZIndex
		{
			get { return DrawingUtils.ZIndex.DraggedObject; }
		}

		/// <summary>
		/// The component is visible if true
		/// </summary>
		public bool Visible
		{
			get { return _visible; }
			set { _visible=value; }
		}

		/// <summary>
		/// Rectangle to draw into (destination)
		/// </summary>
		public Rectangle DestRect
		{
			get
			{
				// Covers the object including its repeats. X and Y are truncated while width and
				// height are rounded. For example, X 10.7 becomes 10 and width 20.6 becomes 21,
				// and Math.Round sends 20.5 to 20.
				RectangleF rectf=_mediaObject.RectWithLoops;
				Rectangle rect=new Rectangle();
				rect.X=(int)rectf.X;
				rect.Y=(int)rectf.Y;
				rect.Width=(int)Math.Round(rectf.Width);
				rect.Height=(int)Math.Round(rectf.Height);
				rect.Offset(_dragOffset);
				return rect;
			}
		}

		/// <summary>
		/// Draws this object on the specified graphics context
		/// </summary>
		/// <param name="g">Graphics context to draw on</param>
		public void Draw(Graphics g)
		{
			// Shifts the media object's own drawing by the drag offset, then restores the
			// transform so later drawables are not moved.
			g.TranslateTransform(DragOffset.X,DragOffset.Y);		
			_mediaObject.Draw(g,_drawingSetDragged);	
			g.TranslateTransform(-DragOffset.X,-DragOffset.Y);
		}

		/// <summary>
		/// Set the x-coordinate of the object
		/// </summary>
		/// <param name="newX">New x-coordinate</param>
		public void SetCurrentX(int newX)
		{
			// The offset is relative to the media object's DestRect, while DestRect here comes
			// from RectWithLoops.
			_dragOffset.X=newX-_mediaObject.DestRect.X;
		}
		
		/// <summary>
		/// Set the y-coordinate of the object
		/// </summary>
		/// <param name="newY">New y-coordinate</param>
		public void SetCurrentY(int newY)
		{
			_dragOffset.Y=newY-_mediaObject.DestRect.Y;
		}
		
		/// <summary>
		/// Updates the drawing set with transparency
		/// </summary>
		private void UpdateDrawingSet()
		{
			// The first loop stays clearly visible while repeats are faint. Each brush and pen is
			// derived from the value already held in the set, not taken from DrawingUtils
			// directly.
			float opacityFirstLoop=0.7f;
			float opacityRepeats=0.28f;

			// First loop
			_drawingSetDragged.FirstLoop.BrushBackground=
				DrawingUtils.AddTransparency(_drawingSetDragged.FirstLoop.BrushBackground,opacityFirstLoop);
			_drawingSetDragged.FirstLoop.BrushText=
				DrawingUtils.AddTransparency(_drawingSetDragged.FirstLoop.BrushText,opacityFirstLoop);
			_drawingSetDragged.FirstLoop.ImageAttributesIcon=
				DrawingUtils.CreateAttributes(opacityFirstLoop);
			// Overlay icons are a little fainter than the rest: 0.8 × 0.7 = 0.56 for the first
			// loop and 0.8 × 0.28 = 0.224 for repeats.
			_drawingSetDragged.FirstLoop.ImageAttributesOverlayIcon=
				DrawingUtils.CreateAttributes(0.8f*opacityFirstLoop);
			_drawingSetDragged.FirstLoop.PenBorder=
				DrawingUtils.AddTransparency(_drawingSetDragged.FirstLoop.PenBorder,opacityFirstLoop);
			_drawingSetDragged.FirstLoop.PenIconBorder=
				DrawingUtils.AddTransparency(_drawingSetDragged.FirstLoop.PenIconBorder,opacityFirstLoop);

			// Repeats
			_drawingSetDragged.Repeats.BrushBackground=
				DrawingUtils.AddTransparency(_drawingSetDragged.Repeats.BrushBackground,opacityRepeats);
			_drawingSetDragged.Repeats.BrushText=
				DrawingUtils.AddTransparency(_drawingSetDragged.Repeats.BrushText,opacityRepeats);
			_drawingSetDragged.Repeats.ImageAttributesIcon=
				DrawingUtils.CreateAttributes(opacityRepeats);
			_drawingSetDragged.Repeats.ImageAttributesOverlayIcon=
				DrawingUtils.CreateAttributes(0.8f*opacityRepeats);
			_drawingSetDragged.Repeats.PenBorder=
				DrawingUtils.AddTransparency(_drawingSetDragged.Repeats.PenBorder,opacityRepeats);
			_drawingSetDragged.Repeats.PenIconBorder=
				DrawingUtils.AddTransparency(_drawingSetDragged.Repeats.PenIconBorder,opacityRepeats);
		}
		
		/// <summary>
		/// OnColorsChanged event handler
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="e">A System.EventArgs that contains the event data</param>
		private void OnColorsChanged(object sender,EventArgs e)
		{
			UpdateDrawingSet();
		}
	}
}
