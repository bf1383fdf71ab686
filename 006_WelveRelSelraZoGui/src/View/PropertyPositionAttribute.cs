using System;

namespace WelveRel.SelraZo.Gui.View {

    /// <summary>
    /// Assigns a position value to a property.
    /// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class PropertyPositionAttribute : Attribute {

		/// <summary>
		/// An ordering value for a property. The code that reads it decides how the value is used.
		/// </summary>
		private int _position;

    	/// <summary>
    	/// Constructor.
    	/// </summary>
    	/// <param name="position">Position value.</param>
		public PropertyPositionAttribute(int position) {
			_position = position;
		}

    	/// <summary>
    	/// Gets the position value.
    	/// </summary>
		public int Position {
			get {
				return _position;
			}
		}
	}
}
