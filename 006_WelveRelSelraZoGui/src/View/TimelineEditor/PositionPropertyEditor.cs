/*
 * Provides a drop-down editor for a Position-valued property. The drop-down holds one button that
 * creates a new Position when the value is null, or clears the value otherwise. The button's click
 * handler sets _doSomething and closes the drop-down. DropDownControl waits until the drop-down
 * closes, so EditValue checks the flag afterwards to choose its result. Dismissing the drop-down
 * without clicking returns the value unchanged.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;
using System.Windows.Forms.Design;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.I18n;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public class PositionPropertyEditor : UITypeEditor
    {
        private IWindowsFormsEditorService _editorService;
        private bool _doSomething;

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The flag is reset on each edit, so a click from an earlier edit cannot affect this
            // one.
            _doSomething = false;

            _editorService = provider.GetService(
                typeof(IWindowsFormsEditorService)) as IWindowsFormsEditorService;

            // Without the editor service no drop-down can be shown, and null is returned instead
            // of the passed value.
            if (_editorService == null)
            {
                return null;
            }

            Button button = new Button();
            button.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            button.Dock = DockStyle.Fill;
            button.FlatStyle = FlatStyle.System;
            // The label reflects the action the click will take: a null value offers "New", and
            // any existing Position offers "Delete".
            button.Text = value == null ? App.I18nHelper.GetString("positionPropertyEditor.button.New.Text") : App.I18nHelper.GetString("positionPropertyEditor.button.Delete.Text");
            button.TextAlign = ContentAlignment.MiddleCenter;

            button.Click += new EventHandler(OnButtonClick);

            // The panel is 10 pixels larger than the button in each dimension, which matches the
            // 5-pixel padding on every side. For example, a 75x23 button gives an 85x33 panel.
            Size buttonSize = button.ClientSize;
            Panel panel = new Panel();
            panel.SuspendLayout();
            panel.Size = new Size(buttonSize.Width + 10, buttonSize.Height + 10);
            panel.Controls.Add(button);
            panel.DockPadding.All = 5;
            panel.ResumeLayout();
            panel.PerformLayout();

            // Waits here until OnButtonClick calls CloseDropDown or the user dismisses the
            // drop-down.
            _editorService.DropDownControl(panel);

            if(_doSomething)
            {
                if (value == null)
                {
                    return new Position();
                }
                else
                {
                    return null;
                }
            }
            else
            {
                return value;
            }
           
        }

        /// <summary>
        /// Runs while DropDownControl is still waiting, and closing the drop-down hands control
        /// back to EditValue.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs eventArgs)
        {
            _doSomething = true;
            _editorService.CloseDropDown();
        }
    }
}
