/*
 * Lets a ToolWindow pick the control it hosts from the controls on the toolbar manager's parent
 * control. Unlike the tool converters, it identifies controls only by Name, both when looking them
 * up and when displaying them, even though the list only admits sited controls. "(none)" is null
 * on input, and any non-Control value shows as "(none)".
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class ToolWindowHostedControlConverter : TypeConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			System.Collections.ArrayList al = new System.Collections.ArrayList();

			if(context != null &&
				context.Instance != null &&
				context.Instance is ToolWindow)
			{
				ToolWindow tw = context.Instance as ToolWindow;
				if(tw.UiToolbarManager !=null  && tw.UiToolbarManager.Parent != null)
				{
					Control control = tw.UiToolbarManager.Parent;
					// "(none)" is added only when a manager and parent exist, so otherwise the
					// drop-down is empty.
					al.Add("(none)");

					foreach( Control c in control.Controls )
					{
						// A site is required to appear in the list, but matching elsewhere uses
						// Name, not the site name.
						if(c.Site != null &&										//only controls with a site
							!(c is Pane) &&											//no pane
							!(c is Dock) && 										//no dock
							c.GetType().IsPublic &&									//only public types
							c.Name != null &&										//minimum one char name
							c.Name.Length > 0)
						{
							al.Add(c);
						}
					}
				}
			}
			return new StandardValuesCollection(al);
		}
		
		public override Boolean GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override Boolean GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override Boolean CanConvertFrom(ITypeDescriptorContext desc, Type sourceType)
		{
			if(sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertFrom(desc, sourceType);
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
		{
			if(value is String)
			{
				// Object.Equals dispatches to string equality here, so the match is exact and
				// case-sensitive.
				if(value.Equals("(none)"))
				{
					return null;
				}
				if(context != null &&
					context.Instance != null &&
					context.Instance is ToolWindow)
				{
					ToolWindow hc = context.Instance as ToolWindow;
					if(hc.UiToolbarManager != null &&
						hc.UiToolbarManager.Parent != null)
					{
						Control _p = hc.UiToolbarManager.Parent;
						foreach(Control c in _p.Controls)
						{
							// The first control in Controls order with an equal Name is returned,
							// without the list's site, type or Pane/Dock filters.
							if(c.Name != null && c.Name.Length > 0 && c.Name.Equals(value))
							{
								return c;
							}
						}
					}
				}
			}
			return base.ConvertFrom(context, culture, value);
		}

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
				// Null and every non-Control value render as "(none)", the text ConvertFrom maps
				// back to null.
				if(value is Control)
				{
					return ((Control)value).Name;
				}
				else
				{
					return "(none)";
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
