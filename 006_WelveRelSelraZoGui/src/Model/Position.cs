/*
 * Stores a point on a sphere as azimuth, height, radius and roll, plus width and height scale
 * factors. It offers value-based equality and hashing, a space-separated text form and a
 * field-by-field clone. Public names differ from storage: Longitude maps to _azimuth (azimuth
 * attribute) and Latitude to _height (height attribute). Radius and both scales default to 1.0 and
 * the angles to 0, which constructors that omit them keep.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Represents a spherical position.
	/// </summary>
	[Serializable]
    [ClonableType]
	public class Position : ICloneable
	{
        #region Constants

        /// <summary>
        /// These strings match the public property names, not the XML attributes; e.g.
        /// PROPERTY_AZIMUTH is Longitude while the attribute is azimuth.
        /// </summary>
        public const string PROPERTY_AZIMUTH = "Longitude";
        public const string PROPERTY_HEIGHT = "Latitude";
        public const string PROPERTY_RADIUS = "Radius";
        public const string PROPERTY_ROLL = "Roll";
        public const string PROPERTY_SCALE_HEIGHT = "ScaleHeight";
        public const string PROPERTY_SCALE_WIDTH = "ScaleWidth";

        #endregion Constants

		#region Constructors

		public Position()
		{
		}


		public Position(double azimuth, double height, double radius, double roll)
		{
			this._azimuth = azimuth;
			this._height = height;
			this._radius = radius;
			this._roll = roll;
		}


		public Position(double azimuth, double height, double radius, double roll, double scaleWidth, double scaleHeight)
		{
			this._azimuth = azimuth;
			this._height = height;
			this._radius = radius;
			this._roll = roll;
			this._scaleWidth = scaleWidth;
			this._scaleHeight = scaleHeight;
		}


		/// <summary>
		/// Creates a new <see cref="Position"/> instance.
		/// </summary>
		/// <param name="values">The first value represents the azimuth angle,
		/// the second one the height.</param>
		public Position(double[] values)
		{
			// Fields are filled in the order azimuth, height, radius, roll, scaleWidth,
			// scaleHeight, stopping at the array's end. So {10, 20} sets azimuth and height and
			// leaves radius and scales at 1.0. Elements past six are ignored, and a null array
			// throws on Length.
			if (values.Length > 0)
			{
				this._azimuth = values[0];

				if (values.Length > 1)
				{
					this._height = values[1];

					if (values.Length > 2)
					{
						this._radius = values[2];

						if (values.Length > 3)
						{
							this._roll = values[3];

							if (values.Length > 4)
							{
								this._scaleWidth = values[4];

								if (values.Length > 5)
								{
									this._scaleHeight = values[5];
								}
							}
						}
					}
				}
			}
		}

		#endregion	Constructors

   		#region Public Properties

		[Browsable( true )]
		[XmlAttribute( "azimuth")]
		public double Longitude
		{
			get
			{
				return this._azimuth;
			}
			set
			{
				this._azimuth = value;
			}
		}

		[Browsable( true )]
		[XmlAttribute( "height")]
		public double Latitude
		{
			get
			{
				return this._height;
			}
			set
			{
				this._height = value;
			}
		}


		[Browsable( true )]
		[XmlAttribute( "radius")]
		public double Radius
		{
			get
			{
				return this._radius;
			}
			set
			{
				this._radius = value;

				// The check runs only in debug builds and after the value is stored, so release
				// builds keep zero or negative radii.
				Debug.Assert( this._radius > 0 );
			}
		}

		[Browsable( true )]
		[XmlAttribute( "roll")]
		public double Roll
		{
			get
			{
				return this._roll;
			}
			set
			{
				this._roll = value;
			}
		}


		[Browsable( true )]
		[XmlAttribute( "scaleWidth")]
		public double ScaleWidth
		{
			get
			{
				return this._scaleWidth;
			}
			set
			{
				this._scaleWidth = value;
			}
		}

		[Browsable( true )]
		[XmlAttribute( "scaleHeight")]
		public double ScaleHeight
		{
			get
			{
				return this._scaleHeight;
			}
			set
			{
				this._scaleHeight = value;
			}
		}

		#endregion Public Properties

        #region Object methods

        public override string ToString()
        {
            // Joins longitude, latitude, radius, roll, scaleWidth and scaleHeight with single
            // spaces, each formatted with the current culture.
            return Longitude + " " + Latitude + " " + Radius + " " + Roll + " " + ScaleWidth + " " + ScaleHeight;
        }


        /// <summary>
		/// Checks whether two <see cref="Position"/> instances are equal. Instances are equal when all their values are equal.
		/// </summary>
		/// <param name="obj">The object which should be checked for equality.</param>
		/// <returns><c>true</c> when the two instances are equal, <c>false</c> otherwise.</returns>
		public override bool Equals(object obj)
		{
			Position position = obj as Position;

			if (position == null)
			{
				return false;
			}
			// double.Equals is used with no tolerance, so NaN equals NaN but 0.1 + 0.2 differs
			// from 0.3.
			if (!position._azimuth.Equals(_azimuth))
			{
				return false;
			}
			if (!position._height.Equals(_height))
			{
				return false;
			}
			if (!position._radius.Equals(_radius))
			{
				return false;
			}
			if (!position._roll.Equals(_roll))
			{
				return false;
			}
			if (!position._scaleHeight.Equals(_scaleHeight))
			{
				return false;
			}
			if (!position._scaleWidth.Equals(_scaleWidth))
			{
				return false;
			}

			return true;
		}

        /// <summary>
        /// Returns a hash code based on the values of the members.
        /// </summary>
        /// <returns>A hash code based on the values of the members.</returns>
        public override int GetHashCode()
        {
            // Values are concatenated with no separators, so equal positions hash equally but
            // distinct ones can collide; e.g. azimuth 1 with height 23 matches azimuth 12 with
            // height 3.
            string s = "{0}{1}{2}{3}{4}{5}";
            string attrString = string.Format(s, this._azimuth, this._height, this._radius, this._roll, this._scaleHeight, this._scaleWidth);
            return attrString.GetHashCode();
        }

		#endregion Object methods

		#region Data

		private double _azimuth;
		private double _height;
		private double _roll;
		private double _radius = 1.0;

		private double _scaleWidth = 1.0;
		private double _scaleHeight = 1.0;

		#endregion Data


		#region methods of the ICloneable interface

		public object Clone()
		{
			return new Position(this._azimuth, this._height, this._radius, this._roll, this._scaleWidth, this._scaleHeight);
		}

		#endregion methods of the ICloneable interface
	}
}
