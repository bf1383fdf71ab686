using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Tests.GuiJobs
{
	/// <summary>
	/// The GUI as App.Main joins it, without showing the window: the main form and its
	/// controller, a folder for the files of a job, and a stand-in for the user at the dialogs.
	/// There is no cluster configuration, so the program runs as a single player.
	/// </summary>
	public class GuiJobsProgram : IDisposable
	{
		private const BindingFlags PRIVATE = BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>The stand-in for the user.</summary>
		public GuiJobsMessageBoxes Boxes;
		/// <summary>The main form (never shown).</summary>
		public MainForm Form;
		/// <summary>The controller the main form runs with.</summary>
		public Controller Controller;
		/// <summary>A folder of its own for the job's files.</summary>
		public string Dir;

		// Opening a show makes its folder the current one; it is given back before the folder goes.
		private string _currentDirectory = Directory.GetCurrentDirectory();

		/// <summary>
		/// Starts the program's main form and controller.
		/// </summary>
		public GuiJobsProgram() : this(null)
		{
		}

		/// <summary>
		/// Starts the program with this cluster configuration (devices included), when not null.
		/// </summary>
		public GuiJobsProgram(string config)
		{
			Dir = Path.Combine(Path.GetTempPath(), "GuiJobs" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(Dir);
			if (config != null)
			{
				File.WriteAllText(Path.Combine(Dir, "Config.xml"), config);
			}
			// Mono's file dialogs open on the desktop folder while no show folder is known; a new
			// machine has none, and the dialog's complaint about it would stop the answerer.
			Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			Boxes = new GuiJobsMessageBoxes();
			App.ClusterConfigFileLocation = Path.Combine(Dir, "Config.xml");
			Form = new MainForm();
			// The window exists as after start-up (views post their updates to it), but is not shown.
			IntPtr handle = Form.Handle;
			Controller = new Controller(Form);
			Boxes.Texts.Clear();
		}

		/// <summary>
		/// Clicks a button of the editor's timeline toolbar.
		/// </summary>
		public void Click(string buttonName)
		{
			ToolBarButton button = (ToolBarButton)typeof(EditorControl).GetField(buttonName, PRIVATE).GetValue(Form.EditorControl);
			typeof(ToolBar).GetMethod("OnButtonClick", PRIVATE).Invoke(button.Parent, new object[] { new ToolBarButtonClickEventArgs(button) });
		}

		/// <summary>
		/// Clicks an entry of the chapter tab's context menu, opened on the chapter.
		/// </summary>
		public void ChapterMenu(string menuItemName, Chapter chapter)
		{
			MoveChapterMenuItem item = (MoveChapterMenuItem)typeof(EditorControl).GetField(menuItemName, PRIVATE).GetValue(Form.EditorControl);
			item.Chapter = chapter;
			item.PerformClick();
		}

		/// <summary>
		/// A chapter made by the toolbar's Add Chapter (with a layer and a track in a show without layers).
		/// </summary>
		public Chapter AddChapter()
		{
			Click("toolBarButtonAddChapter");
			return Controller.Show.GetChapter(Controller.Show.NumChapters() - 1);
		}

		/// <summary>
		/// An image file of 30 x 20 pixels added to the show's resources as a dropped file is,
		/// then given its mapping.
		/// </summary>
		public ImageResource AddImage(TextureMapping mapping)
		{
			string image = Path.Combine(Dir, "pic.png");
			using (Bitmap bitmap = new Bitmap(30, 20))
			{
				bitmap.Save(image, System.Drawing.Imaging.ImageFormat.Png);
			}
			ImageResource resource = new ImageResource();
			Controller.InitializeLoadableResource(resource, image, true, false);
			resource.Mapping = mapping;
			return resource;
		}

		/// <summary>
		/// Places a media object of the resource on the track, as a drop from the resource list does.
		/// </summary>
		public static MediaObject Place(Track track, TextureResource resource, TimeSpan startTime)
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

		/// <summary>
		/// Closes the form and removes the job's files.
		/// </summary>
		public void Dispose()
		{
			Form.Dispose();
			Boxes.Dispose();
			Directory.SetCurrentDirectory(_currentDirectory);
			Directory.Delete(Dir, true);
		}
	}
}
