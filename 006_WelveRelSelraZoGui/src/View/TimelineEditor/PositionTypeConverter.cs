/*
 * Converts Position values for the property grid and designer serialization. Values convert to
 * display text, or to an InstanceDescriptor that rebuilds a Position through its six-double
 * constructor. They convert back from such descriptors, or from text through SerializationHelper.
 * GetProperties exposes six named Position properties as expandable sub-properties in a fixed
 * order. CreateInstance rebuilds a Position from their edited values.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using PropertyDescriptor = System.ComponentModel.PropertyDescriptor;
using System.Collections;
using System.Globalization;
using System.ComponentModel.Design.Serialization;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public class PositionTypeConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// ConvertTo turns the "(new)" marker string into a fresh Position. The "(none)" text is
        /// shown whenever no Position is present.
        /// </summary>
        public const string TEXT_NEW_POSITION = "(new)";
        public const string TEXT_NO_POSITION = "(none)";

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(InstanceDescriptor) || destinationType == typeof(string);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // For a read-only property, conversion from text is refused, so no typed value can be
            // committed.
            if (context != null && context.PropertyDescriptor != null &&
                (context.PropertyDescriptor.IsReadOnly || context.PropertyDescriptor.Attributes.Contains(ReadOnlyAttribute.Yes)))
                return false;

            return sourceType == typeof(InstanceDescriptor) || sourceType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // The input is reduced to a Position or null: any string other than "(new)", and any
            // other type, yields null.
            Position position = null;
            if (value is string)
            {
                if (TEXT_NEW_POSITION.Equals((string)value))
                {
                    position = new Position();
                }
            }
            else if (value is Position)
            {
                position = value as Position;
            }
           
            if (destinationType == typeof(string))
            {
                if (position != null)
                {
                    return position.ToString();
                }
                else
                {
                    return TEXT_NO_POSITION;
                }
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                if (position == null)
                {
                    return null;
                }

                Type t = typeof(Position);
                // Argument order must match the constructor parameters, from Longitude first to
                // ScaleHeight last. Reordering either array would assign values to the wrong
                // fields when the descriptor is invoked.
                ConstructorInfo ctor = t.GetConstructor(new Type[] {typeof(double), typeof(double), typeof(double), typeof(double), typeof(double), typeof(double)});
                object[] paramValues = new object[] { position.Longitude, position.Latitude, position.Radius, position.Roll, position.ScaleWidth, position.ScaleHeight};
                return new InstanceDescriptor((MemberInfo) ctor, (ICollection) paramValues);
            }

            // Fallthrough
           return null;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is InstanceDescriptor)
            {
                InstanceDescriptor id = value as InstanceDescriptor;
                // Invoke calls the recorded constructor with the recorded arguments to produce the
                // Position.
                return id.Invoke();
            }
            else if (value is string)
            {
                return SerializationHelper.PositionFromString(value as string);
            }
            
            return null;
        }

    	public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
			// The grid passes current sub-property values keyed by name. Each key must be present
			// and hold a boxed double, or the cast fails.
			return new Position((double)propertyValues["Longitude"],
				(double)propertyValues["Latitude"],
				(double)propertyValues["Radius"],
				(double)propertyValues["Roll"],
				(double)propertyValues["ScaleWidth"],
				(double)propertyValues["ScaleHeight"]);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // The base returns the public properties of the value; only the six listed below are
            // kept.
            PropertyDescriptorCollection properties = base.GetProperties (context, value, attributes);

            ArrayList list = new ArrayList();
            foreach (PropertyDescriptor descriptor in properties)
            {
                if (descriptor.Name.Equals("Longitude")
                    || descriptor.Name.Equals("Latitude")
                    || descriptor.Name.Equals("Radius")
					|| descriptor.Name.Equals("Roll")
					|| descriptor.Name.Equals("ScaleWidth")
					|| descriptor.Name.Equals("ScaleHeight"))
                {
                    list.Add(descriptor);
                }
            }
            // The collection constructor needs a typed PropertyDescriptor array, hence the ToArray
            // conversion.
            properties = new PropertyDescriptorCollection((PropertyDescriptor[])list.ToArray(typeof(PropertyDescriptor)));
            
            // Sorting by this name list puts the sub-properties in this exact order instead of
            // alphabetical order.
            return properties.Sort(new string[] {"Longitude", "Latitude", "Radius", "Roll", "ScaleWidth", "ScaleHeight" });
        }
    }
}
