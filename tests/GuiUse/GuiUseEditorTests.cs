/*
 * Builds a main form with a controller, adds a chapter, a layer and tracks to the controller's
 * show, and pumps the message loop so the editor can react. It then inspects what the chapter edit
 * panel drew or represents. Both tests point App's cluster config at Config.xml beside the test
 * binaries before the form exists. Each test disposes its form in finally, so a failed assertion
 * leaves no window open.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Xunit;

using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Tests.GuiUse
{
	/// <summary>
	/// Chapter job in the editor: a new chapter's layer and track are drawn in the timeline, and
	/// the Properties window beside it keeps room for its grid.
	/// </summary>
	public class GuiUseEditorTests
	{
		[Fact]
		public void EditorDrawsNewChapterLayerBesideVisiblePropertyGrid()
		{
			App.ClusterConfigFileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
			MainForm form = new MainForm();
			try
			{
				Controller controller = new Controller(form);
				// A manual start position with fixed 1000x700 bounds gives the editor a known
				// size, so the grid-height check below does not depend on where the system would
				// place the form.
				form.StartPosition = FormStartPosition.Manual;
				form.Bounds = new Rectangle(0, 0, 1000, 700);
				form.Show();

				// What Add Chapter builds in a new show: a chapter with a layer and a track.
				Chapter chapter = new Chapter();
				controller.Show.AddChapter(chapter);
				Layer layer = new Layer();
				controller.Show.LayerList.AddLayer(layer);
				Track track = new Track();
				track.Layer = layer;
				chapter.AddTrack(track);
				// Lets queued window messages run, so the editor can react to the added chapter,
				// layer and track before it is inspected.
				GuiForms.Pump(300);

				// The PropertyGridEx is searched for anywhere under the editor control. More than
				// 100 pixels of height means the timeline has not squeezed it out of the
				// 700-pixel-high form.
				System.Windows.Forms.Control grid = GuiForms.Find(form.EditorControl, typeof(PropertyGridEx));
				Assert.True(grid.Height > 100, "property grid height " + grid.Height);

				EditableChapterPanel panel = ((ChapterEditControl)GuiForms.Find(form.EditorControl, typeof(ChapterEditControl))).ChapterPanel;
				Rectangle caption = ((LayerRepresentation)panel.ShowRepresentation.GetRepresentation(layer)).RectCaptionExclBorders;
				// The bitmap has the panel's size and is drawn from the panel's origin, so the
				// caption rectangle's coordinates are used on it unchanged.
				Bitmap bitmap = new Bitmap(panel.Width, panel.Height);
				panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));
				// Samples 5 pixels in from the caption's right edge, at half its height. For a
				// caption at X 0, width 120, Y 20, height 16, the sample falls at (115, 28). If
				// that pixel has the panel's background colour, nothing was painted there.
				Color drawn = bitmap.GetPixel(caption.Right - 5, caption.Y + caption.Height / 2);
				Assert.NotEqual(panel.BackColor.ToArgb(), drawn.ToArgb());
			}
			finally
			{
				form.Dispose();
			}
		}

		[Fact]
		public void EditorShowsTheSoundAfterAHiddenCircleInAChapterWithAUniview()
		{
			App.ClusterConfigFileLocation = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config.xml");
			MainForm form = new MainForm();
			try
			{
				Controller controller = new Controller(form);
				form.Show();

				// A Uniview hides the chapter's graphic objects, here the circle placed before the sound.
				Chapter chapter = new Chapter();
				controller.Show.AddChapter(chapter);
				Layer layer = new Layer();
				controller.Show.LayerList.AddLayer(layer);
				Track univiewTrack = new Track();
				univiewTrack.Layer = layer;
				chapter.AddTrack(univiewTrack);
				UniviewResource resource = new UniviewResource();
				controller.Show.ResourceList.AddResource(resource);
				Uniview uniview = new Uniview();
				// The resource and the track are assigned before Initialize is called, in the same
				// order used for the circle below, and the object is added to its track only
				// afterwards.
				uniview.Resource = resource;
				uniview.Track = univiewTrack;
				uniview.Initialize();
				univiewTrack.AddMediaObject(uniview);
				Track track = new Track();
				track.Layer = layer;
				chapter.AddTrack(track);
				Circle circle = new Circle();
				// The circle spans 5 s to 10 s on the second track, which shares the layer with
				// the Uniview's track.
				circle.StartTime = TimeSpan.FromSeconds(5);
				circle.Duration = TimeSpan.FromSeconds(5);
				circle.Track = track;
				circle.Initialize();
				track.AddMediaObject(circle);
				AudioResource audio = new AudioResource();
				audio.URL = "music.wav";
				controller.Show.ResourceList.AddResource(audio);
				Sound sound = new Sound();
				sound.Resource = audio;
				sound.Track = track;
				// The sound is added after the circle on the same track and, unlike the circle and
				// the Uniview, is never initialized.
				track.AddMediaObject(sound);
				GuiForms.Pump(300);

				EditableChapterPanel panel = ((ChapterEditControl)GuiForms.Find(form.EditorControl, typeof(ChapterEditControl))).ChapterPanel;
				// GetRepresentation gives null for an object the panel has no representation of.
				// The circle must have none because of the Uniview, while the sound on the same
				// track must still get one.
				Assert.Null(panel.ShowRepresentation.GetRepresentation(circle));
				Assert.NotNull(panel.ShowRepresentation.GetRepresentation(sound));
			}
			finally
			{
				form.Dispose();
			}
		}
	}
}
