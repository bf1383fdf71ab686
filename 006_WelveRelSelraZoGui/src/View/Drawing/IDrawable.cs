/*
 * Something that paints onto a Graphics, with a target rectangle, a stacking order and a
 * visibility switch.
 */
namespace WelveRel.SelraZo.Gui.View.Drawing
{
	public interface IDrawable
	{
		System.Drawing.Rectangle DestRect {
			get;
		}
		DrawingUtils.ZIndex ZIndex {
			get;
		}
		bool Visible {
			get; set;
		}



		void Draw(System.Drawing.Graphics g);
	}
}
