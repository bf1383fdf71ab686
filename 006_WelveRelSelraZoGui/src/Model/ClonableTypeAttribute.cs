using System;

namespace WelveRel.SelraZo.Gui.Model
{
	
	/// <summary>
	/// This attribute marks a class as a clonable type in the class that use the CloneVisitor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = false)]
	public class ClonableTypeAttribute : Attribute
	{
		#region Constructors

		/// <summary>
		/// Inherited is false, so each subclass must carry this attribute itself to be deep-copied
		/// as a field value.
		/// </summary>
		public ClonableTypeAttribute()
		{
		}
		#endregion Constructors
	}
}
