using System;
using System.Collections;
using System.ComponentModel;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Shows a media object's list of animations in the property grid as the number of animations; it cannot
	/// be typed, only edited with the AnimationsPropertyEditor.
	/// </summary>
	public class AnimationsTypeConverter : TypeConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return (destinationType == typeof(string));
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return false;
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				IList animations = value as IList;
				int count = (animations == null ? 0 : animations.Count);
				return App.I18nHelper.GetStringIfDefined("animationsTypeConverter.count", "({0} animations)", count);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
