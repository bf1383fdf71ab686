/*
 * Modal list-box editor for a layer's type that limits the choices to that layer's ValidLayerTypes
 * before the base editor runs.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class LayerTypePropertyEditor : ListBoxPropertyEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{			
			// The allowed values are reset on each edit, so they follow the layer being edited.
			SetAllowedValues((context.Instance as Layer).ValidLayerTypes);
			return base.EditValue(context, provider, value);
		}
	}
}
