/*
 * Converter that shows an `ExternalDeviceParameterEnumType` as its current string value. It only
 * converts to string and never parses text back.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class ExternalDeviceParameterEnumTypeConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(System.String);
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return false;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			// A null value or any other target type gives null rather than an exception.
			if ((value != null) && (destinationType == typeof(string))) {
				return (value as ExternalDeviceParameterEnumType).Value;
			}
			return null;
		}
	}
}
