/*
 * Converts the model's Translation values for designer-style editing. ConvertTo turns a
 * Translation into display text or into an InstanceDescriptor that names its three-double
 * constructor, and ConvertFrom goes back from text or such a descriptor. GetProperties exposes
 * only X, Y and Z as expandable child properties. Because GetCreateInstanceSupported returns true,
 * an edit to one of them is applied by building a fresh Translation in CreateInstance from the
 * three values rather than by changing the existing one.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    /// <summary>
    /// Allows the translation type to be transformed between strings and instance descriptors.
    /// </summary>
    public class TranslationTypeConverter
        : ExpandableObjectConverter
    {
        /// <summary>
        /// ConvertTo maps exactly this text to a new Translation built with the parameterless
        /// constructor.
        /// </summary>
        public const string TEXT_NEW_TRANSLATION = "(new)";
        /// <summary>
        /// ConvertTo returns this for string output whenever the input is neither a Translation nor
        /// the "(new)" text, e.g. null or "abc".
        /// </summary>
        public const string TEXT_NO_TRANSLATION = "(none)";

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(InstanceDescriptor) || destinationType == typeof(string);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // A read-only property refuses every source type, so a host asking this will not offer
            // the value for text entry.
            if (context != null && context.PropertyDescriptor != null &&
                (context.PropertyDescriptor.IsReadOnly ||
                 context.PropertyDescriptor.Attributes.Contains(ReadOnlyAttribute.Yes)))
            {
                return false;
            }
            return sourceType == typeof(InstanceDescriptor) || sourceType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, System.Type destinationType)
        {
            WelveRel.SelraZo.Gui.Model.Translation translation = null;
            if (value is string)
            {
                if (TEXT_NEW_TRANSLATION.Equals(value))
                {
                    translation = new WelveRel.SelraZo.Gui.Model.Translation();
                }
            }
            else if (value is WelveRel.SelraZo.Gui.Model.Translation)
            {
                translation = value as WelveRel.SelraZo.Gui.Model.Translation;
            }

            if (destinationType == typeof(string))
            {
                if (translation != null)
                {
                    return translation.ToString();
                }
                else
                {
                    return TEXT_NO_TRANSLATION;
                }
            }
            else if (destinationType == typeof(InstanceDescriptor))
            {
                if (translation == null)
                {
                    return null;
                }
                ConstructorInfo ctor;
                // The descriptor records the (double, double, double) constructor with X, Y and Z
                // as arguments, and the descriptor branch of ConvertFrom rebuilds the object by
                // invoking it.
                ctor = typeof(WelveRel.SelraZo.Gui.Model.Translation).GetConstructor(new Type[] { typeof(double), typeof(double), typeof(double) });
                return new InstanceDescriptor(ctor, new object[] { translation.X, translation.Y, translation.Z });
            }

            // Destination types other than string and InstanceDescriptor give null instead of
            // falling back to the base converter.
            return null;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is InstanceDescriptor)
            {
                InstanceDescriptor descriptor = value as InstanceDescriptor;
                return descriptor.Invoke();
            }
            else if (value is string)
            {
                // Parsing is left entirely to SerializationHelper, and the "(new)" and "(none)"
                // texts get no special handling here.
                return SerializationHelper.TranslationFromString(value as string);
            }

            return null;
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Receives the child values named by GetProperties; each entry is unboxed straight to
        /// double, so a missing key or a non-double value throws.
        /// </summary>
        public override object CreateInstance(ITypeDescriptorContext context, System.Collections.IDictionary propertyValues)
        {
            double x = (double)propertyValues["X"];
            double y = (double)propertyValues["Y"];
            double z = (double)propertyValues["Z"];

            return new WelveRel.SelraZo.Gui.Model.Translation(x, y, z);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection collection = base.GetProperties(context, value, attributes);
            System.Collections.ArrayList list = new System.Collections.ArrayList();
            foreach (PropertyDescriptor pd in collection)
            {
                if (pd.Name.Equals("X") || pd.Name.Equals("Y") || pd.Name.Equals("Z"))
                {
                    list.Add(pd);
                }
            }
            collection = new PropertyDescriptorCollection(list.ToArray(typeof(PropertyDescriptor)) as PropertyDescriptor[]);
            // Sorting by the name list fixes the display order X, Y, Z, whatever order the base
            // collection had.
            return collection.Sort(new string[] { "X", "Y", "Z" });
        }
    }
}
