/*
 * Static checks for whether an object or type implements ICloneable, IList or IDictionary, found
 * by interface name; each object overload returns false for null and otherwise defers to the
 * matching type overload.
 */
using System;
using System.Collections;

namespace WelveRel.SelraZo.Gui
{
	public abstract class CloneUtil
	{
		protected CloneUtil() : base()
		{
		}
		
		public static bool IsCloneable(object obj)
		{
			return (obj != null) && IsCloneable(obj.GetType());
		}
		
		public static bool IsCloneable(Type type)
		{
			// GetInterface is called with ignoreCase true and yields null when the interface is
			// absent, which gives false here.
			return (type != null) && (type.GetInterface("ICloneable", true) != null);
		}
		
		public static bool IsIList(object obj)
		{
			return (obj != null) && IsIList(obj.GetType());
		}
		
		public static bool IsIList(Type type)
		{
			return (type != null) && (type.GetInterface("IList", true) != null);
		}
		
		public static bool IsIDictionary(object obj)
		{
			return (obj != null) && IsIDictionary(obj.GetType());
		}
		
		public static bool IsIDictionary(Type type)
		{
			return (type != null) && (type.GetInterface("IDictionary", true) != null);
		}
	}
}
