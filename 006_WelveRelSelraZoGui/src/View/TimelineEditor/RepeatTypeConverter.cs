/*
 * Turns a double repeat count into the text shown in a property grid. The not-repeated and
 * infinite cases get localized text looked up by the two keys below, and a finite count shows the
 * number itself. No conversion from any type is offered, so the text cannot be typed back into the
 * grid.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Summary description for RepeatTypeConverter.
	/// </summary>
	public class RepeatTypeConverter : TypeConverter
	{
		public const string PROPERTY_INFINITE_REPEATS	= "repeatTypeConverter.infinitelyRepeated";
		public const string PROPERTY_NOT_REPEATED		= "repeatTypeConverter.notRepeated";

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return (destinationType == typeof(string));
		}

		
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return false;
		}

		
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, 	Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				switch(ModelUtils.DetermineRepeatType((double) value))
				{
					case RepeatType.NOT_REPEATED:
						return App.I18nHelper.GetString(PROPERTY_NOT_REPEATED); 
							
					case RepeatType.REPEATED_INFINITELY:
						return App.I18nHelper.GetString(PROPERTY_INFINITE_REPEATS); 
							
					case RepeatType.REPEATED_FINITELY:
					default:
 						return value.ToString();
				}
			}
			return null;
		}
	}
}
