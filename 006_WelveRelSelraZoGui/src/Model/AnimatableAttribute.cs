using System;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Attribute class which marks a property of a ShowObject as
	/// animatable.
	/// </summary>
	[AttributeUsage (AttributeTargets.Property, Inherited=true)]
	public class AnimatableAttribute : Attribute
	{
		/// <summary>
		/// Marks properties only; it carries no state.
		/// </summary>
		public AnimatableAttribute()
		{
		}
	}
}
