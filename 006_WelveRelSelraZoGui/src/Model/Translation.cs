/*
 * Mutable three-component translation vector with value equality, one XML attribute per axis and a
 * space-separated text form.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable, ClonableType]
	public class Translation : ICloneable
	{
		// Constants...
		public const string PROPERTY_X = "X";
		public const string PROPERTY_Y = "Y";
		public const string PROPERTY_Z = "Z";

		
		// Fields...
		double _x = 0.0;
		double _y = 0.0;
		double _z = 0.0;

		public Translation()
		{
		}

		public Translation(double x, double y, double z)
		{
			_x = x;
			_y = y;
			_z = z;
		}
		
		/// <summary>
		/// Missing trailing entries keep 0.0, so {1, 2} gives (1, 2, 0), and entries past the third
		/// are ignored.
		/// </summary>
		public Translation(double[] values)
		{			
			if (values.Length > 0)
			{
				_x = values[0];
				if (values.Length > 1)
				{
					_y = values[1];
					if (values.Length > 2)
					{
						_z = values[2];
					}
				}
			}
		}

		#region Properties

		[XmlAttribute("x")]
		[Browsable(true)]
		public double X
		{
			get { return _x; }
			set { _x = value; }
		}

		[XmlAttribute("y")]
		[Browsable(true)]
		public double Y
		{
			get { return _y; }
			set { _y = value; }
		}

		[XmlAttribute("z")]
		[Browsable(true)]
		public double Z
		{
			get { return _z; }
			set { _z = value; }
		}

		#endregion Properties

		#region Public funclions
		
		public override string ToString()
		{
			return X.ToString()+" "+Y.ToString()+" "+Z.ToString();
		}
		
		public override bool Equals(object obj)
		{
			Translation t = obj as Translation;

			if (t == null)
			{
				return false;
			}

			// double.Equals treats NaN as equal to NaN, unlike ==.
			if (!t._x.Equals(_x))
			{
				return false;
			}
			if (!t._y.Equals(_y))
			{
				return false;
			}
			if (!t._z.Equals(_z))
			{
				return false;
			}
			return true;
		}
		
		public override int GetHashCode()
		{
			// Equal translations format to the same string and so share a hash; unrelated ones can
			// collide too, e.g. (1, 23, 4) and (12, 3, 4) both give "1234".
			string hc = String.Format("{0}{1}{2}", _x, _y, _z);
    		
			return hc.GetHashCode();
		}

		public object Clone() 
		{
            // Returns a new instance with the same coordinates, not a shared reference.
            return new Translation(_x, _y, _z);
		}
		#endregion Public funclions
	}
}
