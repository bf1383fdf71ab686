/*
 * Lists the bands a tool may open as its sub band, and converts between band names and Band
 * objects. The candidates are non-dockable bands other than the tool's own band, minus every band
 * on the chain of display tools above it, so a choice cannot make a band contain itself.
 * ConvertFrom resolves a name through the manager's Bands indexer, and ConvertTo returns the
 * band's Name. "(none)" stands for null throughout.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Globalization;

namespace DataDynamics.SharpUI.Toolbars.Design
{
	public class SubBandConverter : ExpandableObjectConverter
	{
		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			ArrayList al = new ArrayList();
			al.Add("(none)");

			if(context != null &&
				context.Instance != null &&
				context.Instance is Tool)
			{
				Tool tool = context.Instance as Tool;
				if(tool.ParentBand != null &&
					tool.ParentBand.UiToolbarManager != null)
				{
					BandCollection bands = tool.ParentBand.UiToolbarManager.Bands;
					Band band;
					for(int i = 0; i < bands.Count; i ++)
					{
						band = bands[i];
						// DockableBand instances and the tool's own band are never offered.
						if(!(band is DockableBand) && !band.Equals(tool.ParentBand))
						{
							//Exclude those bands, which contain the specified tool or sub bands
							// to avoid infinite recursion
							Tool t = tool.ParentBand.DisplayTool;
							// The walk starts at the tool that displays this tool's band and
							// climbs ancestor bands. For example, if band A holds a tool showing
							// band B and the edited tool is in B, the walk meets A and skips it,
							// since A to B to A would loop.
							Boolean bDoAdd = true;
							while(t != null)
							{
								// The walk also ends at a band that is not shown by any tool, when
								// DisplayTool is null.
								if(t.ParentBand == null)
									break;
								if(t.ParentBand == band)
								{
									bDoAdd = false;
									break;
								}
								t = t.ParentBand.DisplayTool;
							}
							if (bDoAdd)
								al.Add(band);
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
		
		public override Boolean CanConvertFrom(ITypeDescriptorContext Desc, Type sourceType)
		{
			if(sourceType == typeof(String))
			{
				return true;
			}
			return base.CanConvertFrom(Desc, sourceType);
		}

		public override Object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, Object value)
		{
			if(value is String)
			{
				string s = value as string;
				// The comparison is ordinal and case-sensitive, matching the exact "(none)" added
				// to the list.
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
						// This looks up every band by name, including dockable ones and ancestors
						// that the list leaves out.
						return ctrl.Bands[s];
					}
				}
			}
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
			if(destinationType == typeof(String))
			{
				if(value == null)
				{
					return "(none)";
				}
				if(value is Band)
				{
					return ((Band)value).Name;
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
		
	}
}
