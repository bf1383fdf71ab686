using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Resources;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using WelveRel.SelraZo.Communication.Player;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.Control;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// A control for the visualization of multiple chapters in a SelraZo model.
	/// It provides methods for mouse interaction, 
	/// zooming and scrolling needed for such a control.
	/// There are further some commonly needed methods for
	/// visualization supplied here too.
	/// Note: This class is an abstract class. So it is not possible to use 
	/// an instance of this class directly as it can be done with 
	/// instances of derived classes.
	/// </summary>
	public abstract class MultiChapterPanel : ActivationEventControl
	{
		/// <summary>
		/// Delegate for the MarginHorizontalChanged event fired by this control.
		/// </summary>
		public event EventHandler MarginHorizontalChanged;

		/// <summary>
		/// Delegate for the MarginVerticalChanged event fired by this control.
		/// </summary>
		public event EventHandler MarginVerticalChanged;
		
		/// <summary>
		/// Delegate for the LayerWidthChange event fired by this control.
		/// </summary>
		public event EventHandler LayerWidthChange;
		
		/// <summary>
		/// Delegate for the NeededWidthChanged event fired by this control.
		/// </summary>
		public event EventHandler NeededWidthChanged;

		/// <summary>
		/// Delegate for the NeededHeightChanged event fired by this control.
		/// </summary>
		public event EventHandler NeededHeightChanged;


		private System.ComponentModel.IContainer components;
		
		/// <summary>
		/// The types of objects which are recognized by the picking mechanism 
		/// of this control.
		/// </summary>
		public Type[] PERMITTED_PICKING_TYPES = new Type[]{typeof(LayerRepresentation), typeof(LayerExpansionImageRepresentation), typeof(MediaObjectRepresentation)};
		
		/// <summary>
		/// The drawing manager for the double buffer.
		/// Items which are to be drawn in the double buffer are
		/// registered at this manager.
		/// </summary>
		protected DrawingManager _drawingManagerDoubleBuffer = new DrawingManager();
		
		/// <summary>
		/// The drawing manager for unbuffered drawing.
		/// Items which are to be drawn directly on the control
		/// are registered at this manager.
		/// </summary>
		protected DrawingManager _drawingManagerUnbuffered = new DrawingManager();

		/// <summary>
		/// Maps media object representations to their parent chapters during drawing time.
		/// </summary>		
		protected Hashtable _chapterDrawingManagerMap = new Hashtable();

		/// <summary>
		/// The ShowRepresentation object represented by this control.
		/// </summary>
		protected ShowRepresentation _show;
		
		/// <summary>
		/// The IList containing the ChapterRepresentation objects visualized by
		/// this control.
		/// </summary>
		protected IList _chapters;

		/// <summary>
		/// The DoubleBufferedGraphics instance used by this control.
		/// </summary>
		protected DoubleBufferedGraphics _doubleBuffer = new DoubleBufferedGraphics();

		/// <summary>
		/// The ZoomTimeManager used my this control.
		/// This control can use any ZoomTimeManager implementation instance which
		/// is why reference stored in this field is from type ZoomTimeManager.
		/// </summary>
		protected ZoomTimeManager _zoomTimeManager;

		/// <summary>
		/// The ResizeManager used my this control.
		/// This control can use any ResizeManager implementation instance which
		/// is why reference stored in this field is from type ResizeManager.
		/// </summary>
		protected ResizeManager _resizeManager;

		/// <summary>
		/// The PlayCursorRepresentation used by this control.
		/// </summary>
		protected PlayCursorRepresentation _playCursor;

		/// <summary>
		/// The current width of the layers displayed by this control.
		/// </summary>
		protected int _layerWidth;

		/// <summary>
		/// The PickingManager used by this control.
		/// </summary>
		protected PickingManager _pickingManager = new PickingManager();

		/// <summary>
		/// The amount of space in pixels between two layers.
		/// </summary>		
		protected int _spaceBetweenLayers = 10;

		/// <summary>
		/// The size of the horizontal margin of this control.
		/// </summary>
		protected int _marginHorz = 0;

		/// <summary>
		/// The size of the vertical margin of this control.
		/// </summary>
		protected int _marginVert = 10;
		
		/// <summary>
		/// The amount of free space which should be visualized behind media 
		/// objects on the right to reserve space for some resize operations.
		/// </summary>
		protected int _spaceLayerMediaObjectRight = 0;

		/// <summary>
		/// The position of the mouse cursor at the last mouse move event.
		/// </summary>
		protected Point _mouseMovePosition;

		/// <summary>
		/// The pickable object located under the mouse cursor at 
		/// the last mouse move event.
		/// </summary>
		protected IPickable _mouseMovePickedObject = null;
		
		/// <summary>
		/// The pickable object located under the mouse cursor at 
		/// the last mouse double click event.
		/// </summary>
		protected IPickable _doubleClickPickedObject = null;

		/// <summary>
		/// When this control is a parent of a scrollable container, and if this
		/// panel is currently displaying its chapter repeats in an expanded form,
		/// this flag determines if the chpater repeats shall be groupwise displayed (false) or
		/// in an absolute manner (true). 
		/// </summary>
		private bool _displayChapterRepeats = false;

		/// <summary>
		/// The flag indicating if the mouse cursor is currently located 
		/// inside this control.
		/// </summary>
		protected bool _mouseInside = false;
		
		/// <summary>
		/// The region last covered by a tooltip window.
		/// </summary>		
		protected RectangleF _currentTooltipRect = new RectangleF();
		
		/// <summary>
		/// The height of the caption of the layers displayed by this 
		/// control excluding the layer border.
		/// </summary>
		protected int _layerCaptionHeightExclBorder;

		/// <summary>
		/// The height of the caption of the layers displayed by this 
		/// control including the layer border.
		/// </summary>
		protected int _layerCaptionHeightInclBorder;

		/// <summary>
		/// The image list containing images for player resources.
		/// These images are displayed in the media object rectangles.
		/// </summary>
		protected ImageList _imageListResources;
		
		/// <summary>
		/// Image list containing the two images for expanded/collapsed 
		/// layers respectively.
		/// </summary>
		protected ImageList _imageListLayerExpansionState;
		
		/// <summary>
		/// The array containing the icons for the ProtoSelraZo resources.
		/// The representation glyphs must store a reference to this array in 
		/// order to be able to display the correct icons.
		/// In order to keep memory usage low the array should be created only 
		/// as soon as the first glyph needs it and cleared after all glyphs 
		/// have been removed.
		/// </summary>
		private ArrayList _mediaObjectIcons;
				
		/// <summary>
		/// The points of the polygon to be drawn at a keyframe into the canvas.
		/// </summary>
		protected Point[] _animKeyPoly = new Point[]{new Point(-3, 0), new Point(3, 0), new Point(0, 12)};

		/// <summary>
		/// The amount of pixels the text of layer captions is to be 
		/// horizontally padded, i.e. moved to the right.
		/// </summary>
		protected int _layerCaptionPaddingLeft = 5;
		
		/// <summary>
		/// The amount of pixels the text of layer captions is to be 
		/// vertically padded, i.e. moved to the bottom.
		/// </summary>
		protected int _layerCaptionPaddingTop = 3;
		
		/// <summary>
		/// The ZoomTimePosition of the current zoom start.
		/// </summary>
		private TimeSpan _zoomStartTimePerPixel;

		/// <summary>
		/// The brush used to overlay the repeats of a chapter.
		/// </summary>
		private SolidBrush _brushChapterRepeatsOverlay;
		
		/// <summary>
		/// A flag which indicates whether the whole double buffer shall be updated on 
		/// PlayCursorPosition changing or just the region containing 
		/// the play cursor image.
		/// On the one hand, updating the whole double buffer on PlayCursorPosition change
		/// results in a more smooth playing. On the other hand, updating only the play cursor image 
		/// would be much more efficient.
		/// </summary>
		protected bool _invalidateOnPlayCursorPositionChanged = true;
		
		/// <summary>
		/// Flag indicating wether double buffer updates are performed atomarily 
		/// after each region invalidation.
		/// </summary>
		private bool _immediateDoubleBufferUpdateEnabled = true;
		
		/// <summary>
		/// Flag indicating wether the MouseMoveEvent shall be processed or not.
		/// This flag is used because after mouiuse setCursorPos calls coordinates of extreme values 
		/// are given to this event handler which leads to a never ending cycle of mouse trapping resulting 
		/// in the program beeing locked.
		/// </summary>
		private bool _mouseMoveEventHandlingEnabled = true;

		/// <summary>
		/// The region to be updated in the double buffer immediateley if the flag 
		/// _immediateDoubleBufferUpdateEnabled is set.
		/// </summary>
		private Region _doubleBufferUpdateRegion = new Region();

		/// <summary>
		/// Flag indicating if a panel zoom is currently in progress.
		/// </summary>
		protected bool _zoomStarted = false;
		
		/// <summary>
		/// Flag indicating whether the Double Buffer shall be updated while
		/// zooming is started.
		/// </summary>
		protected bool _stretchOnZooming = false;
		
		/// <summary>
		/// Flag indicating whether this<code>MultiChapterPanel</code> shall be invalidated
		/// while zooming is in progress so a <code>ZOOM_TIME_POSITION_CHANGED</code> event
		/// is fired.
		/// </summary>
		protected bool _invalidateOnZooming = true;
		
		/// <summary>
		/// Delay all resize operations while window is being resized?
		/// </summary>
		protected bool _delayResizeOperations = false;

		/// <summary>
		/// Flag which indicates if the current resize was started directly at the controls
		/// top level parent or at an indirect parent.
		/// </summary>		
		private bool _topLevelResizes = false;

		/// <summary>
		/// Reference to a <code>Controller</code> object if present.
		/// </summary>
		protected Controller _controller = null;
		
		/// <summary>
		/// Prepares a new instance of <code>MultiChapterPanel</code>
		/// for the usage as the base class of a derived class.
		/// </summary>
		private MultiChapterPanel() : base()
		{
			InitializeComponent();
						
			this.FocusBugSuppressionEnabled = true;

			this.SetStyle(ControlStyles.Selectable, true);
			// All painting goes through OnPaint, and background erasing is suppressed, so the
			// buffer alone defines what is seen.
			this.SetStyle(ControlStyles.DoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true); // paint double buffered within OnPaint only
                        
			this.UpdateStyles();
			
			// Make all icons in the resource image list transparent.
			// Since yellow is the transparent color for this image list we
			// can accomplish the "MakeTransparent" procedure with two loops.
			Bitmap[] bitmaps = new Bitmap[_imageListResources.Images.Count];
			for (int i = 0; i < _imageListResources.Images.Count; ++i) {
				bitmaps[i] = new Bitmap(_imageListResources.Images[i]);
				bitmaps[i].MakeTransparent(_imageListResources.TransparentColor);
			}
			_imageListResources.Images.Clear();
			foreach (Bitmap bitmap in bitmaps) {
				_imageListResources.Images.Add((Image)bitmap);
			}
			
			// The caption height is the rounded font height plus padding above and below. For
			// example, a 14 pixel font and padding 3 give 20.
			_layerCaptionHeightExclBorder = 
				(int)Math.Round(DrawingUtils.Fonts.LayerCaptionName.GetHeight()) + 2*_layerCaptionPaddingTop;
			// The border is counted once at the top and once at the bottom.
			_layerCaptionHeightInclBorder = 
				_layerCaptionHeightExclBorder + 2*LayerBorderWidth;
			
			_resizeManager = new ResizeManager(this);
			
			// Register additional handlers
			this.LayerWidthChange += new EventHandler(OnLayerWidthChanged);
			
			// Initialize double buffer update region
			_doubleBufferUpdateRegion.MakeEmpty();

			_brushChapterRepeatsOverlay = 
				new SolidBrush(DrawingUtils.AddTransparency(this.BackColor, (float)0.6));

			// Register to ToolTipManager
			ToolTipManager.Instance.TooltipLocationChanged += new EventHandler(OnTooltipChanged);
			ToolTipManager.Instance.TooltipSizeChanged += new EventHandler(OnTooltipChanged);
			ToolTipManager.Instance.TooltipVisibleChanged += new EventHandler(OnTooltipChanged);
		}

		/// <summary>
		/// Prepares a new instance of <code>MultiChapterPanel</code>
		/// for the usage as the base class of a derived class.
		/// </summary>
		/// <param name="show">
		/// A reference to the ShowRepresentation instance to be 
		/// visualized by this control.
		/// </param>		
		/// <param name="visualizedChapters">
		/// The IList containing the ChapterRepresentation objects visualized by
		/// this control.
		/// </param>
		/// <param name="controller">
		/// Reference to the <code>Controller</code> object.
		/// </param>
		/// <param name="zoomTimeManager">
		/// A reference to the ZoomTimeManager instance used by this control.
		/// This control can use any ZoomTimeManager implementation instance which is why
		/// the method accepts a reference to type ZoomTimeManager.
		/// The typical real instance for this argument is a ShowTimeline instance.
		/// </param>
		/// <param name="zoomControl">
		/// A reference to the ZoomControl instance which initiates the zoom process.
		/// May be null.
		/// </param>
		/// <param name="callInitialize">
		/// Indicates if method <code>Initialize</code> should be called within this ctor.
		/// If set to false, method Initialize() has to be called manually afterwards
		/// so the newly created instance gets correctly initialized.
		/// </param>
		protected MultiChapterPanel(ShowRepresentation show, IList visualizedChapters,
									Controller controller, ZoomTimeManager zoomTimeManager,
									ZoomControl zoomControl, bool callInitialize) : this()
		{
			_controller = controller;
			
			// Passing false lets a derived class finish its own setup before Initialize, which it
			// must then call itself.
			if(callInitialize) {
				Initialize(show, visualizedChapters, controller, zoomTimeManager, zoomControl);
			}
		}

		/// <summary>
		/// Prepares a new instance of <code>MultiChapterPanel</code>
		/// for the usage as the base class of a derived class.
		/// </summary>
		/// <param name="show">
		/// A reference to the ShowRepresentation instance to be 
		/// visualized by this control.
		/// </param>		
		/// <param name="controller">
		/// Reference to the <code>Controller</code> object.
		/// </param>
		/// <param name="zoomTimeManager">
		/// A reference to the ZoomTimeManager instance used by this control.
		/// This control can use any ZoomTimeManager implementation instance which is why
		/// the method accepts a reference to type ZoomTimeManager.
		/// The typical real instance for this argument is a ShowTimeline instance.
		/// </param>
		/// <param name="zoomControl">
		/// A reference to the ZoomControl instance which initiates the zoom process.
		/// May be null.
		/// </param>
		/// <param name="callInitialize">
		/// Indicates if method <code>Initialize</code> should be called within this ctor.
		/// If set to false, method Initialize() has to be called manually afterwards
		/// so the newly created instance gets correctly initialized.
		/// </param>
		protected MultiChapterPanel(ShowRepresentation show, Controller controller, 
									ZoomTimeManager zoomTimeManager,
									ZoomControl zoomControl, bool callInitialize) 
									: this(show, show.Chapters, 
									controller, zoomTimeManager, zoomControl,
									callInitialize)
		{
			_controller = controller;
		}
		
		/// <summary>
		/// Initializes this control so it can be used in its visual environment.
		/// </summary>
		/// <param name="show">
		/// A reference to the ShowRepresentation instance to be 
		/// visualized by this control.
		/// </param>		
		/// <param name="chapters">
		/// The IList containing the ChapterRepresentation objects visualized by
		/// this control.
		/// </param>
		/// <param name="controller">
		/// Reference to the <code>Controller</code> object.
		/// </param>
		/// <param name="zoomTimeManager">
		/// A reference to the ZoomTimeManager instance used by this control.
		/// This control can use any ZoomTimeManager implementation instance which is why
		/// the method accepts a reference to type ZoomTimeManager.
		/// The typical real instance for this argument is a ShowTimeline instance.
		/// </param>
		/// <param name="zoomControl">
		/// A reference to the ZoomControl instance which initiates the zoom process.
		/// May be null.
		/// </param>
		protected virtual void Initialize(	ShowRepresentation show, IList chapters,
											Controller controller, ZoomTimeManager zoomTimeManager, ZoomControl zoomControl)
		{
			if (controller != null) {
				controller.ShowObjectPropertyChanged += new ShowObjectBase.PropertyChangedDelegate(OnShowObjectPropertyChanged);
			}
			
			this.ZoomTimeManager = zoomTimeManager;
			if (zoomControl != null) {
				zoomControl.ZoomStarts += new EventHandler(OnZoomStarts);
				zoomControl.ZoomStopped += new EventHandler(OnZoomStopped);
			}
			_zoomStartTimePerPixel = zoomTimeManager.TimePerPixel;
			
			_chapters = chapters;
			_show = show;
			
			// Handle all registered models
			if (_show != null) {
				_show.LayerRepresentationAdded += new ShowRepresentation.LayerRepresentationAddedDelegate(OnLayerRepresentationAdded);
				_show.LayerRepresentationRemoved += new ShowRepresentation.LayerRepresentationRemovedDelegate(OnLayerRepresentationRemoved);
				_pickingManager.Register(_show, true);
			
				for(int i = 0; i < _show.LayerRepresentationList.NumLayerRepresentations(); ++i) {
					LayerRepresentation newLayer = _show.LayerRepresentationList.GetLayerRepresentation(i);
					OnLayerRepresentationAdded(_show, i, newLayer);
				}
			}

			// Handle all visualized chapters
			foreach(ChapterRepresentation chapter in _chapters) {
				chapter.TrackRepresentationAdded += new ChapterRepresentation.TrackRepresentationAddedDelegate(OnTrackRepresentationAdded);
				chapter.TrackRepresentationRemoved += new ChapterRepresentation.TrackRepresentationRemovedDelegate(OnTrackRepresentationRemoved);
				chapter.TrackRepresentationReplaced += new ChapterRepresentation.TrackRepresentationReplacedDelegate(OnTrackRepresentationReplaced);
				chapter.RepresentedChapter.MediaObjectGroupAdded += new Chapter.MediaObjectGroupAddedDelegate(OnMediaObjectGroupAdded);
				chapter.RepresentedChapter.MediaObjectGroupRemoved += new Chapter.MediaObjectGroupRemovedDelegate(OnMediaObjectGroupRemoved);
				chapter.RepresentedChapter.MediaObjectGroupReplaced += new Chapter.MediaObjectGroupReplacedDelegate(OnMediaObjectGroupReplaced);
				chapter.RepresentedChapter.DurationChanged += new Chapter.DurationChangedDelegate(OnChapterDurationChanged);
				
				// Handle all TrackRepresentations present in this panel.
				for(int i = 0; i < chapter.TrackRepresentationList.Count; ++i) {
					TrackRepresentation newTrack = chapter.TrackRepresentationList[i] as TrackRepresentation;
					OnTrackRepresentationAdded(chapter, i, newTrack);
					
					// Handle all MediaObjectRepresentations present in this panel.
					for(int j = 0; j < newTrack.CountMediaObjectRepresentations; ++j) {
						MediaObjectRepresentation newMediaObjectRepresentation = newTrack.GetMediaObjectRepresentation(j);
						OnMediaObjectRepresentationAdded(newTrack, j, newMediaObjectRepresentation);
					}
				}
				
				// Handle all MediaObjectGroups present in this panel.
				for(int i = 0; i < chapter.RepresentedChapter.MediaObjectGroups.Count; ++i) {
					MediaObjectGroup newMediaObjectGroup = chapter.RepresentedChapter.MediaObjectGroups[i] as MediaObjectGroup;
					OnMediaObjectGroupAdded(chapter.RepresentedChapter, i, newMediaObjectGroup);
				}
			}

			UpdateAllLayers();
			
			// Set size of this component.
			this.Size = this.NeededSize;
		}

		/// <summary>
		/// Gets a reference to the ShowRepresentation object displayed by this control.
		/// </summary>
		public ShowRepresentation ShowRepresentation{
			get { return _show; }
		}
		
		/// <summary>
		/// Gets or sets the ZoomTimeManager used by this control.
		/// </summary>
		/// <remarks>
		/// The ZoomTimeManager controls the time scaling.
		/// At program startup time, when MultiChapterPanel is 
		/// instantiated, this property has already been initialized.
		/// </remarks>
		public virtual ZoomTimeManager ZoomTimeManager {
			get {
				return _zoomTimeManager;
			}
			set {
				// The handler moves from the old manager to the new one, so only the current
				// manager's scale changes cause relayout.
				if (_zoomTimeManager != value) {
					if (_zoomTimeManager != null) {
						_zoomTimeManager.TimePerPixelChanged -= new TimePerPixelChangedHandler(OnTimePerPixelChanged);
					}
					_zoomTimeManager = value;
					if(_zoomTimeManager != null) {
						_zoomTimeManager.TimePerPixelChanged += new TimePerPixelChangedHandler(OnTimePerPixelChanged);
						_resizeManager.ZoomTimeManager = _zoomTimeManager;
					}
					
					UpdateDoubleBuffer();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// The PlayCursor.
		/// Shall only be set ONCE for this control.
		/// </summary>
		public PlayCursor PlayCursor {
			get {
				return _playCursor == null ? null : _playCursor.RepresentedPlayCursor;
			}
			set {
				// A new representation is created only when the cursor differs. The old
				// PositionChanged handler is removed first so events from the former cursor stop
				// arriving.
				if (_playCursor == null || _playCursor.RepresentedPlayCursor != value) {  
					if (_playCursor != null) {
						_playCursor.RepresentedPlayCursor.PositionChanged -= new CursorPositionChangedDelegate(OnPlayCursorPositionChanged);
					}
					
					_playCursor = new PlayCursorRepresentation(value, false);
					_playCursor.Height = Height;
					
					if (_playCursor != null) {
						_playCursor.RepresentedPlayCursor.PositionChanged += new CursorPositionChangedDelegate(OnPlayCursorPositionChanged);
						_drawingManagerUnbuffered.RegisterItem(_playCursor, null);
						
						UpdatePlayCursorDimensions();
					}
					
					UpdateDoubleBuffer();
					// The explicit invalidate makes a cursor set after the first paint appear at
					// once.
					Invalidate(); // needed to show the PlayCursor after late initialization
				}
			}
		}


		/// <summary>
		/// The flag indicating wether the chapter repeats (if any) should be drawn
		/// side by side (true) or overlapped (false).
		/// Shall be set after Initialize call ONLY
		/// </summary>
		public bool DisplayChapterRepeats {
			get {
				return _displayChapterRepeats;
			}
			set {
				// Switching between grouped and side by side repeats changes chapter start pixels,
				// so every layer is laid out again.
				if (_displayChapterRepeats != value) {
					_displayChapterRepeats = value;
					
					UpdateAllLayers();
					UpdateDoubleBuffer();
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Gets the total duration of all chapters represented by this panel,
		/// not counting infinitely repeated media objects.
		/// </summary>
		/// <remarks>
		/// The end time of the last MediaObject representation in all layers of the chapter.
		/// Infinitely repeated MediaObjects are not counted in duration!
		/// </remarks>
		public virtual TimeSpan TotalDuration {
			get {
				TimeSpan totalDuration = TimeSpan.Zero;
				
				foreach (ChapterRepresentation chapter in _chapters) {
					totalDuration += chapter.RepresentedChapter.Duration;
				}
				
				return totalDuration;
			}
		}
		
		/// <summary>
		/// Gets the total duration of all chapters represented by this panel,
		/// counting infinitely repeated media objects.
		/// </summary>
		public virtual TimeSpan TotalDurationAbsolute {
			get {
				TimeSpan totalDuration = TimeSpan.Zero;
				
				foreach (ChapterRepresentation chapter in _chapters) {
					totalDuration += chapter.RepresentedChapter.DurationAbsolute;
				}
				
				return totalDuration;
			}
		}
		
		/// <summary>
		/// Gets or sets the size of the horizontal margin of this control.
		/// </summary>
		/// <value>
		/// This value is typically measured in screen pixels.
		/// </value>
		public int MarginHorizontal {
			get {
				return _marginHorz;
			}
			set {
				if (_marginHorz != value) {
					_marginHorz = value;
					
					UpdateDoubleBuffer();
					Invalidate();

					if(MarginHorizontalChanged != null) {
						MarginHorizontalChanged.Invoke(this, EventArgs.Empty);
					}
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the size of the vertical margin of this control.
		/// </summary>
		/// <value>
		/// This value is typically measured in screen pixels.
		/// </value>
		public int MarginVertical {
			get {
				return _marginVert;
			}
			set {
				if (_marginVert != value) {
					_marginVert = value;
					
					UpdateAllLayers();
					UpdateDoubleBuffer();
					this.Invalidate();

					if(MarginVerticalChanged != null) {
						MarginVerticalChanged.Invoke(this, EventArgs.Empty);
					}
				}
			}
		}
	
		/// <summary>
		/// Gets or sets the base width of the layers displayed by this control.
		/// </summary>
		/// <remarks>
		/// This property represents only the base width of the layers.
		/// It has to be adjusted in order to be able to visualize
		/// the whole scene.
		/// </remarks>
		/// <value>
		/// This value is typically measured in screen pixels.
		/// </value>
		public virtual int LayerWidth {
			get {
				return _layerWidth;
			}
			set {
				if (_layerWidth != value) {
					_layerWidth = value;
					
					// Listeners, including OnLayerWidthChanged, run before the buffer is redrawn.
					// During a zoom only the invalidate is done.
					FireLayerWidthChangeEvent();
					
					if (!_zoomStarted) {
						UpdateDoubleBuffer();
					}
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Gets the full width of the layer border taking into account the 
		/// used pen width and the issues caused 
		/// by the full size unit square of GDI+ drawing methods.
		/// </summary>
		/// <value>
		/// This value is measured in screen pixels.
		/// </value>
		public int LayerBorderWidth {
			get {
				return DrawingUtils.FullWidth(DrawingUtils.Pens.LayerBorder);
			}
		}
	
		/// <summary>
		/// Gets the amount of space in pixels between two layers of 
		/// this control.
		/// </summary>
		/// <value>
		/// This value is measured in screen pixels.
		/// </value>
		public int SpaceBetweenLayers {
			get {
				return _spaceBetweenLayers;
			}
		}

		/// <summary>
		/// the amount of space in pixels between a track and 
		/// a <code>MediaObjectRepresentation</code> contained in it.
		/// </summary>
		/// <value>
		/// This value is measured in screen pixels.
		/// </value>
		public int SpaceTrackMediaObject {
			get {
				return 1;
			}
		}

		/// <summary>
		/// the amount of space in pixels between the right border of
		/// a layer and the right border of
		/// the track contained in it.
		/// </summary>
		/// <value>
		/// This value is measured in screen pixels.
		/// </value>
		public int SpaceLayerMediaObjectRight {
			get {
				return _spaceLayerMediaObjectRight;
			}
		}
		
		/// <summary>
		/// The height of a single track.
		/// </summary>
		/// <value>
		/// This value is measured in screen pixels.
		/// </value>
		public int TrackHeight {
			get {
				return 30;
			}
		}
		
		/// <summary>
		/// The amount of space between two tracks of a layer.
		/// </summary>
		/// <value>
		/// This value is measured in screen pixels.
		/// </value>
		public int TrackBorderSize {
			get {
				return 3;
			}
		}

		/// <summary>
		/// Gets the Time Position of the show at the horizontal 
		/// location of the mouse cursor.
		/// </summary>
		/// <value>
		/// The time position at the location of the mouse cursor used
		/// by the show controling classes for positioning purposes.
		/// The method calculates the time at the location 
		/// the mouse cursor points to which is then displayed in the 
		/// playercontrol window. 
		/// </value>
		/// <remarks>
		/// This position is only relative inside the Panel Window.
		/// </remarks>
		public TimeSpan CurrentUserTimePosition {
			get {
				// One pixel is subtracted because the visible lines are drawn inside the layers
				// just behind the cursor hotspot. Outside the control the invalid marker is
				// returned instead of a time.
				return _mouseInside 
					? _zoomTimeManager.PixelToTime(_mouseMovePosition.X - 1 - this.MarginHorizontal) // -1 because vislines are inside the layers and lie behind the cursor
					: ZoomTimeManager.INVALID_USER_TIME_POSITION;
			}
		}
		
		/// <summary>
		/// The minimal horizontal space needed to display all chapters represented by
		/// this panels in their normal, compacted form.
		/// </summary>
		public int NeededWidth {
			get {
				if (_zoomTimeManager == null) {
					return 0;
				} else {
					// The needed width is the pixel length of all chapters, plus the free space on
					// the right, plus a margin on each side. For example, 600 pixels of content, 0
					// space and a margin of 10 give 620.
					return _zoomTimeManager.TimeToPixel(TotalDuration)
						+ SpaceLayerMediaObjectRight
						+ 2 * MarginHorizontal;
				}
			}
		}
		
		/// <summary>
		/// The minimal horizontal space needed to display all chapters represented by
		/// this panel in their expanded form, i.e. including all chapter repeats.
		/// </summary>
		public int NeededWidthAbsolute {
			get {
				if (_zoomTimeManager == null) {
					return 0;
				} else {
					return _zoomTimeManager.TimeToPixel(TotalDurationAbsolute)
						+ SpaceLayerMediaObjectRight
						+ 2 * MarginHorizontal;
				}
			}
		}

		/// <summary>
		/// Gets the minimal vertical space needed to display all available 
		/// layers and tracks, which means the whole control.
		/// </summary>
		public int NeededHeight {
			get {
				// The height starts from the top margin so an empty show still reserves it. It
				// becomes the lowest layer bottom, and then the bottom margin is added.
				int neededHeight = MarginVertical;  //start value for the other layers
				
				if(_show != null) {
					for (int i = 0; i < _show.LayerRepresentationList.NumLayerRepresentations(); ++i) {
						LayerRepresentation layer = _show.LayerRepresentationList.GetLayerRepresentation(i);
						int layerBottom = layer.RectInclBorders.Bottom;
						
						neededHeight = Math.Max(neededHeight, layerBottom);
					}
				}
				neededHeight += MarginVertical;

				return neededHeight;
			}
		}

		/// <summary>
		/// Gets the minimal size of this control needed to display the all 
		/// available layers and tracks, which means the whole control.
		/// </summary>
		public Size NeededSize {
			get {
				return new Size(NeededWidth, NeededHeight);
			}
		}
		
		/// <summary>
		/// Gets the minimal size of this control needed to display the all 
		/// available layers and tracks, which means the whole control.
		/// </summary>
		public Size NeededSizeAbsolute {
			get {
				return new Size(NeededWidthAbsolute, NeededHeight);
			}
		}
		
		/// <summary>
		/// Gets or sets the flag indicating wether the complete double buffer 
		/// shall be invalidated when <code>PlayCursorPosition</code> is changed.
		/// </summary>
		/// <value>
		/// If a derived class uses its own PlayCursor approach this flag 
		/// has to be set to false in order to avoid invalidation of the 
		/// complete buffer.
		/// </value>
		public bool InvalidateOnPlayCursorPositionChanged {
			get {
				return _invalidateOnPlayCursorPositionChanged;
			}
			set {
				_invalidateOnPlayCursorPositionChanged = value;
			}
		}

		/// <summary>
		/// Gets the position of the mouse cursor at the last mouse move event.
		/// </summary>		
		public Point MouseMovePosition {
			get {
				return _mouseMovePosition;
			}
		}
		
		/// <summary>
		/// Gets the pickable object located under the mouse cursor at 
		/// the last mouse move event.
		/// Returns null if there is no object under the mouse cursor at the mouse move event.
		/// </summary>		
		public IPickable MouseMovePickedObject {
			get {
				return _mouseMovePickedObject;
			}
		}

		/// <summary>
		/// Gets the pickable object located under the mouse cursor at 
		/// the last double click.
		/// </summary>		
		public IPickable DoubleClickPickedObject {
			get {
				return _doubleClickPickedObject;
			}
		}
		
		/// <summary>
		/// Gets the point in scroll container coordinates which is currently in the center of display area.
		/// </summary>
		public Point VisibleCenterPixel {
			get {
				// When the panel scrolls inside its parent, Location is negative, so subtracting
				// it gives panel coordinates. For example, a parent width of 400 and X -150 give
				// 550/... 200 + 150 = 350.
				int xCenterPixel = Parent.ClientRectangle.Width/2 - Location.X;
				int yCenterPixel = Parent.ClientRectangle.Height/2 - Location.Y;
				return new Point(xCenterPixel, yCenterPixel);
			}
		}

		/// <summary>
		/// Gets or sets a flag indicating wether regions to be updated within the 
		/// double buffer are to be updated immediately (true) or buffered (false) until
		/// the flag is reset to true.
		/// </summary>
		/// <remarks>
		/// The regions buffered will automatically be updated as soon as 
		/// the flag is set true.
		/// </remarks>
		protected bool ImmediateDoubleBufferUpdateEnabled {
			get {
				return _immediateDoubleBufferUpdateEnabled;
			}
			set {
				if(_immediateDoubleBufferUpdateEnabled != value) {
					_immediateDoubleBufferUpdateEnabled = value;
					if (_immediateDoubleBufferUpdateEnabled) {
						// The collected region is painted only when no stretching zoom is in
						// progress. It is emptied in every case, so regions gathered during a
						// stretching zoom are dropped rather than replayed later.
						if(!_zoomStarted || !_stretchOnZooming) {
							UpdateDoubleBuffer(_doubleBufferUpdateRegion);
							this.Invalidate(_doubleBufferUpdateRegion);
						}
						_doubleBufferUpdateRegion.MakeEmpty();
					}
				}
			}
		}
		
		/// <summary>
		/// Gets or sets the flag indicating wether the mousemove event shall 
		/// handled (true) or not (false).
		/// </summary>
		public bool MouseMoveEventHandlingEnabled {
			get {
				return _mouseMoveEventHandlingEnabled;
			}
			set {
				if(_mouseMoveEventHandlingEnabled != value) {
					_mouseMoveEventHandlingEnabled = value;
				}
			}
		}

		/// <summary>
		/// Gets or sets a flag indicating wether this control should stretch its 
		/// double buffered contents during zooming or not.
		/// </summary>
		public bool StretchOnZooming {
			get {
				return _stretchOnZooming;
			}
			set {
				if(_stretchOnZooming != value) {
					_stretchOnZooming = value;
				}
			}
		}
		
		/// <summary>
		/// Gets or sets a flag indicating wether this control should be invalidated
		/// when a zoom is in progress (true) or not (false) so the control does not 
		/// updates itself while zooming is in progress.
		/// </summary>
		public bool InvalidateOnZooming {
			get {
				return _invalidateOnZooming;
			}
			set {
				if(_invalidateOnZooming != value) {
					_invalidateOnZooming = value;
				}
			}
		}
		
		/// <summary>
		/// A layer is empty only when no shown chapter has a track on it.
		/// </summary>
		public bool IsLayerEmpty(LayerRepresentation layer) {
			IList tracks = GetTracksForLayer(layer);
			
			return (tracks.Count == 0);
		}
		
		/// <summary>
		/// Invalidates the region of the this control covered by the 
		/// passed <code>PlayCursorPosition</code> objects.
		/// </summary>
		/// <remarks>
		/// This method has the advantage to be usable with deriving classes
		/// which uses their own PlayCursor mechanism (e.g. ModelPanel, ModelRepresentation1Panel).
		/// </remarks>
		/// <param name="currentPosition"></param>
		/// <param name="oldPosition"></param>
		public void InvalidatePlayCursorRegion(PlayCursorPosition currentPosition, PlayCursorPosition oldPosition) {
			// Calls from other threads are posted to the UI thread. BeginInvoke returns at once,
			// so the invalidation happens later and not within this call.
			if (InvokeRequired) { // Prevents cross thread operation not valid exception.
				InvalidatePlayCursorRegionCallback cb = new InvalidatePlayCursorRegionCallback(InvalidatePlayCursorRegion);
				BeginInvoke(cb, new object[] {currentPosition, oldPosition});
			} else {
				bool invalidate = false;
				Region updRegion = new Region();
				// A new Region starts infinite, so it is emptied before areas are added.
				updRegion.MakeEmpty();
				
				// Invalidate play cursor regions only if PlayCursor is actually moved.
				if (!currentPosition.CurrentTimeInShow.Equals(oldPosition.CurrentTimeInShow)) {
					// Both the old and the new cursor rectangles are invalidated, so the old image
					// is erased and the new one drawn.
					invalidate |= GetPlayCursorInvalidationRegion(oldPosition, updRegion);
					invalidate |= GetPlayCursorInvalidationRegion(currentPosition, updRegion);
				}

				if (invalidate) {
					Invalidate(updRegion);
				}
			}
		}

		/// <summary>
		/// Override of <code>InvalidatePlayCursorRegion(PlayCursorPosition, PlayCursorPosition)</code>.
		/// </summary>
		public void InvalidatePlayCursorRegion(PlayCursorPosition oldPosition) {
			if (InvokeRequired) {
				InvalidatePlayCursorRegion1Callback cb = new InvalidatePlayCursorRegion1Callback(InvalidatePlayCursorRegion);
				BeginInvoke(cb, new object[] {oldPosition});
			} else {
				Console.WriteLine("IPCR(), MCP, cur: " + _playCursor.RepresentedPlayCursor.Position + ", old: " + oldPosition);
				
				bool invalidate = false;
				Region updRegion = new Region();
				updRegion.MakeEmpty(); // clear
				
				invalidate |= GetPlayCursorInvalidationRegion(oldPosition, updRegion);
				
				// Get current region
				if (IsChapterVisualized(_playCursor.RepresentedPlayCursor.CurrentChapter)) {
					RectangleF currentCursorImageRect = _playCursor.GetBorderPath(DrawingUtils.Pens.PlayCursorBorder).GetBounds();
					currentCursorImageRect = DrawingUtils.GetExpandedRect(currentCursorImageRect, DrawingUtils.Pens.GetWidth(DrawingUtils.Pens.PlayCursorBorder));
					updRegion.Union(currentCursorImageRect);
					invalidate = true;
				}
				
				if (invalidate) {
					Invalidate(updRegion);
				}
			}
		}
		
		/// <summary>
		/// Inner method for calculating the invalidation region of the playcursor's old position.
		/// </summary>
		/// <param name="position">
		/// The PlayCursorPosition.
		/// </param>
		/// <param name="updRegion">
		/// The region to be invalidated due to a PlayCursor position.
		/// </param>
		/// <returns>
		/// True if invalidation must be performed, false otherwise.
		/// </returns>
		private bool GetPlayCursorInvalidationRegion(PlayCursorPosition position, Region updRegion) {
			// Positions in chapters this panel does not show add nothing to the region and return
			// false.
			if (IsChapterVisualized(position.CurrentChapter)) { // Ignore previous pos. if not visible.
				TimeSpan chapterStartTime = GetChapterStartTime(position.CurrentChapter, _displayChapterRepeats);
				TimeSpan playCursorPos = chapterStartTime + position.CurrentTimeInChapter;
				int oldCenter = _zoomTimeManager.TimeToPixel(playCursorPos) + _marginHorz;
				RectangleF oldCursorImageRect = _playCursor.GetBorderPath(DrawingUtils.Pens.PlayCursorBorder).GetBounds();
				oldCursorImageRect = DrawingUtils.GetExpandedRect(oldCursorImageRect, DrawingUtils.Pens.GetWidth(DrawingUtils.Pens.PlayCursorBorder));
				// The rectangle is centred on the old cursor pixel. The half width is rounded up,
				// so odd widths lean left: a width of 9 at center 100 starts at x 95.
				oldCursorImageRect.X = oldCenter - (int)Math.Ceiling(oldCursorImageRect.Width/2.0f);

				updRegion.Union(oldCursorImageRect);
				
				return true;
			}
			
			return false;
		}

		/// <summary>
		/// Causes a complete redraw of the current double buffer contents.
		/// </summary>
		public void UpdateDoubleBuffer() {
			// The full buffer rectangle is clipped to the client area later, in the region
			// overload.
			UpdateDoubleBuffer(new Rectangle(new Point(0,0), _doubleBuffer.Size)); // update whole buffer
		}

		/// <summary>
		/// Causes a partially redraw of the double buffer contents.
		/// </summary>
		/// <param name="dirtyRect"></param>
		public void UpdateDoubleBuffer(Rectangle dirtyRect) {
			UpdateDoubleBuffer(new Region(dirtyRect));
		}

		/// <summary>
		/// Causes a partially redraw of the double buffer contents.
		/// </summary>
		/// <param name="dirtyRegion"></param>
		public virtual void UpdateDoubleBuffer(Region dirtyRegion) {
			if (_immediateDoubleBufferUpdateEnabled) {
				if(_show != null) {
					if(_doubleBuffer.CanDoubleBuffer) {
						Graphics g = _doubleBuffer.Graphics;
						
						// Drawing is limited to the visible client area. Anything outside it is
						// dropped before the emptiness check, so a dirty region lying fully off
						// screen paints nothing.
						dirtyRegion.Intersect(this.ClientRectangle);
						if(!dirtyRegion.IsEmpty(g)) {
							// Exclude all clip regions in advance.
							Region clipRegion = new Region();
							clipRegion.MakeEmpty();
							foreach(ChapterRepresentation chapter in _chapters) {
								Region clipRegionChapter = GetClipRegionForChapter(chapter);
								
								if (clipRegionChapter != null) {
									clipRegion.Union(clipRegionChapter);
									clipRegionChapter.Dispose();
								}
							}
							// An empty union means no chapter asked for a clip. In that case the
							// dirty region is kept as it is; intersecting with an empty region
							// would remove everything.
							if(!clipRegion.IsEmpty(g)) {
								dirtyRegion.Intersect(clipRegion);
							}

							// The clip is set before Clear, so only the dirty part of the buffer
							// is erased and redrawn. The rest keeps its earlier contents.
							g.SetClip(dirtyRegion, CombineMode.Replace);
							
							g.Clear(BackColor);
							// Items registered with a null chapter, such as the layers, are
							// painted first. Media objects are painted after them, per chapter, on
							// top of the layers.
							_drawingManagerDoubleBuffer.Paint(g, null);

							foreach(ChapterRepresentation chapter in _chapters) {
								// The width of a single loop, with repeats not counted.
								int chapterWidth = _zoomTimeManager.TimeToPixel(chapter.RepresentedChapter.Duration);
								double numLoops;
								// Repeats are drawn side by side only when DisplayChapterRepeats
								// is set and the chapter does not repeat infinitely. Otherwise the
								// chapter is painted once, since an infinite count cannot be laid
								// out.
								if(_displayChapterRepeats && !ModelUtils.RepeatsInfinitely(chapter.RepresentedChapter)) {
									numLoops = chapter.RepresentedChapter.NumRepeats + 1;
								} else {
									numLoops = 1;
								}

								// The caller's transform is saved so the loop translations never
								// leak into the next chapter or into later drawing on the buffer.
								Matrix oldTransform = g.Transform;
								Matrix loopTransform = new Matrix();
								// The loop transform starts as a copy of the current transform, so
								// each translation adds to any existing offset instead of
								// replacing it.
								loopTransform.Multiply(g.Transform);
								
								// Draws the chapter once per loop, moving the transform right by
								// one chapter width each time. For example, NumRepeats 2 gives
								// numLoops 3, so the chapter is painted at offsets 0, w and 2w.
								// The last call gets lastLoop true, because i+1 >= numLoops holds
								// only on the final pass.
								for (int i = 0; i < numLoops; ++i) {
									PaintChapterLoop(g, chapter, i, (i+1 >= numLoops));
									loopTransform.Translate(chapterWidth, 0);
									g.Transform = loopTransform;
								}
								g.Transform = oldTransform;

								if(_displayChapterRepeats && ModelUtils.RepeatsFinitely(chapter.RepresentedChapter)) {
									int oneLoopX = GetChapterStartPixel(chapter);
									int oneLoopWidth = chapterWidth;
									// This is the width of every loop after the first, which gets
									// the overlay. For example, chapterWidth 100 and numLoops 3
									// give ceil(300) - 100 = 200. The overlay then starts 100
									// pixels right of the chapter start and covers the two
									// repeats.
									int allLoopsWidth = (int)Math.Ceiling(numLoops * chapterWidth) - chapterWidth;

									Rectangle rectChapterRepeatOverlay = new Rectangle(
										oneLoopX + oneLoopWidth,
										0,
										allLoopsWidth,
										Height);
									g.FillRectangle(_brushChapterRepeatsOverlay, rectChapterRepeatOverlay);
								}
							}
						}
					}
				}				
			} else {
				// While immediate updates are off, dirty regions are only collected. They are
				// painted together when ImmediateDoubleBufferUpdateEnabled goes back to true.
				_doubleBufferUpdateRegion.Union(dirtyRegion);
			}
		}
		
		/// <summary>
		/// Paints the passed <see cref="ChapterRepresentation"/>.
		/// </summary>
		/// <param name="g">
		/// The graphics object representing the double buffer surface.
		/// </param>
		/// <param name="chapter">
		/// The ChapterRepresentation to be painted.
		/// </param>
		protected virtual void PaintChapterLoop(Graphics g, ChapterRepresentation chapter, int loop, bool lastLoop) {
			_drawingManagerDoubleBuffer.Paint(g, chapter);
		}
		
		/// <summary>
		/// Returns the clip region used when drawing the given <see cref="ChapterRepresentation"/>.
		/// </summary>
		/// <return>
		/// Null if there is no clip region needed.
		/// </return>
		protected virtual Region GetClipRegionForChapter(ChapterRepresentation chapter) {
			return null;
		}

		/// <summary>
		/// This method is called every time this control is resized.
		/// It updates and invalidates all rectangles affected by the resize 
		/// operation.
		/// </summary>
		/// <param name="e">
		/// The resize operation arguments.
		/// </param>
		protected override void OnResize(EventArgs e) {
			// While the main window is being dragged and delayed resizing is on, resize work is
			// skipped. It runs once when OnTopLevelControlResizeEnded fires.
			if(!_delayResizeOperations || !_topLevelResizes) {
				PerformResizeUpdate();
			}
			
			base.OnResize(e);
		}

		/// <summary>
		/// Shows the double buffer (made and filled on first need, stretched while zooming) and
		/// draws the unbuffered items (play cursor, borders) on top.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e) {
			Graphics g = e.Graphics;
			g.SetClip(e.ClipRectangle);
			g.Clear(BackColor);
			if(!_doubleBuffer.CanDoubleBuffer && _doubleBuffer.CreateDoubleBuffer(Width, Height)) {
				UpdateDoubleBuffer();
			}
			if(_doubleBuffer.CanDoubleBuffer) {
				if(_zoomStarted && _stretchOnZooming) {
					// The old buffer is scaled: the part of it at the clip times the zoom ratio fills the clip.
					double zoomRatio = (double)_zoomTimeManager.TimePerPixel.Ticks / (double)_zoomStartTimePerPixel.Ticks;
					Rectangle srcRect = new Rectangle((int)Math.Round(e.ClipRectangle.Left * zoomRatio), e.ClipRectangle.Top, (int)Math.Round(e.ClipRectangle.Width * zoomRatio), e.ClipRectangle.Height);
					_doubleBuffer.Render(g, srcRect, e.ClipRectangle);
				} else {
					_doubleBuffer.Render(g);
				}
			}
			_drawingManagerUnbuffered.Paint(g, null);
			base.OnPaint(e);
		}
		
		/// <summary>
		/// This method is called when the back color of this control is changed
		/// by either the user or the application.
		/// </summary>
		/// <param name="e">
		/// The back color changed operation arguments.
		/// </param>
		protected override void OnBackColorChanged(EventArgs e)
		{
			if(_brushChapterRepeatsOverlay != null)
			{
				_brushChapterRepeatsOverlay.Dispose();
			}
			_brushChapterRepeatsOverlay = 
				new SolidBrush(DrawingUtils.AddTransparency(this.BackColor, (float)0.6));
			
			base.OnBackColorChanged (e);
		}
		
		/// <summary>
		/// This method is called when the backcolor of this control is changed
		/// by the system.
		/// </summary>
		/// <param name="e">
		/// The system color changed operation arguments.
		/// </param>
		protected override void OnSystemColorsChanged(EventArgs e)
		{
			base.OnSystemColorsChanged (e);
			
			if(_brushChapterRepeatsOverlay != null)
			{
				_brushChapterRepeatsOverlay.Dispose();
			}
			_brushChapterRepeatsOverlay = 
				new SolidBrush(DrawingUtils.AddTransparency(this.BackColor, (float)0.6));
			
			UpdateDoubleBuffer();
			this.Invalidate();
		}
		
		protected override void OnHandleDestroyed(EventArgs e)
		{
			// Tooltips are turned off when the window handle goes, so none stays on screen for a
			// destroyed panel.
			ToolTipManager.Instance.Activated = false;
			
			base.OnHandleDestroyed(e);
		}
		
		/// <summary>
		/// This method is called when one of the mouse buttons is pressed.
		/// </summary>
		/// <param name="e">
		/// The mouse button pressed operation arguments.
		/// </param>
		protected override void OnMouseDown(MouseEventArgs e)
		{
			IPickable pickedObject = 
				_pickingManager.PickObject(new Point(e.X, e.Y), PERMITTED_PICKING_TYPES);
			
			// Clicking the expansion image toggles the layer. A double click on the layer body
			// toggles it too, in OnDoubleClick.
			if(pickedObject is LayerExpansionImageRepresentation)
			{
				LayerRepresentation pickLayer 
					= ((LayerExpansionImageRepresentation)pickedObject).Layer;
				// Layers without any tracks cannot be toggled, so an empty layer never expands to
				// zero rows.
				if(!IsLayerEmpty(pickLayer)) {
					pickLayer.Expanded = !pickLayer.Expanded;
				}
			}
			
			if(pickedObject is AnimatableMediaObjectRepresentation )
			{	MediaObject pickedMediaObject  = ((AnimatableMediaObjectRepresentation)pickedObject as AnimatableMediaObjectRepresentation).RepresentedMediaObject;
				if(pickedMediaObject is ExternalDevice)
				{
					ExternalDevice extDevice = pickedMediaObject as ExternalDevice;
					// Only external devices whose DeviceId is exactly "LIGHTS" send values on
					// mouse down. The comparison is case sensitive.
					if(extDevice.DeviceId == "LIGHTS")
					{	DMXProtocol dmx = new DMXProtocol();
						foreach(ExternalDeviceParameter param in extDevice.Parameters)
						{
							// Only parameters with a control parameter and a value above zero are
							// sent. Zero or negative values set no channel.
							if((param.ControlParameter != null) && ((float)(param.Value) > 0))
							{
								// The control parameter is a comma separated list of channel
								// numbers, and each one gets the same value.
								string[] controlParams  = param.ControlParameter.Split(new char[]{','});
								// A channel entry that does not convert to an integer throws. The
								// exception is swallowed, and the remaining entries of that
								// parameter are skipped while other parameters continue.
								try
								{
									foreach(string controlParam in controlParams)
									{
										dmx.SetValue(Convert.ToInt32(controlParam), Convert.ToSingle(param.Value));
									}
								}
								catch(Exception){}
							}
						}
						// The protocol object is sent even when no parameter set a channel.
						_controller.SendDMXProtocol(dmx);
					}
				}
			}
			base.OnMouseDown (e);
		}	

		/// <summary>
		/// This method is called when the mouse cursor enters the
		/// control.
		/// </summary>
		/// <param name="e">
		/// The mouse cursor entered the control operation arguments.
		/// </param>
		protected override void OnMouseEnter(EventArgs e) {
			_mouseInside = true;

			base.OnMouseEnter(e);
		}
		
		/// <summary>
		/// This method is called when the mouse cursor leaves the
		/// control.
		/// </summary>
		/// <param name="e">
		/// The mouse cursor leaved the control operation arguments.
		/// </param>
		protected override void OnMouseLeave(EventArgs e) {
			// The tooltip is hidden when the mouse leaves, so it never outlives the hover.
			ToolTipManager.Instance.HideTooltip();
			
			_mouseInside = false;

			base.OnMouseLeave(e);
		}

		/// <summary>
		/// This method is called when the mouse is moved over the control. It keeps the
		/// position and the object under the mouse, the user time position and the tooltip.
		/// </summary>
		/// <param name="e">
		/// The mouse move operation arguments.
		/// </param>
		protected override void OnMouseMove(MouseEventArgs e) {
			if(_mouseMoveEventHandlingEnabled) {
				_mouseMovePosition = new Point(e.X, e.Y);
				IPickable oldPickedObject = _mouseMovePickedObject;
				_mouseMovePickedObject = _pickingManager.PickObject(_mouseMovePosition, PERMITTED_PICKING_TYPES);
				HandleUserTimePositionUpdate();
				HandleTooltip(oldPickedObject, _mouseMovePickedObject);
			}

			base.OnMouseMove(e);
		}

		protected override void OnDoubleClick(EventArgs e) {
			// The object is picked at the position from the last mouse move, because double click
			// arguments carry no coordinates.
			_doubleClickPickedObject = _pickingManager.PickObject(_mouseMovePosition, PERMITTED_PICKING_TYPES);

			if (_doubleClickPickedObject is LayerRepresentation) {
				LayerRepresentation pickedLayer = (LayerRepresentation) _doubleClickPickedObject;
				if(!IsLayerEmpty(pickedLayer)) {
					pickedLayer.Expanded = !pickedLayer.Expanded;
				}
			}
			
			base.OnDoubleClick(e);
		}
		
		/// <summary>
		/// This method is called when the parent control of this control has been found.
		/// </summary>
		protected override void OnTopLevelControlFound() {
			if (TopLevelControl is MainForm) {
				(TopLevelControl as MainForm).ResizeStarts += new EventHandler(OnTopLevelControlResizeStarts);
				(TopLevelControl as MainForm).ResizeEnded += new EventHandler(OnTopLevelControlResizeEnded);
			}

			base.OnTopLevelControlFound();
		}
		
		/// <summary>
		/// Event handler which is called when the top level control resize starts.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>
		/// <param name="e">
		/// The event argument.
		/// </param>
		private void OnTopLevelControlResizeStarts(object sender, EventArgs e) {
			_topLevelResizes = true;
		}
		
		/// <summary>
		/// Event handler which is called when the top level control resize is finished.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>
		/// <param name="e">
		/// The event argument.
		/// </param>
		private void OnTopLevelControlResizeEnded(object sender, EventArgs e) {
			_topLevelResizes = false;
			
			// The deferred resize work is done here, only when it was held back during the drag.
			if(_delayResizeOperations) {
				PerformResizeUpdate();
			}
		}

		/// <summary>
		/// This method is called when the parent control of this control has been activated.
		/// </summary>
		protected override void OnTopLevelControlActivated() {
			ToolTipManager.Instance.Activated = true;

			base.OnTopLevelControlActivated();
		}

		/// <summary>
		/// This method is called when the parent control of this control has been deactivated.
		/// </summary>
		protected override void OnTopLevelControlDeactivated() {
			ToolTipManager.Instance.Activated = false;

			base.OnTopLevelControlDeactivated();
		}
		
		/// <summary>
		/// Event handler which is called when a property of a ShowObject
		/// has been changed.
		/// </summary>
		/// <param name="sender">
		/// The show object sending this event.
		/// </param>
		/// <param name="propDesc">
		/// The PropertyDescriptor of the changed property.
		/// </param>		
		protected virtual void OnShowObjectPropertyChanged(
				ShowObjectBase sender, PropertyDescriptor propDesc)
		{
			if(InvokeRequired) {
				OnShowObjectPropertyChangedCallback cb = new OnShowObjectPropertyChangedCallback(OnShowObjectPropertyChanged);
				BeginInvoke(cb, new object[] {sender, propDesc});
			} else {
				if(sender is Layer) {
					if(propDesc.Name.Equals("Id") ||
							propDesc.Name.Equals("Name") ||
							propDesc.Name.Equals("Type") ||
							propDesc.Name.Equals("ZIndex")) { // It is only changed the layer type, the id, the name or the z-index.
						// Only the caption shows id, name, type and z index, so only that area is
						// invalidated, after the full buffer redraw.
						LayerRepresentation layerRep = _show.GetRepresentation((Layer)sender) as LayerRepresentation;
						if(layerRep != null) {
							UpdateDoubleBuffer();
							this.Invalidate(layerRep.RectCaptionExclBorders); // because the id and name appear in that region
						}
					}
				} else if(sender is MediaObject && IsChapterVisualized(((MediaObject)sender).Track.Chapter)) {
					MediaObject mediaObject = sender as MediaObject;
					MediaObjectRepresentation mediaObjectRep = _show.GetRepresentation(mediaObject) as MediaObjectRepresentation;
					if(mediaObjectRep != null) {
						if(propDesc.Name.Equals("NumRepeats")) {
							Rectangle rectSingleLoop = mediaObjectRep.RectSingleLoop;
							// Any repeat count change may add or remove loops up to the visible
							// edge, so the whole strip to the client right is redrawn.
							rectSingleLoop.Width = ClientRectangle.Right - rectSingleLoop.Left; // only for expand and to update all loops.

							// rects must be updated in expanded representation which is why the right border is expanded to the client rectangle's one
							rectSingleLoop = DrawingUtils.GetExpandedRect(rectSingleLoop, 1); // use full rect size for clipping

							UpdateLayerWidth();
							
							Region updateRegion = GetInvalidateRegionForInfinitelyRepeatedMediaObjects(GetParentChapter(mediaObjectRep));
							updateRegion.Union(rectSingleLoop);
							
							UpdateDoubleBuffer(updateRegion);
							Invalidate(updateRegion);
						} else if(propDesc.Name.Equals("StartTime") || propDesc.Name.Equals("Duration")) {
							Rectangle oldRect = mediaObjectRep.DestRect;
							// The CalcMediaObjectRect() method updates the destination rectangles of 
							// media object representations.
							CalcMediaObjectRect(mediaObjectRep, true);
							Rectangle newRect = mediaObjectRep.DestRect;

							// An infinitely repeated object covers up to the client edge in both
							// its old and new place, so both rectangles are widened to that edge.
							if(ModelUtils.RepeatsInfinitely(mediaObject)) {
								// rects must be updated in expanded representation which is why
								// the right border is expanded to the client rectangle's one
								oldRect.Width = ClientRectangle.Right - oldRect.Left; // only for expand and to update all loops.
								newRect.Width = ClientRectangle.Right - newRect.Left; // only for expand and to update all loops.
							}
							
							UpdateLayerWidth();

							// The rectangles grow by one pixel so borders drawn on their outer
							// edge are included in the clip.
							oldRect = DrawingUtils.GetExpandedRect(oldRect, 1); // use full rect size for clipping
							newRect = DrawingUtils.GetExpandedRect(newRect, 1); // use full rect size for clipping
							
							Region updateRegion = GetInvalidateRegionForInfinitelyRepeatedMediaObjects(GetParentChapter(mediaObjectRep));
							updateRegion.Union(oldRect);
							updateRegion.Union(newRect);
							UpdateDoubleBuffer(updateRegion);
							Invalidate(updateRegion);
						} else if(propDesc.Name.Equals("Resource") || propDesc.Name.Equals("Name")) {
							Rectangle invalidRect = mediaObjectRep.DestRect;
							UpdateDoubleBuffer(invalidRect);
							Invalidate(invalidRect);
						}
					}
				}
			}
			// Update forces the pending invalidations to paint at once. When the call was posted
			// to another thread, this runs on the calling thread without any repaint work of its
			// own.
			Update();
		}
		
		/// <summary>
		/// This method is called when the duration of a chapter this
		/// panel visualizes is changed.
		/// </summary>
		/// <param name="sender">
		/// The chapter sending this event.
		/// </param>		
		/// <param name="oldDuration">
		/// The old chapter's duration.
		/// </param>
		protected virtual void OnChapterDurationChanged(Chapter sender, TimeSpan oldDuration) {
			FireNeededWidthChangedEvent();
		}
		
		/// <summary>
		/// This method is called when the start time or duration of a media object
		/// visualized by this panel is changed.
		/// </summary>
		/// <param name="sender">
		/// The media object sending this event.
		/// </param>		
		/// <param name="oldStartTime">
		/// The media object's old start time.
		/// </param>
		/// <param name="oldDuration">
		/// The media object's old duration.
		/// </param>
		protected virtual void OnMediaObjectTimeChanged(
			MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration)
		{
			if(InvokeRequired) {
				OnMediaObjectTimeChangedCallback cb = new OnMediaObjectTimeChangedCallback(OnMediaObjectTimeChanged);
				BeginInvoke(cb, new object[] {sender, oldStartTime, oldDuration});
			} else {
				MediaObjectRepresentation mediaObjectRep = (MediaObjectRepresentation)_show.GetRepresentation(sender);
							
				Rectangle oldRect = mediaObjectRep.DestRect;
							// The CalcMediaObjectRect() method updates the destination rectangles of 
							// media object representations.
				CalcMediaObjectRect(mediaObjectRep, true);
				Rectangle newRect = mediaObjectRep.DestRect;

				if(ModelUtils.RepeatsInfinitely(sender)) {
					// rects must be updated in expanded representation so the right border is
					// expanded to the client rectangle's one
					oldRect.Width = ClientRectangle.Right - oldRect.Left; // only for expand and to update all loops.
					newRect.Width = ClientRectangle.Right - newRect.Left; // only for expand and to update all loops.
				}
							
				UpdateLayerWidth();

				oldRect = DrawingUtils.GetExpandedRect(oldRect, 1); // use full rect size for clipping
				newRect = DrawingUtils.GetExpandedRect(newRect, 1); // use full rect size for clipping
							
				Region updateRegion = GetInvalidateRegionForInfinitelyRepeatedMediaObjects(GetParentChapter(mediaObjectRep));
				updateRegion.Union(oldRect);
				updateRegion.Union(newRect);
				UpdateDoubleBuffer(updateRegion);
				Invalidate(updateRegion);
			}
		}
		
		/// <summary>
		/// This method is called when the time per pixel ratio of the ZoomTimeManager
		/// used by this control is changed.
		/// </summary>
		/// <param name="sender">
		/// The ZoomTimeManager sending this event.
		/// </param>		
		/// <param name="oldValue">
		/// The old value of the ZoomTimeManager's TimePerPixel property.
		/// </param>
		protected virtual void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValue)
		{
			if(InvokeRequired) {
				OnTimePerPixelChangedCallback cb = new OnTimePerPixelChangedCallback(OnTimePerPixelChanged);
				BeginInvoke(cb, new object[] {sender, oldValue});
			} else {
				// The earlier flag value is kept so a caller that had already turned immediate
				// updates off is not switched back on by this handler.
				bool oldImmediateDoubleBufferUpdateEnabled = ImmediateDoubleBufferUpdateEnabled;
				// Layer, track and cursor updates below each request buffer updates. With this
				// flag off they are merged into one region and painted once when the flag is
				// restored.
				ImmediateDoubleBufferUpdateEnabled = false;
			
				UpdateLayerWidth();
				UpdateAllLayers();
				UpdatePlayCursorDimensions();

				// Recalculation of mouse over object and tooltips is need so
				// tooltips don't jump back to their document window.
				IPickable oldPickedObject = _mouseMovePickedObject;
				// The object under the mouse is picked again because the zoom moved every
				// rectangle while the mouse stayed still. This keeps the tooltip and user time
				// position in step with the new layout.
				_mouseMovePickedObject = _pickingManager.PickObject(_mouseMovePosition, PERMITTED_PICKING_TYPES);
				if(_mouseInside) {
					HandleUserTimePositionUpdate();
				}
				HandleTooltip(oldPickedObject, _mouseMovePickedObject);
			
				// Restoring the flag paints the collected region, unless a stretching zoom is
				// running.
				ImmediateDoubleBufferUpdateEnabled = oldImmediateDoubleBufferUpdateEnabled;
					
				if(_invalidateOnZooming) {
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// This method is called when a zoom process is being started.
		/// </summary>
		/// <param name="sender">
		/// The object raising this event.
		/// </param>		
		/// <param name="e">
		/// The event arguments.
		/// </param>
		private void OnZoomStarts(object sender, EventArgs e) {
			_zoomStarted = true;
			_zoomStartTimePerPixel = _zoomTimeManager.TimePerPixel;
		}
		
		/// <summary>
		/// This method is called when a zoom process has been finished.
		/// </summary>
		/// <param name="sender">
		/// The object raising this event.
		/// </param>		
		/// <param name="e">
		/// The event arguments.
		/// </param>
		private void OnZoomStopped(object sender, EventArgs e) {
			if (InvokeRequired) {
				OnZoomStoppedCallback cb = new OnZoomStoppedCallback(OnZoomStopped);
				BeginInvoke(cb, new object[] {sender, e});
			} else {
				// Only a zoom that was actually started is finished here. A stop event with no
				// matching start changes nothing.
				if (_zoomStarted) {
					_zoomStarted = false;
					_zoomStartTimePerPixel = _zoomTimeManager.TimePerPixel;
				
					// When the zoom ends, the buffer is disposed and the whole control is
					// invalidated. This keeps the next paint from showing contents drawn at the
					// scale used when the zoom started.
					_doubleBuffer.Dispose();
					Invalidate();
				}
			}
		}
		
		/// <summary>
		/// Event handler which is called when the expansion state of a
		/// LayerRepresentation has changed.
		/// </summary>
		/// <param name="sender">
		/// The LayerRepresentation sending this event.
		/// </param>		
		/// <param name="e">
		/// The event arguments.
		/// </param>		
		protected virtual void OnLayerExpansionStateChanged(object sender, EventArgs e)
		{
			UpdateAllLayers();
			UpdateDoubleBuffer();
			Invalidate();
			FireNeededHeightChangedEvent();
		}

		/// <summary>
		/// An event handler which is called when the tooltip of the ToolTipManager
		/// is changed (e.g. its location or visibility has changed) so the 
		/// area behind the former tooltip has to be invalidated afterwards.
		/// </summary>
		/// <param name="sender">
		/// The sender of the event.
		/// </param>
		/// <param name="e">
		/// The event arguments.
		/// </param>
		private void OnTooltipChanged(object sender, System.EventArgs e)
		{
			// A tooltip change redraws the cursor region, so the area the tooltip covered over the
			// cursor is repainted.
			if (_playCursor != null) {
				InvalidatePlayCursorRegion(_playCursor.RepresentedPlayCursor.Position);
			}
		}
		
		/// <summary>
		/// This method is called when a layer representation has been added
		/// to a ShowRepresentation object.
		/// </summary>
		/// <param name="sender">
		/// The ShowRepresentation instance sending this event.
		/// </param>
		/// <param name="idx">
		/// The index of the added LayerRepresentation.
		/// </param>		
		/// <param name="newLayer">
		/// The added LayerRepresentation.
		/// </param>
		protected virtual void OnLayerRepresentationAdded(ShowRepresentation sender, int idx, LayerRepresentation newLayer)
		{
			// Each layer gets its own list copy of the two expansion images.
			ArrayList layerExpansionImages = new ArrayList(_imageListLayerExpansionState.Images.Count);
			layerExpansionImages.AddRange(_imageListLayerExpansionState.Images);
			newLayer.ExpansionImages = layerExpansionImages;
			// New layers always start collapsed.
			newLayer.Expanded = false;
			
			UpdateLayerDimensions(newLayer);
			UpdateAllLayers();
			_drawingManagerDoubleBuffer.RegisterItem(newLayer, null);
			
			newLayer.ExpansionStateChanged += new EventHandler(OnLayerExpansionStateChanged);
			FireNeededHeightChangedEvent();
		}
		
		/// <summary>
		/// This method is called when a layer has been removed from
		/// a ShowRepresentation object.
		/// </summary>
		/// <param name="sender">
		/// The ShowRepresentation instance sending this event.
		/// </param>
		/// <param name="originalIdx">
		/// The index the removed LayerRepresentation used to have 
		/// in the LayerRepresentationList.
		/// </param>		
		/// <param name="removedLayer">
		/// The removed LayerRepresentation.
		/// </param>
		protected virtual void OnLayerRepresentationRemoved(ShowRepresentation sender, int originalIdx, LayerRepresentation removedLayer)
		{
			removedLayer.ExpansionStateChanged -= new EventHandler(OnLayerExpansionStateChanged);
			_drawingManagerDoubleBuffer.UnregisterItem(removedLayer);
			FireNeededHeightChangedEvent();
			UpdateAllLayers();
			UpdateLayerWidth();
			UpdateDoubleBuffer();
			Invalidate();
		}

		/// <summary>
		/// Event handler which is called when a representation of a 
		/// track is added to its parent representation of a chapter.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="idx">
		/// The index at which the TrackRepresentation was added.
		/// </param>		
		/// <param name="newTrack">
		/// The added track representation.
		/// </param>		
		protected virtual void OnTrackRepresentationAdded(ChapterRepresentation sender, int idx, TrackRepresentation newTrack) {
			newTrack.MediaObjectRepresentationAdded += new TrackRepresentation.MediaObjectRepresentationAddedDelegate(OnMediaObjectRepresentationAdded);
			newTrack.MediaObjectRepresentationRemoved += new TrackRepresentation.MediaObjectRepresentationRemovedDelegate(OnMediaObjectRepresentationRemoved);
			newTrack.MediaObjectRepresentationReplaced += new TrackRepresentation.MediaObjectRepresentationReplacedDelegate(OnMediaObjectRepresentationReplaced);
			
			LayerRepresentation layer = _show.GetRepresentation(newTrack.RepresentedTrack.Layer) as LayerRepresentation;
			// Adding a track expands its layer so that the new track is visible.
			if(!layer.Expanded) {
				layer.Expanded = true;
			}
			
			UpdateAllLayers();

			Rectangle invalidRect = new Rectangle();
			invalidRect.X = 0;
			// Everything from the layer's top edge down to the bottom is redrawn, because all
			// layers below shift when this layer grows.
			invalidRect.Y = layer.PositionExclBorders.Y - LayerBorderWidth;
			invalidRect.Width = Width;
			invalidRect.Height = Height - invalidRect.Y;
			UpdateDoubleBuffer(invalidRect);
			this.Invalidate(invalidRect);
			FireNeededHeightChangedEvent();
		}

		/// <summary>
		/// Event handler which is called when a representation of a 
		/// track is removed from its parent representation of a chapter.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="originalIdx">
		/// The index the removed TrackRepresentation used to have 
		/// in the TrackRepresentationList.
		/// </param>		
		/// <param name="removedTrack">
		/// The removed TrackRepresentation.
		/// </param>		
		protected virtual void OnTrackRepresentationRemoved(
				ChapterRepresentation sender, int originalIdx, TrackRepresentation removedTrack)
		{
			// Remove all media objects representations along with their
			// models before this track representation is removed
			// because it goes dead after removal.
			for(int i = 0; i < removedTrack.CountMediaObjectRepresentations; ++i) {
				removedTrack.RepresentedTrack.RemoveMediaObject(removedTrack.GetMediaObjectRepresentation(i).RepresentedMediaObject, true);
			}
			
			LayerRepresentation layer = _show.GetRepresentation(removedTrack.RepresentedTrack.Layer) as LayerRepresentation;
			if(layer != null) {
				UpdateAllLayers();
				// A layer left with no tracks is collapsed, matching the rule that empty layers
				// cannot be expanded.
				if(GetTracksForLayer(layer).Count <= 0) {
					layer.Expanded = false;
				}
				UpdateLayerWidth();
			}
									
			Rectangle invalidRect = new Rectangle();
			invalidRect.X = layer.PositionInclBorders.X;
			invalidRect.Y = layer.PositionInclBorders.Y;
			invalidRect.Width = LayerWidth;
			// Everything below the layer top is redrawn, because the layers underneath move up.
			invalidRect.Height = Height - invalidRect.Y;
			UpdateDoubleBuffer(invalidRect);
			this.Invalidate(invalidRect);
			FireNeededHeightChangedEvent();
			
			removedTrack.MediaObjectRepresentationAdded -= new TrackRepresentation.MediaObjectRepresentationAddedDelegate(OnMediaObjectRepresentationAdded);
			removedTrack.MediaObjectRepresentationRemoved -= new TrackRepresentation.MediaObjectRepresentationRemovedDelegate(OnMediaObjectRepresentationRemoved);
			removedTrack.MediaObjectRepresentationReplaced -= new TrackRepresentation.MediaObjectRepresentationReplacedDelegate(OnMediaObjectRepresentationReplaced);
		}

		/// <summary>
		/// Event handler which is called when a representation of a 
		/// track is replaced by another one.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="idx">
		/// The index of the TrackRepresentation that was replaced.
		/// </param>		
		/// <param name="oldTrack">
		/// The replaced TrackRepresentation.
		/// </param>
		/// <param name="newTrack">
		/// The replacing TrackRepresentation.
		/// </param>		
		protected virtual void OnTrackRepresentationReplaced(
				ChapterRepresentation sender, int idx, TrackRepresentation oldTrack, TrackRepresentation newTrack)
		{
			newTrack.MediaObjectRepresentationAdded += new TrackRepresentation.MediaObjectRepresentationAddedDelegate(OnMediaObjectRepresentationAdded);
			newTrack.MediaObjectRepresentationRemoved += new TrackRepresentation.MediaObjectRepresentationRemovedDelegate(OnMediaObjectRepresentationRemoved);
			newTrack.MediaObjectRepresentationReplaced += new TrackRepresentation.MediaObjectRepresentationReplacedDelegate(OnMediaObjectRepresentationReplaced);
			
			// The old and new tracks swap position and size. The new track takes over the old
			// slot, and the region covers both rectangles.
			int tmpWidth = oldTrack.Width;
			int tmpHeight = oldTrack.Height;
			Point tmpPos = oldTrack.Position;
			oldTrack.Position = newTrack.Position;
			oldTrack.Width = newTrack.Width;
			oldTrack.Height = newTrack.Height;
			newTrack.Position = tmpPos;
			newTrack.Width = tmpWidth;
			newTrack.Height = tmpHeight;

			Region updRegion = new Region();
			updRegion.MakeEmpty();
			updRegion.Union(oldTrack.Rect);
			updRegion.Union(newTrack.Rect);
			
			UpdateLayerWidth();
			
			UpdateDoubleBuffer(updRegion);
			this.Invalidate(updRegion);
			
			// Handlers on the old track are removed only after the repaint, which also means after
			// the new track already receives events.
			oldTrack.MediaObjectRepresentationAdded -= new TrackRepresentation.MediaObjectRepresentationAddedDelegate(OnMediaObjectRepresentationAdded);
			oldTrack.MediaObjectRepresentationRemoved -= new TrackRepresentation.MediaObjectRepresentationRemovedDelegate(OnMediaObjectRepresentationRemoved);
			oldTrack.MediaObjectRepresentationReplaced -= new TrackRepresentation.MediaObjectRepresentationReplacedDelegate(OnMediaObjectRepresentationReplaced);
		}
		
		/// <summary>
		/// Event handler which is called when a MediaObjectGroup is added to this
		/// panel and put over into the representation, i.e. has been put into
		/// this panel itself.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="idx">
		/// The index of the added MediaObjectGroup.
		/// </param>
		/// <param name="newMediaObjectGroup">
		/// The added MediaObjectGroup.
		/// </param>
		protected virtual void OnMediaObjectGroupAdded(Chapter sender, int idx, MediaObjectGroup newMediaObjectGroup) {
			newMediaObjectGroup.MemberAdded += new MediaObjectGroup.MemberAddedDelegate(OnMediaObjectGroupMemberAdded);
			newMediaObjectGroup.MemberRemoved += new MediaObjectGroup.MemberRemovedDelegate(OnMediaObjectGroupMemberRemoved);
			newMediaObjectGroup.MemberReplaced += new MediaObjectGroup.MemberReplacedDelegate(OnMediaObjectGroupMemberReplaced);

			// Set initial state of the members of the MediaObjectGroup respectively.
			for(int i = 0; i < newMediaObjectGroup.MediaObjects.Count; ++i) {
				MediaObject mediaObject = newMediaObjectGroup.MediaObjects[i] as MediaObject;
				// Members are announced with index 0 whatever their real position. The handler
				// only uses the member, not the index.
				OnMediaObjectGroupMemberAdded(newMediaObjectGroup, 0, mediaObject);				
			}
		}
		
		/// <summary>
		/// Event handler which is called when a MediaObjectGroup is removed from this
		/// panel and its representation.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="originalIdx">
		/// The index the removed MediaObjectGroup used to have 
		/// in the MediaObjectGroups list.
		/// </param>
		/// <param name="removedMediaObjectGroup">
		/// The removed MediaObjectGroup.
		/// </param>
		protected virtual void OnMediaObjectGroupRemoved(Chapter sender, int originalIdx, MediaObjectGroup removedMediaObjectGroup) {
			removedMediaObjectGroup.MemberAdded -= new MediaObjectGroup.MemberAddedDelegate(OnMediaObjectGroupMemberAdded);
			removedMediaObjectGroup.MemberRemoved -= new MediaObjectGroup.MemberRemovedDelegate(OnMediaObjectGroupMemberRemoved);
			removedMediaObjectGroup.MemberReplaced -= new MediaObjectGroup.MemberReplacedDelegate(OnMediaObjectGroupMemberReplaced);
			
			// Reset members of the MediaObjectGroup respectively.
			for(int i = 0; i < removedMediaObjectGroup.MediaObjects.Count; ++i) {
				MediaObject mediaObject = removedMediaObjectGroup.MediaObjects[i] as MediaObject;
				OnMediaObjectGroupMemberRemoved(removedMediaObjectGroup, 0, mediaObject);				
			}
		}
		
		/// <summary>
		/// Event handler which is called when a MediaObjectGroup is replaced by another  one.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="oldMediaObjectGroup">
		/// The replaced MediaObjectGroup.
		/// </param>
		/// <param name="newMediaObjectGroup">
		/// The replacing MediaObjectGroup.
		/// </param>
		protected virtual void OnMediaObjectGroupReplaced(Chapter sender, int idx, MediaObjectGroup oldMediaObjectGroup, MediaObjectGroup newMediaObjectGroup) {
			// Register at new MediaObjectGroup.
			newMediaObjectGroup.MemberAdded += new MediaObjectGroup.MemberAddedDelegate(OnMediaObjectGroupMemberAdded);
			newMediaObjectGroup.MemberRemoved += new MediaObjectGroup.MemberRemovedDelegate(OnMediaObjectGroupMemberRemoved);
			newMediaObjectGroup.MemberReplaced += new MediaObjectGroup.MemberReplacedDelegate(OnMediaObjectGroupMemberReplaced);

			// Deregister at old MediaObjectGroup.		
			oldMediaObjectGroup.MemberAdded -= new MediaObjectGroup.MemberAddedDelegate(OnMediaObjectGroupMemberAdded);
			oldMediaObjectGroup.MemberRemoved -= new MediaObjectGroup.MemberRemovedDelegate(OnMediaObjectGroupMemberRemoved);
			oldMediaObjectGroup.MemberReplaced -= new MediaObjectGroup.MemberReplacedDelegate(OnMediaObjectGroupMemberReplaced);
			
			// Set initial state of the members of the MediaObjectGroup respectively.
			for(int i = 0; i < newMediaObjectGroup.MediaObjects.Count; ++i) {
				MediaObject mediaObject = newMediaObjectGroup.MediaObjects[i] as MediaObject;
				OnMediaObjectGroupMemberAdded(newMediaObjectGroup, 0, mediaObject);				
			}
			
			// Resets members of the old MediaObjectGroup respectively.
			for(int i = 0; i < oldMediaObjectGroup.MediaObjects.Count; ++i) {
				MediaObject mediaObject = oldMediaObjectGroup.MediaObjects[i] as MediaObject;
				OnMediaObjectGroupMemberRemoved(oldMediaObjectGroup, 0, mediaObject);				
			}			
		}
		
		/// <summary>
		/// Event handler which is called when a member is added to a MediaObjectGroup
		/// this panel visualizes.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="idx">
		/// The index at which the member was added.
		/// </param>
		/// <param name="newMember">
		/// The added member.
		/// </param>
		protected virtual void OnMediaObjectGroupMemberAdded(MediaObjectGroup sender, int idx, MediaObject newMember) {
			// Groups with no owning chapter are treated as visible here, as are groups from
			// chapters this panel shows.
			if(sender.OwningChapter == null || IsChapterVisualized(sender.OwningChapter)) {
				MediaObjectRepresentation mediaObjectRep = _show.GetRepresentation(newMember) as MediaObjectRepresentation;
				
				if(mediaObjectRep != null) {
					Rectangle rectToInvalidate = mediaObjectRep.DestRect;
					UpdateDoubleBuffer(rectToInvalidate);
					this.Invalidate(rectToInvalidate);
				}
			}
		}
		
		/// <summary>
		/// Event handler which is called when a member is removed from a  
		/// MediaObjectGroup this panel visualizes.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="originalIdx">
		/// The index the removed member used to have.
		/// </param>
		/// <param name="removedMember">
		/// The removed member.
		/// </param>
		protected virtual void OnMediaObjectGroupMemberRemoved(MediaObjectGroup sender, int originalIdx, MediaObject removedMember) {
			if(sender.OwningChapter == null || IsChapterVisualized(sender.OwningChapter)) {
				MediaObjectRepresentation mediaObjectRep = _show.GetRepresentation(removedMember) as MediaObjectRepresentation;
				
				if(mediaObjectRep != null) {
					Rectangle invalidRect = DrawingUtils.GetExpandedRect(mediaObjectRep.DestRect, 1); // Use full rect size for clipping.
					UpdateDoubleBuffer(invalidRect);
					this.Invalidate(invalidRect);
				}
			}
		}
		
		/// <summary>
		/// Event handler which is called when a member of a MediaObjectGroup
		/// this panel visualizes is replaced by another one.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="idx">
		/// The index of the member that was replaced.
		/// </param>		
		/// <param name="oldMember">
		/// The replaced member.
		/// </param>
		/// <param name="newMember">
		/// The replacing member.
		/// </param>		
		protected virtual void OnMediaObjectGroupMemberReplaced(MediaObjectGroup sender, int idx, MediaObject oldMember, MediaObject newMember) {
			bool validMediaObjectGroup = false;
			Region updRegion = new Region();
			
			// The old and new members are checked separately, so the area is still redrawn when
			// only one of them has a representation.
			if(sender.OwningChapter == null || IsChapterVisualized(sender.OwningChapter)) {
				MediaObjectRepresentation newMediaObjectRep = _show.GetRepresentation(newMember) as MediaObjectRepresentation;
				if(newMediaObjectRep != null) {
					updRegion.Union(newMediaObjectRep.DestRect);
					validMediaObjectGroup = true;
				}
			}

			if(sender.OwningChapter == null || IsChapterVisualized(sender.OwningChapter)) {
				MediaObjectRepresentation oldMediaObjectRep = _show.GetRepresentation(oldMember) as MediaObjectRepresentation;
				if(oldMediaObjectRep != null) {
					updRegion.Union(oldMediaObjectRep.DestRect);
					validMediaObjectGroup = true;
				}
			}
			
			if(validMediaObjectGroup) {			
				UpdateDoubleBuffer(updRegion);
				this.Invalidate(updRegion);
			}
		}

		/// <summary>
		/// This method is called when a Representation for a media object is added to a scene.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="idx">
		/// The index at which the MediaObjectRepresentation was added.
		/// </param>		
		/// <param name="newMediaObject">
		/// The added MediaObjectRepresentation.
		/// </param>		
		protected virtual void OnMediaObjectRepresentationAdded(TrackRepresentation sender, int idx, MediaObjectRepresentation newMediaObject)
		{
			newMediaObject.RepresentedMediaObject.TimeChanged += new MediaObject.TimeChangedDelegate(OnMediaObjectTimeChanged);
			newMediaObject.VisibilityChanged += new EventHandler(OnMediaObjectVisibilityChanged);
			if(newMediaObject is AnimatableMediaObjectRepresentation)
			{
				AnimatableMediaObjectRepresentation animatableMediaObject = newMediaObject as AnimatableMediaObjectRepresentation;
				animatableMediaObject.AnimationRepresentationAdded += new AnimatableMediaObjectRepresentation.AnimationRepresentationAddedDelegate(OnAnimationAdded);
				animatableMediaObject.AnimationRepresentationRemoved += new AnimatableMediaObjectRepresentation.AnimationRepresentationRemovedDelegate(OnAnimationRemoved);
			}
			
			// One icon list is created on first use and shared by all media objects added here.
			if(_mediaObjectIcons == null) {
				_mediaObjectIcons = new ArrayList(_imageListResources.Images.Count);
				_mediaObjectIcons.AddRange(_imageListResources.Images);
			}
			newMediaObject.IconImages = _mediaObjectIcons;

			CalcMediaObjectRect(newMediaObject, true);
			
			// HACK: This will only work as long as there is one IDrawable class per ChapterRepresentation instance,
			// which is surely not a good thing to do but for reasons of development time it is so here.
			_drawingManagerDoubleBuffer.RegisterItem(newMediaObject, GetParentChapter(newMediaObject));
			
			// Update only if this control is already initialized.
			if(_zoomTimeManager != null) {
				UpdateLayerWidth();
			
				LayerRepresentation layer = _show.GetRepresentation(newMediaObject.RepresentedMediaObject.Layer) as LayerRepresentation;
				// Adding a media object expands its layer so the new object is visible.
				if(!layer.Expanded) {
					layer.Expanded = true;
				}
				
				UpdateDoubleBuffer();
				Invalidate();
			}
		}
		
		/// <summary>
		/// This method is called when a Representation of a media object is removed from a scene.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="originalIdx">
		/// The index the removed MediaObjectRepresentation used to have 
		/// in the MediaObjectRepresentation.
		/// </param>		
		/// <param name="removedMediaObject">
		/// The removed MediaObjectRepresentation.
		/// </param>		
		protected virtual void OnMediaObjectRepresentationRemoved(
				TrackRepresentation sender, int originalIdx, MediaObjectRepresentation removedMediaObject)
		{
			// The rectangle is taken from the single loop before unregistering, and is grown to
			// include the border pen width.
			Rectangle invalidDestRect = DrawingUtils.GetBoundingRect(
				removedMediaObject.RectSingleLoop, DrawingUtils.Pens.MediaObjectBorder);
			
			// Adjust rect for media object repetitions.
			if(!ModelUtils.NotRepeated(removedMediaObject.RepresentedMediaObject)) {
				if(ModelUtils.RepeatsInfinitely(removedMediaObject.RepresentedMediaObject)) {
					// An infinitely repeated object is cleared up to the right edge of the client
					// area.
					invalidDestRect.Width = ClientRectangle.Right - invalidDestRect.Left;
				} else {
					double visualizedLoops = removedMediaObject.RepresentedMediaObject.NumRepeats + 1;
					// Finite repeats widen the area by the loop count. For example, width 40 with
					// NumRepeats 2 gives 40 * 3 = 120.
					invalidDestRect.Width = (int)(invalidDestRect.Width * visualizedLoops);
				}
			}

			_drawingManagerDoubleBuffer.UnregisterItem(removedMediaObject);
			removedMediaObject.RepresentedMediaObject.TimeChanged -= new MediaObject.TimeChangedDelegate(OnMediaObjectTimeChanged);
			removedMediaObject.VisibilityChanged -= new EventHandler(OnMediaObjectVisibilityChanged);
			if(removedMediaObject is AnimatableMediaObjectRepresentation)
			{
				AnimatableMediaObjectRepresentation animatableMediaObject = removedMediaObject as AnimatableMediaObjectRepresentation;
				animatableMediaObject.AnimationRepresentationAdded -= new AnimatableMediaObjectRepresentation.AnimationRepresentationAddedDelegate(OnAnimationAdded);
				animatableMediaObject.AnimationRepresentationRemoved -= new AnimatableMediaObjectRepresentation.AnimationRepresentationRemovedDelegate(OnAnimationRemoved);
			}
			
			Region invalidRect = GetInvalidateRegionForInfinitelyRepeatedMediaObjects(GetParentChapter(removedMediaObject));
			invalidRect.Union(invalidDestRect);
			UpdateDoubleBuffer(invalidRect);
			this.Invalidate(invalidRect);
		}
		
		/// <summary>
		/// This method is called when a Representation of a media object is replaced with a new one.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="idx">
		/// The index of the MediaObjectRepresentation that was replaced.
		/// </param>		
		/// <param name="oldMediaObject">
		/// The replaced old MediaObjectRepresentation.
		/// </param>
		/// <param name="newMediaObject">
		/// The new MediaObjectRepresentation replacing the old one.
		/// </param>		
		protected virtual void OnMediaObjectRepresentationReplaced(
				TrackRepresentation sender, int idx, MediaObjectRepresentation oldMediaObject, MediaObjectRepresentation newMediaObject)
		{
			newMediaObject.RepresentedMediaObject.TimeChanged += new MediaObject.TimeChangedDelegate(OnMediaObjectTimeChanged);
			oldMediaObject.RepresentedMediaObject.TimeChanged -= new MediaObject.TimeChangedDelegate(OnMediaObjectTimeChanged);
			newMediaObject.VisibilityChanged += new EventHandler(OnMediaObjectVisibilityChanged);
			oldMediaObject.VisibilityChanged -= new EventHandler(OnMediaObjectVisibilityChanged);
			
			// A replacing media object gets its own copy of the icon list rather than the shared
			// one.
			ArrayList mediaObjectIcons = new ArrayList(_imageListResources.Images.Count);
			mediaObjectIcons.AddRange(_imageListResources.Images);
			newMediaObject.IconImages = mediaObjectIcons;
			
			CalcMediaObjectRect(newMediaObject, true); // must be called because new media object has a different appearance
			UpdateLayerWidth();
			
			// HACK: This will only work as long as there is one IDrawable class per ChapterRepresentation instance,
			// which is surely not a good thing to do but for reasons of development time it is so here.
			_drawingManagerDoubleBuffer.UnregisterItem(oldMediaObject);
			_drawingManagerDoubleBuffer.RegisterItem(newMediaObject, GetParentChapter(newMediaObject));
			
			UpdateDoubleBuffer();
			Invalidate();
			Update();
		}

		/// <summary>
		/// This method is called because the visibility of one of the 
		/// visualizes media objects has changed.
		/// </summary>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>		
		/// <param name="e">
		/// The event arguments.
		/// </param>
		private void OnMediaObjectVisibilityChanged(object sender, EventArgs e) {
			MediaObjectRepresentation mediaObject = sender as MediaObjectRepresentation;
			
			Rectangle updateRect = mediaObject.DestRect;
			UpdateDoubleBuffer(updateRect);
			this.Invalidate(updateRect);
		}

		/// <summary>
		/// This method is called each time an animation gets added.
		/// Updates the destination rectangle of the animated media object.
		/// </summary>
		private void OnAnimationAdded(AnimatableMediaObjectRepresentation sender, int idx, AnimationRepresentation newAnimation)
		{
			if(sender != null) {
				UpdateDoubleBuffer(sender.DestRect);
				this.Invalidate(sender.DestRect);
			}
		}
		
		/// <summary>
		/// This method is called each time an animation gets removed.
		/// Updates the destination rectangle of the animated media object.
		/// </summary>
		private void OnAnimationRemoved(AnimatableMediaObjectRepresentation sender, int originalIdx, AnimationRepresentation removedAnimation)
		{
			if(sender != null) {
				UpdateDoubleBuffer(sender.DestRect);
				this.Invalidate(sender.DestRect);
			}
		}
		
		/// <summary>
		/// Event handler which is called when the play cursor position
		/// has changed.
		/// </summary>
		/// <param name="sender">
		/// The PlayCursor instance sending this event.
		/// </param>		
		/// <param name="oldPosition">
		/// The PlayCursor instance's position as it was before the change.
		/// </param>
		private void OnPlayCursorPositionChanged(PlayCursor sender, PlayCursorPosition oldPosition) {
			// Play cursor events can arrive from a non-UI thread and are marshalled the same way.
			if(InvokeRequired) { // Prevents cross thread operation not valid exception.
				OnPlayCursorPositionChangedCallback cb = new OnPlayCursorPositionChangedCallback(OnPlayCursorPositionChanged);
				BeginInvoke(cb, new object[] {sender, oldPosition});
			} else {
				// Update only play cursor or whole region
				if(sender == _playCursor.RepresentedPlayCursor) {
					// Only if time has changed!
					if (!sender.CurrentTimeInChapter.Equals(oldPosition.CurrentTimeInChapter)
						|| !object.Equals(sender.CurrentChapter, oldPosition.CurrentChapter)) {
						// If current chapter is not visualized by this panel, play cursor
						// should not be displayed.
						bool curChapterVisualized = IsChapterVisualized(sender.CurrentChapter);
						_playCursor.Visible = curChapterVisualized; // Show play cursor only if current chapter is visualized.
					
						// A redraw is also needed when the cursor leaves a shown chapter, so the
						// old image gets erased even though the cursor is now hidden.
						if(curChapterVisualized || IsChapterVisualized(oldPosition.CurrentChapter)) { // Update if at least one chapter is visualized. Which means visualized dimensions of play cursor have changed.
							UpdatePlayCursorDimensions();
							// Derived panels that draw their own cursor turn this off, so the base
							// image region is not invalidated.
							if(_invalidateOnPlayCursorPositionChanged) {
								InvalidatePlayCursorRegion(oldPosition);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// An event handler which is called when the LayerWidth of this control has changed.
		/// Makes sure that all layers are displayed in their maximum width that is 
		/// visible space.
		/// </summary>
		/// <remarks>
		/// The UpdateDoubleBuffer and Invalidate calls have to be made after invocation of this method.
		/// </remarks>
		/// <param name="sender">
		/// The object sending this event.
		/// </param>
		/// <param name="e">
		/// The arguments of this event.
		/// </param>
		protected virtual void OnLayerWidthChanged(object sender, EventArgs e) {
			if (_show != null) {
				for(int i = 0; i < _show.LayerRepresentationList.NumLayerRepresentations(); ++i) {
					LayerRepresentation layer = _show.LayerRepresentationList.GetLayerRepresentation(i);
					// Every layer takes the new width. The last chapter's tracks then run from
					// that chapter's start to the layer end.
					layer.WidthExclBorders = LayerWidth;

					// Without any chapter there is no last chapter to size, so the method returns.
					if (_chapters.Count == 0) { // No chapters yet? Wait for them ...
						return;
					}
					ChapterRepresentation lastChapter = _chapters[_chapters.Count - 1] as ChapterRepresentation;
					int xLastChapter = GetChapterStartPixel(lastChapter);
					foreach(TrackRepresentation track in GetTracksForLayer(layer, lastChapter)) {
						track.Width = LayerWidth - xLastChapter;
					}
				}
			}
		}
		
		/// <summary>
		/// This method is called when a resize process is being ended and the wanted
		/// size is reached.
		/// It causes updates of all affected dimensions.
		/// </summary>
		/// <remarks>
		/// The UpdateDoubleBuffer call has to be made after invocation of this method.
		/// </remarks>
		protected virtual void PerformResizeUpdate() {
			if(InvokeRequired) {
				PerformResizeUpdateCallback cb = new PerformResizeUpdateCallback(PerformResizeUpdate);
				BeginInvoke(cb, new object[] {});
			} else {
				// Prevent double buffer disposing if on default zoom factor 1 because nfo zoom is in progress.
				if(!_zoomStarted || !_stretchOnZooming) {
					_doubleBuffer.Dispose();
				}
				
				UpdateLayerWidth();
			
				UpdatePlayCursorDimensions();
				
				Invalidate();
			}
		}

		/// <summary>
		/// This method is called when this control is destroyed.
		/// </summary>
		/// <param name="disposing">
		/// The flag passed by the framework indicating its state.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null) {
					components.Dispose();
				}
				
				// The buffer and the pending region are owned here and released with the control.
				if(_doubleBuffer != null) {
					_doubleBuffer.Dispose();
				}

				if(_doubleBufferUpdateRegion != null) {
					_doubleBufferUpdateRegion.Dispose();
				}
			}
			
			base.Dispose(disposing);
		}

		// Internal methods of control
	
		/// <summary>
		/// Internal method which update all layer dimensions, i.e
		/// their position and width.
		/// </summary>
		protected virtual void UpdateAllLayers() {
			if (_show == null) {
				return;
			}
			foreach(LayerRepresentation layer in _show.LayerRepresentationList.LayerRepresentations) {
				UpdateLayerDimensions(layer);
			}
		}
		
		/// <summary>
		/// Internal method which updates a single layer's dimensions.
		/// </summary>
		/// <param name="layer">
		/// The layer whose dimensions are updated.
		/// </param>
		protected virtual void UpdateLayerDimensions(LayerRepresentation layer) {
			int x = MarginHorizontal;
			int y = CalcLayerOffsetY(layer);
			// The expansion image is a square the height of the font line: the caption height
			// without its two paddings.
			int imageDim = _layerCaptionHeightExclBorder - 2 * _layerCaptionPaddingTop;
			int offsetTextX = _layerCaptionPaddingLeft;
			int offsetTextY = _layerCaptionPaddingTop;
			UpdateLayerHeight(layer);
			layer.WidthExclBorders = LayerWidth;
			layer.PositionExclBorders = new Point(x, y);
			// The image sits at the caption padding, so it lines up with where the caption text
			// starts.
			layer.ExpansionImage.Offset = new Point(offsetTextX, offsetTextY);
			layer.ExpansionImage.Width = imageDim;
			layer.ExpansionImage.Height = imageDim;
			
			// Update all track rects in this layer
			int maxTracks = 0;
			foreach(ChapterRepresentation chapter in _chapters) {
				IList tracks = GetTracksForLayer(layer, chapter);
				maxTracks = Math.Max(maxTracks, tracks.Count);
			}
			layer.NumTracks = maxTracks;
			UpdateAllTrackRectsInLayer(layer);
		}

		/// <summary>
		/// This method updates the height values of the given layer.
		/// </summary>
		/// <param name="layer">
		/// The layer which is to be updated.
		/// </param>
		protected virtual void UpdateLayerHeight(LayerRepresentation layer)
		{
			// Layers not in the show list keep their heights unchanged.
			int layerIdx = _show.LayerRepresentationList.IndexOf(layer);
			if(layerIdx >= 0) {
				int tracksInLayer = 0;
				// The track count is the maximum over all chapters, not the sum, because the
				// chapters lie side by side in the same layer rows.
				foreach(ChapterRepresentation chapter in _chapters) {
					IList tracks = GetTracksForLayer(layer, chapter);
					tracksInLayer = Math.Max(tracksInLayer, tracks.Count);
				}
				
				// Each track takes its height plus one border gap, and the trailing gap after the
				// last track is then removed. For example, 3 tracks give (30+3)*3 - 3 = 96.
				int heightExclBorderExp = (TrackHeight + TrackBorderSize) * tracksInLayer;
				//height of all tracks incl their borders
				if(tracksInLayer > 0) {
					heightExclBorderExp -= TrackBorderSize;
				}

				// The expanded height is caption plus tracks plus one layer border. For example, a
				// 20 pixel caption, 96 pixels of tracks and a 2 pixel border give 118.
				int heightInclBorderExp = _layerCaptionHeightExclBorder + heightExclBorderExp + LayerBorderWidth;	//total layer height including all borders
				int heightExclBorderColl = _layerCaptionHeightExclBorder;

				layer.HeightCaptionExclBorders = _layerCaptionHeightExclBorder;
				layer.HeightCollapsedExclBorders = heightExclBorderColl;
				layer.HeightExpandedExclBorders = heightInclBorderExp;
			}
		}

		/// <summary>
		/// This method determines the needed width for all layers and
		/// and makes adjustments of this panel so it is updated to 
		/// this determination.
		/// </summary>
		protected virtual void UpdateLayerWidth() {
			if(_zoomTimeManager != null) { // Don't update layer with at late stage of initialization where ZTM is not yet initialized.
				// The width counts repeats only when they are shown side by side, so that all
				// drawn loops fit.
				int neededWidth = _displayChapterRepeats ? NeededWidthAbsolute : NeededWidth;
				int currentWidth = this.ClientSize.Width;
				// The layers fill the visible client width when the content is narrower. Otherwise
				// they take the content width, which lets the parent scroll. The margins are taken
				// off both sides in either case.
				if(neededWidth < currentWidth) {
					LayerWidth = (currentWidth - 2 * MarginHorizontal);
				} else {
					LayerWidth = (neededWidth - 2 * MarginHorizontal);
				}
			}
		}

		/// <summary>
		/// This method calculates y value of the top left point of the given layer's rectangle.
		/// </summary>
		/// <param name="layer">
		/// The layer whose offset is to be calculated.
		/// </param>		
		/// <returns>
		/// The calculated y offset value.
		/// </returns>
		protected virtual int CalcLayerOffsetY(LayerRepresentation layer)
		{
			// The first layer starts below the vertical margin and its own top border.
			int calculatedOffsetY = MarginVertical + LayerBorderWidth;
			
			for(int idx = 0; idx < _show.LayerRepresentationList.NumLayerRepresentations(); ++idx) {
				LayerRepresentation currentLayer = _show.LayerRepresentationList.GetLayerRepresentation(idx);
				
				// break if layer was reached.
				if(currentLayer == layer) {
					break;
				}
				
				// Each earlier layer adds only its current visible height plus the gap between
				// layers. For example, margin 10, border 2, and two earlier layers of 30 and 118
				// give 10 + 2 + 30 + 10 + 118 + 10 = 180.
				calculatedOffsetY += currentLayer.CurrentHeightInclBorders; // Only the visible height of the layer, NOT HeightExpandedIncludingBorders!
				calculatedOffsetY += SpaceBetweenLayers;
			}
			
			return calculatedOffsetY;
		}
		
		/// <summary>
		/// Checks, if passed chapter is visualized by this panel.
		/// </summary>
		/// <param name="chapter">
		/// The chapter to be checked.
		/// </param>		
		/// <returns>
		/// True, if chapter is visualized, false otherwise.
		/// </returns>
		protected bool IsChapterVisualized(Chapter chapter) {
			foreach(ChapterRepresentation chapterRep in _chapters) {
				// Equals is used, so chapter identity follows the model's equality rather than the
				// representation.
				if(chapterRep.RepresentedChapter.Equals(chapter)) {
					return true;
				}
			}

			return false;
		}
			
		/// <summary>
		/// Gets the tracks of all visualized chapters for the given layer.
		/// </summary>
		/// <param name="layer">The layer whose tracks are to be recieved.</param>
		/// <returns>A list with all tracks associated with the given layer.</returns>
		protected IList GetTracksForLayer(LayerRepresentation layer) {
			ArrayList tracksThisLayer = new ArrayList();
			foreach (ChapterRepresentation chapter in _chapters) {
				tracksThisLayer.AddRange(GetTracksForLayer(layer, chapter));
			}
			
			return tracksThisLayer;
		}

		/// <summary>
		/// Gets the representation of the chapter the given media object belongs to.
		/// </summary>
		/// <param name="mediaObject">The media object representation whose chapter is looked up.</param>
		/// <returns>The representation of the parent chapter.</returns>
		protected ChapterRepresentation GetParentChapter(MediaObjectRepresentation mediaObject) {
			return _show.GetRepresentation(mediaObject.Track.RepresentedTrack.Chapter) as ChapterRepresentation;
		}
		
		/// <summary>
		/// Gets the horizontal pixel position of the start of the passed chapter.
		/// </summary>
		/// <param name="chapter">
		/// The chapter to be checked.
		/// </param>
		/// <returns>
		/// The horizontal start pixel of the chapter.
		/// </returns>
		protected int GetChapterStartPixel(Chapter chapter) {
			return GetChapterStartPixel(chapter, _displayChapterRepeats);
		}
		
		/// <summary>
		/// Gets the horizontal pixel position of the start of the passed chapter.
		/// </summary>
		/// <param name="chapter">
		/// The chapter to be checked.
		/// </param>
		/// <param name="absolute">
		/// Determines wether the rendering shall respect chapter repeats abolutely
		/// or wether the chapter list shall be expanded.
		/// </param>
		/// <returns>
		/// The horizontal start pixel of the chapter.
		/// </returns>
		protected int GetChapterStartPixel(Chapter chapter, bool absolute) {
			return _zoomTimeManager.TimeToPixel(GetChapterStartTime(chapter, absolute));
		}
		
		/// <summary>
		/// Gets the TimeSpan from the start of the chapter presentation to the start of the given chapter.
		/// </summary>
		/// <param name="chapter">
		/// The chapter to be checked.
		/// </param>
		/// <param name="absolute">
		/// Determines wether the rendering shall respect chapter repeats abolutely
		/// or wether the chapter list shall be expanded.
		/// </param>
		/// <returns>
		/// The start time of the chapter.
		/// </returns>
		protected TimeSpan GetChapterStartTime(Chapter chapter, bool absolute) {
			TimeSpan startTime = TimeSpan.Zero;
			
			// A null chapter, or one not in _chapters, gives respectively zero or the sum of all
			// chapter durations.
			if (chapter != null) {
				foreach(ChapterRepresentation chapterRep in _chapters) {
					Chapter currChap = chapterRep.RepresentedChapter;
					
					if (currChap.Equals(chapter)) {
						break;
					}
				
					// In absolute mode each earlier chapter counts with all its repeats. For
					// example, chapters of 10 s repeated twice and then 5 s put the second chapter
					// at 30 s instead of 10 s.
					startTime += absolute ? currChap.DurationAbsolute : currChap.Duration;
				}
			}

			return startTime;
		}

		/// <summary>
		/// Gets the horizontal pixel position of the start of the passed chapter representation.
		/// </summary>
		/// <param name="chapter">
		/// The chapter representation to be checked.
		/// </param>
		/// <returns>
		/// The horizontal start pixel of the chapter representation.
		/// </returns>
		protected int GetChapterStartPixel(ChapterRepresentation chapter) {
			return GetChapterStartPixel(chapter, _displayChapterRepeats);
		}
		
		/// <summary>
		/// Gets the horizontal pixel position of the start of the passed chapter representation.
		/// </summary>
		/// <param name="chapter">
		/// The chapter representation to be checked.
		/// </param>
		/// <param name="absolute">
		/// Determines wether the rendering shall respect chapter repeats abolutely
		/// or wether the chapter list shall be expanded.
		/// </param>
		/// <returns>
		/// The horizontal start pixel of the chapter.
		/// </returns>
		protected int GetChapterStartPixel(ChapterRepresentation chapter, bool absolute) {
			return GetChapterStartPixel(chapter == null ? null : chapter.RepresentedChapter, absolute);
		}
		
		/// <summary>
		/// Gets the horizontal pixel width of the passed chapter representation.
		/// </summary>
		/// <param name="chapter">
		/// The chapter representation to be checked.
		/// </param>
		/// <returns>
		/// The horizontal width of the chapter representation.
		/// </returns>
		protected int GetChapterWidth(ChapterRepresentation chapter) {
			return GetChapterWidth(chapter, _displayChapterRepeats);			
		}
		
		
		/// <summary>
		/// Gets the horizontal pixel width of the passed chapter representation.
		/// </summary>
		/// <param name="chapter">
		/// The chapter representation to be checked.
		/// </param>
		/// <param name="absolute">
		/// Determines wether the rendering shall respect chapter repeats abolutely
		/// or wether the chapter list shall be expanded.
		/// </param>
		/// <returns>
		/// The horizontal width of the chapter.
		/// </returns>
		protected int GetChapterWidth(ChapterRepresentation chapter, bool absolute) {
			// The width is taken as the difference of two rounded pixel positions rather than
			// converting the duration alone. Adjacent chapters therefore meet without gaps or
			// overlaps.
			return GetChapterEndPixel(chapter, absolute) - GetChapterStartPixel(chapter, absolute);
		}
		
		/// <summary>
		/// Gets the horizontal pixel position of the end of the passed chapter representation.
		/// </summary>
		/// <param name="chapter">
		/// The chapter representation to be checked.
		/// </param>
		/// <returns>
		/// The horizontal end pixel of the chapter representation.
		/// </returns>
		protected int GetChapterEndPixel(ChapterRepresentation chapter) {
			return GetChapterEndPixel(chapter, _displayChapterRepeats);
		}
		
		/// <summary>
		/// Gets the horizontal pixel position of the end of the passed chapter representation.
		/// </summary>
		/// <param name="chapter">
		/// The chapter representation to be checked.
		/// </param>
		/// <param name="absolute">
		/// Determines wether the rendering shall respect chapter repeats abolutely
		/// or wether the chapter list shall be expanded.
		/// </param>
		/// <returns>
		/// The horizontal end pixel of the chapter.
		/// </returns>
		protected int GetChapterEndPixel(ChapterRepresentation chapter, bool absolute) {
			TimeSpan endTime = TimeSpan.Zero;
				
			// A null chapter gives end time zero, and so pixel 0.
			if (chapter != null) {
				foreach(ChapterRepresentation chapterRep in _chapters) {
					Chapter currChap = chapterRep.RepresentedChapter;
				
					// The end time includes the duration of the given chapter itself, because it
					// is added before the equality test. The start time in GetChapterStartTime
					// stops before adding it.
					endTime += absolute ? currChap.DurationAbsolute : currChap.Duration;
				
					if (chapterRep.Equals(chapter)) {
						break;
					}
				}
			}

			return _zoomTimeManager.TimeToPixel(endTime);
		}
		
		/// <summary>
		/// Gets all tracks of the given chapter for the given layer.
		/// </summary>
		/// <param name="layer">
		/// The layer whose associated tracks are to be recieved.
		/// </param>		
		/// <param name="chapter">
		/// The chapter whose tracks are to be recieved.
		/// </param>		
		/// <returns>
		/// The list containing all tracks of the given chapter for the given layer.
		/// </returns>
		protected IList GetTracksForLayer(LayerRepresentation layer, ChapterRepresentation chapter) {
			IList tracksThisLayer = new ArrayList();
			foreach(TrackRepresentation track in chapter.TrackRepresentationList) {
				if(track.RepresentedTrack.Layer == layer.RepresentedLayer) {
					tracksThisLayer.Add(track);
				}
			}

			return tracksThisLayer;
		}

		/// <summary>
		/// This method updates all track rects in the given layer.
		/// It works out the positions and dimensions of all track representations.
		/// </summary>
		/// <param name="layer">
		/// The layer whose tracks' rects shall be updated.
		/// </param>		
		protected void UpdateAllTrackRectsInLayer(LayerRepresentation layer)
		{
			int xStart = _marginHorz;
			int yStart;
			
			int trackWidth = LayerWidth;
			int trackHeight = TrackHeight;
			for(int i = 0; i < _chapters.Count; ++i) {
				ChapterRepresentation chapterRep = _chapters[i] as ChapterRepresentation;
				Chapter chapter = chapterRep.RepresentedChapter;
				
				// Tracks of each chapter start at that chapter's start pixel, shifted right by the
				// horizontal margin.
				xStart = _marginHorz + GetChapterStartPixel(chapter);
				yStart = layer.RectCaptionExclBorders.Bottom + LayerBorderWidth;
				trackWidth = GetChapterWidth(chapterRep);
				// Pixel rounding of chapter start times can leave the last chapter short of the
				// layer edge. Its tracks are therefore stretched to at least the remaining layer
				// width, and never shrunk.
				if(i == _chapters.Count - 1) { // Adjust for rounding errors for the last chapter to have an exact layer representation.
					trackWidth = Math.Max(trackWidth, LayerWidth - xStart + _marginHorz);
				}

				foreach(TrackRepresentation track in GetTracksForLayer(layer, chapterRep)) {
					track.Position = new Point(xStart, yStart);
					track.Width = trackWidth;
					track.Height = trackHeight;
					// Tracks are stacked top to bottom in list order, one track height plus border
					// gap apart. The list order therefore fixes the row order within the layer.
					yStart += trackHeight + TrackBorderSize;

					// Update all media objects inside this track.
					for(int j = 0; j < track.CountMediaObjectRepresentations; ++j) {
						// Media object rectangles depend on their track's position, so they are
						// recalculated after the track has moved.
						CalcMediaObjectRect(track.GetMediaObjectRepresentation(j), true);
					}
				}
			}
		}
		
		/// <summary>
		/// Calculates the rect of the media object passed.
		/// </summary>
		/// <remarks>
		/// Does not handle infinitely repeated media objects (right border is right border of track).
		/// </remarks>
		/// <param name="mediaObject">
		/// The MediaObjectRepresentation whose rect is to be calculated.
		/// </param>
		/// <param name="setRect">
		/// If true, the media object's rect is initialized with the calculated value.
		/// </param>
		/// <returns>
		/// The rect of the passed media object representation.
		/// </returns>
		private Rectangle CalcMediaObjectRect(MediaObjectRepresentation mediaObject, bool setRect)
		{
			int x = 0;
			int y = 0;
			int width = 0;
			int height = 28;
			
			// Before a ZoomTimeManager is set, the rectangle stays at 0,0 with zero width and the
			// fixed height of 28.
			if (_zoomTimeManager != null) { // Check needed during initialization.
				// The position of the calculated mediaObject rect is relative to the 
				// parent track calculated in advance.
				int leftPos = _zoomTimeManager.TimeToPixel(mediaObject.RepresentedMediaObject.StartTime);
				// This is the pixel length of the duration, not a right edge. It becomes the
				// width, while the start pixel is added to the track's left edge.
				int rightPos = _zoomTimeManager.TimeToPixel(mediaObject.RepresentedMediaObject.Duration);
				TrackRepresentation track = _show.GetRepresentation(mediaObject.RepresentedMediaObject.Track) as TrackRepresentation;
				x = leftPos + track.Position.X;
				width = rightPos;

				// The object sits one pixel below the track top. Together with the height of 28 in
				// a 30 pixel track, this leaves one pixel above and one below.
				y = track.Position.Y + SpaceTrackMediaObject;
			}

			Rectangle result = new Rectangle(x, y, width, height);

			// Update also media object rect if permitted
			if(setRect) {
				mediaObject.Position = new Point(x, y);
				mediaObject.Width = width;
				mediaObject.Height = height;
			}

			return result;
		}
		
		/// <summary>
		/// Returns a region to be valid for updates of infinitely repeated media objects.
		/// </summary>
		private Region GetInvalidateRegionForInfinitelyRepeatedMediaObjects(ChapterRepresentation chapter) {
			Region validRect = new Region();
			// A new Region is infinite and is emptied here before use.
			validRect.MakeEmpty();
			
			// A chapter without tracks gives an empty region.
			if(chapter.RepresentedChapter.Tracks.Count > 0) {
				// The right edge of the first track is used as the end of every infinitely
				// repeated strip in the chapter.
				int oldClientRectRight = (chapter.TrackRepresentationList[0] as TrackRepresentation).Rect.Right;	

				// Get to be invalidated zone for chapter where infinite repeat is occured.
				foreach(Track track in chapter.RepresentedChapter.Tracks) {
					foreach(MediaObject mediaObject in track.MediaObjects) {
						if(ModelUtils.RepeatsInfinitely(mediaObject)) {
							MediaObjectRepresentation infinitelyRepeatedMediaObject = chapter.GetRepresentation(mediaObject) as MediaObjectRepresentation;
							Rectangle infMORect = infinitelyRepeatedMediaObject.RectSingleLoop;
							infMORect.Width = oldClientRectRight - infMORect.Left;
							validRect.Union(infMORect);
						}
					}
				}
			}
						
			return validRect;
		}

		/// <summary>
		/// This method updates all playcursor rects.
		/// </summary>		
		private void UpdatePlayCursorDimensions()
		{
			if (InvokeRequired) {
				BeginInvoke(new MethodInvoker(UpdatePlayCursorDimensions));
				return;
			}
			// The cursor cannot be placed without both the cursor and a zoom manager, so an early
			// call during setup does nothing.
			if (_playCursor == null || _zoomTimeManager == null) { // Check needed during initialization.
				return;
			}
			
			// The center of the calculated playcursor rect is relative to the 
			// whole control.
			PlayCursor playCursor = _playCursor.RepresentedPlayCursor;
			// The cursor pixel is the chapter start plus the time within the chapter, in the same
			// repeat mode as the layout. Adding the margin matches the track offset.
			TimeSpan playCursorPos = GetChapterStartTime(playCursor.CurrentChapter, _displayChapterRepeats) + playCursor.CurrentTimeInChapter;
			_playCursor.Center
				= _zoomTimeManager.TimeToPixel(playCursorPos)
				+ _marginHorz;
			_playCursor.Height = Height;
			// The cursor always spans the full control height from the top.
			_playCursor.PositionY = 0;
			
			Console.WriteLine("UpdatePlayCursorDimensions: Center: " + _playCursor.Center + ", Height: " + _playCursor.Height);
		}

		/// <summary>
		/// Updates the user time position.
		/// </summary>
		protected void HandleUserTimePositionUpdate() {
			_zoomTimeManager.UserTimePosition = CurrentUserTimePosition;
		}
		
		/// <summary>
		/// Handles all tooltip setting assigning the right tooltip dataset.
		/// </summary>
		/// <param name="oldPickedObject">The old pickable object which was under the mouse cursor at last move.</param>
		/// <param name="newPickedObject">The new pickable object which is now under the mouse cursor.</param>
		protected void HandleTooltip(IPickable oldPickedObject, IPickable newPickedObject) {
			string tooltip = ToolTipManager.CreateTooltipText(newPickedObject);
			// A null or empty text hides any tooltip that is shown.
			if(tooltip != null && !tooltip.Equals(string.Empty)) {
				// The tooltip is placed 3 pixels right of the cursor and one cursor height below
				// it, so it does not sit under the pointer.
				Point screenPosition = new Point(_mouseMovePosition.X + 3, 
				                                 _mouseMovePosition.Y + Cursor.Size.Height);
				screenPosition = PointToScreen(screenPosition);
				ToolTipManager.Instance.DisplayTooltip(screenPosition,
				                                       tooltip);
			} else {
				ToolTipManager.Instance.HideTooltip();
			}
		}
		
		/// <summary>
		/// Fires LayerWidthChangeEvent.
		/// </summary>
		protected void FireLayerWidthChangeEvent() {
			if(this.LayerWidthChange != null) {
				LayerWidthChange.Invoke(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Fires NeededWidthChangedEvent.
		/// </summary>
		protected void FireNeededWidthChangedEvent() {
			if(this.NeededWidthChanged != null) {
				NeededWidthChanged.Invoke(this, EventArgs.Empty);
			}
		}
		
		/// <summary>
		/// Fires NeededHeightChangedEvent.
		/// </summary>
		protected void FireNeededHeightChangedEvent() {
			if(this.NeededHeightChanged != null) {
				NeededHeightChanged.Invoke(this, EventArgs.Empty);
			}
		}
			
		/// <summary>
		/// This method performs the visual and internal initialization of the control.
		/// </summary>
		protected virtual void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			ResourceManager resources = new ResourceManager(typeof(MultiChapterPanel));
			
			_imageListResources = new ImageList(this.components);
			_imageListLayerExpansionState = new ImageList(this.components);
			// 
			// _imageListResources
			// 
			this._imageListResources.ColorDepth = ColorDepth.Depth32Bit;
			this._imageListResources.ImageSize = new Size(32, 32);
			this._imageListResources.ImageStream = ((ImageListStreamer)(resources.GetObject("_imageListResources.ImageStream")));
			this._imageListResources.TransparentColor = Color.Yellow;
			// 
			// _imageListLayerExpansionState
			// 
			this._imageListLayerExpansionState.ColorDepth = ColorDepth.Depth32Bit;
			this._imageListLayerExpansionState.ImageSize = new Size(16, 16);
			this._imageListLayerExpansionState.ImageStream = ((ImageListStreamer)(resources.GetObject("_imageListLayerExpansionState.ImageStream")));
			this._imageListLayerExpansionState.TransparentColor = Color.Transparent;			
			// 
			// MultiChapterPanel
			// 
			this.Size = new Size(150, 90);			
		}
		
		protected static bool DISPLAY_TOOLTIPS = true;

		private delegate void InvalidatePlayCursorRegion1Callback(PlayCursorPosition oldPosition);
		private delegate void InvalidatePlayCursorRegionCallback(PlayCursorPosition currentPosition, PlayCursorPosition oldPosition);
		private delegate void OnMediaObjectTimeChangedCallback(MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration);
		private delegate void OnPaintCallback(PaintEventArgs e);
		private delegate void OnPlayCursorPositionChangedCallback(PlayCursor sender, PlayCursorPosition oldPosition);
		private delegate void OnShowObjectPropertyChangedCallback(ShowObjectBase sender, PropertyDescriptor propDesc);
		private delegate void OnTimePerPixelChangedCallback(ZoomTimeManager sender, TimeSpan oldValue);
		private delegate void OnZoomStoppedCallback(object sender, EventArgs e);
		private delegate void PerformResizeUpdateCallback();
	}
}
