using System;
using System.ComponentModel;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Drop-down editor of an audio resource's renderer id: offers the audio renderers the controller knows.
	/// </summary>
	public class AudioRendererIdPropertyEditor : ListBoxPropertyEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			SetAllowedValues(App.Controller.AudioRendererIds);
			return base.EditValue(context, provider, value);
		}
	}
}
