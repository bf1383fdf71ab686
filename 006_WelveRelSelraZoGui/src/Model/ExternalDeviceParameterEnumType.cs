using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Value of an external-device parameter that takes one of a list of strings; the property grid
	/// edits it with ExternalDeviceParameterEnumPropertyEditor.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExternalDeviceParameterEnumTypeConverter))]
	[Editor(typeof(ExternalDeviceParameterEnumPropertyEditor), typeof(UITypeEditor))]
	public class ExternalDeviceParameterEnumType
	{
		private IList _allowedValues;
		private string _value;

		/// <summary>
		/// Creates a value out of the allowed values.
		/// </summary>
		/// <param name="allowedValues">the strings the value may take</param>
		/// <param name="value">the current value</param>
		public ExternalDeviceParameterEnumType(IList allowedValues, string value)
		{
			_allowedValues = allowedValues;
			_value = value;
		}

		/// <summary>
		/// The strings the value may take.
		/// </summary>
		public IList AllowedValues
		{
			get
			{
				return _allowedValues;
			}
		}

		/// <summary>
		/// The current value.
		/// </summary>
		public string Value
		{
			get
			{
				return _value;
			}
		}

		/// <summary>
		/// The current value, as sent and shown.
		/// </summary>
		public override string ToString()
		{
			return _value;
		}
	}
}
