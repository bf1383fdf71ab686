/*
 * Drop-down editor for a parameter restricted to a fixed set of strings. It loads that set into
 * the list-box base class, lets the base show the list, and turns the pick back into an
 * `ExternalDeviceParameterEnumType`.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DataDynamics.SharpUI.Toolbars.SnapLine;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class ExternalDeviceParameterEnumPropertyEditor : ListBoxPropertyEditorBase
	{
		public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			ExternalDeviceParameterEnumType allowedValues = value as ExternalDeviceParameterEnumType;
			this.SetAllowedValues(allowedValues.AllowedValues);
			object res = base.EditValue(context, provider, value);
			// If the base returned a plain value, such as the chosen string, it is wrapped again
			// with the same allowed set. An unchanged pick returns the original instance, so no
			// new object is created.
			if (!(res is ExternalDeviceParameterEnumType)) {
				string newValue = res == null ? null : res.ToString();
				if (newValue != allowedValues.Value) {
					res = new ExternalDeviceParameterEnumType(allowedValues.AllowedValues, newValue);
				} else {
					res = allowedValues;
				}
			}
			return res;
		}
	}
}
