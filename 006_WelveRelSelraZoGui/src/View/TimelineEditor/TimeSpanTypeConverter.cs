/*
 * Lets a property grid and the forms designer show, edit and serialize TimeSpan values. Text is
 * produced with ZoomTimeManager.TimeToString and read back with TimeSpan.Parse. Designer code is
 * produced through an InstanceDescriptor built on TimeSpan's five-int constructor. The value also
 * expands into Hours, Minutes, Seconds and Milliseconds sub-properties, and after one of them is
 * edited, CreateInstance builds a new TimeSpan from the four values.
 */
using System;
using System.Reflection;
using System.Collections;
using System.ComponentModel;
using PropertyDescriptor = System.ComponentModel.PropertyDescriptor;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Globalization;
using System.Resources;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class TimeSpanTypeConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return ( destinationType == typeof(InstanceDescriptor) || destinationType == typeof(String) );
		}
		

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			// Read-only properties, whether marked by the descriptor or by the attribute, refuse
			// conversion from any type, so the grid does not accept typed text for them.
			if (context != null && context.PropertyDescriptor != null &&
				(context.PropertyDescriptor.IsReadOnly || context.PropertyDescriptor.Attributes.Contains(ReadOnlyAttribute.Yes)))
				return false;
			return ( sourceType == typeof(InstanceDescriptor) || sourceType == typeof(string) );
			
			
		}
        
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				System.TimeSpan val = (System.TimeSpan) value;
				return ZoomTimeManager.TimeToString(val, true, true);  
			}
			else if(destinationType == typeof(InstanceDescriptor)) 
			{
				//its in the system namespace --> dom doesnt work
				ConstructorInfo cInfo = typeof(TimeSpan).GetConstructor(
					new Type[]{typeof(int) , typeof(int) , typeof(int) , typeof(int), typeof(int)});
                    

				System.TimeSpan val = (System.TimeSpan) value;
				// Days are written with the other parts, so a span of 1 day 2 hours is kept whole.
				return new InstanceDescriptor(cInfo, new object[]{val.Days, val.Hours, val.Minutes,val.Seconds,val.Milliseconds});
			}
			return null;
		}

        
		public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
		{
			if (value is InstanceDescriptor)
			{
				InstanceDescriptor instanceDescriptor = (value as InstanceDescriptor);
				return (System.TimeSpan)instanceDescriptor.Invoke();
			}
			else if (value is string)
			{
				// Uses TimeSpan's own format, such as 1.02:03:04.005, and throws FormatException
				// on text it cannot read.
				return System.TimeSpan.Parse((string)value);
			}
			return null;
		}
        

		public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
		{
			return true;
		}

        
		public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
		{
			// Rebuilds the value from the four sub-properties edited in the grid; days are taken
			// from the current value.
			int days = (context != null && context.PropertyDescriptor != null && context.Instance != null)
				? ((System.TimeSpan)context.PropertyDescriptor.GetValue(context.Instance)).Days : 0;
			return new System.TimeSpan(days,
				(int)propertyValues["Hours"],
				(int)propertyValues["Minutes"],
				(int)propertyValues["Seconds"],
				(int)propertyValues["Milliseconds"]);
		}
        
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

        
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{

			// The base list holds every public TimeSpan property, such as Days, Ticks and the
			// Total values. Only the four parts that CreateInstance reads are kept.
			PropertyDescriptorCollection propertiesQuirk = base.GetProperties(context, value, attributes);
			ArrayList propertyList = new ArrayList();
						
			foreach(PropertyDescriptor p in propertiesQuirk)
			{
				if (p.Name.Equals("Hours") || p.Name.Equals("Minutes") || 
					p.Name.Equals("Seconds") || p.Name.Equals("Milliseconds"))
				{
					propertyList.Add(p);
				}
			}
			propertiesQuirk = new PropertyDescriptorCollection((PropertyDescriptor[])propertyList.ToArray(typeof(PropertyDescriptor)));
			// Sorting with a list of names puts the properties in that order instead of
			// alphabetical order.
			return propertiesQuirk.Sort(new string[]{"Hours", "Minutes", "Seconds", "Milliseconds"});
		}
      
	}
}
