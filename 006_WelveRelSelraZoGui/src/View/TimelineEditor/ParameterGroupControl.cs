/*
 * Control that draws a group header: a horizontal border line near the top edge and the group name
 * below it. It paints both in OnPaint with shared pens, fonts and brushes from DrawingUtils.
 */
using System.Windows.Forms;
using System.Drawing;
using WelveRel.SelraZo.Gui.View.Drawing;
namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public class ParameterGroupControl : System.Windows.Forms.Control
    {
        private const int MARGIN_BORDER_LEFT = 2;
        private const int MARGIN_TEXT = 5;

        private string _name;

        public ParameterGroupControl(string name)
        {
            _name = name;
        }

        public string GroupName
        {
            get { return _name; }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Limits drawing to the invalidated area and clears it to BackColor, so earlier
            // painting does not show through.
            g.SetClip(e.ClipRectangle);
            g.Clear(BackColor);

            // The line's y equals the value HalfWidth gives for the border pen, so a thick stroke
            // centred on that y is not cut off at the top edge.
            int borderWidth = DrawingUtils.HalfWidth(WelveRel.SelraZo.Gui.View.Drawing.DrawingUtils.Pens.ParameterGroupBorder);
            int left = MARGIN_BORDER_LEFT;
            int top = borderWidth;

            // The line starts 2 pixels from the left and runs to the full control width.
            g.DrawLine(WelveRel.SelraZo.Gui.View.Drawing.DrawingUtils.Pens.ParameterGroupBorder, left, top, Width, top);
            g.DrawString(_name, 
                WelveRel.SelraZo.Gui.View.Drawing.DrawingUtils.Fonts.ParameterGroupName,
                WelveRel.SelraZo.Gui.View.Drawing.DrawingUtils.Brushes.ParameterGroupNameText,
                MARGIN_TEXT, MARGIN_TEXT);

            base.OnPaint(e);
        }
    }
}
