using System;
using System.Collections;
using System.Globalization;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// A parameter of an external device: a number, or one of the strings listed in
	/// allowedValues (separated by ';'). ControlParameter names the DMX channels (comma
	/// separated) that get the value.
	/// </summary>
	[Serializable]
	[ClonableType]
	public class ExternalDeviceParameter
	{
		[ClonableField] private string _name;
		[ClonableField] private string _controlParameter;
		[ClonableField] private string _allowedValues;
		[ClonableField] private string _rawValue;
		[ClonableField] private object _value;

		/// <summary>
		/// Name of the parameter, shown in the property grid.
		/// </summary>
		[XmlAttribute("name")]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		/// <summary>
		/// Comma separated DMX channels, e.g. "1,2"; null for a parameter that goes out on no channel.
		/// </summary>
		[XmlAttribute("controlParameter")]
		public string ControlParameter
		{
			get
			{
				return _controlParameter;
			}
			set
			{
				_controlParameter = value;
			}
		}

		/// <summary>
		/// The strings of an enumerated parameter, separated by ';'; null for a number.
		/// </summary>
		[XmlAttribute("allowedValues")]
		public string XmlAllowedValues
		{
			get
			{
				return _allowedValues;
			}
			set
			{
				// The value is parsed again with the new list, whichever attribute came first.
				if (_value != null)
				{
					_rawValue = XmlValue;
					_value = null;
				}
				_allowedValues = value;
			}
		}

		/// <summary>
		/// The value: a float, or an ExternalDeviceParameterEnumType for an enumerated parameter.
		/// </summary>
		[XmlIgnore]
		public object Value
		{
			get
			{
				if (_value == null)
				{
					_value = ParseValue(_rawValue);
				}
				return _value;
			}
			set
			{
				_value = value;
			}
		}

		/// <summary>
		/// The value as written in the XML, numbers in the invariant culture.
		/// </summary>
		[XmlAttribute("value")]
		public string XmlValue
		{
			get
			{
				object current = Value;
				if (current is float)
				{
					return ((float)current).ToString(CultureInfo.InvariantCulture);
				}
				return (current == null) ? null : current.ToString();
			}
			set
			{
				_rawValue = value;
				_value = null;
			}
		}

		/// <summary>
		/// An enumerated value out of the allowed values (the first one if the text is none of
		/// them), or else a float, 0 for no text.
		/// </summary>
		private object ParseValue(string text)
		{
			if (_allowedValues != null)
			{
				ArrayList allowed = new ArrayList(_allowedValues.Split(';'));
				if (text == null || !allowed.Contains(text))
				{
					text = (string)allowed[0];
				}
				return new ExternalDeviceParameterEnumType(allowed, text);
			}
			if (text == null || text.Length == 0)
			{
				return 0.0f;
			}
			return Single.Parse(text, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// A copy with the same name, channels and value, for a device object of the show.
		/// </summary>
		public ExternalDeviceParameter Copy()
		{
			ExternalDeviceParameter copy = new ExternalDeviceParameter();
			copy._name = _name;
			copy._controlParameter = _controlParameter;
			copy._allowedValues = _allowedValues;
			copy._rawValue = _rawValue;
			copy._value = _value;
			return copy;
		}
	}
}
