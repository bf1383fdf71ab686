/*
 * Lets a property grid show a Tool's command as a drop-down of command names, and maps the chosen
 * name back to a Command object. GetStandardValues builds the list from the toolbar manager
 * reached through the tool's parent band, and ConvertFrom looks the picked name up in that same
 * Commands collection. ConvertTo turns a Command back into its name. The text "(none)" stands for
 * null in both directions, so it must stay the same string in all three methods.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class CommandConverter : ExpandableObjectConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList al = new ArrayList();
			// "(none)" always goes first, so the list still has one entry when no manager can be
			// reached.
			al.Add("(none)");

			// Any other context, including null or a non-Tool instance, gets only "(none)".
			if(context != null &&
				context.Instance != null &&
				context.Instance is Tool)
			{
				Tool tool = context.Instance as Tool;
				if(tool.ParentBand != null &&
					tool.ParentBand.UiToolbarManager != null)
				{
					UiToolbarManager ctrl = tool.ParentBand.UiToolbarManager;
					Int32 cnt = ctrl.Commands.Count;
					for(int i = 0; i < cnt; i ++)
					{
						al.Add(ctrl.Commands[i].Name);
					}
				}
			}
			
			return new StandardValuesCollection(al);
		}
		
		public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// Returning true here is what makes the grid show a drop-down at all.
			return true;
		}

		public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// Exclusive means the user may only pick listed values, not type free text.
			return true;
		}
		
		public override Boolean CanConvertFrom(ITypeDescriptorContext Desc, Type sourceType)
		{
			if(sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertFrom(Desc, sourceType);
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value)
		{
			if(value is String)
			{
				string s = value as string;
				// String.Equals is an ordinal, case-sensitive comparison, so "(None)" is not
				// treated as null.
				if(s.Equals("(none)"))
				{
					return null;
				}
				if(context != null &&
					context.Instance != null &&
					context.Instance is Tool)
				{
					Tool tool = context.Instance as Tool;
					if(tool.ParentBand != null &&
						tool.ParentBand.UiToolbarManager != null)
					{
						UiToolbarManager ctrl = tool.ParentBand.UiToolbarManager;
						// The name is resolved through the Commands collection's string indexer on
						// the same manager that filled the list.
						return ctrl.Commands[s];
					}
				}
			}
			// Reached when there is no Tool context or manager, or the value is not a string.
			return base.ConvertFrom(context, culture, value);
		}

		public override Boolean CanConvertTo(ITypeDescriptorContext Desc, Type sourceType)
		{
			if(sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertTo(Desc, sourceType);
		}
		
		public override Object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, Object value, Type destinationType)
		{
			if(destinationType == typeof(string))
			{
				if(value == null)
				{
					return "(none)";
				}
				if(value is Command)
				{
					return ((Command)value).Name;
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		
	}
}
