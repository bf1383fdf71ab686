/*
 * Abstract, disposable base for representations of a ShowObjectBase: subclasses supply the
 * represented object, a method returning a representation for a given object, and disposal.
 */
using System;
using WelveRel.SelraZo.Gui.Model;


namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Base class of all ShowObjectRepresentationComponents.
	/// </summary>
	public abstract class ShowObjectBaseRepresentation: IDisposable
	{
		#region Methods
		public abstract ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj);

		#endregion

		#region Properties
		public abstract ShowObjectBase RepresentedObject
		{			
			get;
		}
		#endregion

		protected bool Permitted(Type[] permittedType, Type subClass)
		{
			foreach(Type type in permittedType)
			{
				// Accepts the exact type or any class derived from it; IsSubclassOf is false for
				// interfaces, and an empty array yields false.
				if(subClass.Equals(type) || subClass.IsSubclassOf(type))
				{
					return true;
				}
			}
			return false;
		}


		public abstract void Dispose();
	}
}
