using System;
using System.Drawing;

using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Object to draw a KeyFrameRepresentation during a Drag'n'Drop
	/// </summary>
	public class DraggedKeyFrameRepresentation : IDrawable
	{
		/// <summary>
		/// Key-frame dragged
		/// </summary>
		private KeyFrameRepresentation _keyFrame;

		/// <summary>
		/// Drag offset of the key-frame during Drag'n'Drop
		/// </summary>
		private Point _dragOffset;
		
		/// <summary>
		/// Creates a new dragged key-frame representation
		/// </summary>
		/// <param name="keyFrame">Dragged key-frame</param>
		public DraggedKeyFrameRepresentation(KeyFrameRepresentation keyFrame)
		{
			_keyFrame=keyFrame;
			// ColorsChanged is static, so every shared colour change rebuilds this translucent
			// set.
			DrawingUtils.ColorsChanged+=new System.EventHandler(OnColorsChanged);
			UpdateDrawingSet();
		}

		/// <summary>
		/// Key-frame dragged
		/// </summary>
		public KeyFrameRepresentation KeyFrame
		{
			get { return _keyFrame; }
			set { _keyFrame=value; }
		}
		
		/// <summary>
		/// Drag offset of the key-frame during Drag'n'Drop
		/// </summary>
		public Point DragOffset
		{
			get { return _dragOffset; }
			set { _dragOffset=value; }
		}
		
		/// <summary>
		/// The component is visible if true
		/// </summary>
		private bool _visible=true;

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
				// Offsetting a copy, since Rectangle is a value type; the key frame's own
				// rectangle stays put.
				Rectangle destRect=_keyFrame.DestRect;
				destRect.Offset(_dragOffset);
				return destRect;
			}
		}
		
		/// <summary>
		/// Set of drawing tools for the dragged representation
		/// </summary>
		private KeyFrameRepresentation.DrawingSet _draggedDrawingSet=
			new KeyFrameRepresentation.DrawingSet();

		/// <summary>
		/// Draws this object on the specified graphics context
		/// </summary>
		/// <param name="g">Graphics context to draw on</param>
		public void Draw(Graphics g)
		{
			// The key frame draws at its own position. The translation shifts it by the drag
			// offset and must be undone afterwards, so later drawables are not shifted too.
			g.TranslateTransform(DragOffset.X,DragOffset.Y);		
			_keyFrame.Draw(g,_draggedDrawingSet);	
			g.TranslateTransform(-DragOffset.X,-DragOffset.Y);
		}

		/// <summary>
		/// Set the x-coordinate of the object
		/// </summary>
		/// <param name="newX">New x-coordinate</param>
		public void SetCurrentX(int newX)
		{
			// Offset from the key frame's DestRect: newX 140 with DestRect.X 100 stores 40.
			_dragOffset.X=newX-_keyFrame.DestRect.X;
		}

		/// <summary>
		/// Set the y-coordinate of the object
		/// </summary>
		/// <param name="newY">New y-coordinate</param>
		public void SetCurrentY(int newY)
		{
			_dragOffset.Y=newY-_keyFrame.DestRect.Y;
		}

		/// <summary>
		/// Updates the drawing set with transparency
		/// </summary>
		private void UpdateDrawingSet()
		{
			// Derived from the shared key-frame brush and pen on each call, so a colour change is
			// picked up: 0.3 for the background, 0.85 for the border.
			_draggedDrawingSet.BrushBackground=
				DrawingUtils.AddTransparency(DrawingUtils.Brushes.KeyFrameBackground,0.3f);
			_draggedDrawingSet.PenBorder=
				DrawingUtils.AddTransparency(DrawingUtils.Pens.KeyFrameBorder,0.85f);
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
