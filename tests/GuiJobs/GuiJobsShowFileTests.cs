/*
 * Runs File menu jobs on a GuiJobsProgram, which holds the main form, its controller, a temporary
 * folder and a dialog answerer. The answerer says Yes to message boxes and notes their texts, so
 * Boxes.Texts counts the boxes met. File names queued with ChooseFile go, in order, to the next
 * file dialogs. A file dialog with no queued name is cancelled, which is how the cancel cases are
 * driven. Each test makes its own program in a using block, so the form and folder go when it
 * ends.
 */
using System;
using System.IO;
using Xunit;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Tests.GuiJobs
{
	/// <summary>
	/// File menu jobs: New, Save As / Save, Open and Open Media File, through the controller and
	/// its file dialogs.
	/// </summary>
	[Collection("GuiJobs")]
	public class GuiJobsShowFileTests
	{
		[Fact]
		public void NewShowHasNoChapterAndCannotBeSavedWithoutOne()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Show before = program.Controller.Show;
				program.Controller.NewShow();

				Assert.NotSame(before, program.Controller.Show);
				Assert.Equal(0, program.Controller.Show.NumChapters());
				Assert.False(program.Controller.ShowWasModified);
				// Without a chapter, saving fails after one message box, counted on the next line.
				Assert.False(program.Controller.SaveShow());
				Assert.Equal(1, program.Boxes.Texts.Count);
			}
		}

		[Fact]
		public void ClosingStaysOpenWhenTheSaveOfTheChangedShowIsCancelled()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				program.AddChapter();
				Assert.True(program.Controller.ShowWasModified);

				// Yes at the question, then Cancel at the file dialog
				program.Form.Close();
				// A single text means only the save question appeared; with the form not disposed
				// and the show still modified, the close was abandoned.
				Assert.Equal(1, program.Boxes.Texts.Count);
				Assert.False(program.Form.IsDisposed);
				Assert.True(program.Controller.ShowWasModified);
			}
		}

		[Fact]
		public void SavedShowOpensAgainWithItsChangesAndResourceFile()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Controller controller = program.Controller;
				Chapter chapter = program.AddChapter();
				// The Dome mapping decides which media object type Place creates, and the reload
				// below casts to Dome.
				ImageResource resource = program.AddImage(TextureMapping.Dome);
				GuiJobsProgram.Place(chapter.GetTrack(0), resource, TimeSpan.FromSeconds(2));
				Bookmark bookmark = new Bookmark();
				bookmark.Time = TimeSpan.FromSeconds(4);
				chapter.AddBookmark(bookmark);
				// The absolute path, kept for comparison after reloading while the URL turns
				// relative on save.
				string image = resource.Path;

				// Save As appends the extension and stores the resource relative to the show.
				program.Boxes.ChooseFile(Path.Combine(program.Dir, "trip"));
				controller.SaveShowAs();
				string file = Path.Combine(program.Dir, "trip.show.xml");
				Assert.Equal(file, controller.ShowFilePath.FullName);
				// The image lies in the show's folder, so its relative URL is just the file name.
				Assert.Equal("pic.png", resource.URL);
				controller.Show.Comment = "changed";
				Assert.True(controller.ShowWasModified);
				// Save reuses the path from Save As, so no file name is queued for it and it still
				// returns true.
				Assert.True(controller.SaveShow());
				Assert.False(controller.ShowWasModified);

				// A new show first, so the comment, bookmark and object checked below can only
				// come from the file.
				controller.NewShow();
				program.Boxes.ChooseFile(file);
				controller.LoadShow();

				Assert.Empty(program.Boxes.Texts);
				Assert.Equal(file, controller.ShowFilePath.FullName);
				Assert.Equal("changed", controller.Show.Comment);
				Chapter readChapter = controller.Show.GetChapter(0);
				Assert.Equal(TimeSpan.FromSeconds(4), readChapter.GetBookmark(0).Time);
				Dome dome = (Dome)readChapter.GetTrack(0).GetMediaObject(0);
				Assert.Equal(TimeSpan.FromSeconds(2), dome.StartTime);
				ImageResource read = (ImageResource)dome.Resource;
				Assert.Same(read, controller.Show.ResourceList.GetResource(0));
				Assert.Equal(image, read.Path);
				// 30 is the width of the bitmap AddImage wrote, so the image file was read through
				// its relative URL.
				Assert.Equal(30, read.Width);
			}
		}

		[Fact]
		public void CancelledSaveAsOfAChangedNewShowKeepsItUnsaved()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				program.AddChapter();
				Assert.True(program.Controller.ShowWasModified);

				// Yes to saving the changes, then the Save As dialog is cancelled.
				Assert.False(program.Controller.SaveShowIfModified());
				// A cancelled Save As leaves no file path and keeps the modified flag set.
				Assert.Null(program.Controller.ShowFilePath);
				Assert.True(program.Controller.ShowWasModified);
			}
		}

		[Fact]
		public void MediaFileOpensAsAVirtualShowOfOneObject()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				string media = Path.Combine(program.Dir, "clip.media.xml");
				// A media description with duration, dome mapping and size; 12.5 becomes the
				// Dome's duration checked below.
				File.WriteAllText(media, "<Media duration=\"12.5\" mapping=\"dome\" width=\"640\" height=\"480\"/>");
				program.Boxes.ChooseFile(media);
				program.Controller.LoadMediaFile();

				Show show = program.Controller.Show;
				Assert.Equal(VirtualMediaType.VIDEO_DOME, show.VirtualMediaType);
				// A show made from a media file has no file path of its own.
				Assert.Null(program.Controller.ShowFilePath);
				Assert.Equal(1, show.NumChapters());
				Track track = show.GetChapter(0).GetTrack(0);
				Dome dome = (Dome)track.GetMediaObject(0);
				Assert.Equal(TimeSpan.FromSeconds(12.5), dome.Duration);
				Assert.Equal(media, ((FixedVideoResource)dome.Resource).Path);
			}
		}
	}
}
