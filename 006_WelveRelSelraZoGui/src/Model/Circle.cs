/*
 * Holds the shape settings of a circle media object: a start point, an end point, an offset height
 * and a shortest-path flag, on top of the coordinate system and line settings it inherits. Each
 * value sits in a private field marked ClonableField, so CloneVisitor copies it when a Circle is
 * cloned. Each is exposed through a property that is written as an XML attribute and shown in the
 * property grid with localized texts from resources.Messages. Every setter stores the new value
 * and calls FirePropertyChangedEvent with the matching PROPERTY_ name and the previous value, but
 * only when the value actually differs.
 */
using System;
using System.ComponentModel;
using System.Xml;
using System.Xml.Serialization;
using log4net;
using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Model;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// ClonableType lets CloneVisitor.CloneValue build a fresh Circle through its parameterless
	/// constructor when a Circle sits in another object's clonable field; the attribute is not
	/// inherited, so a subclass needs its own.
	/// </summary>
	[Serializable]
	[ClonableType()]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
    public class Circle : VisualMediaObjectWithSystemAndLineParamsBase
	{
		#region Properties & Fields 

		/// <summary>
		/// The setters below hand these names to FirePropertyChangedEvent so listeners can tell
		/// which property changed.
		/// </summary>
		public const string PROPERTY_END_POINT = "EndPoint";
		public const string PROPERTY_OFFSET_HEIGHT = "OffsetHeight";
		public const string PROPERTY_SHORTEST_PATH = "ShortestPath";
		public const string PROPERTY_START_POINT = "StartPoint";

		/// <summary>
		/// A new Circle starts with StartPoint 0.0 and EndPoint 360.0.
		/// </summary>
		[ClonableField]
		private double _endPoint = 360.0;

		[ClonableField]
		private double _offsetHeight = 0.0;

		[ClonableField]
		private bool _shortestPath = true;

		[ClonableField]
		private double _startPoint = 0.0;

		/// <summary>
		/// Gets or sets the offsetHeight.
		/// </summary>
		/// <value>
		/// The offsetHeight.
		/// </value>
		[XmlAttribute("offsetHeight")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.circle.offsetHeight.DisplayName", DescriptionId = "model.circle.offsetHeight.Description")]
		public double OffsetHeight
		{
			get { return _offsetHeight; }
			set
			{
				// Assigning the current value raises no event; with doubles NaN never equals NaN,
				// so assigning NaN to a NaN field still raises one.
				if (_offsetHeight != value)
				{
					double oldValue = _offsetHeight;
					_offsetHeight = value;
					FirePropertyChangedEvent(PROPERTY_OFFSET_HEIGHT, oldValue);
				}
			}
		}
		/// <summary>
		/// Gets or sets the lineStartPoint.
		/// </summary>
		/// <value>
		/// The lineStartPoint.
		/// </value>
		[XmlAttribute("startPoint")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.circle.startPoint.DisplayName", DescriptionId = "model.circle.startPoint.Description")]
		public double StartPoint
		{
			get { return _startPoint; }
			set
			{
				if (_startPoint != value)
				{
					double oldValue = _startPoint;
					_startPoint = value;
					FirePropertyChangedEvent(PROPERTY_START_POINT, oldValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets the lineEndPoint.
		/// </summary>
		/// <value>
		/// The lineEndPoint.
		/// </value>
		[XmlAttribute("endPoint")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.circle.endPoint.DisplayName", DescriptionId = "model.circle.endPoint.Description")]
		public double EndPoint
		{
			get { return _endPoint; }
			set
			{
				if (_endPoint != value)
				{
					double oldValue = _endPoint;
					_endPoint = value;
					FirePropertyChangedEvent(PROPERTY_END_POINT, oldValue);
				}
			}
		}

		/// <summary>
		/// Gets or sets a value indicating whether this <see cref="Circle"/> is shortestPath.
		/// </summary>
		/// <value>
		///   <c>true</c> if shortestPath; otherwise, <c>false</c>.
		/// </value>
		[XmlAttribute("shortestPath")]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.circle.shortestPath.DisplayName", DescriptionId = "model.circle.shortestPath.Description")]
		public bool ShortestPath
		{
			get { return _shortestPath; }
			set
			{
				if (_shortestPath != value)
				{
					bool oldValue = _shortestPath;
					_shortestPath = value;
					FirePropertyChangedEvent(PROPERTY_SHORTEST_PATH, oldValue);
				}
			}
		}
				
		#endregion Properties & Fields
	}
}
