/*
 * Holds the settings of a visual media object drawn as a grid: line thickness, horizontal and
 * vertical spacing, and two independent sets of dot options. One set is Dots, DotDistance and
 * DotLength; the other is GridLineDots, GridLineDotDistance and GridLineDotLength. It also holds a
 * grid line color and a coordinate system. Every public setter follows one pattern: compare with
 * the stored value, store it, then fire a change event named by the matching PROPERTY_ constant
 * and carrying the old value. GridLineColor is kept out of XML directly and is written through the
 * XmlGridLineColor string property, which routes back through the same setter.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Represents a grid lined surface.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class Grid : VisualMediaObjectBase, IMediaObjectWithSystem
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region fields

		// serializable properties
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////
		
		[ClonableField]
		private CoordinateSystemType _coordinateSystem = CoordinateSystemType.None;
		/// <summary>
		/// Both dot sets start with the same defaults: distance 5.0, length 0.0, dots off.
		/// </summary>
		[ClonableField]
		private double _dotDistance = 5.0;
		[ClonableField]
		private double _dotLength = 0.0;
		[ClonableField]
		private bool _dots = false;
		/// <summary>
		/// Stored as a Color struct; XML sees it only as the string produced by XmlGridLineColor.
		/// </summary>
		[ClonableField]
		private Color _gridLineColor = Color.White;
		[ClonableField]
		private double _gridLineDotDistance = 5.0;
		[ClonableField]
		private double _gridLineDotLength = 0.0;
		[ClonableField]
		private bool _gridLineDots = false;
		/// <summary>
		/// The default grid line thickness, 0.15, differs from the default LineThickness of 0.2.
		/// </summary>
		[ClonableField]
		private double _gridLineThickness = 0.15;
		/// <summary>
		/// Horizontal and vertical spacing both default to 15.0.
		/// </summary>
		[ClonableField]
		private double _horizontalDistance = 15.0;
		[ClonableField]
		private double _lineThickness = 0.2;
		[ClonableField]
		private double _verticalDistance = 15.0;

		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region properties
		
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.lineThickness.DisplayName", DescriptionId="model.grid.lineThickness.Description")]
		[XmlAttribute(AttributeName="lineThickness")]
		public double LineThickness
		{
			get { return _lineThickness; }
			set
			{ 
				// Doubles are compared exactly, so even a tiny difference fires an event. A NaN
				// never equals itself, so assigning NaN fires an event on every set.
				if (_lineThickness!=value)
				{
					double old = _lineThickness;
					_lineThickness = value;
					FirePropertyChangedEvent(PROPERTY_LINE_THICKNESS,old);
				}
			}
		}

		[XmlAttribute(AttributeName="dots")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.dots.DisplayName", DescriptionId="model.grid.dots.Description")]
		public bool Dots
		{
			get { return _dots; }
			set
			{ 
				// No validation is applied to any of these values; negative distances and
				// thicknesses are stored as given.
				if (_dots!=value)
				{
					bool old = _dots;
					_dots = value;
					FirePropertyChangedEvent(PROPERTY_DOTS,old);
				}
			}
		}

		[XmlAttribute(AttributeName="dotDistance")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.dotDistance.DisplayName", DescriptionId="model.grid.dotDistance.Description")]
		public double DotDistance 
		{ 
			get { return _dotDistance; }
			set
			{
				// Same compare, store and notify pattern; the event carries the previous distance.
				if (_dotDistance!=value)
				{
					double old = _dotDistance;
					_dotDistance = value;
					FirePropertyChangedEvent(PROPERTY_DOT_DISTANCE,old);
				}
			}
		}

		[XmlAttribute(AttributeName="dotLength")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.dotLength.DisplayName", DescriptionId="model.grid.dotLength.Description")]
		public double DotLength 
		{ 
			get { return _dotLength; }
			set
			{
				// Same pattern for the dot length.
				if (_dotLength!=value)
				{
					double old = _dotLength;
					_dotLength = value;
					FirePropertyChangedEvent(PROPERTY_DOT_LENGTH,old);
				}
			}
		}

		/// <summary>
		/// Color cannot be written as an XML attribute directly, so XmlGridLineColor carries it as
		/// a string.
		/// </summary>
		[XmlIgnore]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.gridLineColor.DisplayName", DescriptionId="model.grid.gridLineColor.Description")]
		public Color GridLineColor
		{
			get { return _gridLineColor; }
			set
			{ 
				// Color.Equals also compares the name and known-color state, so Color.White and
				// Color.FromArgb(255, 255, 255) count as different and fire an event.
				if (!_gridLineColor.Equals(value))
				{
					Color old = _gridLineColor;
					_gridLineColor = value;
					FirePropertyChangedEvent(PROPERTY_GRID_LINE_COLOR, old);
				}
			}
		}

		[XmlAttribute(AttributeName="gridLineDotDistance")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.gridLineDotDistance.DisplayName", DescriptionId="model.grid.gridLineDotDistance.Description")]
		public double GridLineDotDistance
		{
			get { return _gridLineDotDistance; }
			set
			{ 
				// Same pattern, applied to the grid line dot set instead of the Dots set.
				if (_gridLineDotDistance!=value)
				{
					double old = _gridLineDotDistance;
					_gridLineDotDistance = value;
					FirePropertyChangedEvent(PROPERTY_GRID_LINE_DOT_DISTANCE,old);
				}
			}
		}

		[XmlAttribute(AttributeName="gridLineDotLength")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.gridLineDotLength.DisplayName", DescriptionId="model.grid.gridLineDotLength.Description")]
		public double GridLineDotLength
		{
			get { return _gridLineDotLength; }
			set
			{ 
				// Same pattern for the grid line dot length.
				if (_gridLineDotLength!=value)
				{
					double old = _gridLineDotLength;
					_gridLineDotLength = value;
					FirePropertyChangedEvent(PROPERTY_GRID_LINE_DOT_LENGTH,old);
				}
			}
		}
		
		[XmlAttribute(AttributeName="gridLineDots")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.gridLineDots.DisplayName", DescriptionId="model.grid.gridLineDots.Description")]
		public bool GridLineDots
		{
			get { return _gridLineDots; }
			set
			{ 
				// Same pattern for the grid line dots switch.
				if (_gridLineDots!=value)
				{
					bool old = _gridLineDots;
					_gridLineDots = value;
					FirePropertyChangedEvent(PROPERTY_GRID_LINE_DOTS,old);
				}
			}
		}
		
		[XmlAttribute(AttributeName="gridLineThickness")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.gridLineThickness.DisplayName", DescriptionId="model.grid.gridLineThickness.Description")]
		public double GridLineThickness 
		{ 
			get { return _gridLineThickness; }
			set
			{
				// Same pattern for the grid line thickness.
				if (_gridLineThickness!=value)
				{
					double old = _gridLineThickness;
					_gridLineThickness = value;
					FirePropertyChangedEvent(PROPERTY_GRID_LINE_THICKNESS,old);
				}
			}
		}

		[XmlAttribute(AttributeName="horizontalDistance")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.horizontalDistance.DisplayName", DescriptionId="model.grid.horizontalDistance.Description")]
		public double HorizontalDistance
		{
			get { return _horizontalDistance; }
			set
			{ 
				// Same pattern for the horizontal spacing.
				if (_horizontalDistance!=value)
				{
					double old = _horizontalDistance;
					_horizontalDistance = value;
					FirePropertyChangedEvent(PROPERTY_HORIZONTAL_DISTANCE,old);
				}
			}
		}

		[XmlAttribute(AttributeName="verticalDistance")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.grid.verticalDistance.DisplayName", DescriptionId="model.grid.verticalDistance.Description")]
		public double VerticalDistance
		{
			get { return _verticalDistance; }
			set
			{ 
				// Same pattern for the vertical spacing.
				if (_verticalDistance!=value)
				{
					double old = _verticalDistance;
					_verticalDistance = value;
					FirePropertyChangedEvent(PROPERTY_VERTICAL_DISTANCE,old);
				}
			}
		}

		[XmlAttribute(AttributeName="system")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.mediaObjectWithSystem.coordinateSystem.DisplayName", DescriptionId="model.mediaObjectWithSystem.coordinateSystem.Description")]
		public CoordinateSystemType CoordinateSystem 
		{ 
			// Defaults to CoordinateSystemType.None.
			get { return _coordinateSystem; }
			set
			{
				// Same pattern for the coordinate system.
				if (_coordinateSystem!=value)
				{
					CoordinateSystemType old = _coordinateSystem;
					_coordinateSystem = value;
					FirePropertyChangedEvent(PROPERTY_COORDINATE_SYSTEM,old);
				}
			}
		}

		// xml serialization logic
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		[XmlAttribute(AttributeName="gridLineColor")]
		[Browsable(false)]
		public string XmlGridLineColor
		{
			// The string format is whatever SerializationHelper produces; this property only
			// converts in both directions.
			get { return SerializationHelper.ColorToString(this.GridLineColor); }
			// Loading goes through GridLineColor, so reading a color other than white from XML
			// fires a change event.
			set { this.GridLineColor = SerializationHelper.ColorFromString(value); }
		}

		#endregion

		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region constructor,destructor

		public const string PROPERTY_COORDINATE_SYSTEM = "CoordinateSystem";
		/// <summary>
		/// These names match the property names and serve as keys for the change events fired
		/// above.
		/// </summary>
		public const string PROPERTY_DOT_DISTANCE = "DotDistance";
		public const string PROPERTY_DOT_LENGTH = "DotLength";
		public const string PROPERTY_DOTS = "Dots";
		public const string PROPERTY_GRID_LINE_COLOR = "GridLineColor";
		public const string PROPERTY_GRID_LINE_DOT_DISTANCE = "GridLineDotDistance";
		public const string PROPERTY_GRID_LINE_DOT_LENGTH = "GridLineDotLength";
		public const string PROPERTY_GRID_LINE_DOTS = "GridLineDots";
		public const string PROPERTY_GRID_LINE_THICKNESS = "GridLineThickness";
		public const string PROPERTY_HORIZONTAL_DISTANCE = "HorizontalDistance";
		public const string PROPERTY_LINE_THICKNESS = "LineThickness";
		public const string PROPERTY_VERTICAL_DISTANCE = "VerticalDistance";

		#endregion
	}
}
