using System;
using PropertyGridUtils;
using System.Xml.Serialization;
using System.ComponentModel;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using System.Drawing.Design;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// A Positional Media Base Object implements a position which may be used in relation to a rectangle.
	/// That's where this information is used at.
	/// </summary>
	public abstract class PositionalMediaObjectBase : AnimatableMediaObjectBase, IPositionableMediaObject
	{
        #region Constructor

        public PositionalMediaObjectBase()
        {
        }

        /// <summary>
        /// The given position is stored as is, without copying and without a change event.
        /// </summary>
        public PositionalMediaObjectBase(Position initialPosition)
        {
            _position = initialPosition;
        }

        #endregion

        #region Properties

        public const string PROPERTY_POSITION = "Position";
		[ClonableField]
		private Position _position = new Position();
		/// <summary>
		/// Gets or sets the position (this is where the data will be put in or get from).
		/// </summary>
		/// <value>The position.</value>
		[Animatable]
		[TypeConverter(typeof(PositionTypeConverter))]
		[Editor(typeof(PositionPropertyEditor), typeof(UITypeEditor))]
		[XmlElement("Position")]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.locationAndSize", DisplayNameId="model.positionableMediaObject.position.DisplayName", DescriptionId="model.positionableMediaObject.position.Description")]
		public virtual Position Position
		{
			get { return _position; }
			set 
			{ 
				// Skips the event for the same reference and for an equal position; when the
				// current position is null, Equals is not called on it.
				if (_position != value)
				{
					if (_position == null || !_position.Equals (value))
					{
						Position oldValue = _position;
						_position = value;
						FirePropertyChangedEvent(PROPERTY_POSITION, oldValue);
					}
				}
			}
		}


        private Translation _translation = new Translation();
		public const string PROPERTY_TRANSLATION = "Translation";

		#endregion
	}
}
