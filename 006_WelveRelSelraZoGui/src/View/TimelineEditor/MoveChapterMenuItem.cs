/*
 * A menu item that carries a Chapter reference, set and read through its Chapter property.
 */
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class MoveChapterMenuItem : System.Windows.Forms.MenuItem
	{
		private Chapter _chapter;
		
		public Chapter Chapter {
			get { return _chapter; }
			set { _chapter = value; }
		}
		

		public MoveChapterMenuItem()
		{
		}
	}
}
