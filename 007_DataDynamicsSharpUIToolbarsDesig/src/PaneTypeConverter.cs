/*
 * Converter that answers yes to property support but returns a null collection, so no
 * sub-properties are listed in a property grid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing.Design;
using DataDynamics.SharpUI.Toolbars;
using DataDynamics.SharpUI.Toolbars.Design;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	// Pane TypeConverter
	public class PaneTypeConverter : TypeConverter
	{
		public override bool GetPropertiesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override PropertyDescriptorCollection GetProperties (ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return null;
		}
	}
}
