/*
 * Lays out, hit-tests and paints one layer row: a caption strip with an expansion image, name and
 * type text, and, when expanded, a body divided into tracks. Sizes are stored without borders; the
 * InclBorders properties add twice the full width of the layer border pen, and PositionInclBorders
 * moves up and left by one full width. Size setters rebuild the caption and track brushes, which
 * are also rebuilt on DrawingUtils.ColorsChanged and lazily in Draw. The constructor subscribes to
 * that static event, and Dispose unsubscribes and frees the brushes and image attributes. Layers
 * with zero tracks count as Empty and are drawn with separate colours and a faded image.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Represents a layer UI.
	/// </summary>
	public class LayerRepresentation : ShowObjectBaseRepresentation, IPickable, IDrawable {
	    #region images

	    /// <summary>
	    /// These are indices into ExpansionImages: the empty-layer image, the collapsed-layer image
	    /// and the expanded-layer image.
	    /// </summary>
	    protected const int IMAGE_INDEX_EMPTY_LAYER = 0;
	    protected const int IMAGE_INDEX_COLLAPSED_LAYER = 1;
	    protected const int IMAGE_INDEX_EXPANDED_LAYER = 2;

	    #endregion

		private Layer _representedLayer = null;

	    /// <summary>
	    /// Creates a new layer representation.
	    /// </summary>
	    public LayerRepresentation(Layer representedLayer) {
	        _representedLayer = representedLayer;
	        // The expansion image computes its rectangle from this layer's PositionExclBorders, so
	        // it is created with a back reference here.
	        _expansionImage = new LayerExpansionImageRepresentation(this);
	        _imageAttributes = new ImageAttributes();

	        _imageAttributesEmpty = new ImageAttributes();
	        // A new ColorMatrix is the identity. Setting Matrix33 to 0.3 scales alpha to 30%, so
	        // the empty-layer image is drawn faded while its colours stay unchanged.
	        ColorMatrix cm = new ColorMatrix();
	        cm.Matrix33 = 0.3f;
	        _imageAttributesEmpty.SetColorMatrix(cm);
	        // A handler on a static event keeps this instance reachable until Dispose removes it.
	        DrawingUtils.ColorsChanged += OnColorsChanged;
	    }

	    public Layer RepresentedLayer {
	        get { return _representedLayer; }
	    }

	    public override ShowObjectBase RepresentedObject {
	        get { return _representedLayer; }
	    }

	    public LayerExpansionImageRepresentation ExpansionImage {
	        get { return _expansionImage; }
	    }

	    /// <summary>
	    /// The list is indexed by the IMAGE_INDEX constants and must hold at least three entries;
	    /// while it is null, Draw draws no expansion image.
	    /// </summary>
	    public IList ExpansionImages {
	        get { return _expansionImages; }
	        set
	        {
	            if (_expansionImages != value) {
	                _expansionImages = value;
	            }
	        }
	    }

	    public int WidthExclBorders {
	        get { return _widthExclBorders; }
	        set
	        {
	            if (_widthExclBorders != value) {
	                _widthExclBorders = value;
	                // The caption and track gradient brushes are sized from WidthInclBorders, so a
	                // width change rebuilds them.
	                UpdateGradientBrushes();
	            }
	        }
	    }

	    public int HeightExpandedExclBorders {
	        get { return _heightExpanded; }
	        set
	        {
	            if (_heightExpanded != value) {
	                _heightExpanded = value;
	                UpdateGradientBrushes();
	            }
	        }
	    }

	    public int CurrentHeightExclBorders {
	        // Expanded selects which stored height is current. The caption height is stored
	        // separately and forms the top part of either height.
	        get { return _expanded ? _heightExpanded : _heightCollapsed; }
	    }

	    public int HeightCollapsedExclBorders {
	        get { return _heightCollapsed; }
	        set
	        {
	            if (_heightCollapsed != value) {
	                _heightCollapsed = value;
	                UpdateGradientBrushes();
	            }
	        }
	    }

	    public int HeightCaptionExclBorders {
	        get { return _heightCaption; }
	        set
	        {
	            if (_heightCaption != value) {
	                _heightCaption = value;
	                UpdateGradientBrushes();
	            }
	        }
	    }

	    public Point PositionExclBorders {
	        get { return _pos; }
	        set { _pos = value; }
	    }

	    public Rectangle RectExclBorders {
	        get { return new Rectangle(_pos, new Size(_widthExclBorders, CurrentHeightExclBorders)); }
	    }

	    public Rectangle RectExpandedExclBorders {
	        get { return new Rectangle(_pos, new Size(_widthExclBorders, _heightExpanded)); }
	    }

	    public Rectangle RectCollapsedExclBorders {
	        get { return new Rectangle(_pos, new Size(_widthExclBorders, _heightCollapsed)); }
	    }

	    public Rectangle RectCaptionExclBorders {
	        get { return new Rectangle(_pos, new Size(_widthExclBorders, _heightCaption)); }
	    }

	    public int NumTracks {
	        get { return _numTracks; }
	        set
	        {
	            if (_numTracks != value) {
	                _numTracks = value;
	            }
	        }
	    }

	    public bool Expanded {
	        get { return _expanded; }
	        set {
	            if (_expanded != value) {
	                _expanded = value;
	                // The event is raised only on an actual change, after the new state is stored,
	                // so handlers already see the updated current heights.
	                if (ExpansionStateChanged != null) {
	                    ExpansionStateChanged(this, EventArgs.Empty);
	                }
	            }
	        }
	    }

	    public bool Empty {
	        get { return _numTracks == 0; }
	    }

	    #region sizes including borders

	    public int HeightExpandedInclBorders {
	        // Example: with a border pen of full width 2, an expanded height of 100 becomes 104,
	        // one border width above and one below.
	        get { return _heightExpanded + 2 * DrawingUtils.FullWidth(DrawingUtils.Pens.LayerBorder); }
	    }

	    public int CurrentHeightInclBorders {
	        get { return _expanded ? HeightExpandedInclBorders : HeightCollapsedInclBorders; }
	    }

	    public int HeightCollapsedInclBorders {
	        get { return _heightCollapsed + 2 * DrawingUtils.FullWidth(DrawingUtils.Pens.LayerBorder); }
	    }

	    public int HeightCaptionInclBorders {
	        get { return _heightCaption + 2 * DrawingUtils.FullWidth(DrawingUtils.Pens.LayerBorder); }
	    }

	    public Point PositionInclBorders {
	        get {
	            // Moving the origin up and left by one border width makes the InclBorders
	            // rectangles surround the ExclBorders ones evenly on all four sides.
	            var p = new Point(_pos.X, _pos.Y);
	            p.X -= DrawingUtils.FullWidth(DrawingUtils.Pens.LayerBorder);
	            p.Y -= DrawingUtils.FullWidth(DrawingUtils.Pens.LayerBorder);
	            return p;
	        }
	    }

	    public Rectangle RectInclBorders {
	        get { return new Rectangle(PositionInclBorders, new Size(WidthInclBorders, CurrentHeightInclBorders)); }
	    }

	    public Rectangle RectExpandedInclBorders {
	        get { return new Rectangle(PositionInclBorders, new Size(WidthInclBorders, HeightExpandedInclBorders)); }
	    }

	    public Rectangle RectCollapsedInclBorders {
	        get { return new Rectangle(PositionInclBorders, new Size(WidthInclBorders, HeightCollapsedInclBorders)); }
	    }

	    public Rectangle RectCaptionInclBorders {
	        get { return new Rectangle(PositionInclBorders, new Size(WidthInclBorders, HeightCaptionInclBorders)); }
	    }

	    public int WidthInclBorders {
	        get { return _widthExclBorders + 2 * DrawingUtils.FullWidth(DrawingUtils.Pens.LayerBorder); }
	    }

	    #endregion

	    public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj) {
	        return obj == _representedLayer ? this : null;
	    }

	    public override void Dispose() {
	        DrawingUtils.ColorsChanged -= OnColorsChanged;
	        DisposeBrushes();
	        if (_imageAttributes != null) {
	            _imageAttributes.Dispose();
	        }
	        if (_imageAttributesEmpty != null) {
	            _imageAttributesEmpty.Dispose();
	        }
	    }

	    public event EventHandler ExpansionStateChanged;

		private bool _expanded = false;

		// IPickable methods

		public IPickable PickObject(Point coordinates, Type[] permittedTypes) {
			// An invisible layer is never picked, and neither is its expansion image.
			if (!Visible) {
				return null;
			}
			// The expansion image is tested first, so a click on it returns the image object, not
			// the layer.
			IPickable pickedImage = _expansionImage.PickObject(coordinates, permittedTypes);
			if (pickedImage != null) {
				return pickedImage;
			}
			// The layer itself is hit only within its caption strip. Clicks in the expanded body
			// area do not return it.
			if (Permitted(permittedTypes, GetType()) && DrawingUtils.LaysInRect(coordinates, RectCaptionExclBorders, true)) {
				return this;
			}
			return null;
		}

		public GraphicsPath GetBorderPath(Pen drawingPen) {
			// Shrinking each InclBorders rectangle by half the pen width on every side places the
			// path along the middle of the drawn border.
			int borderWidth = DrawingUtils.HalfWidth(DrawingUtils.Pens.LayerBorder);

			Rectangle bodyRect;
			if (Expanded) {
				bodyRect = RectExpandedInclBorders;
			} else {
				bodyRect = RectCollapsedInclBorders;
			}
			Rectangle captionRect = RectCaptionInclBorders;

			bodyRect.X      += borderWidth;
			bodyRect.Y      += borderWidth;
			bodyRect.Width  -= 2 * borderWidth;
			bodyRect.Height -= 2 * borderWidth;

			captionRect.X      += borderWidth;
			captionRect.Y      += borderWidth;
			captionRect.Width  -= 2 * borderWidth;
			captionRect.Height -= 2 * borderWidth;

			var borderPath = new GraphicsPath();
			// The lines trace the body rectangle and close it at its top-left. They then run down
			// the left edge to the caption bottom and across, adding the caption separator within
			// the same open path.
			borderPath.AddLines(new [] {
				new Point(bodyRect.Left,  bodyRect.Top),
				new Point(bodyRect.Right, bodyRect.Top),
				new Point(bodyRect.Right, bodyRect.Bottom),
				new Point(bodyRect.Left,  bodyRect.Bottom),
				new Point(bodyRect.Left,  bodyRect.Top),

				new Point(bodyRect.Left,  captionRect.Bottom),
				new Point(bodyRect.Right, captionRect.Bottom)
			});
			return borderPath;
		}

		// IDrawable methods

		public DrawingUtils.ZIndex ZIndex {
			get { return DrawingUtils.ZIndex.Layer; }
		}

		private bool _visible = true;

		public bool Visible {
			get { return _visible; }
			set { _visible = value; }
		}

		public Rectangle DestRect {
			get { return RectInclBorders; }
		}

		public void Draw(Graphics g) {
			// Brushes are created on demand if not yet available
			if (_brushCaptionBack == null || _brushTrackBorder == null) {
				// Brushes stay null until the first size setter call or colour change. This call
				// creates them, with solid fallbacks, before the first paint.
				UpdateGradientBrushes();
			}

			int borderWidth = DrawingUtils.HalfWidth(DrawingUtils.Pens.LayerBorder);
			string layerName = RepresentedLayer.Name;
			// For example, Type T with ZIndex 3 gives "  [ T, Z Index: 3 ]". It is drawn right
			// after the name, offset by the name's measured width.
			string layerType = "  [ " + RepresentedLayer.Type + ", Z Index: " + RepresentedLayer.ZIndex + " ]";
			int typeXOff = (int)Math.Round(g.MeasureString(layerName, DrawingUtils.Fonts.LayerCaptionName).Width);
			// Text starts to the right of the expansion image plus the caption padding, so moving
			// or resizing that image shifts the text.
			int xOff = ExpansionImage.Rect.Right + DrawingUtils.Constants.LAYER_CAPTION_TEXT_PADDING_LEFT.X;
			int yOff = RectCaptionExclBorders.Top + DrawingUtils.Constants.LAYER_CAPTION_TEXT_PADDING_LEFT.Y;

			// The caption's top and bottom lines sit half a pen width outside the caption strip,
			// which centres them on the border area.
			Point left1 = new Point(RectCaptionExclBorders.Left, RectCaptionExclBorders.Top - borderWidth);
			Point right1 = new Point(RectCaptionExclBorders.Right, RectCaptionExclBorders.Top - borderWidth);
			Point left2 = new Point(RectCaptionExclBorders.Left, RectCaptionExclBorders.Bottom + borderWidth);
			Point right2 = new Point(RectCaptionExclBorders.Right, RectCaptionExclBorders.Bottom + borderWidth);

			Pen borderPen = null;
			Brush captionBackBrush = null;
			Brush captionTextBrush = null;
			Image expandImage = null;
			ImageAttributes expandImageAttr = null;

			// Choose pens, brushes and images: empty layers are drawn in different colors
			if (!Empty) {
				borderPen = DrawingUtils.Pens.LayerBorder;
				captionBackBrush = _brushCaptionBack;
				captionTextBrush = DrawingUtils.Brushes.LayerCaptionText;
				expandImageAttr = _imageAttributes;
				if (_expansionImages != null) {
					// For non-empty layers the expanded image is chosen first and replaced by the
					// collapsed one when the layer is not expanded. An entry that is not an Image
					// becomes null through the cast, and nothing is drawn for it.
					expandImage = _expansionImages[IMAGE_INDEX_EXPANDED_LAYER] as Image;
					if (!Expanded) {
						expandImage = _expansionImages[IMAGE_INDEX_COLLAPSED_LAYER] as Image;
					}
				}
			} else {
				// Empty layers use the empty image whatever the value of Expanded, together with
				// the 30% alpha attributes.
				borderPen = DrawingUtils.Pens.LayerEmptyBorder;
				captionBackBrush = _brushEmptyCaptionBack;
				captionTextBrush = DrawingUtils.Brushes.LayerEmptyCaptionText;
				expandImageAttr = _imageAttributesEmpty;
				if (_expansionImages != null) {
					expandImage = _expansionImages[IMAGE_INDEX_EMPTY_LAYER] as Image;
				}
			}

			// When ExpansionImages is null no expansion image is drawn.
			g.FillRectangle(captionBackBrush, RectCaptionExclBorders);
			g.DrawLine(borderPen, left1, right1);
			g.DrawLine(borderPen, left2, right2);
			if (expandImage != null) {
				int srcX = 0;
				int srcY = 0;
				int srcWidth = expandImage.Width;
				int srcHeight = expandImage.Height;
				// The whole source image is scaled into ExpansionImage.Rect, so the Width and
				// Height set on the expansion image decide the drawn size.
				g.DrawImage(expandImage, ExpansionImage.Rect, srcX, srcY, srcWidth, srcHeight, GraphicsUnit.Pixel, expandImageAttr);
			}
			// Draw name and type
			g.DrawString(layerName, DrawingUtils.Fonts.LayerCaptionName, captionTextBrush, xOff, yOff);
			g.DrawString(layerType, DrawingUtils.Fonts.LayerCaptionType, captionTextBrush, xOff + typeXOff, yOff);

			// Body lines are drawn only when the layer is expanded and has at least one track.
			// Tracks are 30 pixels tall, with a 3 pixel separator between neighbours and none
			// after the last. For example, with 3 tracks and the caption bottom at 50, separators
			// are filled at y 80 and 113.
			if (_numTracks > 0 && Expanded) {
				Point pleft = new Point(RectExpandedExclBorders.Left, RectExpandedExclBorders.Bottom + borderWidth);
				Point pright = new Point(RectExpandedExclBorders.Right, RectExpandedExclBorders.Bottom + borderWidth);
				g.DrawLine(borderPen, pleft, pright);
				int curHeight = RectCaptionInclBorders.Bottom + 30;
				for (int i=0; i<_numTracks; i++) {
					if (i < _numTracks - 1) {
						Rectangle borderRect = new Rectangle(RectExpandedExclBorders.Left, curHeight, RectExpandedExclBorders.Width, 3);
						g.FillRectangle(_brushTrackBorder, borderRect);
						curHeight += 3;
					}
					curHeight += 30;
				}
			}
		}

		private void UpdateGradientBrushes() {
			// The old brushes are disposed first, because every path below allocates new ones.
			DisposeBrushes();

			// Gradients are built only for a positive width, and caption gradients only for a
			// positive caption height as well. The caption gradient runs horizontally (angle 0),
			// and the 3 pixel track separator gradient runs vertically (angle -90).
			if (WidthExclBorders > 0) {
				if (HeightCaptionExclBorders > 0) {
					_brushCaptionBack = new LinearGradientBrush(new Rectangle(0, 0, WidthInclBorders, HeightCaptionInclBorders), DrawingUtils.Colors.LayerCaption1, DrawingUtils.Colors.LayerCaption2, 0f);
					_brushEmptyCaptionBack = new LinearGradientBrush(new Rectangle(0, 0, WidthInclBorders, HeightCaptionInclBorders), DrawingUtils.Colors.LayerEmptyCaption1, DrawingUtils.Colors.LayerEmptyCaption2, 0f);
				}
				_brushTrackBorder = new LinearGradientBrush(new Rectangle(new Point(0, 0), new Size(WidthInclBorders, 3)), DrawingUtils.Colors.TrackBorderColor1, DrawingUtils.Colors.TrackBorderColor2, -90);
			}

			// If still NULL, we create standard brushes
			if (_brushCaptionBack == null) {
				_brushCaptionBack = new SolidBrush(DrawingUtils.Colors.LayerCaption1);
				_brushEmptyCaptionBack = new SolidBrush(DrawingUtils.Colors.LayerEmptyCaption1);
			}
			if (_brushTrackBorder == null) {
				_brushTrackBorder = new SolidBrush(DrawingUtils.Colors.TrackBorderColor1);
			}
		}

		private void DisposeBrushes() {
			if (_brushCaptionBack != null) {
				_brushCaptionBack.Dispose();
				_brushCaptionBack = null;
			}
			if (_brushEmptyCaptionBack != null) {
				_brushEmptyCaptionBack.Dispose();
				_brushEmptyCaptionBack = null;
			}
			if (_brushTrackBorder != null) {
				_brushTrackBorder.Dispose();
				_brushTrackBorder = null;
			}
		}

		private LayerExpansionImageRepresentation _expansionImage = null;
		private IList _expansionImages = null;
		private int _widthExclBorders = 0;
		private int _heightExpanded = 0;
		private int _heightCollapsed = 0;
		private int _heightCaption = 0;
		private Point _pos = new Point(0, 0);
		private int _numTracks = 0;
		// Fixed image attributes - no time consuming recreation on each refresh
		private ImageAttributes _imageAttributes = null;
		private ImageAttributes _imageAttributesEmpty = null;
		// Brushes for drawing - will be updated on size change
		protected Brush _brushCaptionBack;
		protected Brush _brushTrackBorder;
		protected Brush _brushEmptyCaptionBack;

		private void OnColorsChanged(object sender, EventArgs e) {
			// The brushes are built from DrawingUtils.Colors, so a colour change recreates them.
			UpdateGradientBrushes();
		}
	}
}
