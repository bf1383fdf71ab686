/*
 * Shows a ShortcutKeyCollection as one string of its shortcuts' display texts, so two keys with
 * display texts X and Y give "X; Y".
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using DataDynamics.SharpUI.Toolbars.Design;
using DataDynamics.SharpUI.Toolbars;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	// ShortcutKeysConverter
	public class ShortcutKeysConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext Desc, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo (Desc, sourceType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if(destinationType==typeof(string) && value is ShortcutKeyCollection)
			{
				ShortcutKeyCollection sks = value as ShortcutKeyCollection;

				string name = "";
				int added = 0;
				int total = sks.Count;

				for ( int i = 0; i < total; i++)
				{
					ShortcutKey sk = sks[i];
					if(sk!=null)
					{
						if(added > 0)
							name += "; ";
						name += sk.DisplayText;
						added++;
					}
				}
				if(total == 0)
					name = "(none)";
				return name;
			}
			

			return base.ConvertTo(context, culture, value, destinationType);
		}

	}
}
