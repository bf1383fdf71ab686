/*
 * Lets the designer describe a ShortcutKey as an InstanceDescriptor for code generation.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Reflection;
using System.Globalization;
using DataDynamics.SharpUI.Toolbars.Design;
using DataDynamics.SharpUI.Toolbars;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	// ShortcutKeyConverter
	public class ShortcutKeyConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext Desc, Type sourceType)
		{
			if (sourceType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo (Desc, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor) && value is ShortcutKey) 
			{
				ShortcutKey shortkey = (ShortcutKey)value;
				// Only a shortcut with non-empty DisplayText gets a descriptor. It names the
				// parameterless constructor with no arguments and is marked incomplete (false), so
				// properties are serialized after construction; every other case goes to the base
				// ConvertTo.
				if(shortkey.DisplayText!=null && shortkey.DisplayText.Length>0)
				{

					ConstructorInfo ctor = typeof(ShortcutKey).GetConstructor(new Type[0]);
					if (ctor != null)
					{
						return new InstanceDescriptor(ctor, new object[0], false);
					}
				}

			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

	}
}
