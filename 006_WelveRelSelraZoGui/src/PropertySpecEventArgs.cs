using System;

namespace WelveRel.SelraZo.Gui
{
	/// <summary>
	/// The property of a PropertyBag that the grid reads or writes, and its value.
	/// </summary>
	public class PropertySpecEventArgs : EventArgs
	{
		private PropertySpec _property;
		private object _value;

		/// <summary>
		/// Creates the arguments for the given property and value.
		/// </summary>
		public PropertySpecEventArgs(PropertySpec property, object value)
		{
			_property = property;
			_value = value;
		}

		/// <summary>
		/// The property read or written.
		/// </summary>
		public PropertySpec Property
		{
			get { return _property; }
		}

		/// <summary>
		/// The value: set by the GetValue handlers, handed to the SetValue handlers.
		/// </summary>
		public object Value
		{
			get { return _value; }
			set { _value = value; }
		}
	}
}
