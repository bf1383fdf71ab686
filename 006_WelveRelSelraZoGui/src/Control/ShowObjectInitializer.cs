using System;
using System.IO;
using System.Windows.Forms;

using log4net;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;

namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// Sets up resources after a show was read and when they are created: the file of a
	/// loadable resource, its media info and texture mapping, the parameters of a planetarium
	/// and the devices of an external-device file; new resources are added to the show.
	/// </summary>
	public class ShowObjectInitializer
	{
		private static ILog _log = LogManager.GetLogger(typeof(ShowObjectInitializer));

		private Controller _controller;
		private PlanetariumParser _planetariumParser;
		private ExternalConfigParser _externalConfigParser = new ExternalConfigParser();

		/// <summary>
		/// The controller whose show, path resolver and configuration are used.
		/// </summary>
		public Controller Controller
		{
			get { return _controller; }
			set { _controller = value; }
		}

		/// <summary>
		/// Prepares the resources of a show just read: each file path stored relative to the show
		/// (or a base path) is resolved, and planetarium and external-device files are read, before
		/// the show's objects are initialized.
		/// </summary>
		/// <param name="show">the show read</param>
		/// <param name="showDirectory">the folder of the show file</param>
		public void InitializeShowResources(Show show, string showDirectory)
		{
			foreach (Resource resource in show.ResourceList.Resources)
			{
				LoadableResource loadable = resource as LoadableResource;
				if (loadable == null)
				{
					continue;
				}
				if (!(loadable is LiveVideoResource) && loadable.URL != null && loadable.URL.Length > 0 &&
					(loadable.OriginalURL == null || loadable.OriginalURL.Length == 0))
				{
					loadable.OriginalURL = _controller.PathResolver.Unresolve(loadable.URL, showDirectory);
				}
				ReadContent(loadable, false);
			}
		}

		/// <summary>
		/// Makes a new resource usable: a loadable one without a file asks for its file, a font
		/// asks for its font.
		/// </summary>
		/// <param name="resource">the new resource</param>
		/// <param name="appendToShow">whether to add it to the show's resources</param>
		/// <param name="setTextureMapping">whether to ask for the texture mapping of an image or video</param>
		/// <returns>false if the user cancelled</returns>
		public bool InitializeNewResource(Resource resource, bool appendToShow, bool setTextureMapping)
		{
			bool dummy = false;
			LoadableResource loadable = resource as LoadableResource;
			if (loadable is LiveVideoResource || (loadable != null && loadable.URL != null))
			{
				InitializeLoadableResource(loadable, loadable.URL, appendToShow, setTextureMapping, true, ref dummy, ref dummy);
				return true;
			}
			if (loadable != null)
			{
				using (OpenFileDialog dialog = new OpenFileDialog())
				{
					_controller.PrepareOpenFileDialog(dialog, loadable, false);
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						return false;
					}
					bool cancelLoading = false;
					InitializeLoadableResource(loadable, dialog.FileName, appendToShow, setTextureMapping, true, ref dummy, ref cancelLoading);
					return !cancelLoading;
				}
			}

			FontResource font = resource as FontResource;
			if (font != null && font.Font == null)
			{
				using (FontDialog dialog = new FontDialog())
				{
					dialog.Font = FontResource.DEFAULT_FONT;
					if (dialog.ShowDialog() != DialogResult.OK)
					{
						return false;
					}
					font.Font = dialog.Font;
				}
			}
			if (appendToShow)
			{
				_controller.Show.ResourceList.AddResource(resource);
			}
			return true;
		}

		/// <summary>
		/// Gives a loadable resource its file and reads what the file tells about it.
		/// </summary>
		/// <param name="resource">the resource</param>
		/// <param name="filePath">its file, or null for a live source</param>
		/// <param name="appendToShow">whether to add it to the show's resources</param>
		/// <param name="setTextureMapping">whether to ask for the texture mapping when the file does not give it</param>
		/// <param name="showErrors">whether a file that cannot be read is reported in a message box</param>
		/// <param name="noMoreMessages">set when the user chose the mapping for all further files</param>
		/// <param name="cancelLoading">set when the user cancelled the mapping choice; the resource is then not added</param>
		/// <returns>the resource's texture mapping (Unspecified for other resources)</returns>
		public TextureMapping InitializeLoadableResource(LoadableResource resource, string filePath, bool appendToShow,
			bool setTextureMapping, bool showErrors, ref bool noMoreMessages, ref bool cancelLoading)
		{
			if (filePath != null)
			{
				resource.URL = filePath;
				resource.OriginalURL = filePath;
			}
			ReadContent(resource, showErrors);

			TextureResource texture = resource as TextureResource;
			if (texture != null && setTextureMapping && texture.Mapping == TextureMapping.Unspecified)
			{
				using (TextureMappingChooser chooser = new TextureMappingChooser(texture))
				{
					// The choice may be taken for the further files only when there are any.
					chooser.EnableUseMappingForAllBox(!showErrors);
					if (chooser.ShowDialog() != DialogResult.OK)
					{
						cancelLoading = true;
						return TextureMapping.Unspecified;
					}
					texture.Mapping = chooser.SelectedMapping;
					noMoreMessages = chooser.UseMappingForAll;
				}
			}

			if (appendToShow)
			{
				_controller.Show.ResourceList.AddResource(resource);
			}
			return (texture != null) ? texture.Mapping : TextureMapping.Unspecified;
		}

		/// <summary>
		/// Reads the animatable parameters of the planetarium file.
		/// </summary>
		public void ParsePlanetarium(PlanetariumResource resource)
		{
			if (_planetariumParser == null)
			{
				_planetariumParser = new PlanetariumParser(_controller.AppConfiguration);
			}
			resource.Parameters = _planetariumParser.Parse(resource.Path);
		}

		/// <summary>
		/// Reads the devices of the external-device file.
		/// </summary>
		public void ParseExternalConfig(ExternalConfigResource resource)
		{
			_externalConfigParser.Parse(resource);
		}

		/// <summary>
		/// Reads the media info of a playable resource whose file exists and the content of a
		/// planetarium or external-device file. A file that cannot be read leaves the resource
		/// without it; the error is logged and, if asked, shown.
		/// </summary>
		private void ReadContent(LoadableResource resource, bool showErrors)
		{
			try
			{
				if (resource is PlanetariumResource)
				{
					ParsePlanetarium(resource as PlanetariumResource);
				}
				else if (resource is ExternalConfigResource)
				{
					ParseExternalConfig(resource as ExternalConfigResource);
				}
				else if (resource is PlayableResource && resource.Path != null && File.Exists(resource.Path))
				{
					(resource as PlayableResource).CheckMediaInfo();
				}
			}
			catch (Exception e)
			{
				_log.Error("Could not read the resource file " + resource.Path, e);
				if (showErrors)
				{
					MessageBox.Show(App.I18nHelper.GetStringIfDefined("resource.file.unreadable", "The resource file could not be read:") + "\r\n\r\n" +
						resource.Path + "\r\n" + e.Message,
						App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error"),
						MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
	}
}
