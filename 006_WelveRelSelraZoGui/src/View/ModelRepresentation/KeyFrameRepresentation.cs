/*
 * Draws and hit-tests one key frame of an animation as a small downward-pointing triangle centred
 * on LocationCenter. The triangle outline is built lazily by UpdateKeyFramePath into a static
 * GraphicsPath shared by every instance. Height, DestRect, GetBorderPath and Draw each rebuild
 * that path first when it is null. DestRect and the drawn shape are both read from LocationCenter
 * and Height, so those two values decide where the key frame is painted and where it can be
 * picked.
 */
#region

using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;

#endregion

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation {
    /// <summary>
    /// Represents a key frame within an animation.
    /// </summary>
    public class KeyFrameRepresentation : ShowObjectBaseRepresentation, IPickable, IDrawable {
        private KeyFrame _representedKeyFrame = null;
        protected AnimationRepresentation _owningAnimation = null;
        private Point _locationCenter = new Point(0, 0);
        private int _height = 0;
        private DrawingSet _drawingSet = new DrawingSet();
        /// <summary>
        /// Shared by all instances and kept in local coordinates around (0,0). Dispose on any
        /// instance disposes it and sets it to null, after which the next use rebuilds it.
        /// </summary>
        private static GraphicsPath _pathBorder = null;
        private bool _visible = true;

        public KeyFrameRepresentation(KeyFrame representedKeyFrame, AnimationRepresentation owningAnimation) {
            _representedKeyFrame = representedKeyFrame;
            _owningAnimation = owningAnimation;
        }

        public KeyFrame RepresentedKeyFrame {
            get { return _representedKeyFrame; }
        }

        public override ShowObjectBase RepresentedObject {
            get { return _representedKeyFrame; }
        }

        public AnimationRepresentation Animation {
            get { return _owningAnimation; }
        }

        public Point LocationCenter {
            get { return _locationCenter; }
            set { _locationCenter = value; }
        }

        public int Height {
            get { return _height; }
            set {
                if (_pathBorder == null) {
                    UpdateKeyFramePath();
                }
                // Height never goes below the triangle's height. The path bounds are 14 high, so
                // setting 8 stores 14 while setting 20 stores 20. Until this setter runs, _height
                // stays 0.
                int minHeight = (int)Math.Ceiling(_pathBorder.GetBounds().Height);
                _height = Math.Max(value, minHeight);
            }
        }

        // IShowObject

        public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj) {
            return obj == _representedKeyFrame ? this : null;
        }

        public override void Dispose() {
            if (_pathBorder != null) {
                _pathBorder.Dispose();
                _pathBorder = null;
            }
        }

        // IPickable methods

        public IPickable PickObject(Point coordinates, Type[] permittedTypes) {
            // The hit test uses the whole DestRect box rather than the triangle, so clicks in the
            // box corners beside the tip also pick the key frame.
            if (Permitted(permittedTypes, GetType()) && DrawingUtils.LaysInRect(coordinates, DestRect, true)) {
                return this;
            }
            return null;
        }

        public GraphicsPath GetBorderPath(Pen drawingPen) {
            if (_pathBorder == null) {
                UpdateKeyFramePath();
            }
            // Copies the shared path and translates only the copy, so the static path stays in
            // local coordinates. The returned path is a new object that the caller owns.
            Matrix transform = new Matrix();
            transform.Translate(_locationCenter.X, _locationCenter.Y);
            GraphicsPath path = new GraphicsPath();
            path.AddPath(_pathBorder, false);
            path.Transform(transform);
            return path;
        }

        // IDrawable methods

        public Rectangle DestRect {
            get {
                if (_pathBorder == null) {
                    UpdateKeyFramePath();
                }
                RectangleF boundingRect = _pathBorder.GetBounds();
                // Worked example: the bounds are 10 wide, so x = 5. With Height 20, y = 10, and
                // the box spans (cx-5, cy-10) to (cx+5, cy+10). The width comes from the triangle
                // and the height from Height, which can be taller than the triangle.
                int x = (int)Math.Ceiling(boundingRect.Width / 2);
                int y = (int)Math.Ceiling(Height / 2f);
                int width = (int)Math.Ceiling(boundingRect.Width);
                Point pos = new Point(_locationCenter.X - x, _locationCenter.Y - y);
                return new Rectangle(pos, new Size(width, Height));
            }
        }

        public DrawingUtils.ZIndex ZIndex {
            get { return DrawingUtils.ZIndex.KeyFrame; }
        }

        public bool Visible {
            get { return _visible; }
            set { _visible = value; }
        }

        public void Draw(Graphics g) {
            Draw(g, _drawingSet);
        }

        public void Draw(Graphics g, DrawingSet drawingSet) {
            if (_pathBorder == null) {
                UpdateKeyFramePath();
            }
            // The shared path is drawn in local coordinates by moving the Graphics origin to the
            // centre and moving it back afterwards, so later drawables on the same Graphics are
            // not offset.
            g.TranslateTransform(_locationCenter.X, _locationCenter.Y);
            g.FillPath(drawingSet.BrushBackground, _pathBorder);
            g.DrawPath(drawingSet.PenBorder, _pathBorder);
            g.TranslateTransform(-_locationCenter.X, -_locationCenter.Y);
        }

        // Internal stuff

        private void UpdateKeyFramePath() {
            // A half-width of 5 and a half-height of 7 give a triangle 10 by 14 pixels, with its
            // base on top at y = -7 and its tip at (0, 7).
            int w2 = 5;
            int h2 = 7;
            Point p1 = new Point(-w2, -h2);
            Point p2 = new Point(w2, -h2);
            Point p3 = new Point(0, h2);
            _pathBorder = new GraphicsPath();
            _pathBorder.AddPolygon(new Point[] { p1, p2, p3 });
        }

        /// <summary>
        /// The default brush and pen come from DrawingUtils. Draw(g) uses this instance's set,
        /// while Draw(g, drawingSet) lets a caller paint the same shape with other colours.
        /// </summary>
        public class DrawingSet {
            public SolidBrush BrushBackground = DrawingUtils.Brushes.KeyFrameBackground;
            public Pen PenBorder = DrawingUtils.Pens.KeyFrameBorder;
        }
    }
}
