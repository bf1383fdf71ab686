/*
 * An input control that exposes its entered value as a string.
 */
using System.Windows.Forms;

using System.Drawing.Drawing2D;

namespace WelveRel.SelraZo.Gui.View
{
	public interface ParameterEntryControl
	{
		string ValueAsString {
			get;
		}
    }
}
