using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Tests.GuiDrag
{
	/// <summary>
	/// Media object job: a media object dragged with the mouse along its track in the editor.
	/// The mouse is the X server's own (XTest), so the drag runs through the window system's drag
	/// and drop as the user's does.
	/// </summary>
	[Collection("GuiDrag")]
	public class GuiDragMoveTests
	{
		private Point _from;
		private Point _to;

		[Fact]
		public void DraggedMediaObjectMovesAlongItsTrack()
		{
			App.ClusterConfigFileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
			MainForm form = new MainForm();
			try
			{
				Controller controller = new Controller(form);
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = new Rectangle(0, 0, 1200, 800);
				form.Show();

				// What File > New and Add Chapter build: a chapter with a layer and a track.
				Show show = controller.Show;
				Chapter chapter = new Chapter();
				show.AddChapter(chapter);
				Layer layer = new Layer();
				show.LayerList.AddLayer(layer);
				Track track = new Track();
				track.Layer = layer;
				chapter.AddTrack(track);
				Circle circle = new Circle();
				circle.StartTime = TimeSpan.FromSeconds(2);
				circle.Duration = TimeSpan.FromSeconds(20);
				circle.Track = track;
				circle.Initialize();
				track.AddMediaObject(circle);
				GuiForms.Pump(300);

				EditableChapterPanel panel = ((ChapterEditControl)GuiForms.Find(form.EditorControl, typeof(ChapterEditControl))).ChapterPanel;
				Rectangle rect = ((MediaObjectRepresentation)panel.ShowRepresentation.GetRepresentation(circle)).RectSingleLoop;
				_from = panel.PointToScreen(new Point(rect.X + rect.Width / 2, rect.Y + rect.Height / 2));
				_to = new Point(_from.X + panel.ZoomTimeManager.TimeToPixel(TimeSpan.FromSeconds(3)), _from.Y);

				GuiDragX.RunUser(new ThreadStart(Drag));

				Assert.Same(track, circle.Track);
				Assert.Equal(TimeSpan.FromSeconds(5), circle.StartTime);
				Assert.Equal(TimeSpan.FromSeconds(20), circle.Duration);
			}
			finally
			{
				form.Dispose();
			}
		}

		/// <summary>
		/// The user: presses the button on the object, moves the mouse in steps, releases it.
		/// </summary>
		private void Drag()
		{
			IntPtr display = GuiDragX.XOpenDisplay(IntPtr.Zero);
			Step(display, _from.X, _from.Y);
			GuiDragX.XTestFakeButtonEvent(display, 1, 1, UIntPtr.Zero);
			for (int i = 1; i <= 10; i++)
			{
				Step(display, _from.X + (_to.X - _from.X) * i / 10, _from.Y);
			}
			Step(display, _to.X, _to.Y);
			GuiDragX.XTestFakeButtonEvent(display, 1, 0, UIntPtr.Zero);
			GuiDragX.XFlush(display);
			Thread.Sleep(300);
			GuiDragX.XCloseDisplay(display);
		}

		private static void Step(IntPtr display, int x, int y)
		{
			GuiDragX.XTestFakeMotionEvent(display, -1, x, y, UIntPtr.Zero);
			GuiDragX.XFlush(display);
			Thread.Sleep(100);
		}
	}
}
