using System;
using System.ComponentModel;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Drop-down editor of a FontResource value: offers the font resources of the current show.
	/// </summary>
	public class FontResourceSelectionEditor : ListBoxPropertyEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			Show show = App.Controller.Show;
			SetAllowedValues(show == null ? null : show.ResourceList.GetResourcesOfType(typeof(FontResource)));
			return base.EditValue(context, provider, value);
		}
	}
}
