/*
 * Converts ListItem values to and from InstanceDescriptor, so the designer can emit a ListItem as
 * a constructor call taking its text and image. ConvertFrom invokes the descriptor to rebuild the
 * object; every other conversion falls through to TypeConverter.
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
	// ListItemConverter
	public class ListItemConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo (context, destinationType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(InstanceDescriptor) && value is ListItem) 
			{
				ListItem item = (ListItem)value;
				// Looks up the public (String, Image) constructor; if none exists, the base
				// conversion is used instead. The true flag marks the descriptor as complete, so
				// no further property assignments are needed.
				ConstructorInfo ctor = typeof(ListItem).GetConstructor(new Type[] {typeof(String), typeof(System.Drawing.Image)});
				if (ctor != null)
				{
					return new InstanceDescriptor(ctor, new object[] { item.Text, item.Image }, true);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext Desc, Type sourceType)
		{
			if (sourceType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertFrom (Desc, sourceType); 
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is InstanceDescriptor)
			{
				InstanceDescriptor id = value as InstanceDescriptor;
				// Runs the described constructor with the stored arguments.
				return id.Invoke();
			}
			return base.ConvertFrom(context, culture, value);
		}
	}
}
