/*
 * Shows any ImageList value in the property grid as the fixed text "(Customize Imagelist)", while
 * the expandable base lets its members be edited beneath it; no conversion from string is defined.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class CustomizeImageListConverter : ExpandableObjectConverter
	{
		public override Boolean CanConvertTo(ITypeDescriptorContext desc, Type sourceType)
		{
			if(sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertTo(desc, sourceType);
		}
		
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			if(destinationType == typeof(String))
			{
				// Null and any other value type fall through to the base converter.
				if(value is ImageList)
				{
					return "(Customize Imagelist)";
				}
				
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
