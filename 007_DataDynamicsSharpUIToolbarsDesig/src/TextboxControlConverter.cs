/*
 * Displays any TextBox value as the fixed text "(TextboxControl)" in the property grid, while the
 * expandable base lets its properties be edited underneath; no string-to-TextBox conversion is
 * provided.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class TextboxControlConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext desc, Type sourceType)
		{
			if(sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(desc, sourceType);
		}
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			// Null and non-TextBox values go to the base converter.
			if(destinationType == typeof(string) &&
				value is TextBox)
			{
				return "(TextboxControl)";
			}
			return base.ConvertTo(context, culture, value, destinationType);

		}
	}
}
