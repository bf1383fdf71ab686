/*
 * Draws a media object as a bar on a track and answers hit tests on it. One loop is Width by
 * Height at Position. Finite repeats stretch the bar to NumRepeats+1 loops; infinite repeats
 * stretch it by DurationAbsolute/Duration and end it in a zigzag. Draw clips to that extent and
 * calls DrawOneLoop once per loop, using an opaque drawing set for the first loop and a faded one
 * for the rest. The type icon is picked from IconImages and recomputed when the list or the
 * resource property changes. The constructor subscribes to colour, property and layer-expansion
 * events, and Dispose detaches them. Visibility follows the owning layer's expanded state.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;


using WelveRel.SelraZo.Gui.View.Drawing;
using DU = WelveRel.SelraZo.Gui.View.Drawing.DrawingUtils;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	public partial class MediaObjectRepresentation : ShowObjectBaseRepresentation, IPickable, IDrawable
	{
		/// <summary>
		/// One bundle of brushes, pens and image attributes, enough to paint a single loop.
		/// </summary>
		public class DrawingSet
		{
			public System.Drawing.SolidBrush BrushBackground;
			public System.Drawing.SolidBrush BrushText;
			public System.Drawing.Imaging.ImageAttributes ImageAttributesIcon;
			public System.Drawing.Imaging.ImageAttributes ImageAttributesOverlayIcon;
			public System.Drawing.Pen PenIconBorder;
			public System.Drawing.Pen PenBorder;
		}

		public class FullDrawingSet
		{
			public DrawingSet FirstLoop = new DrawingSet();
			public DrawingSet Repeats = new DrawingSet();

			/// <summary>
			/// FirstLoop takes the plain DrawingUtils colours, with the overlay icons at 0.8.
			/// Repeats passes the same colours through AddTransparency at 0.28, and its overlay
			/// icons through CreateAttributes at 0.28 × 0.8 = 0.224.
			/// </summary>
			public FullDrawingSet()
			{
				float repeatsTransparency = 0.28f;

				FirstLoop.BrushBackground = DU.Brushes.MediaObjectBackground;
				FirstLoop.BrushText = DU.Brushes.MediaObjectText;
				FirstLoop.ImageAttributesIcon = new System.Drawing.Imaging.ImageAttributes();
				FirstLoop.ImageAttributesOverlayIcon = DU.CreateAttributes(0.8f);
				FirstLoop.PenIconBorder = DU.Pens.MediaObjectIconBorder;
				FirstLoop.PenBorder = DU.Pens.MediaObjectBorder;

				Repeats.BrushBackground = DU.AddTransparency(DU.Brushes.MediaObjectBackground, repeatsTransparency );
				Repeats.BrushText = DU.AddTransparency(DU.Brushes.MediaObjectText, repeatsTransparency );
				Repeats.ImageAttributesIcon = DU.CreateAttributes(repeatsTransparency);
				Repeats.ImageAttributesOverlayIcon = DU.CreateAttributes(repeatsTransparency*0.8f);
				Repeats.PenIconBorder = DU.AddTransparency(DU.Pens.MediaObjectIconBorder, repeatsTransparency );
				Repeats.PenBorder = DU.AddTransparency(DU.Pens.MediaObjectBorder, repeatsTransparency );
			}
		}
		/// <summary>
		/// Rebuilt in OnColorsChanged so the brushes and pens pick up the current colours.
		/// </summary>
		FullDrawingSet _drawingSet = new FullDrawingSet();

		/// <summary>
		/// Indices into the IconImages list. The Uniview icon uses index 16, so a list serving such
		/// objects must have at least 17 entries.
		/// </summary>
		protected const int IMAGE_INDEX_IMAGE_RESOURCE = 0;
		protected const int IMAGE_INDEX_VIDEO_RESOURCE = 1;
		protected const int IMAGE_INDEX_LIVEVIDEO_RESOURCE = 2;
		protected const int IMAGE_INDEX_AUDIO_RESOURCE = 3;
		protected const int IMAGE_INDEX_FONT_RESOURCE = 4;
		protected const int IMAGE_INDEX_PLANETARIUM_RESOURCE = 5;
		protected const int IMAGE_INDEX_UNIVIEW_RESOURCE = 16;
		protected const int IMAGE_INDEX_GEOMETRY_RESOURCE = 6;
		protected const int IMAGE_INDEX_GRID_MEDIAOBJECT = 7;
		protected const int IMAGE_INDEX_CIRCLE_MEDIAOBJECT = 8;
		protected const int IMAGE_INDEX_SCALE_MEDIAOBJECT = 9;
		protected const int IMAGE_INDEX_EXTERNAL_RESOURCE = 10;
		protected const int IMAGE_INDEX_LINESET_MEDIAOBJECT = 11;
		protected const int IMAGE_INDEX_DEFAULT_RESOURCE = 12;
		protected const int IMAGE_INDEX_ANIMATED_MEDIA_OBJECT = 13;
		protected const int IMAGE_INDEX_GROUPED_MEDIA_OBJECT = 14;

		#region Events
		public event System.EventHandler VisibilityChanged;
		#endregion

		protected ShowObjectBase _representedObject;
		protected StartTimeRepresentation _startTime;
		protected DurationRepresentation _duration;
		protected TrackRepresentation _owningTrack;
		private bool _visible = true;

		private System.Drawing.Imaging.ImageAttributes _imageAttributesRepeats = new System.Drawing.Imaging.ImageAttributes();

		/// <summary>
		/// The infinite-repeat end zigzag has 4 spikes, each 6 pixels wide. The two paths below are
		/// rebuilt by CalcEndPath and sit relative to the origin between draws.
		/// </summary>
		private const int NUM_SPIKES_MEDIA_OBJECT_REPEAT_INFINITE_END_CLIP = 4;
		private const int WIDTH_SPIKES_MEDIA_OBJECT_REPEAT_INFINITE_END_CLIP = 6;
		private GraphicsPath _pathInfiniteRepeatsEndClip = new GraphicsPath();
		private GraphicsPath _pathInfiniteRepeatsEnd = new GraphicsPath();

		/// <summary>
		/// CalcEndPath runs while _height is still 0; the Height setter rebuilds the paths once a
		/// real height is set.
		/// </summary>
		public MediaObjectRepresentation(ShowObjectBase representedObject, TrackRepresentation owner)
		{
			_representedObject = representedObject;
			_owningTrack = owner;
			_startTime = new StartTimeRepresentation(this);
			_duration = new DurationRepresentation(this);

			System.Drawing.Imaging.ColorMatrix cm = new System.Drawing.Imaging.ColorMatrix();
			// Matrix33 scales the alpha channel, so images drawn with these attributes appear at
			// 40 % opacity.
			cm.Matrix33 = 0.4f;// Alpha Scaling
			_imageAttributesRepeats.SetColorMatrix(cm);

			// This handler and the ones below are subscribed here and detached again in Dispose.
			DU.ColorsChanged += new System.EventHandler(OnColorsChanged);

			CalcEndPath();

			_representedObject.PropertyChanged +=new ShowObjectBase.PropertyChangedDelegate(OnPropertyChanged);

			// The layer handler is attached only when both track and layer exist; Dispose tests
			// the same condition before detaching it.
			if(	_owningTrack!=null
				&& _owningTrack.Layer!=null)
			{
				_owningTrack.Layer.ExpansionStateChanged += new EventHandler(OnLayerExpansionStateChanged);
			}

		}

		public MediaObject RepresentedMediaObject
		{
			get { return _representedObject as MediaObject; }
		}

		public override ShowObjectBase RepresentedObject
		{
			get { return _representedObject; }
		}

		public TrackRepresentation Track
		{
			get
			{
				return _owningTrack;
			}
		}

		private IList _iconImages;
		private System.Drawing.Image _iconImage;
		public IList IconImages
		{
			get { return _iconImages; }
			set
			{
				if(_iconImages!=value)
				{
					_iconImages = value;
					DetermineIconImage();
				}
			}
		}

		public StartTimeRepresentation StartTimeRepresentation
		{
			get { return _startTime; }
		}

		public DurationRepresentation DurationRepresentation
		{
			get { return _duration; }
		}

		private int _width;
		/// <summary>
		/// The start-time and duration handles each get half the width by integer division, e.g.
		/// 101 gives 50 each.
		/// </summary>
		public int Width
		{
			get { return _width; }
			set
			{
				if(_width != value)
				{
					_width = value;
					_startTime.Width = value/2;
					_duration.Width = value/2;
				}
			}
		}

		private int _height;
		/// <summary>
		/// A new height rebuilds the zigzag paths, because the spikes span the bar's full height.
		/// </summary>
		public int Height
		{
			get { return _height; }
			set
			{
				if(_height!=value)
				{
					_height = value;
					CalcEndPath();
				}
			}
		}

		private System.Drawing.Point _pos;
		public System.Drawing.Point Position
		{
			get { return _pos; }
			set { _pos = value; }
		}

		public System.Drawing.Rectangle RectSingleLoop
		{
			get { return new Rectangle(_pos, new Size(_width, _height)); }
		}

		/// <summary>
		/// Example for infinite repeats: Duration 10 s and DurationAbsolute 25 s give a factor of
		/// 2.5, so an 80 px loop becomes 200 px. For finite repeats, NumRepeats 2 gives a factor of
		/// 3, i.e. 240 px.
		/// </summary>
		public RectangleF RectWithLoops
		{
			get 
			{ 
				RectangleF rect = RectSingleLoop;
				double repeatFactor = 0;
				if ( ModelUtils.RepeatsInfinitely(RepresentedMediaObject))
				{
					double mos = RepresentedMediaObject.DurationAbsolute.Ticks;
					double mo = RepresentedMediaObject.Duration.Ticks;
					
					repeatFactor = mos / mo;
				}
				else
				{
					repeatFactor = RepresentedMediaObject.NumRepeats+1;
				}

				rect.Width *= (float)repeatFactor;

				return rect;
			}
		}

		/// <summary>
		/// Returns this only for the represented object itself; any other object yields null, so
		/// callers can probe a whole tree of representations.
		/// </summary>
		public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj)
		{
			if(obj != _representedObject)
			{
				return null;
			}

			return this;
		}

		public override void Dispose()
		{
			DU.ColorsChanged -= new System.EventHandler(OnColorsChanged);
			_representedObject.PropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(OnPropertyChanged);
			if(	_owningTrack!=null
				&& _owningTrack.Layer!=null)
			{
				_owningTrack.Layer.ExpansionStateChanged -= new EventHandler(OnLayerExpansionStateChanged);
			}
		}

		#region IPickable Members

		/// <summary>
		/// A hidden bar picks nothing. The start-time handle is tried first, then the duration
		/// handle, then the bar. Only the single-loop rectangle is hit-tested, not the repeated
		/// part.
		/// </summary>
		public virtual IPickable PickObject(Point coordinates, Type[] permittedTypes)
		{
			if((Visible == false))
			{
				return null;
			}
			
			IPickable result = null;
			result = _startTime.PickObject(coordinates, permittedTypes);
			if(result!=null) return result;
			result = _duration.PickObject(coordinates, permittedTypes);
			if(result!=null) return result;

			if(Permitted(permittedTypes, this.GetType()) && DU.LaysInRect(coordinates, RectSingleLoop, true))
			{
				return this;
			}
			return null;
		}

		/// <summary>
		/// The rectangle is shrunk by half the pen width so the stroke stays inside the bar. Width
		/// and height are clamped at 0 for bars thinner than the pen.
		/// </summary>
		public System.Drawing.Drawing2D.GraphicsPath GetBorderPath(Pen drawingPen)
		{
			Rectangle rect = DU.GetExpandedRect(RectSingleLoop, -DU.HalfWidth(drawingPen));
			rect.Width = System.Math.Max(rect.Width, 0);
			rect.Height = System.Math.Max(rect.Height, 0);
			GraphicsPath gp = new GraphicsPath();
			gp.AddRectangle(rect);
			return gp;
		}
		#endregion

		#region IDrawable Members

		public DU.ZIndex ZIndex
		{
			get { return DU.ZIndex.MediaObject; }
		}

		public bool Visible
		{
			get
			{
				return _visible;
			}
			set
			{
				if(_visible != value)
				{
					_visible = value;
					if(VisibilityChanged!=null)
					{
						VisibilityChanged(this, System.EventArgs.Empty);
					}
				}
			}
		}

		/// <summary>
		/// X and Y are truncated, while width and height are rounded, e.g. a width of 200.6 becomes
		/// 201.
		/// </summary>
		public Rectangle DestRect
		{
			get
			{
				RectangleF destRect = RectWithLoops;
				return new Rectangle
				{
					X = (int)destRect.X,
					Y = (int)destRect.Y,
					Width = (int)System.Math.Round(destRect.Width),
					Height = (int)System.Math.Round(destRect.Height),
				};
			}
		}

		public void Draw(Graphics g)
		{
			Draw(g, _drawingSet);
		}

		/// <summary>
		/// Builds a clip covering the whole repeated extent. For infinite repeats, w is the
		/// single-loop width times the factor. The clip rectangle stops short of the end by the
		/// zigzag's bounding width, and the zigzag polygon itself fills the remaining gap up to
		/// Left + w.
		/// </summary>
		public void Draw(Graphics g, FullDrawingSet drawingSet)
		{
			Rectangle sourceRect = RectSingleLoop;

			System.Drawing.Drawing2D.GraphicsPath gpClip = new GraphicsPath();

			double d;
			float w = sourceRect.Width;
			if(ModelUtils.RepeatsInfinitely(RepresentedMediaObject) )
			{
				double mos = RepresentedMediaObject.DurationAbsolute.Ticks;
				double mo = RepresentedMediaObject.Duration.Ticks;
				
				d = mos / mo;
				w *= (float)d;
				RectangleF destRect = new RectangleF
				{
					X = sourceRect.X,
					Y = sourceRect.Y,
					Width = w - _pathInfiniteRepeatsEndClip.GetBounds().Width,
					Height = sourceRect.Height
				};
				gpClip.AddRectangle(destRect);

				// GraphicsPath.Transform changes the path in place. Shifting it to the bar end,
				// appending a copy to gpClip and shifting it back leaves the cached path at the
				// origin for the next call.
				Matrix infiniteRepeatsEndClipOffsetShifter = new Matrix();
				infiniteRepeatsEndClipOffsetShifter.Translate(destRect.X + w, destRect.Y);
				Matrix infiniteRepeatsEndClipOffsetUnshifter = new Matrix();
				infiniteRepeatsEndClipOffsetUnshifter.Translate(-infiniteRepeatsEndClipOffsetShifter.OffsetX, -infiniteRepeatsEndClipOffsetShifter.OffsetY);
				// 1-2-3 shift path to drawing coords
				_pathInfiniteRepeatsEndClip.Transform(infiniteRepeatsEndClipOffsetShifter);
				// 1-2 copy
				gpClip.AddPath(_pathInfiniteRepeatsEndClip, true);
				// 1-2-3 shift path back to orig position (cache!!!!!)
				_pathInfiniteRepeatsEndClip.Transform(infiniteRepeatsEndClipOffsetUnshifter);
			}
			else
			{
				d = RepresentedMediaObject.NumRepeats+1;
				RectangleF destRect = new RectangleF
				{
					X = sourceRect.X,
					Y = sourceRect.Y,
					Width = sourceRect.Width * (float)d,
					Height = sourceRect.Height
				};
				w *= (float)d;
				gpClip.AddRectangle(destRect);
			}

			// The caller's transform and clip are saved here and restored after the loops, so the
			// clip and the per-loop shifts do not leak out.
			Matrix matOrig = g.Transform;
			Region regionOrig = g.Clip;
			g.SetClip(gpClip, CombineMode.Intersect);
			g.TranslateTransform(RectSingleLoop.X, RectSingleLoop.Y);
			// The loop runs while i < d, so d = 2.5 draws loops 0, 1 and 2, and the clip cuts the
			// third one in half. DrawOneLoop cancels the initial translation, so loop i lands
			// exactly i × Width to the right of the bar.
			for(int i=0; i<d; i++)
			{
				DrawOneLoop(g, i==0 ? drawingSet.FirstLoop : drawingSet.Repeats);
				g.TranslateTransform(RectSingleLoop.Width, 0);
			}
			g.Transform = matOrig;
			g.SetClip(regionOrig, CombineMode.Replace);

			// Drawn after the clip is restored, so the zigzag stroke along the end is not cut off.
			if(ModelUtils.RepeatsInfinitely(RepresentedMediaObject))
			{
				Matrix infiniteRepeatsEndOffsetShifter = new Matrix();
				infiniteRepeatsEndOffsetShifter.Translate(RectWithLoops.Left+w, RectWithLoops.Top);
				Matrix infiniteRepeatsEndOffsetUnshifter = new Matrix();
				infiniteRepeatsEndOffsetUnshifter.Translate(-infiniteRepeatsEndOffsetShifter.OffsetX, -infiniteRepeatsEndOffsetShifter.OffsetY);
				// 1-2-3 shift path to drawing coords
				_pathInfiniteRepeatsEnd.Transform(infiniteRepeatsEndOffsetShifter);
				// 1-2 Draw
				g.DrawPath(DU.Pens.MediaObjectRepeatInfinitelyEnd, _pathInfiniteRepeatsEnd);
				// 1-2-3 shift path back to orig position (cache!!!!!)
				_pathInfiniteRepeatsEnd.Transform(infiniteRepeatsEndOffsetUnshifter);
			}
			else if(ModelUtils.RepeatsFinitely(RepresentedMediaObject)
				&&	System.Math.Abs(System.Math.Round(d) - d) > 1e-20 ) // tolerance for numeric errors
			{	// the 'repeats' are not a multiple of this mos -> mark the end of the repeats
				// Reached only for finite repeats whose loop count d is not a whole number, e.g.
				// NumRepeats 1.5 gives d 2.5. The vertical line marks where the last partial loop
				// ends.
				Point p1 = new Point((int)RectWithLoops.Right, (int)RectWithLoops.Top);
				Point p2 = new Point((int)RectWithLoops.Right, (int)RectWithLoops.Bottom);
				g.DrawLine(DU.Pens.MediaObjectRepeatInfinitelyEnd, p1, p2);
			}

			g.Transform = matOrig;
		}

		#endregion

		/// <summary>
		/// The first matching test wins. Resource kinds are checked first, then ExternalDevice; a
		/// NullResource maps to Sound or Label, and anything else keeps the default icon. Objects
		/// without a resource are matched by shape type. The chosen index must exist in the list,
		/// or the indexer throws.
		/// </summary>
		private void DetermineIconImage()
		{
			if(_iconImages == null) return;

			int imageIndex = IMAGE_INDEX_DEFAULT_RESOURCE;
			if(RepresentedMediaObject is IMediaObjectWithResource)
			{
				Resource res = (RepresentedMediaObject as IMediaObjectWithResource).Resource;
				if (res is FontResource)
					imageIndex = IMAGE_INDEX_FONT_RESOURCE;
				else if (res is ImageResource)
					imageIndex = IMAGE_INDEX_IMAGE_RESOURCE;
				else if (res is LiveVideoResource)
					imageIndex = IMAGE_INDEX_LIVEVIDEO_RESOURCE;
				else if (res is FixedVideoResource)
					imageIndex = IMAGE_INDEX_VIDEO_RESOURCE;
				else if (res is AudioResource)
					imageIndex = IMAGE_INDEX_AUDIO_RESOURCE;
				else if (res is AudioResource)
					imageIndex = IMAGE_INDEX_AUDIO_RESOURCE;
				else if (res is PlanetariumResource)
					imageIndex = IMAGE_INDEX_PLANETARIUM_RESOURCE;
				else if (res is UniviewResource)
					imageIndex = IMAGE_INDEX_UNIVIEW_RESOURCE;
				else if (RepresentedMediaObject is ExternalDevice)
					imageIndex = IMAGE_INDEX_EXTERNAL_RESOURCE;
				else if (res is NullResource)
				{
					if(RepresentedMediaObject is Sound) {
						imageIndex = IMAGE_INDEX_AUDIO_RESOURCE;
					} else if(RepresentedMediaObject is Label) {
						imageIndex = IMAGE_INDEX_FONT_RESOURCE;
					}
				}
			}
			else if(RepresentedMediaObject is Circle)
			{
				imageIndex = IMAGE_INDEX_CIRCLE_MEDIAOBJECT;
			}
			else if(RepresentedMediaObject is Grid)
			{
				imageIndex = IMAGE_INDEX_GRID_MEDIAOBJECT;
			}
			else if(RepresentedMediaObject is Scale)
			{
				imageIndex = IMAGE_INDEX_SCALE_MEDIAOBJECT;
			}
			else if(RepresentedMediaObject is LineSet)
			{
				imageIndex = IMAGE_INDEX_LINESET_MEDIAOBJECT;
			}

			_iconImage = _iconImages[imageIndex] as System.Drawing.Image;
		}

		/// <summary>
		/// Undoes the caller's translation so all coordinates below are the bar's own. The icon
		/// square's side equals the bar height, and the separator line sits half a pen width right
		/// of it.
		/// </summary>
		private void DrawOneLoop(Graphics g, DrawingSet drawingSet)
		{
			g.TranslateTransform(-RectSingleLoop.X, -RectSingleLoop.Y);

			g.FillRectangle(drawingSet.BrushBackground, RectSingleLoop);

			int iconRectWidth = 0;
			if(_iconImages != null)
			{
				// Computed lazily here if no icon has been set since the icon list arrived.
				if(_iconImage == null)
				{
					DetermineIconImage();
				}

				iconRectWidth = RectSingleLoop.Height;
				int halfPenWidth = DU.HalfWidth(drawingSet.PenIconBorder);
				Rectangle iconRect = new Rectangle(RectSingleLoop.Location, new Size(iconRectWidth, iconRectWidth));
				Point vertStart = new Point(iconRect.Right + halfPenWidth, RectSingleLoop.Top);
				Point vertEnd = new Point(iconRect.Right + halfPenWidth, RectSingleLoop.Bottom);
				DrawIcon(_iconImage, g, drawingSet.ImageAttributesIcon);
				g.DrawLine(drawingSet.PenIconBorder, vertStart, vertEnd);
			}

			// Overlay badges are drawn over the type icon in the same square, only when an icon
			// list is set.
			if( _iconImages != null
				&& _representedObject is IAnimatableMediaObject
				&& (_representedObject as IAnimatableMediaObject).IsAnimated == true)
			{
				DrawIcon(_iconImages[IMAGE_INDEX_ANIMATED_MEDIA_OBJECT] as System.Drawing.Image, g, drawingSet.ImageAttributesOverlayIcon);
			}
			if( _iconImages != null
				&& _representedObject is MediaObject
				&& (_representedObject as MediaObject).IsReferencedByMediaObjectGroup == true)
			{
				DrawIcon(_iconImages[IMAGE_INDEX_GROUPED_MEDIA_OBJECT] as System.Drawing.Image, g, drawingSet.ImageAttributesOverlayIcon);
			}
				
			// The name starts 3 px right of the icon, the type 3 px after the name, and both are
			// centred vertically by the name font's height.
			int leftDelta = 3;
			int downDelta = (RectSingleLoop.Height - (int)DU.Fonts.MediaObjectResourceName.GetHeight(g))/2;
			int midDelta = 3;
			
			// Falls back from the object's name to its resource Id, then to the object's own Id.
			string name = "";
			if(RepresentedMediaObject.Name != null && RepresentedMediaObject.Name != string.Empty)
			{
				name = RepresentedMediaObject.Name;
			}
			else if(RepresentedMediaObject is IMediaObjectWithResource)
			{
				name = (RepresentedMediaObject as IMediaObjectWithResource).Resource.Id;
			}
			else
			{
				name = RepresentedMediaObject.Id;
			}

			int leftNameMargin = iconRectWidth + leftDelta;
			Point startName = new Point(RectSingleLoop.Left + leftNameMargin, RectSingleLoop.Top+ downDelta);
			SizeF nameSize = g.MeasureString(name, DU.Fonts.MediaObjectResourceName);
			string type = "[ " + RepresentedMediaObject.TypeName + " ]";
			int leftTypeOffset = iconRectWidth + leftDelta + (int)nameSize.Width + midDelta;
			Point startType = new Point(RectSingleLoop.Left + leftTypeOffset, RectSingleLoop.Top + downDelta);
			SizeF typeSize = g.MeasureString(type, DU.Fonts.MediaObjectType);

			float widthWithDelta = nameSize.Width + midDelta + typeSize.Width;
			string suffixMissingSpace = "...";

			// Shortens the type first, then the name, by one character per pass. Example: "[ Image
			// ]" (9 chars) keeps 5 and adds "...", giving "[ Ima..." (8 chars). A text with too
			// few characters left becomes null with width 0. Once both are gone the width equals
			// midDelta and the loop stops.
			while( widthWithDelta>midDelta
				&& (widthWithDelta + leftNameMargin) >= RectSingleLoop.Width)
			{
				// type removal mode
				if(type != null && type != suffixMissingSpace)
				{
					int numCharsToKeep = type.Length - suffixMissingSpace.Length-1;
					if(numCharsToKeep>0)
					{
						type = type.Substring(0, numCharsToKeep) + suffixMissingSpace;
						typeSize = g.MeasureString(type, DU.Fonts.MediaObjectType);
					}
					else
					{
						type = null;
						typeSize.Width = 0;
					}
					widthWithDelta = nameSize.Width + midDelta + typeSize.Width;
				}

				// name removal mode
				else if(name != null && name != suffixMissingSpace)
				{
					int numCharsToKeep =  name.Length - suffixMissingSpace.Length-1;
					if(numCharsToKeep>0)
					{
						name = name.Substring(0, numCharsToKeep) + suffixMissingSpace;
						nameSize = g.MeasureString(name, DU.Fonts.MediaObjectResourceName);
					}
					else
					{
						name = null;
						nameSize.Width = 0;
					}
					widthWithDelta = nameSize.Width + midDelta + typeSize.Width;
				}
			}

			// When the name has been dropped, nothing is written at all, not even a type that
			// might fit.
			if(name != null) {
				g.DrawString(name, DU.Fonts.MediaObjectResourceName, drawingSet.BrushText, startName);
				g.DrawString(type, DU.Fonts.MediaObjectType, drawingSet.BrushText, startType);
			}

			// Insets the border by half the width of the shared MediaObjectBorder pen, e.g. width
			// 2 gives offset 1 and a rectangle 2 px smaller each way.
			int doubleLineWidth = (int)DU.Pens.MediaObjectBorder.Width;
			int offset = doubleLineWidth / 2;
			Rectangle actualRectSingleLoop = new Rectangle(RectSingleLoop.Left+offset, RectSingleLoop.Top+offset, RectSingleLoop.Width-doubleLineWidth, RectSingleLoop.Height-doubleLineWidth);

			g.DrawRectangle(drawingSet.PenBorder, actualRectSingleLoop);

			// Restores the translation so the caller's per-loop shift continues from the right
			// origin.
			g.TranslateTransform(RectSingleLoop.X, RectSingleLoop.Y);
		}

		/// <summary>
		/// Scales the whole source image into the square at the bar's left end. The temporary clip
		/// stops the icon from spilling past a bar narrower than its height, and the previous clip
		/// is put back afterwards.
		/// </summary>
		private void DrawIcon(System.Drawing.Image icon, Graphics g, System.Drawing.Imaging.ImageAttributes imageAttributes)
		{
			if(icon != null)
			{
				int edgeLength = RectSingleLoop.Height;
				int x = RectSingleLoop.Location.X;
				int y = RectSingleLoop.Location.Y;
				Rectangle iconRect = new Rectangle(new Point(x, y), new Size(edgeLength, edgeLength));

				int srcX = 0;
				int srcY = 0;
				int srcWidth = icon.Width;
				int srcHeight = icon.Height;

				Region clipBefore = g.Clip;
				g.SetClip(RectSingleLoop, CombineMode.Intersect);
				g.DrawImage(icon, iconRect, srcX, srcY, srcWidth, srcHeight, GraphicsUnit.Pixel, imageAttributes);
				g.SetClip(clipBefore, CombineMode.Replace);
			}
		}

		/// <summary>
		/// Builds the zigzag end of an endlessly repeating bar for the current height: the clip
		/// path (the spikes just left of the end) and the line drawn along them, both relative
		/// to the end point, where Draw moves them.
		/// </summary>
		private void CalcEndPath()
		{
			// Four spikes need 2 × 4 + 1 = 9 zigzag points.
			int numPoints = 2 * NUM_SPIKES_MEDIA_OBJECT_REPEAT_INFINITE_END_CLIP + 1;
			Point[] points = new Point[numPoints];
			DU.FillPointsVerticalZigZag(ref points, numPoints, _height, WIDTH_SPIKES_MEDIA_OBJECT_REPEAT_INFINITE_END_CLIP, 0);
			for (int i = 0; i < numPoints; i++)
			{
				points[i].X -= WIDTH_SPIKES_MEDIA_OBJECT_REPEAT_INFINITE_END_CLIP;
			}
			_pathInfiniteRepeatsEndClip.Reset();
			// AddPolygon closes the figure for use as a clip area, while AddLines keeps it open as
			// the stroked edge.
			_pathInfiniteRepeatsEndClip.AddPolygon(points);
			_pathInfiniteRepeatsEnd.Reset();
			_pathInfiniteRepeatsEnd.AddLines(points);
		}

		/// <summary>
		/// Swapping in a new set recreates all brushes and pens from the current colours.
		/// </summary>
		private void OnColorsChanged(object sender, EventArgs e)
		{
			_drawingSet = new FullDrawingSet();
		}

		/// <summary>
		/// Ignores layers other than the owning track's own, and mirrors that layer's expanded
		/// state into Visible.
		/// </summary>
		void OnLayerExpansionStateChanged(object sender, EventArgs e)
		{
			if(	_owningTrack!=null
				&& sender == _owningTrack.Layer)
			{
				Visible = _owningTrack.Layer.Expanded;
			}
		}

		/// <summary>
		/// Only objects with a resource, and Sound, name a property to watch; a change to their
		/// "Resource" property re-picks the icon.
		/// </summary>
		void OnPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
		{
			string resPropName = null;

			if(sender is VisualMediaObjectWithResourceBase)
			{
				resPropName = "Resource";
			}
			else if(sender is Sound) // sound has no reference on a resource...
			{
				resPropName = "Resource";
			}

			if(propDesc.Name ==  resPropName)
			{
				DetermineIconImage();
			}
		}
	}
}
