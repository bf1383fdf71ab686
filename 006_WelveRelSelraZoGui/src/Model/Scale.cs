using System;
using System.ComponentModel;
using System.Collections;
using System.Drawing.Design;
using System.Reflection;
using System.Xml.Serialization;
using PropertyGridUtils;
namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Representation of a scale.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class Scale : VisualMediaObjectBase, IMediaObjectWithLabels, IMediaObjectWithSystem
	{
		/// <summary>
		/// All fields marked ClonableField are copied when the object is cloned, including the
		/// label list and the initialization flag. Their start values are the defaults for a new
		/// scale.
		/// </summary>
		[ClonableField] private CoordinateSystemType _coordinateSystem = CoordinateSystemType.None;
		[ClonableField] private CrossLineAlignment _crossLineAlignment = CrossLineAlignment.Centered;
		[ClonableField] private System.Drawing.Color _crossLineColor = System.Drawing.Color.White;
		[ClonableField] private double _crossLineDistance = 10.0;
		[ClonableField] private bool _crossLineDotted = false;
		[ClonableField] private double _crossLineLength = 0.5;
		[ClonableField] private double _crossLineThickness = 0.15;
		[ClonableField] private bool _dots = false;
		[ClonableField] private double _dotDistance = 5.0;
		[ClonableField] private double _dotLength = 0.0;
		[ClonableField] private double _endPoint = 360.0;
		[ClonableField] private int _largeCross = 0;
		[ClonableField] private System.Drawing.Color _largeCrossLineColor = System.Drawing.Color.White;
		[ClonableField] private bool _largeCrossLineDotted = false;
		[ClonableField] private double _largeCrossLineLength = 1.5;
		[ClonableField] private double _largeCrossLineThickness = 0.15;
		[ClonableField] private int _middleCross = 0;
		[ClonableField] private System.Drawing.Color _middleCrossLineColor = System.Drawing.Color.White;
		[ClonableField] private bool _middleCrossLineDotted = false;
		[ClonableField] private double _middleCrossLineLength = 1.0;
		[ClonableField] private double _middleCrossLineThickness = 0.15;
		[ClonableField] private double _lineThickness = 0.2;
		[ClonableField] private double _offsetHeight = 0.0;
		[ClonableField] private bool _shortestPath = true;
		[ClonableField] private double _startPoint = 0.0;
		/// <summary>
		/// Starts empty rather than null, so labels can be added before any setter runs.
		/// </summary>
		[ClonableField] private IList _labels = new ArrayList();
		/// <summary>
		/// Set only by Initialize. It decides whether the Labels setter initializes the labels it
		/// receives.
		/// </summary>
		[ClonableField] private bool _initializeCalled = false;
		
		/// <summary>
		/// These names are passed with every change event and must match the property names they
		/// stand for.
		/// </summary>
		public const string PROPERTY_COORDINATE_SYSTEM = "CoordinateSystem";
		public const string PROPERTY_CROSS_LINE_ALIGNMENT = "CrossLineAlignment";
		public const string PROPERTY_CROSS_LINE_COLOR = "CrossLineColor";
		public const string PROPERTY_CROSS_LINE_DOTTED = "CrossLineDotted";
		public const string PROPERTY_CROSS_LINE_DISTANCE = "CrossLineDistance";
		public const string PROPERTY_CROSS_LINE_LENGTH = "CrossLineLength";
		public const string PROPERTY_CROSS_LINE_THICKNESS = "CrossLineThickness";
		public const string PROPERTY_DOTS = "Dots";
		public const string PROPERTY_DOT_DISTANCE = "DotDistance";
		public const string PROPERTY_DOT_LENGTH = "DotLength";
		public const string PROPERTY_END_POINT = "EndPoint";
		public const string PROPERTY_LABELS = "Labels";
		public const string PROPERTY_LARGE_CROSS = "LargeCross";
		public const string PROPERTY_LARGE_CROSS_LINE_COLOR = "LargeCrossLineColor";
		public const string PROPERTY_LARGE_CROSS_LINE_DOTTED = "LargeCrossLineDotted";
		public const string PROPERTY_LARGE_CROSS_LINE_LENGTH = "LargeCrossLineLength";
		public const string PROPERTY_LARGE_CROSS_LINE_THICKNESS = "LargeCrossLineThickness";
		public const string PROPERTY_LINE_THICKNESS = "LineThickness";
		public const string PROPERTY_MIDDLE_CROSS = "MiddleCross";
		public const string PROPERTY_MIDDLE_CROSS_LINE_COLOR = "MiddleCrossLineColor";
		public const string PROPERTY_MIDDLE_CROSS_LINE_DOTTED = "MiddleCrossLineDotted";
		public const string PROPERTY_MIDDLE_CROSS_LINE_LENGTH = "MiddleCrossLineLength";
		public const string PROPERTY_MIDDLE_CROSS_LINE_THICKNESS = "MiddleCrossLineThickness";
		public const string PROPERTY_OFFSET_HEIGHT = "OffsetHeight";
		public const string PROPERTY_SHORTEST_PATH = "ShortestPath";
		public const string PROPERTY_START_POINT = "StartPoint";
		
		/// <summary>
		/// Default constructor.
		/// </summary>
		public Scale() : base() {
		}
		
		/// <summary>
		/// Height above ground (in m)
		/// </summary>
		[XmlAttribute("offsetHeight")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.locationAndSize", DisplayNameId="model.scale.offsetHeight.DisplayName", DescriptionId="model.scale.offsetHeight.Description")]
		public double OffsetHeight
		{
			get
			{
				return _offsetHeight;
			}
			set
			{
				// Every setter follows the same pattern. It fires only on a real change and passes
				// the old value, so listeners can compare or undo. Assigning the current value
				// again raises no event.
				if(_offsetHeight != value)
				{
					double old = _offsetHeight; // speichere alten Wert
					_offsetHeight = value;
					FirePropertyChangedEvent(PROPERTY_OFFSET_HEIGHT, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// true=draw dotted scale
		/// </summary>
		[XmlAttribute("dots")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.dots.DisplayName", DescriptionId="model.scale.dots.Description")]
		public bool Dots
		{
			get
			{
				return _dots;
			}
			set
			{
				if(_dots != value)
				{
					bool old = _dots; // speichere alten Wert
					_dots = value;
					FirePropertyChangedEvent(PROPERTY_DOTS, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Distance between dots within the scale (in degrees)
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.dotDistance.DisplayName", DescriptionId="model.scale.dotDistance.Description")]
		[XmlAttribute("dotDistance")]
		public double DotDistance
		{
			get
			{
				return _dotDistance;
			}
			set
			{
				if(_dotDistance != value)
				{
					double old = _dotDistance; // speichere alten Wert
					_dotDistance = value;
					FirePropertyChangedEvent(PROPERTY_DOT_DISTANCE, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Length of dots within the scale (in degrees)
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.dotLength.DisplayName", DescriptionId="model.scale.dotLength.Description")]
		[XmlAttribute("dotLength")]
		public double DotLength
		{
			get
			{
				return _dotLength;
			}
			set
			{
				if(_dotLength != value)
				{
					double old = _dotLength; // speichere alten Wert
					_dotLength = value;
					FirePropertyChangedEvent(PROPERTY_DOT_LENGTH, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Thickness of scale line (in m)
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.lineThickness.DisplayName", DescriptionId="model.scale.lineThickness.Description")]
		[XmlAttribute("lineThickness")]
		public double LineThickness
		{
			get
			{
				return _lineThickness;
			}
			set
			{
				if(_lineThickness != value)
				{
					double old = _lineThickness; // speichere alten Wert
					_lineThickness = value;
					FirePropertyChangedEvent(PROPERTY_LINE_THICKNESS, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// distance for interval crosses within the scale (in degrees)
		/// </summary>
		[XmlAttribute("crossLineDistance")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.crossLineDistance.DisplayName", DescriptionId="model.scale.crossLineDistance.Description")]
		public double CrossLineDistance
		{
			get
			{
				return _crossLineDistance;
			}
			set
			{
				if(_crossLineDistance != value)
				{
					double old = _crossLineDistance; // speichere alten Wert
					_crossLineDistance = value;
					FirePropertyChangedEvent(PROPERTY_CROSS_LINE_DISTANCE, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Number of small interval crosses within a main interval.
		/// 0 for no crosses, 1 for one cross, ...
		/// </summary>
		[XmlAttribute("middleCross")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.middleCross.DisplayName", DescriptionId="model.scale.middleCross.Description")]
		public int MiddleCross
		{
			get
			{
				return _middleCross;
			}
			set
			{
				if(_middleCross != value)
				{
					int old = _middleCross; // speichere alten Wert
					_middleCross = value;
					FirePropertyChangedEvent(PROPERTY_MIDDLE_CROSS, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Number of big interval crosses within a small interval.
		/// 0 for no crosses, 1 for one cross, ...
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.largeCross.DisplayName", DescriptionId="model.scale.largeCross.Description")]
		[XmlAttribute("largeCross")]
		public int LargeCross
		{
			get
			{
				return _largeCross;
			}
			set
			{
				if(_largeCross != value)
				{
					int old = _largeCross; // speichere alten Wert
					_largeCross = value;
					FirePropertyChangedEvent(PROPERTY_LARGE_CROSS, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Thickness of small crosses within the scale (in m) 
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.crossLineThickness.DisplayName", DescriptionId="model.scale.crossLineThickness.Description")]
		[XmlAttribute("crossLineThickness")]
		public double CrossLineThickness
		{
			get
			{
				return _crossLineThickness;
			}
			set
			{
				if(_crossLineThickness != value)
				{
					double old = _crossLineThickness; // speichere alten Wert
					_crossLineThickness = value;
					FirePropertyChangedEvent(PROPERTY_CROSS_LINE_THICKNESS, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Color of small crosses (#rrggbb)
		/// </summary>
		[XmlIgnore]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.crossLineColor.DisplayName", DescriptionId="model.scale.crossLineColor.Description")]
		public System.Drawing.Color CrossLineColor
		{
			get
			{
				return _crossLineColor;
			}
			set
			{
				// Color.Equals compares the name as well as the ARGB value. A named White and an
				// ARGB white are therefore different here, and the event still fires.
				if(!_crossLineColor.Equals(value))
				{
					System.Drawing.Color old = _crossLineColor; // speichere alten Wert
					_crossLineColor = value;
					FirePropertyChangedEvent(PROPERTY_CROSS_LINE_COLOR, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Length of small crosses within the scale (in m)
		/// negative => outside of flotation ring
		/// positive => inside of flotation ring
		/// </summary>
		[XmlAttribute("crossLineLength")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.crossLineLength.DisplayName", DescriptionId="model.scale.crossLineLength.Description")]
		public double CrossLineLength
		{
			get
			{
				return _crossLineLength;
			}
			set
			{
				if(_crossLineLength != value)
				{
					double old = _crossLineLength; // speichere alten Wert
					_crossLineLength = value;
					FirePropertyChangedEvent(PROPERTY_CROSS_LINE_LENGTH, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// true=draw small crosses as dots
		/// </summary>
		[XmlAttribute("crossLineDots")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.crossLineDotted.DisplayName", DescriptionId="model.scale.crossLineDotted.Description")]
		public bool CrossLineDotted
		{
			get
			{
				return _crossLineDotted;
			}
			set
			{
				if(_crossLineDotted != value)
				{
					bool old = _crossLineDotted; // speichere alten Wert
					_crossLineDotted = value;
					FirePropertyChangedEvent(PROPERTY_CROSS_LINE_DOTTED, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Thickness of middle crosses within the scale (in m) 
		/// </summary>
		[XmlAttribute("middleCrossLineThickness")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.middleCrossLineThickness.DisplayName", DescriptionId="model.scale.middleCrossLineThickness.Description")]
		public double MiddleCrossLineThickness
		{
			get
			{
				return _middleCrossLineThickness;
			}
			set
			{
				if(_middleCrossLineThickness != value)
				{
					double old = _middleCrossLineThickness; // speichere alten Wert
					_middleCrossLineThickness = value;
					FirePropertyChangedEvent(PROPERTY_MIDDLE_CROSS_LINE_THICKNESS, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Color of middle crosses (#rrggbb)
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.middleCrossLineColor.DisplayName", DescriptionId="model.scale.middleCrossLineColor.Description")]
		[XmlIgnore]
		public System.Drawing.Color MiddleCrossLineColor
		{
			get
			{
				return _middleCrossLineColor;
			}
			set
			{
				if(!_middleCrossLineColor.Equals(value))
				{
					System.Drawing.Color old = _middleCrossLineColor; // speichere alten Wert
					_middleCrossLineColor = value;
					FirePropertyChangedEvent(PROPERTY_MIDDLE_CROSS_LINE_COLOR, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Length of middle crosses within the scale (in m)
		/// negative => outside of flotation ring
		/// positive => inside of flotation ring
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.middleCrossLineLength.DisplayName", DescriptionId="model.scale.middleCrossLineLength.Description")]
		[XmlAttribute("middleCrossLineLength")]
		public double MiddleCrossLineLength
		{
			get
			{
				return _middleCrossLineLength;
			}
			set
			{
				if(_middleCrossLineLength != value)
				{
					double old = _middleCrossLineLength; // speichere alten Wert
					_middleCrossLineLength = value;
					FirePropertyChangedEvent(PROPERTY_MIDDLE_CROSS_LINE_LENGTH, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// true=draw middle crosses as dots
		/// </summary>
		[XmlAttribute("middleCrossLineDots")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.middleCrossLineDotted.DisplayName", DescriptionId="model.scale.middleCrossLineDotted.Description")]
		public bool MiddleCrossLineDotted
		{
			get
			{
				return _middleCrossLineDotted;
			}
			set
			{
				if(_middleCrossLineDotted != value)
				{
					bool old = _middleCrossLineDotted; // speichere alten Wert
					_middleCrossLineDotted = value;
					FirePropertyChangedEvent(PROPERTY_MIDDLE_CROSS_LINE_DOTTED, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Thickness of large crosses within the scale (in m) 
		/// </summary>
		[XmlAttribute("largeCrossLineThickness")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.largeCrossLineThickness.DisplayName", DescriptionId="model.scale.largeCrossLineThickness.Description")]
		public double LargeCrossLineThickness
		{
			get
			{
				return _largeCrossLineThickness;
			}
			set
			{
				if(_largeCrossLineThickness != value)
				{
					double old = _largeCrossLineThickness; // speichere alten Wert
					_largeCrossLineThickness = value;
					FirePropertyChangedEvent(PROPERTY_LARGE_CROSS_LINE_THICKNESS, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Color of large crosses (#rrggbb)
		/// </summary>
		[XmlIgnore]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.largeCrossLineColor.DisplayName", DescriptionId="model.scale.largeCrossLineColor.Description")]
		public System.Drawing.Color LargeCrossLineColor
		{
			get
			{
				return _largeCrossLineColor;
			}
			set
			{
				if(!_largeCrossLineColor.Equals(value))
				{
					System.Drawing.Color old = _largeCrossLineColor; // speichere alten Wert
					_largeCrossLineColor = value;
					FirePropertyChangedEvent(PROPERTY_LARGE_CROSS_LINE_COLOR, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Length of large crosses within the scale (in m)
		/// negative => outside of flotation ring
		/// positive => inside of flotation ring
		/// </summary>
		[XmlAttribute("largeCrossLineLength")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.largeCrossLineLength.DisplayName", DescriptionId="model.scale.largeCrossLineLength.Description")]
		public double LargeCrossLineLength
		{
			get
			{
				return _largeCrossLineLength;
			}
			set
			{
				if(_largeCrossLineLength != value)
				{
					double old = _largeCrossLineLength; // speichere alten Wert
					_largeCrossLineLength = value;
					FirePropertyChangedEvent(PROPERTY_LARGE_CROSS_LINE_LENGTH, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// true=draw large crosses as dots
		/// </summary>
		[XmlAttribute("largeCrossLineDots")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.largeCrossLineDotted.DisplayName", DescriptionId="model.scale.largeCrossLineDotted.Description")]
		public bool LargeCrossLineDotted
		{
			get
			{
				return _largeCrossLineDotted;
			}
			set
			{
				if(_largeCrossLineDotted != value)
				{
					bool old = _largeCrossLineDotted; // speichere alten Wert
					_largeCrossLineDotted = value;
					FirePropertyChangedEvent(PROPERTY_LARGE_CROSS_LINE_DOTTED, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Where to draw the crosses, i.e. inside or outside of flotation ring.
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.crossLineAlignment.DisplayName", DescriptionId="model.scale.crossLineAlignment.Description")]
		[XmlAttribute("crossLineStyle")]
		public CrossLineAlignment CrossLineAlignment
		{
			get
			{
				return _crossLineAlignment;
			}
			set
			{
				if(_crossLineAlignment != value)
				{
					CrossLineAlignment old = _crossLineAlignment; // speichere alten Wert
					_crossLineAlignment = value;
					FirePropertyChangedEvent(PROPERTY_CROSS_LINE_ALIGNMENT, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Position of first sign to draw
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.locationAndSize", DisplayNameId="model.scale.startPoint.DisplayName", DescriptionId="model.scale.startPoint.Description")]
		[XmlAttribute("startPoint")]
		public double StartPoint
		{
			get
			{
				return _startPoint;
			}
			set
			{
				if(_startPoint != value)
				{
					double old = _startPoint; // speichere alten Wert
					_startPoint = value;
					FirePropertyChangedEvent(PROPERTY_START_POINT, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Position of last sign to draw
		/// </summary>
		[XmlAttribute("endPoint")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.locationAndSize", DisplayNameId="model.scale.endPoint.DisplayName", DescriptionId="model.scale.endPoint.Description")]
		public double EndPoint
		{
			get
			{
				return _endPoint;
			}
			set
			{
				if(_endPoint != value)
				{
					double old = _endPoint; // speichere alten Wert
					_endPoint = value;
					FirePropertyChangedEvent(PROPERTY_END_POINT, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// true=go from StartPoint to EndPoint along shortest path
		/// false=go from Startpoint to EndPoint along clockwise path
		/// </summary>
		[XmlAttribute("shortestPath")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.locationAndSize", DisplayNameId="model.scale.shortestPath.DisplayName", DescriptionId="model.scale.shortestPath.Description")]
		public bool ShortestPath
		{
			get
			{
				return _shortestPath;
			}
			set
			{
				if(_shortestPath != value)
				{
					bool old = _shortestPath; // speichere alten Wert
					_shortestPath = value;
					FirePropertyChangedEvent(PROPERTY_SHORTEST_PATH, old); // Ereignis auslösen
				}
			}
		}
		
		/// <summary>
		/// Sub-labels of the scale
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.scale.labels.DisplayName", DescriptionId="model.scale.labels.Description")]
		[XmlElement("Label", Type=typeof(Model.Label))]
		[Editor(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.LabelListPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		public System.Collections.IList Labels
		{
			get
			{
				return _labels;
			}
			set
			{
				if(_labels != value) 
				{
					System.Collections.IList old = _labels; // save old value
					// A null assignment is replaced by an empty list, so _labels is never null.
					// AddLabel, Initialize and the loop below rely on that.
					_labels = (value == null ? new System.Collections.ArrayList() : value);
					// Before Initialize has run, Track, ShowObj and the id factory may not be
					// ready yet, so labels are only set up once _initializeCalled is true.
					if (_initializeCalled) {
						// Every element must be a Model.Label. Any other type makes this cast
						// throw, after _labels has already been replaced and before the event
						// fires.
						foreach (Model.Label label in _labels) {
							InitializeLabel(label);
						}
					}
					// The event carries the previous list instance. Labels set through this setter
					// and already initialized are not initialized again by Initialize, because
					// that runs only once.
					FirePropertyChangedEvent(PROPERTY_LABELS, old); // fire event			
				}
			}
		}

		/// <summary>
		/// Coordinate system to use.
		/// </summary>
		[XmlAttribute("system")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.locationAndSize", DisplayNameId="model.mediaObjectWithSystem.coordinateSystem.DisplayName", DescriptionId="model.mediaObjectWithSystem.coordinateSystem.Description")]
		public CoordinateSystemType CoordinateSystem {
			get {
				return _coordinateSystem;
			}
			set {
				if (_coordinateSystem != value) {
					CoordinateSystemType old = _coordinateSystem;
					_coordinateSystem = value;
					FirePropertyChangedEvent(PROPERTY_COORDINATE_SYSTEM, old);
				}
			}
		}

		/// <summary>
		/// Serialize color attribute as hex string.
		/// </summary>
		[XmlAttribute("crossLineColor")]
		[Browsable(false)]
		public string XmlCrossLineColor {
			// Colors are marked XmlIgnore and written through these string proxies. Reading XML
			// goes through the public color setter, so the change event fires during
			// deserialization as well.
			get {
				return SerializationHelper.ColorToString(this.CrossLineColor);
			}
			set {
				// The string is parsed by SerializationHelper, and whatever color it returns is
				// applied directly.
				this.CrossLineColor = SerializationHelper.ColorFromString(value);
			}		
		}

		/// <summary>
		/// Serialize color attribute as hex string.
		/// </summary>
		[XmlAttribute("middleCrossLineColor")]
		[Browsable(false)]
		public string XmlMiddleCrossLineColor
		{
			get {
				return SerializationHelper.ColorToString(this.MiddleCrossLineColor);
			}
			set {
				this.MiddleCrossLineColor = SerializationHelper.ColorFromString(value);
			}		
		}

		/// <summary>
		/// Serialize color attribute as hex string.
		/// </summary>
		[XmlAttribute("largeCrossLineColor")]
		[Browsable(false)]
		public string XmlLargeCrossLineColor {
			get {
				return SerializationHelper.ColorToString(this.LargeCrossLineColor);
			}
			set {
				this.LargeCrossLineColor = SerializationHelper.ColorFromString(value);
			}		
		}
		
		/// <summary>
		/// Initialisiert das Bildelement.
		/// Diese Implementierung setzt die Eigenschaft "Track" der Labels auf die des
		/// übergeordneten Objekts.
		/// </summary>
		public override void Initialize() {
			// The base class initializes first, so Track and ShowObj are in place before
			// InitializeLabel copies and uses them for each label.
			base.Initialize ();		
			// The labels are copied and the list cleared so that each one is re-added through
			// AddLabel. This drops null entries that XML deserialization may have put in the list.
			IList orgLabels = new ArrayList(_labels);
			_labels.Clear();
			foreach(Model.Label label in orgLabels) {
				if (label == null) {
					continue;
				}
				AddLabel(label);
				// Ids loaded from XML are registered before InitializeLabel runs. A label whose Id
				// is already set keeps it, and the factory knows that id is in use before any new
				// id is handed out.
				IdFactory.RegisterAssignedId(label.Id);
				InitializeLabel(label);
				// The label's own Initialize runs last, after its Track, Id and Resource have been
				// set from this scale.
				label.Initialize();
			}
			// Only from here on does the Labels setter initialize labels itself. Before this,
			// labels set during deserialization are left for this method to handle.
			_initializeCalled = true;
		}
		
		/// <summary>
		/// Adds a sub "label" to this scale so it is possible to move it with the scale.
		/// </summary>
		/// <param name="label">The sublabel which should be moved with the scale.</param>
		public void AddLabel(Model.Label label) {
			// Null labels are ignored, so the list never holds null through this path.
			if (label != null) {
				_labels.Add(label);
			}
		}
		
		/// <summary>
		/// Ties a label to this scale. It shares the scale's track, is kept from counting as an
		/// intersecting object, and gets an id and a resource if it lacks them.
		/// </summary>
		private void InitializeLabel(Model.Label label) {
			// The Begin/End log pair brackets any id assignment made for this label. Every path
			// through the method reaches EndLog unless a call in between throws.
			IdFactory.BeginLog();
			label.CanIntersectWithOtherObjects=false;
			label.Track=this.Track;
			// Both a null and an empty Id count as unassigned.
			if (label.Id == null || label.Id.Equals("")) 
			{
				IdFactory.AssignNewId(label);
			}
			// A resource is only looked up when the label has an id for it but no resolved object.
			// A label that already holds a Resource keeps it.
			if(label.Resource == null && label.ResourceId != null) {
				label.Resource = ShowObj.ResourceList.GetResource(label.ResourceId);
			}
			IdFactory.EndLog();
		}
	}
	
	
	/// <summary>
	/// Representation of an ecliptic scale.
	/// </summary>
	[Serializable()]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class Ecliptic : Scale
	{
		
		/// <summary>
		/// Default constructor.  
		/// </summary>
		public Ecliptic() : base()
		{		
		}
	}
	
	/// <summary>
	/// Allows you to give more information about an Enum item.
	/// </summary>
	/// <example>
	/// <code>
	/// [EnumDescription("Velocity", "resources.Messages", "model.speedRelation.ms.DisplayName", "model.speedRelation.ms.Description", "m/s")]
	///  ms,
	/// </code>
	/// </example>
	
	[System.AttributeUsage(AttributeTargets.Field)]
	public class EnumDescriptionAttribute : System.Attribute
	{
		#region Database (defaults)
		private string _category;
		private string _displayNameId;
		private string _descriptionId;
		private string _asString;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Factory constructor for the object
		/// </summary>
		public EnumDescriptionAttribute()
		{
		}
		/// <summary>
		/// Factory constructor for the object with initialisation data
		/// </summary>
		/// <param name="category">Category of this item e.g Aural or Visual</param>
		/// <param name="DisplayNameId">Display name, can be a resource id</param>
		/// <param name="DescriptionId">Description text, can be a resource id</param>
		/// <param name="AsString">As string representation</param>
		public EnumDescriptionAttribute(string category, string DisplayNameId, string DescriptionId, string AsString)
		{
			// The parameters are stored exactly as given. Any of them may be null, and the static
			// getters then return null for that part.
			_category = category;
			_displayNameId = DisplayNameId;
			_descriptionId = DescriptionId;
			_asString = AsString;
		}
		#endregion
		#region methods (get/set)
		/// <summary>
		/// Get/Set the category of the enum
		/// </summary>
		public string Category 
		{
			get 
			{
				return _category;
			}
			set 
			{
				_category = value;
			}
		}
		/// <summary>
		/// Get/Set the display name of the enum, this can also be a resource id
		/// </summary>
		public string DisplayNameId 
		{
			get 
			{
				return _displayNameId;
			}
			set 
			{
				_displayNameId = value;
			}
		}
		/// <summary>
		/// Get/Set the description of the enum, this can also be a resource id
		/// </summary>
		public string DescriptionId 
		{
			get 
			{
				return _descriptionId;
			}
			set 
			{
				_descriptionId = value;
			}
		}
		/// <summary>
		/// Get/Set the value of the enum as a string..
		/// </summary>
		public string AsString 
		{
			get 
			{
				return _asString;
			}
			set 
			{
				_asString = value;
			}
		}
		#endregion
		#region helpers
		/// <summary>
		/// Gets the category of the given enum; Enums with the same category are supposed to be displayed in the 
		/// same drop-down checkbox list of the TimelineEditor.
		/// </summary>
		/// <param name="value">The enumeration which category should be located and read.</param>
		/// <returns>The enum category.</returns>
		public static string GetCategory(System.Enum value)
		{
			// Returns null both when the value has no attribute and when the attribute has no
			// category.
			EnumDescriptionAttribute attribute = GetAttribute(value);
			if(attribute != null) 
			{
				return attribute.Category;
			}
			return null;
		}
		/// <summary>
		/// Gets the name to display, the name to display can be a resource id.
		/// </summary>
		/// <param name="value">The description to read.</param>
		/// <returns>The description or null when not available.</returns>
		public static string GetDisplayNameId(System.Enum value)
		{
			// Null means no attribute, or an attribute whose display name id is unset.
			EnumDescriptionAttribute attribute = GetAttribute(value);
			if(attribute != null)
			{
				return attribute.DisplayNameId;
			}
			return null;
		}
		/// <summary>
		/// Gets the description of an enum, the description can be a resource id.
		/// </summary>
		/// <param name="value">The description to read.</param>
		/// <returns>The description or null when not available.</returns>
		public static string GetDescriptionId(System.Enum value)
		{
			// Null means no attribute, or an attribute whose description id is unset.
			EnumDescriptionAttribute attribute = GetAttribute(value);
			if(attribute != null)
			{
				return attribute.DescriptionId;
			}
			return null;
		}
		/// <summary>
		/// Gets the as string for storing in an XML
		/// </summary>
		/// <param name="value">The item to get the atring for</param>
		/// <returns>The item</returns>
		public static string GetAsString(System.Enum value)
		{
			// Null means no attribute, or an attribute without an AsString value.
			EnumDescriptionAttribute attribute = GetAttribute(value);
			if(attribute != null)
			{
				return attribute.AsString;
			}
			return null;
		}
		/// <summary>
		/// Gets the attribute information for all known attributes.
		/// </summary>
		/// <param name="value">The item</param>
		/// <returns>The attribute for the given item or null if an error occured.</returns>
		private static EnumDescriptionAttribute GetAttribute(System.Enum value)
		{
			// For a value that matches no single named member, ToString yields a number or a
			// comma-joined list of names, for example "2, 4" on a flags enum. No field has that
			// name, so the result here is null.
			FieldInfo field = value.GetType().GetField(value.ToString());
			if(field == null)
			{
				return null;
			}
			// Only the first EnumDescriptionAttribute on a field is used; the search does not look
			// at inherited attributes.
			EnumDescriptionAttribute[] attributes = field.GetCustomAttributes(typeof(EnumDescriptionAttribute), false) as EnumDescriptionAttribute[];

			// A field without the attribute gives an empty array, not null, so the Length check is
			// enough.
			if(attributes.Length > 0)
			{
				return attributes[0];
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Returns a list of all values within a given enum which have attributes set.
		/// </summary>
		/// <param name="enumType">The enum type to test.</param>
		/// <returns>A list of all possible values with attributes.</returns>
		public static IList GetAllValues(Type enumType) {
			// Non-enum types are rejected up front. The GetValue(null) call below assumes the
			// fields are static enum members.
			if (!enumType.IsEnum) {
				throw new System.ArgumentException("Can only determine values in a category for an enum type");
			}
			IList enumValues = new ArrayList();
			// GetFields also returns the enum's instance field "value__". It never carries the
			// attribute, so it is skipped before GetValue(null) could be called on it.
			foreach(FieldInfo info in enumType.GetFields()) {
				EnumDescriptionAttribute[] attributes = info.GetCustomAttributes(typeof(EnumDescriptionAttribute), false) as EnumDescriptionAttribute[];
				if(attributes.Length > 0)
				{
					// The boxed values keep declaration order, one entry per attributed member.
					// Aliases with the same number each appear separately.
					enumValues.Add(info.GetValue(null));
				}
			}
			return enumValues;
		}
		/// <summary>
		/// Returns a list of all values within a given enum which have a given category set.
		/// </summary>
		/// <param name="enumType">The enum type to test.</param>
		/// <param name="category">The category to check for.</param>
		/// <returns>A list of all possible values with attributes.</returns>
		public static IList GetAllValuesInCategory(Type enumType, string category)
		{
			// Same type check as in GetAllValues. The category filter only applies to enum fields.
			if (!enumType.IsEnum) {
				throw new System.ArgumentException("Can only determine values in a category for an enum type");
			}
			IList enumValues = new ArrayList();
			foreach(FieldInfo info in enumType.GetFields()) {
				EnumDescriptionAttribute[] attributes = info.GetCustomAttributes(typeof(EnumDescriptionAttribute), false) as EnumDescriptionAttribute[];
				if(attributes.Length > 0)
				{
					// A null category selects members whose attribute has no category. A non-null
					// category must match exactly and case-sensitively. Members without the
					// attribute are never returned.
					if((category == null && attributes[0].Category == null) || (category != null && category.Equals(attributes[0].Category))) {
						enumValues.Add(info.GetValue(null));
					}
				}
			}
			return enumValues;
		}
		#endregion
	}
}
