/*
 * Extends the coordinate-system base with line appearance settings: thickness, whether the line is
 * dotted, and dot distance and dot length. Each is an XML attribute and a localized property-grid
 * entry in the visual category, backed by a ClonableField field so CloneVisitor copies it into
 * clones of subclasses such as Circle. Setters follow one pattern: when the value differs, store
 * it, then call FirePropertyChangedEvent with the PROPERTY_ name and the previous value; an equal
 * value raises nothing.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
    public class VisualMediaObjectWithSystemAndLineParamsBase : VisualMediaObjectWithSystemBase
    {

        #region Properties & Fields

        /// <summary>
        /// Names passed to FirePropertyChangedEvent; they match the property names.
        /// </summary>
        public const string PROPERTY_DOT_DISTANCE = "DotDistance";
        public const string PROPERTY_DOT_LENGTH = "DotLength";
        public const string PROPERTY_DOTS = "Dots";
        public const string PROPERTY_LINE_THICKNESS = "LineThickness";

        /// <summary>
        /// Gets or sets the line thickness.
        /// </summary>
        /// <value>
        /// The line thickness.
        /// </value>
        [XmlAttribute("lineThickness")]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.circle.lineThickness.DisplayName", DescriptionId = "model.circle.lineThickness.Description")]
        public double LineThickness
        {
            get { return _lineThickness; }
            set
            {
                // Re-assigning the same thickness raises no event; a NaN thickness, never equal to
                // itself, raises one on every assignment.
                if (_lineThickness != value)
                {
                    double oldValue = _lineThickness;
                    _lineThickness = value;
                    // The field is already updated when the event fires, so listeners read the new
                    // value from the property and the old one from the argument.
                    FirePropertyChangedEvent(PROPERTY_LINE_THICKNESS, oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the line is drawn with dots.
        /// </summary>
        /// <value>
        ///   <c>true</c> if dots; otherwise, <c>false</c>.
        /// </value>
        [XmlAttribute("dots")]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.circle.dots.DisplayName", DescriptionId = "model.circle.dots.Description")]
        public bool Dots
        {
            get { return _dots; }
            set
            {
                if (_dots != value)
                {
                    bool oldValue = _dots;
                    _dots = value;
                    FirePropertyChangedEvent(PROPERTY_DOTS, oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the distance between the dots.
        /// </summary>
        /// <value>
        /// The distance between the dots.
        /// </value>
        [XmlAttribute("dotDistance")]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.circle.dotDistance.DisplayName", DescriptionId = "model.circle.dotDistance.Description")]
        public double DotDistance
        {
            get { return _dotDistance; }
            set
            {
                if (_dotDistance != value)
                {
                    double oldValue = _dotDistance;
                    _dotDistance = value;
                    FirePropertyChangedEvent(PROPERTY_DOT_DISTANCE, oldValue);
                }
            }
        }

        /// <summary>
        /// Gets or sets the length of the dot.
        /// </summary>
        /// <value>
        /// The length of the dot.
        /// </value>
        [XmlAttribute("dotLength")]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.circle.dotLength.DisplayName", DescriptionId = "model.circle.dotLength.Description")]
        public double DotLength
        {
            get { return _dotLength; }
            set
            {
                if (_dotLength != value)
                {
                    double oldValue = _dotLength;
                    _dotLength = value;
                    FirePropertyChangedEvent(PROPERTY_DOT_LENGTH, oldValue);
                }
            }
        }
        
        
        /// <summary>
        /// These fields are declared below the properties, but their initializers still run on
        /// construction, giving dot distance 5, dot length 0, no dots and thickness 0.2.
        /// </summary>
        [ClonableField]
        private double _dotDistance = 5d;
        
        [ClonableField]
        private double _dotLength = 0.0d;

        [ClonableField]
        private bool _dots = false;
        
        /// <summary>
        /// Being private, these fields are reached by CloneVisitor.GetFields only because it
        /// queries each base type separately.
        /// </summary>
        [ClonableField]
        private double _lineThickness = 0.2d;

        #endregion Properties & Fields
    }
}
