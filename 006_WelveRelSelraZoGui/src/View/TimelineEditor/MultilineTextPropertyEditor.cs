/*
 * Property-grid editor that opens the multi-line dialog modally through the grid's editor service.
 * EditValue uses the font of the edited object, when it has one, for the dialog. It pre-fills the
 * dialog with the current value and returns the edited text only when the user confirms.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using System.Reflection;
namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public class MultilineTextPropertyEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            Font font = null;
            // Uses the first readable Font-typed property that reflection reports; if there is
            // none, font stays null and the dialog keeps its default font.
            foreach (PropertyInfo info in context.Instance.GetType().GetProperties())
            {
                if (info.PropertyType == typeof(Font) && info.CanRead)
                {
                    font = info.GetValue(context.Instance, null) as Font;
                    break;
                }
            }
            
            IWindowsFormsEditorService srv = provider.GetService(typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            MultilineTextEditorDialog dlg = new MultilineTextEditorDialog(font);
            dlg.Value = value as string;
            // On any result other than OK, the original value is returned, so the property stays
            // unchanged.
            return (srv.ShowDialog(dlg) == DialogResult.OK ? dlg.Value : value);
        }

        public override bool GetPaintValueSupported(ITypeDescriptorContext context)
        {
            // No preview is painted beside the value in the grid.
            return false;
        }
    }
}
