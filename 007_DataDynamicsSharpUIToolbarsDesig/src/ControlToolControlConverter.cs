/*
 * Lets a Tool pick one of the controls placed on the toolbar manager's parent control. The
 * standard values are the Control objects themselves, not names, so the grid shows each one
 * through ConvertTo. ConvertFrom scans the same Controls collection for a matching site name or
 * Name. Empty text and "(none)" both mean null.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class ControlToolControlConverter : TypeConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList al = new ArrayList();
			// "(none)" is always offered, even when no manager or parent control is reachable.
			al.Add("(none)");

			if(context != null &&
				context.Instance != null &&
				context.Instance is Tool)
			{
				Tool tool = context.Instance as Tool;
				if(tool.ParentBand != null &&
					tool.ParentBand.UiToolbarManager != null)
				{
					Control control = tool.ParentBand.UiToolbarManager.Parent;
					if(control != null)
					{
						foreach( Control c in control.Controls )
						{
							// Only designer-sited controls with a non-empty site name and a public
							// type qualify, and Dock and Pane controls are left out.
							if(c.Site != null &&
								c.Site.Name != null &&
								c.Site.Name.Length > 0 &&
								!(c is Dock) &&
								!(c is Pane) &&
								c.GetType().IsPublic)
							{
								// The control object is added, not its name, so a selection hands
								// back the control directly.
								al.Add(c);
							}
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
		
		public override bool CanConvertFrom(ITypeDescriptorContext Desc, Type sourceType)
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
				// Empty text and "(none)" both clear the property.
				if(s == null || s.Length == 0 || s.Equals("(none)"))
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
						Control control = tool.ParentBand.UiToolbarManager.Parent;
						if(control != null)
						{
							foreach( Control c in control.Controls )
							{
								if(c != null)
								{
									// A control without a site is matched by Name, a sited one
									// only by its site name, so a sited control whose Name differs
									// from its site name is found by the site name alone.
									if(c.Site == null)
									{
										if(c.Name != null && c.Name == s) return c;
									}
									else
									{
										// The first match in Controls order wins.
										if(c.Site.Name == s) return c;
									}
								}
							}
						}
					}
				}
			}
			return base.ConvertFrom(context, culture, value);
		}
		
		public override bool CanConvertTo(ITypeDescriptorContext Desc, Type sourceType)
		{
			if(sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertTo(Desc, sourceType);
		}
		
		public override Object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, Object value, Type destinationType)
		{
			if(destinationType == typeof(string))
			{
				if(value == null)
				{
					return "(none)";
				}
				if(value is Control)
				{
					Control c = value as Control;
					String s = String.Empty;
					// Site name is preferred and Name is the fallback, the same order ConvertFrom
					// uses. For example, a sited control with site name "button1" becomes
					// "button1", and ConvertFrom finds it again through c.Site.Name.
					if(c.Site != null && c.Site.Name != null && c.Site.Name.Length > 0)
					{
						s = c.Site.Name;
					}
					else
					{
						s = c.Name;
					}
					return s;
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
