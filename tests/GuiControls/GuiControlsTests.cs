/*
 * Tests single editor controls, each built in the test without a main form: activation tracking of
 * a nested control, the shared tooltip manager, the image preview, the key frame panel, the player
 * console, the line list dialog and the show time line. Controls that react to window messages are
 * shown and pumped with Application.DoEvents, through a local wait loop or GuiForms.Pump, before
 * their state is read. The time line tests share three static helpers. One builds a chapter with a
 * bookmark, one builds a time line over a show, and one gives the pixel centre where a bookmark is
 * expected.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using QuartzTypeLib;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.Gui.View.Player;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using Xunit;

namespace WelveRel.SelraZo.Tests.GuiControls
{
	/// <summary>
	/// xUnit makes a new instance of this class for each test, so _tooltipVisibleChanges starts at
	/// zero in every test.
	/// </summary>
	public class GuiControlsTests
	{
		/// <summary>
		/// Counts what an ActivationEventControl is told about its form.
		/// </summary>
		private class GuiControlsProbeControl : ActivationEventControl
		{
			/// <summary>
			/// Each counter goes up by exactly one per call of its matching override, so the tests
			/// can compare exact counts.
			/// </summary>
			public int Found;
			public int Activated;
			public int Deactivated;

			protected override void OnTopLevelControlFound()
			{
				Found++;
			}

			protected override void OnTopLevelControlActivated()
			{
				Activated++;
			}

			protected override void OnTopLevelControlDeactivated()
			{
				Deactivated++;
			}
		}

		/// <summary>
		/// A form whose activation can be raised without a window manager.
		/// </summary>
		private class GuiControlsProbeForm : Form
		{
			/// <summary>
			/// Calling the protected OnActivated and OnDeactivate directly fires the form's
			/// Activated and Deactivate events without the window ever being shown or focused.
			/// </summary>
			public void RaiseActivated()
			{
				OnActivated(EventArgs.Empty);
			}

			public void RaiseDeactivate()
			{
				OnDeactivate(EventArgs.Empty);
			}
		}

		/// <summary>
		/// Counts TooltipVisibleChanged events; the handler is added and removed within the tooltip
		/// test.
		/// </summary>
		private int _tooltipVisibleChanges;

		private void OnTooltipVisibleChanged(object sender, EventArgs e)
		{
			_tooltipVisibleChanges++;
		}

		[Fact]
		public void ControlFollowsTheActivationOfTheFormItsParentIsMovedTo()
		{
			// The panel gets its control before it has a form, so the control has no top-level
			// control yet and Found stays 0 until the panel is added to a form.
			using (GuiControlsProbeForm first = new GuiControlsProbeForm())
			using (GuiControlsProbeForm second = new GuiControlsProbeForm())
			{
				Panel panel = new Panel();
				GuiControlsProbeControl control = new GuiControlsProbeControl();
				panel.Controls.Add(control);
				Assert.Equal(0, control.Found);

				first.Controls.Add(panel);
				first.RaiseActivated();
				first.RaiseDeactivate();
				Assert.Equal(1, control.Found);
				Assert.Equal(1, control.Activated);
				Assert.Equal(1, control.Deactivated);

				// Moving the panel to the second form counts as a second find. The first form's
				// activation after the move is not counted, so Activated rises from 1 to 2 only
				// through the second form.
				second.Controls.Add(panel);
				first.RaiseActivated();
				second.RaiseActivated();
				Assert.Equal(2, control.Found);
				Assert.Equal(2, control.Activated);
			}
		}

		[Fact]
		public void TooltipShowsAfterTheDelayOnlyWhileActivatedAndLeavesTheFocus()
		{
			// ToolTipManager.Instance is shared by every test, so the finally block unsubscribes
			// and sets Activated back to true whatever the outcome.
			ToolTipManager manager = ToolTipManager.Instance;
			manager.TooltipVisibleChanged += new EventHandler(OnTooltipVisibleChanged);
			// the control with the keyboard focus keeps it while the tooltip shows
			Form form = new Form();
			TextBox focused = new TextBox();
			form.Controls.Add(focused);
			try
			{
				form.Show();
				focused.Focus();
				// While the manager is deactivated, DisplayTooltip shows nothing and
				// CurrentTooltipText stays null.
				manager.Activated = false;
				manager.DisplayTooltip(new Point(10, 10), "Bookmark");
				Assert.Null(manager.CurrentTooltipText);

				manager.Activated = true;
				manager.DisplayTooltip(new Point(10, 10), "Bookmark");
				// The tooltip appears only after a delay, so no change event has fired yet. The
				// loop then pumps messages for up to 5 s until the first event arrives.
				Assert.Equal(0, _tooltipVisibleChanges);
				DateTime end = DateTime.Now.AddSeconds(5);
				while (_tooltipVisibleChanges == 0 && DateTime.Now < end)
				{
					Application.DoEvents();
					Thread.Sleep(20);
				}
				Assert.Equal(1, _tooltipVisibleChanges);
				Assert.Equal("Bookmark", manager.CurrentTooltipText);
				// Showing the tooltip must not take the keyboard focus away from the text box.
				Assert.True(focused.Focused);

				// Deactivating hides a visible tooltip at once, raising the second change event
				// without any pumping.
				manager.Activated = false;
				Assert.Equal(2, _tooltipVisibleChanges);
				Assert.Null(manager.CurrentTooltipText);
			}
			finally
			{
				manager.TooltipVisibleChanged -= new EventHandler(OnTooltipVisibleChanged);
				manager.Activated = true;
				form.Dispose();
			}
		}
	
		[Fact]
		public void ImagePreviewFallsBackFromItsMissingPreviewFileToTheImage()
		{
			// A 30 by 20 PNG in the temp directory; its width is what the filter graph must
			// report.
			string path = Path.Combine(Path.GetTempPath(), "GuiControlsPreview.png");
			using (Bitmap bitmap = new Bitmap(30, 20))
			{
				bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			ImageResource resource = new ImageResource();
			resource.URL = path;
			resource.OriginalURL = path;
			// names the made-up GuiControlsPreview.preview.png, which does not exist
			ResourceHelper.ReadMediaInfo(resource);

			using (PreviewControl preview = new PreviewControl())
			{
				// Reading Handle creates the control's window before Open and StartPreview use it.
				IntPtr handle = preview.Handle;
				preview.Open(resource);
				preview.StartPreview();
				// The filter graph is a private field, so it is read by reflection. A SourceWidth
				// of 30 shows that the image itself was opened once the preview file was not
				// found.
				FieldInfo graph = typeof(PreviewControl).GetField("_filterGraph", BindingFlags.NonPublic | BindingFlags.Instance);
				Assert.Equal(30, ((FilgraphManagerClass)graph.GetValue(preview)).SourceWidth);
			}
		}

		[Fact]
		public void KeyFramePanelWritesTheEditedValueAndKeyTimeToTheKeyFrame()
		{
			// The animation spans 8 s and the key frame sits at key 0.5, so the panel should show
			// a key time of 0.5 × 8 s = 4 s.
			Sound sound = new Sound();
			sound.Duration = TimeSpan.FromSeconds(10);
			Animation animation = new Animation();
			animation.Parameter = (Parameter)sound.AnimatableParameters[0];
			animation.Duration = TimeSpan.FromSeconds(8);
			sound.AddAnimation(animation);
			KeyFrame keyFrame = new KeyFrame();
			keyFrame.Key = 0.5;
			keyFrame.Value = 0.7;
			animation.AddKeyFrame(keyFrame);

			using (KeyFrameEditControl control = new KeyFrameEditControl())
			{
				control.SetKeyFrame(keyFrame);
				object shown = ((System.Windows.Forms.PropertyGrid)control.Controls[0]).SelectedObject;
				System.ComponentModel.PropertyDescriptor value = null;
				System.ComponentModel.PropertyDescriptor keyTime = null;
				// The shown object's double property is taken as the value and its TimeSpan
				// property as the key time; if a type occurs more than once, the last one wins.
				foreach (System.ComponentModel.PropertyDescriptor property in TypeDescriptor.GetProperties(shown))
				{
					if (property.PropertyType == typeof(double))
					{
						value = property;
					}
					if (property.PropertyType == typeof(TimeSpan))
					{
						keyTime = property;
					}
				}
				Assert.Equal(TimeSpan.FromSeconds(4), keyTime.GetValue(shown));

				value.SetValue(shown, value.Converter.ConvertFromInvariantString("0.25"));
				// Writing 2 s back divides by the 8 s animation, 2 / 8 = 0.25, so Key and Value
				// both end at 0.25.
				keyTime.SetValue(shown, TimeSpan.FromSeconds(2));

				Assert.Equal(0.25, keyFrame.Value);
				Assert.Equal(0.25, keyFrame.Key);
			}
		}

		[Fact]
		public void PlayerConsoleShowsTextOfMoreLinesThanItsCap()
		{
			using (PlayerConsole console = new PlayerConsole())
			{
				// With a cap of two lines, four lines arrive, three of them in one call. The
				// oldest line, "one", must go while the newest, "four", is still shown, so a text
				// longer than the cap is not dropped whole.
				console.MaxNumLines = 2;
				console.Show();
				console.AddText("one");
				console.AddText("two\nthree\nfour");
				GuiForms.Pump(200);

				string shown = GuiForms.Find(console, typeof(TextBox)).Text;
				Assert.DoesNotContain("one", shown);
				Assert.Contains("four", shown);
			}
		}

		[Fact]
		public void LineListEditorOpensOnTheLinesWithTheLastOneSelected()
		{
			ArrayList lines = new ArrayList();
			lines.Add(new Line());
			lines.Add(new Line());

			using (LineListEditorDialog dialog = new LineListEditorDialog())
			{
				// Assigning Value fills the list box and selects the last of the two lines, index
				// 1.
				dialog.Value = lines;
				ListBox list = (ListBox)GuiForms.Find(dialog, typeof(ListBox));
				Assert.Equal(2, list.Items.Count);
				Assert.Equal(1, list.SelectedIndex);
			}
		}

		/// <summary>
		/// A chapter of the given length, added to the show, with a bookmark one second in.
		/// </summary>
		private static Chapter AddChapterWithBookmark(Show show, int seconds)
		{
			// Each call adds its own layer and track to the show, and the chapter's single circle
			// gives the chapter its length. The bookmark's Time is relative to the chapter's
			// start.
			Chapter chapter = new Chapter();
			show.AddChapter(chapter);
			Layer layer = new Layer();
			show.LayerList.AddLayer(layer);
			Track track = new Track();
			track.Layer = layer;
			chapter.AddTrack(track);
			Circle circle = new Circle();
			circle.Duration = TimeSpan.FromSeconds(seconds);
			track.AddMediaObject(circle);
			Bookmark bookmark = new Bookmark();
			bookmark.Time = TimeSpan.FromSeconds(1);
			chapter.AddBookmark(bookmark);
			return chapter;
		}

		/// <summary>
		/// A show time line with its own zoom over a new representation of the show.
		/// </summary>
		private static ShowTimeLine CreateShowTimeLine(Show show)
		{
			// Each time line gets a ZoomTimeManager of its own, so zoom changes made by one test
			// never reach another test's time line.
			ShowTimeLine timeLine = new ShowTimeLine();
			timeLine.ZoomTimeManager = new ZoomTimeManager();
			timeLine.CurrentShow = new ShowRepresentation(show);
			return timeLine;
		}

		/// <summary>
		/// Where the time line puts a bookmark: its time in the show, in pixels, right of the margin.
		/// </summary>
		private static int BookmarkCenter(ShowTimeLine timeLine, Bookmark bookmark)
		{
			// Example: with the chapter starting at 10 s and a bookmark at 1 s, the result is the
			// pixel of 11 s plus MarginLeft.
			return timeLine.ZoomTimeManager.TimeToPixel(bookmark.Time + bookmark.OwningChapter.AbsoluteStartTime) + timeLine.MarginLeft;
		}

		[Fact]
		public void ShowTimeLineZoomsBeforeItHasAShow()
		{
			// There is no assertion: setting TimePerPixel on a time line without a CurrentShow
			// must simply not throw.
			using (ShowTimeLine timeLine = new ShowTimeLine())
			{
				timeLine.ZoomTimeManager = new ZoomTimeManager();
				timeLine.ZoomTimeManager.TimePerPixel = TimeSpan.FromMilliseconds(200);
			}
		}

		[Fact]
		public void ShowTimeLineTakesANewPlayCursorAfterItsCursorWasCleared()
		{
			using (ShowTimeLine timeLine = CreateShowTimeLine(new Show()))
			{
				// Clearing the cursor and then zooming must not throw, and a cursor assigned
				// afterwards must become the current one.
				timeLine.PlayCursor = new PlayCursor();
				timeLine.PlayCursor = null;
				timeLine.ZoomTimeManager.TimePerPixel = TimeSpan.FromMilliseconds(200);
				PlayCursor cursor = new PlayCursor();
				timeLine.PlayCursor = cursor;
				Assert.Same(cursor, timeLine.PlayCursor);
			}
		}

		[Fact]
		public void ShowTimeLineLeavesTheBookmarksOfItsFormerShow()
		{
			Show show = new Show();
			Bookmark bookmark = (Bookmark)AddChapterWithBookmark(show, 10).Bookmarks[0];
			using (ShowTimeLine timeLine = CreateShowTimeLine(show))
			{
				Show other = new Show();
				AddChapterWithBookmark(other, 10);
				// After the switch to the other show, editing a bookmark of the former show must
				// not throw; the test checks nothing beyond that.
				timeLine.CurrentShow = new ShowRepresentation(other);
				bookmark.Time = TimeSpan.FromSeconds(2);
			}
		}

		[Fact]
		public void ShowTimeLineTakesTheBookmarksOfAReplacingChapter()
		{
			Show show = new Show();
			AddChapterWithBookmark(show, 10);
			Chapter replacing = new Chapter();
			Bookmark bookmark = new Bookmark();
			bookmark.Id = "ReplacingBookmark";
			replacing.AddBookmark(bookmark);
			using (ShowTimeLine timeLine = CreateShowTimeLine(show))
			{
				// SetChapter puts a chapter built outside the time line into the show. The later
				// change of its bookmark's time must move that bookmark's representation to the
				// expected centre.
				show.SetChapter(0, replacing);
				bookmark.Time = TimeSpan.FromSeconds(3);
				Assert.Equal(BookmarkCenter(timeLine, bookmark), ((BookmarkRepresentation)timeLine.CurrentShow.GetRepresentation(bookmark)).Center);
			}
		}

		[Fact]
		public void ShowTimeLineMovesTheBookmarksOfSwappedChapters()
		{
			Show show = new Show();
			AddChapterWithBookmark(show, 10);
			Bookmark bookmark = (Bookmark)AddChapterWithBookmark(show, 20).Bookmarks[0];
			using (ShowTimeLine timeLine = CreateShowTimeLine(show))
			{
				// The swap changes the start time of the 20 s chapter, so the bookmark's expected
				// centre follows its chapter's AbsoluteStartTime after the swap.
				show.SwapChapters(0, 1);
				Assert.Equal(BookmarkCenter(timeLine, bookmark), ((BookmarkRepresentation)timeLine.CurrentShow.GetRepresentation(bookmark)).Center);
			}
		}
	}
}
