/*
 * Marks the fields that CloneVisitor.CopyFrom copies; unmarked fields keep the clone's own initial
 * value. CloneOfValueAllowed, true by default, sends the value through CloneValue rather than
 * sharing the reference, and IsId marks fields that are skipped when the visitor creates new ids.
 */
using System;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// This attribute marks fields as clonable in classes that uses the CloneVisitor.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field, Inherited = true)]
	public class ClonableFieldAttribute : Attribute
	{
		private bool _cloneOfValueAllowed = true;
		private bool _isId = false;

		#region Constructors

		public ClonableFieldAttribute()
		{}
		
		public ClonableFieldAttribute(bool cloneOfValueAllowed)
		{
			_cloneOfValueAllowed = cloneOfValueAllowed;
		}
	
		public ClonableFieldAttribute(bool cloneOfValueAllowed, bool isId)
		{
			_cloneOfValueAllowed = cloneOfValueAllowed;
			_isId = isId;
		}
		#endregion Constructors

		public bool CloneOfValueAllowed
		{
			get { return _cloneOfValueAllowed; }
		}

		public bool IsId
		{
			get { return _isId; }
		}
	}
}
