/*
 * Adds a coordinate system choice to visual media objects, starting at CoordinateSystemType.None.
 * It is written as the XML attribute system, shown in the property grid's location and size
 * category, and its field is ClonableField so clones carry it over.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
    public class VisualMediaObjectWithSystemBase : VisualMediaObjectBase, IMediaObjectWithSystem
    {
        #region Properties & Fields

        public const string PROPERTY_COORDINATE_SYSTEM = "CoordinateSystem";

        [ClonableField]
        private CoordinateSystemType _coordinateSystem = CoordinateSystemType.None;

        /// <summary>
        /// Gets or sets the coordinate system.
        /// </summary>
        /// <value>
        /// The coordinate system.
        /// </value>
        [XmlAttribute("system")]
        [GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.mediaObjectWithSystem.coordinateSystem.DisplayName", DescriptionId = "model.mediaObjectWithSystem.coordinateSystem.Description")]
        public CoordinateSystemType CoordinateSystem
        {
            get { return _coordinateSystem; }
            set
            {
                // Only a real change is stored and reported; switching from None raises the event
                // with PROPERTY_COORDINATE_SYSTEM and None as the old value.
                if (_coordinateSystem != value)
                {
                    CoordinateSystemType oldValue = _coordinateSystem;
                    _coordinateSystem = value;
                    FirePropertyChangedEvent(PROPERTY_COORDINATE_SYSTEM, oldValue);
                }
            }
        }
        #endregion Properties & Fields
    }
}
