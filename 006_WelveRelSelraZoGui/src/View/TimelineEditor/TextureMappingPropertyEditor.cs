/*
 * Limits a list-box editor's choices to the ValidMappings of the TextureResource being edited,
 * then hands off to the base editor.
 */
using System;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class TextureMappingPropertyEditor : ListBoxPropertyEditorBase
	{
		public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, System.IServiceProvider provider,
			object value)
		{

			SetAllowedValues((context.Instance as Model.TextureResource).ValidMappings);
			return base.EditValue(context, provider, value);
		}
	}
}
