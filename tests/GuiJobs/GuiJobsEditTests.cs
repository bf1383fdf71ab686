/*
 * Tests that drive the show editor the way a user would, through the controller, the timeline
 * toolbar and the chapter tab's context menu, and then check the show model and the Undo/Redo
 * history. Each test builds a new GuiJobsProgram in a using block, and disposing it removes the
 * temporary folder. AddChapter clicks Add Chapter and returns the last chapter. AddImage writes a
 * 30 x 20 PNG into the folder and registers it as a resource. Place picks the media object type
 * from the resource mapping and the layer type, then adds the object to the track. Boxes answers
 * dialogs on a 50 ms timer, and Boxes.Texts counts the message boxes that a job raised.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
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
		/// <summary>
		/// Setting a show property is one undo step. After one Undo the comment is null again and
		/// nothing is left to undo, so the new show had no earlier history. Redo brings the change
		/// back and leaves nothing to redo.
		/// </summary>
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

		/// <summary>
		/// Duplicating a chapter copies it deeply: the copy's media object is a new object with an
		/// Id of its own. The duplication and the move are separate undo steps, and they are undone
		/// in reverse order.
		/// </summary>
		[Fact]
		public void ChapterIsAddedWithLayerAndTrackDuplicatedAndMovedAndUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Controller controller = program.Controller;
				Show show = controller.Show;
				// Add Chapter on a show without layers also creates one layer and a track bound to
				// it.
				Chapter chapter = program.AddChapter();
				Assert.Equal(1, show.LayerList.NumLayers());
				Assert.Same(show.LayerList.GetLayer(0), chapter.GetTrack(0).Layer);
				MediaObject dome = GuiJobsProgram.Place(chapter.GetTrack(0), program.AddImage(TextureMapping.Dome), TimeSpan.Zero);

				// the chapter tab's context menu: Duplicate (after it), then Move Left
				program.ChapterMenu("menuItemDuplicateChapter", chapter);
				// The answerer confirms the duplication dialog with OK, and the copy is inserted
				// right after the original, at index 1.
				Chapter copy = show.GetChapter(1);
				Assert.NotSame(chapter, copy);
				Assert.NotSame(dome, copy.GetTrack(0).GetMediaObject(0));
				Assert.NotEqual(dome.Id, copy.GetTrack(0).GetMediaObject(0).Id);
				program.ChapterMenu("menuItemMoveChapterLeft", copy);
				Assert.Same(copy, show.GetChapter(0));

				// The first Undo reverses the move, the second removes the copy, and neither one
				// raises a message box.
				controller.Undo();
				Assert.Same(chapter, show.GetChapter(0));
				controller.Undo();
				Assert.Equal(1, show.NumChapters());
				Assert.Empty(program.Boxes.Texts);
			}
		}

		/// <summary>
		/// A view made before the edits must follow them. After the move and the duplication the
		/// show's order is second, its copy, then the first chapter.
		/// </summary>
		[Fact]
		public void ChapterViewsKeepTheShowsOrderAfterAMoveAndADuplication()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Show show = program.Controller.Show;
				program.AddChapter();
				Chapter second = program.AddChapter();
				ShowRepresentation view = program.Controller.EditorController.CreateViewRepresentation();
				program.ChapterMenu("menuItemMoveChapterLeft", second);
				program.ChapterMenu("menuItemDuplicateChapter", second);
				Assert.Equal(3, view.Chapters.Count);
				for (int i = 0; i < show.NumChapters(); ++i)
				{
					// Each ChapterRepresentation at index i must stand for the show's chapter at
					// index i.
					Assert.Same(show.GetChapter(i), ((ChapterRepresentation)view.Chapters[i]).RepresentedChapter);
				}
			}
		}

		[Fact]
		public void ChapterDuplicationClosedWithoutOkAddsNoChapter()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Chapter chapter = program.AddChapter();
				// The answerer closes the duplication dialog with Cancel instead of OK, so no copy
				// is made.
				program.Boxes.DialogAnswer = System.Windows.Forms.DialogResult.Cancel;
				program.ChapterMenu("menuItemDuplicateChapter", chapter);
				Assert.Equal(1, program.Controller.Show.NumChapters());
			}
		}

		[Fact]
		public void LayerGetsATrackInTheSelectedChapterAndTrackRemovalIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Controller controller = program.Controller;
				Show show = controller.Show;
				Chapter chapter = program.AddChapter();
				// Add Layer adds a second layer and, in the chapter just added, a track bound to
				// it.
				program.Click("toolBarButtonAddLayer");
				Assert.Equal(2, show.LayerList.NumLayers());
				Assert.Equal(2, chapter.NumTracks());
				Track track = chapter.GetTrack(1);
				Assert.Same(show.LayerList.GetLayer(1), track.Layer);
				MediaObject dome = GuiJobsProgram.Place(track, program.AddImage(TextureMapping.Dome), TimeSpan.Zero);

				// a track with objects is removed after the (stronger) confirmation, its objects with it
				Assert.Equal(1, controller.DeleteShowObject(track, true, 1));
				// Exactly one message box was shown, and the answerer's default answer Yes let the
				// removal go ahead.
				Assert.Equal(1, program.Boxes.Texts.Count);
				Assert.Equal(1, chapter.NumTracks());

				// Undo puts back the same Track object at index 1, with its media object still on
				// it.
				controller.Undo();
				Assert.Same(track, chapter.GetTrack(1));
				Assert.Same(dome, track.GetMediaObject(0));

				// a new layer (selected as it comes) removed from the toolbar leaves the selection,
				// so Add Track then has no layer to add a track for
				program.Click("toolBarButtonAddLayer");
				program.Click("toolBarButtonRemoveLayer");
				// The layer count is back to 2 because Remove Layer took away the layer just
				// added, and its track with it.
				Assert.Equal(2, show.LayerList.NumLayers());
				Assert.Null(controller.EditorController.FirstSelectedShowObject);
				// With nothing selected, Add Track adds no track and raises a second message box.
				program.Click("toolBarButtonAddTrack");
				Assert.Equal(2, chapter.NumTracks());
				Assert.Equal(2, program.Boxes.Texts.Count);
			}
		}

		[Fact]
		public void ImageFileBecomesAResourceOfTheShowAndItsRemovalIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Controller controller = program.Controller;
				ImageResource resource = program.AddImage(TextureMapping.Planar);
				Assert.Same(resource, controller.Show.ResourceList.GetResource(0));
				// The resource's size matches the 30 x 20 bitmap that AddImage wrote.
				Assert.Equal(30, resource.Width);
				Assert.Equal(20, resource.Height);
				// The written .png file is accepted as an image resource, and a text file name is
				// not.
				Assert.True(ResourceHelper.CheckResourceFileCompatibility(typeof(ImageResource), resource.Path));
				Assert.False(ResourceHelper.CheckResourceFileCompatibility(typeof(ImageResource), "notes.txt"));

				// a resource in use goes with its media objects, after the confirmation; the objects
				// leave their group, which goes when emptied
				Chapter chapter = program.AddChapter();
				program.Click("toolBarButtonAddLayer");
				Track track = chapter.GetTrack(0);
				// The mapping is switched to Dome after the resource is added, and Place reads it
				// to choose each object's type.
				resource.Mapping = TextureMapping.Dome;
				MediaObject dome = GuiJobsProgram.Place(track, resource, TimeSpan.Zero);
				MediaObject other = GuiJobsProgram.Place(chapter.GetTrack(1), resource, TimeSpan.Zero);
				MediaObjectGroup group = new MediaObjectGroup();
				chapter.AddMediaObjectGroup(group);
				group.AddMember(dome);
				group.AddMember(other);
				// One confirmation removes the resource, both of its objects on both tracks, and
				// the group once its last member is gone.
				Assert.Equal(1, controller.DeleteShowObject(resource, true, 1));
				Assert.Equal(1, program.Boxes.Texts.Count);
				Assert.Equal(0, controller.Show.ResourceList.Resources.Count);
				Assert.Equal(0, track.NumMediaObjects());
				Assert.Equal(0, group.NumMember());
				Assert.Equal(0, chapter.NumMediaObjectGroups());

				// One Undo brings back the resource, the objects, their group membership and the
				// group itself.
				controller.Undo();
				Assert.Same(resource, controller.Show.ResourceList.GetResource(0));
				Assert.Same(dome, track.GetMediaObject(0));
				Assert.Same(group, dome.MediaObjectGroup);
				Assert.Equal(2, group.NumMember());
			}
		}

		[Fact]
		public void DomeImageOnADomeLayerBecomesADome()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Track track = program.AddChapter().GetTrack(0);
				// On a layer of Dome type, a Dome-mapped image is placed as a Dome object.
				track.Layer.Type = LayerType.Dome;
				MediaObject dome = GuiJobsProgram.Place(track, program.AddImage(TextureMapping.Dome), TimeSpan.Zero);
				Assert.IsType<Dome>(dome);
			}
		}

		[Fact]
		public void LayerWithASphereStaysPlain()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Track track = program.AddChapter().GetTrack(0);
				// On a new chapter's layer, a Cube-mapped image is placed as a Sphere.
				Assert.IsType<Sphere>(GuiJobsProgram.Place(track, program.AddImage(TextureMapping.Cube), TimeSpan.Zero));
				// the choices the property grid offers for the layer's type
				Assert.True(track.Layer.ValidLayerTypes.Contains(LayerType.Plain));
			}
		}

		[Fact]
		public void LayerWithASphereOfADomeImageIsNotMadeADomeLayer()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Track track = program.AddChapter().GetTrack(0);
				// The Sphere is built by hand, because Place would not produce one for a Dome
				// mapping here.
				Sphere sphere = new Sphere();
				sphere.Resource = program.AddImage(TextureMapping.Dome);
				sphere.Track = track;
				sphere.Initialize();
				track.AddMediaObject(sphere);

				// The result starts as OK so the assertion fails if the setter throws nothing.
				ShowConstraintResult refused = ShowConstraintResult.OK;
				try
				{
					track.Layer.Type = LayerType.Dome;
				}
				catch (ShowConstraintException e)
				{
					refused = e.Result;
				}
				// The layer refuses the Dome type while it holds a Sphere, and it stays Plain.
				Assert.Equal(ShowConstraintResult.LayerMediaObjectCombinationInvalid, refused);
				Assert.Equal(LayerType.Plain, track.Layer.Type);
			}
		}

		[Fact]
		public void MediaObjectsOnATrackKeepApartAndPlacingIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Track track = program.AddChapter().GetTrack(0);
				ImageResource resource = program.AddImage(TextureMapping.Dome);
				MediaObject first = GuiJobsProgram.Place(track, resource, TimeSpan.Zero);
				// The second object starts at 20 s, after the first object's 0 to 10 s.
				MediaObject second = GuiJobsProgram.Place(track, resource, TimeSpan.FromSeconds(20));
				Assert.IsType<Dome>(first);
				// the configured default duration
				Assert.Equal(TimeSpan.FromSeconds(10), first.Duration);

				ShowConstraintResult refused = ShowConstraintResult.OK;
				try
				{
					// At 5 s the second object would overlap the first's 0 to 10 s, so the setter
					// throws and keeps 20 s.
					second.StartTime = TimeSpan.FromSeconds(5);
				}
				catch (ShowConstraintException e)
				{
					refused = e.Result;
				}
				Assert.Equal(ShowConstraintResult.MediaObjectIntersection, refused);
				Assert.Equal(TimeSpan.FromSeconds(20), second.StartTime);

				// The refused move left no undo step, so this one Undo removes the second placing
				// and the first object remains.
				program.Controller.Undo();
				Assert.Empty(program.Boxes.Texts);
				Assert.Equal(1, track.NumMediaObjects());
				Assert.Same(first, track.GetMediaObject(0));
			}
		}

		[Fact]
		public void TimeChangeOfAnObjectIsUndoneAndRedone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Track track = program.AddChapter().GetTrack(0);
				MediaObject dome = GuiJobsProgram.Place(track, program.AddImage(TextureMapping.Dome), TimeSpan.Zero);
				// SetTime changes the start and the duration as a single undo step, so one Undo
				// restores both and one Redo reapplies both.
				dome.SetTime(TimeSpan.FromSeconds(5), TimeSpan.FromSeconds(8));

				program.Controller.Undo();
				Assert.Equal(TimeSpan.Zero, dome.StartTime);
				Assert.Equal(TimeSpan.FromSeconds(10), dome.Duration);
				program.Controller.Redo();
				Assert.Equal(TimeSpan.FromSeconds(5), dome.StartTime);
				Assert.Equal(TimeSpan.FromSeconds(8), dome.Duration);
			}
		}

		[Fact]
		public void RepeatsOfAnObjectMayReachPastAnObjectOnAnotherTrack()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Chapter chapter = program.AddChapter();
				program.Click("toolBarButtonAddLayer");
				ImageResource resource = program.AddImage(TextureMapping.Dome);
				MediaObject first = GuiJobsProgram.Place(chapter.GetTrack(0), resource, TimeSpan.Zero);
				GuiJobsProgram.Place(chapter.GetTrack(1), resource, TimeSpan.FromSeconds(20));

				// The repeats reach past the start of the object on the other track. This is
				// accepted without an exception or a message box.
				first.NumRepeats = 2;
				Assert.Equal(2, first.NumRepeats);
				Assert.Empty(program.Boxes.Texts);
			}
		}

		[Fact]
		public void LayerColourAndOpacityChangesAreUndoneOnTheirOwnProperties()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Layer layer = program.AddChapter().GetTrack(0).Layer;
				// Each property set is its own undo step. The first Undo resets the background
				// opacity to 0 and leaves Opacity at 1. The second resets the modulation color to
				// White and leaves Color at Black.
				layer.ModulationColor = Color.Red;
				layer.BackgroundOpacity = 0.5;

				program.Controller.Undo();
				Assert.Equal(0.0, layer.BackgroundOpacity);
				Assert.Equal(1.0, layer.Opacity);
				program.Controller.Undo();
				Assert.Equal(Color.White, layer.ModulationColor);
				Assert.Equal(Color.Black, layer.Color);
			}
		}

		[Fact]
		public void BookmarksOfAChapterMayNotShareATimeAndTheirRemovalIsUndone()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				Chapter chapter = program.AddChapter();
				Bookmark first = new Bookmark();
				first.Time = TimeSpan.FromSeconds(5);
				chapter.AddBookmark(first);
				Bookmark second = new Bookmark();
				second.Time = TimeSpan.FromSeconds(8);
				chapter.AddBookmark(second);
				Trigger trigger = new Trigger();
				trigger.Time = TimeSpan.FromSeconds(3);
				chapter.AddTrigger(trigger);
				// A new trigger's type is "break".
				Assert.Equal("break", trigger.Type);

				string message = null;
				try
				{
					// The first bookmark already holds 5 s, so the setter throws with a message
					// and the time stays 8 s.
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
				// There is one Undo per deletion, and they bring back the same bookmark and
				// trigger objects.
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
				Track track = program.AddChapter().GetTrack(0);
				MediaObject dome = GuiJobsProgram.Place(track, program.AddImage(TextureMapping.Dome), TimeSpan.Zero);
				IAnimatableMediaObject animatable = (IAnimatableMediaObject)dome;

				// as the animation editor adds a parameter: over the whole object, key frames 0 and 1
				Parameter parameter = (Parameter)animatable.AnimatableParameters[0];
				Animation animation = new Animation();
				animation.Parameter = parameter;
				animation.Duration = dome.Duration;
				// Undo linking joins the addition and both key frames into one undo step, so one
				// Undo removes them all and one Redo restores them.
				controller.SetUndoLinking(true);
				animatable.AddAnimation(animation);
				KeyFrame start = new KeyFrame();
				// A key is a fraction of the animation's length: 0 is its start and 1 is its end.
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
					// A key above 1 is refused with KeyFrameKeyGreaterOne.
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
				// Key 1 of a 20 s animation falls at 20 s.
				Assert.Equal(TimeSpan.FromSeconds(20), end.KeyTime);
				// shortening it cuts one fixed in time, its last key frame at the new end
				animation.ResizeBehavior = ResizeBehavior.FixedInTime;
				dome.Duration = TimeSpan.FromSeconds(15);
				Assert.Equal(TimeSpan.FromSeconds(15), animation.Duration);
				Assert.Equal(2, animation.NumKeyFrames());
				// The last key frame still has key 1, which is now the 15 s end.
				Assert.Equal(1.0, animation.GetKeyFrame(1).Key);
				Assert.Empty(program.Boxes.Texts);
			}
		}

		[Fact]
		public void AnimationEditorNarrowedToItsNamesKeepsAPositiveMaximumZoom()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				MediaObject dome = GuiJobsProgram.Place(program.AddChapter().GetTrack(0), program.AddImage(TextureMapping.Dome), TimeSpan.Zero);
				using (AnimationEditorDialog dialog = new AnimationEditorDialog(program.Controller, (IAnimatableMediaObject)dome))
				{
					// The scroll panel and the zoom manager are private fields of the dialog, so
					// they are read by reflection.
					BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
					ScrollableControl scrollPanel = (ScrollableControl)typeof(AnimationEditorDialog).GetField("_scrollPanel", field).GetValue(dialog);
					ZoomTimeManager zoom = (ZoomTimeManager)typeof(AnimationEditorDialog).GetField("_zoomTimeManager", field).GetValue(dialog);

					// narrowed (in two steps, the first one lays the dialog out) until the scroll panel is 10 pixels
					// wider than the start of the media object, which leaves it less than no width; then resized once more
					dialog.Width -= scrollPanel.Width - dialog.MediaObjectStartPixelWithinParameterControl - 10;
					dialog.Width -= scrollPanel.Width - dialog.MediaObjectStartPixelWithinParameterControl - 10;
					// The width that fits the media object comes out negative.
					Assert.Equal(-5, dialog.MaxFittingWidthMediaObject);
					// This further resize recomputes the zoom, and the maximum time per pixel must
					// stay above zero despite the negative width.
					dialog.Height += 10;
					Assert.True(zoom.MaxTimePerPixel > TimeSpan.Zero);
				}
			}
		}

		[Fact]
		public void NewUniviewBoxStandsBesideItsLabelInsideItsPanel()
		{
			using (GuiJobsProgram program = new GuiJobsProgram())
			{
				// Both controls are searched for by name through all levels under the editor
				// control, and the first match is used.
				System.Windows.Forms.Control box = program.Form.EditorControl.Controls.Find("newUniviewPictureBox", true)[0];
				System.Windows.Forms.Control label = program.Form.EditorControl.Controls.Find("newUniviewLabel", true)[0];
				// the box whose double-click makes a Uniview resource can be seen and reached
				Assert.True(box.Parent.ClientRectangle.Contains(box.Bounds), box.Bounds.ToString());
				// The box's bounds are the failure message of the previous assertion, and the box
				// must sit on the same row as its label.
				Assert.Equal(label.Top, box.Top);
			}
		}
	}
}
