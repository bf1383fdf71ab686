/*
 * Type converter that reports property support yet returns null from GetProperties, so a property
 * grid asking it for sub-properties receives no collection.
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
	// ChannelTypeConverter
	public class ChannelTypeConverter : TypeConverter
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
