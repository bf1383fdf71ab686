using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Tests.GuiJobs
{
	/// <summary>
	/// Editing jobs on the show the controller holds: Undo/Redo, chapters, layers and tracks from
	/// the timeline toolbar, resources, media objects, bookmarks and triggers, animations.
	/// </summary>
	[Collection("GuiJobs")]
	public class GuiJobsEditTests
	{
		private const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// Clicks a button of the editor's timeline toolbar.
		/// </summary>
		private static void Click(EditorControl editor, string buttonName)
		{
			ToolBarButton button = (ToolBarButton)typeof(EditorControl).GetField(buttonName, PRIVATE).GetValue(editor);
			typeof(ToolBar).GetMethod("OnButtonClick", PRIVATE).Invoke(button.Parent, new object[] { new ToolBarButtonClickEventArgs(button) });
		}

		/// <summary>
		/// A chapter with a layer and a track, made by the toolbar's Add Chapter.
		/// </summary>
		private static Chapter AddChapter(GuiJobsProgram program)
		{
			Click(program.Form.EditorControl, "toolBarButtonAddChapter");
			return program.Controller.Show.GetChapter(program.Controller.Show.NumChapters() - 1);
		}

		private static ImageResource AddImage(GuiJobsProgram program, TextureMapping mapping)
		{
			string image = Path.Combine(program.Dir, "pic.png");
			using (Bitmap bitmap = new Bitmap(30, 20))
			{
				bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
			}
			ImageResource resource = new ImageResource();
			program.Controller.InitializeLoadableResource(resource, image, true, false);
			resource.Mapping = mapping;
			return resource;
		}


		/// <summary>
		/// Places a media object of the resource on the track, as a drop from the resource list does.
		/// </summary>
		private static MediaObject Place(Track track, TextureResource resource, TimeSpan startTime)
		{
			Type type = LayerMediaObjectHelper.MediaObjectTypeFromMapping(resource.Mapping, track.Layer.Type);
			MediaObject mediaObject = (MediaObject)Activator.CreateInstance(type);
			((IMediaObjectWithResource)mediaObject).Resource = resource;
			mediaObject.StartTime = startTime;
			mediaObject.Track = track;
			mediaObject.Initialize();
			track.AddMediaObject(mediaObject);
			return mediaObject;
		}

		[Fact]
		public void PropertyChangeIsUndoneAndRedone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Controller controller = program.Controller;
				controller.Show.Comment = "changed";
				Assert.True(controller.ShowWasModified);

				controller.Undo();
				Assert.Null(controller.Show.Comment);
				Assert.False(controller.UndoChangesAvailable);
				Assert.True(controller.RedoChangesAvailable);

				controller.Redo();
				Assert.Equal("changed", controller.Show.Comment);
				Assert.True(controller.UndoChangesAvailable);
				Assert.False(controller.RedoChangesAvailable);
			}
		}

		[Fact]
		public void ToolbarAddsChapterLayerAndTrackAndRemovalIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Controller controller = program.Controller;
				Show show = controller.Show;
				Chapter chapter = AddChapter(program);
				Assert.Equal(1, show.LayerList.NumLayers());
				Assert.Same(show.LayerList.GetLayer(0), chapter.GetTrack(0).Layer);

				Click(program.Form.EditorControl, "toolBarButtonAddLayer");
				Assert.Equal(2, show.LayerList.NumLayers());
				Assert.Equal(2, chapter.NumTracks());

				Assert.Equal(1, controller.DeleteShowObject(chapter.GetTrack(1), true, 1));
				Assert.Equal(1, chapter.NumTracks());

				controller.Undo();
				Assert.Equal(2, chapter.NumTracks());
				controller.Undo();
				Assert.Equal(1, show.LayerList.NumLayers());
				Assert.Equal(1, chapter.NumTracks());
				controller.Undo();
				Assert.Equal(0, show.NumChapters());
				Assert.Equal(0, show.LayerList.NumLayers());
			}
		}
		[Fact]
		public void ImageFileBecomesAResourceOfTheShowAndItsRemovalIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Controller controller = program.Controller;
				ImageResource resource = AddImage(program, TextureMapping.Planar);
				Assert.Same(resource, controller.Show.ResourceList.GetResource(0));
				Assert.Equal(30, resource.Width);
				Assert.Equal(20, resource.Height);
				Assert.True(ResourceHelper.CheckResourceFileCompatibility(typeof(ImageResource), resource.Path));
				Assert.False(ResourceHelper.CheckResourceFileCompatibility(typeof(ImageResource), "notes.txt"));

				Assert.Equal(1, controller.DeleteShowObject(resource, false, 1));
				Assert.Equal(0, controller.Show.ResourceList.Resources.Count);
				controller.Undo();
				Assert.Same(resource, controller.Show.ResourceList.GetResource(0));
			}
		}

		[Fact]
		public void MediaObjectsOnATrackKeepApartAndPlacingIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Track track = AddChapter(program).GetTrack(0);
				ImageResource resource = AddImage(program, TextureMapping.Dome);
				MediaObject first = Place(track, resource, TimeSpan.Zero);
				MediaObject second = Place(track, resource, TimeSpan.FromSeconds(20));
				Assert.IsType<Dome>(first);
				// the configured default duration
				Assert.Equal(TimeSpan.FromSeconds(10), first.Duration);

				ShowConstraintResult refused = ShowConstraintResult.OK;
				try
				{
					second.StartTime = TimeSpan.FromSeconds(5);
				}
				catch (ShowConstraintException e)
				{
					refused = e.Result;
				}
				Assert.Equal(ShowConstraintResult.MediaObjectIntersection, refused);
				Assert.Equal(TimeSpan.FromSeconds(20), second.StartTime);

				program.Controller.Undo();
				Assert.Empty(program.Boxes.Texts);
				Assert.Equal(1, track.NumMediaObjects());
				Assert.Same(first, track.GetMediaObject(0));
			}
		}

		[Fact]
		public void BookmarksOfAChapterMayNotShareATimeAndTheirRemovalIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Chapter chapter = AddChapter(program);
				Bookmark first = new Bookmark();
				first.Time = TimeSpan.FromSeconds(5);
				chapter.AddBookmark(first);
				Bookmark second = new Bookmark();
				second.Time = TimeSpan.FromSeconds(8);
				chapter.AddBookmark(second);
				Trigger trigger = new Trigger();
				trigger.Time = TimeSpan.FromSeconds(3);
				chapter.AddTrigger(trigger);
				Assert.Equal("break", trigger.Type);

				string message = null;
				try
				{
					second.Time = TimeSpan.FromSeconds(5);
				}
				catch (ShowConstraintException e)
				{
					message = e.Message;
				}
				Assert.NotEmpty(message);
				Assert.Equal(TimeSpan.FromSeconds(8), second.Time);

				Assert.Equal(1, program.Controller.DeleteShowObject(first, true, 1));
				Assert.Equal(1, program.Controller.DeleteShowObject(trigger, true, 1));
				Assert.Equal(1, chapter.NumBookmarks());
				Assert.Equal(0, chapter.NumTriggers());
				program.Controller.Undo();
				program.Controller.Undo();
				Assert.Same(first, chapter.GetBookmark(0));
				Assert.Same(trigger, chapter.GetTrigger(0));
			}
		}

		[Fact]
		public void AnimationFollowsItsObjectWhenResizedAndItsAdditionIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Controller controller = program.Controller;
				Track track = AddChapter(program).GetTrack(0);
				MediaObject dome = Place(track, AddImage(program, TextureMapping.Dome), TimeSpan.Zero);
				IAnimatableMediaObject animatable = (IAnimatableMediaObject)dome;

				// as the animation editor adds a parameter: over the whole object, key frames 0 and 1
				Parameter parameter = (Parameter)animatable.AnimatableParameters[0];
				Animation animation = new Animation();
				animation.Parameter = parameter;
				animation.Duration = dome.Duration;
				controller.SetUndoLinking(true);
				animatable.AddAnimation(animation);
				KeyFrame start = new KeyFrame();
				start.Key = 0;
				start.Value = parameter.Value;
				KeyFrame end = new KeyFrame();
				end.Key = 1;
				end.Value = parameter.Value;
				animation.AddKeyFrame(start);
				animation.AddKeyFrame(end);
				controller.SetUndoLinking(false);
				Assert.Equal(ResizeBehavior.AutoResizing, animation.ResizeBehavior);

				ShowConstraintResult refused = ShowConstraintResult.OK;
				try
				{
					end.Key = 1.5;
				}
				catch (ShowConstraintException e)
				{
					refused = e.Result;
				}
				Assert.Equal(ShowConstraintResult.KeyFrameKeyGreaterOne, refused);

				controller.Undo();
				Assert.Equal(0, animatable.NumAnimations());
				controller.Redo();
				Assert.Same(animation, animatable.GetAnimation(0));
				Assert.Equal(2, animation.NumKeyFrames());

				// stretching the object stretches an auto-resizing animation with its key frames
				dome.Duration = TimeSpan.FromSeconds(20);
				Assert.Equal(TimeSpan.FromSeconds(20), animation.Duration);
				Assert.Equal(TimeSpan.FromSeconds(20), end.KeyTime);
				// shortening it cuts one fixed in time, its last key frame at the new end
				animation.ResizeBehavior = ResizeBehavior.FixedInTime;
				dome.Duration = TimeSpan.FromSeconds(15);
				Assert.Equal(TimeSpan.FromSeconds(15), animation.Duration);
				Assert.Equal(2, animation.NumKeyFrames());
				Assert.Equal(1.0, animation.GetKeyFrame(1).Key);
				Assert.Empty(program.Boxes.Texts);
			}
		}
	}
}
