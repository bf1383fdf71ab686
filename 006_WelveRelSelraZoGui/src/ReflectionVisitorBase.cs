/*
 * Gives subclasses dispatch by runtime type: Visit(object) looks on the actual visitor class for a
 * public Visit overload taking the object's type, then its base classes, then its interfaces, and
 * invokes the first found, else returns null.
 */
using System;
using System.Reflection;
using System.Collections;

namespace WelveRel.SelraZo.Gui
{
	public abstract class ReflectionVisitorBase
	{
		public object Visit(object obj)
		{
			Type visitor = GetType();
			MethodInfo visitMethod;
			
			foreach( Type objType in CollectTypes(obj) )
			{
				visitMethod = visitor.GetMethod("Visit", new Type[] {objType });
				// The object-typed Visit is excluded so the dispatcher never calls itself.
				if( visitMethod != null && visitMethod.GetParameters()[0].ParameterType != typeof(object) )
				{
					return visitMethod.Invoke(this, new object[] {obj});
				}
			}
			return null;
		}
		
		private IList CollectTypes(object obj)
		{
			IList knownTypes = new ArrayList();
			Type objType = obj.GetType();
			if( objType != null && objType != typeof(object) )
			{
				knownTypes.Add(objType);
				CollectBaseTypes(objType, knownTypes);
			}
			return knownTypes;
		}
		
		/// <summary>
		/// Recursion follows the base chain before adding interfaces, so all classes come before
		/// any interface; for a class derived from MediaObject, Visit(MediaObject) is tried before
		/// any interface overload.
		/// </summary>
		private void CollectBaseTypes(Type type, IList knownTypes)
		{
			Type baseType = type.BaseType;
			if( baseType != null && (baseType != typeof(object)) && !knownTypes.Contains(baseType) )
			{
				knownTypes.Add(baseType);
				CollectBaseTypes(baseType, knownTypes);
			}
			Type[] interfaces = type.GetInterfaces();
			foreach( Type iface in interfaces )
			{
				if( iface != null && (iface != typeof(object)) && !knownTypes.Contains(iface) )
				{
					knownTypes.Add(iface);
					CollectBaseTypes(iface, knownTypes);
				}
			}
		}
	}
}
