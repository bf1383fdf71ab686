/*
 * Checks that the GUI's embedded resources load: message texts that give type names, chooser and
 * editor dialogs built from resource sets, and the DTD a written show is validated against when
 * read. Shared setup is the constructor's first Show and a temporary folder for each instance,
 * removed with its files in Dispose. The round-trip tests build a show by hand, write it with
 * XmlIO and read it back.
 */
using System;
using System.Collections;
using System.IO;
using Xunit;

using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Tests.GuiResources
{
	/// <summary>
	/// The GUI's embedded resources: the message texts the model compares, the dialogs built from their
	/// resource sets, and the show DTD XmlIO validates with.
	/// </summary>
	public class GuiResourcesTests : IDisposable
	{
		private string _dir;

		public GuiResourcesTests()
		{
			// The helper reads its texts from the assembly of its first caller, so the first text is read by GUI
			// code (a new show reads its default name), as App.Main does.
			new Show();
			_dir = Path.Combine(Path.GetTempPath(), "GuiResourcesTests" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			Directory.Delete(_dir, true);
		}

		[Fact]
		public void TypeNamesTheOverlapRulesCompareComeFromTheMessages()
		{
			// The Ref suffix separates the media object names from the resource name; all three
			// are compared as plain strings.
			Assert.Equal("UniviewRef", new Uniview().TypeName);
			Assert.Equal("PlanetariumRef", new Planetarium().TypeName);
			Assert.Equal("Uniview", new UniviewResource().TypeName);
		}

		[Fact]
		public void ChooserDialogsOpenFromTheirResourceSets()
		{
			ArrayList types = new ArrayList();
			types.Add(VirtualMediaType.IMAGE_DOME);
			using (TextureMappingChooser mapping = new TextureMappingChooser(new ImageResource()))
			using (VirtualMediaTypeDialog virtualType = new VirtualMediaTypeDialog("dome.png", types))
			using (MediaObjectTypeChooser objectType = new MediaObjectTypeChooser(new Type[] { typeof(Billboard) }))
			using (MultilineTextEditorDialog text = new MultilineTextEditorDialog())
			{
				// A positive client size shows that each constructor loaded its layout and
				// produced a sized window.
				Assert.True(mapping.ClientSize.Height > 0 && virtualType.ClientSize.Height > 0);
				Assert.True(objectType.ClientSize.Width > 0 && text.ClientSize.Width > 0);
			}
		}

		[Fact]
		public void ShowWrittenByXmlIOValidatesAgainstTheEmbeddedDtd()
		{
			Show show = new Show();
			Chapter chapter = new Chapter();
			chapter.Id = "Chapter_1";
			Layer layer = new Layer("Layer_1");
			ImageResource image = new ImageResource();
			image.Id = "Image_1";
			image.URL = "dome.png";
			image.Mapping = TextureMapping.Dome;
			Billboard billboard = new Billboard();
			billboard.Id = "Billboard_1";
			billboard.ResourceId = image.Id;
			billboard.LayerId = layer.Id;
			chapter.XmlMediaObjects.Add(billboard);
			show.ResourceList.Resources.Add(image);
			show.LayerList.Layers.Add(layer);
			show.Chapters.Add(chapter);
			Bookmark bookmark = new Bookmark();
			bookmark.Id = "Bookmark_1";
			bookmark.Time = TimeSpan.FromSeconds(2);
			chapter.AddBookmark(bookmark);
			// Called after every object is in the show's lists, as in the other round-trip tests.
			show.Initialize();

			string path = Path.Combine(_dir, "test.show.xml");
			XmlIO xmlIO = new XmlIO();
			xmlIO.WriteShowToXmlFile(show, path, "UTF-8");
			bool idsCreated;
			// True as the second argument here, unlike the other reads, so this read validates
			// against the embedded DTD; one bookmark read back shows the parse went through.
			Show read = xmlIO.ReadShowFromXmlFile(path, true, null, out idsCreated);

			Assert.Equal(1, read.GetChapter(0).Bookmarks.Count);
		}

		[Fact]
		public void ShowWrittenWithAnUnknownEncodingNameIsWrittenInUtf8()
		{
			Show show = new Show();
			show.Comment = "unknown encoding";
			string path = Path.Combine(_dir, "encoding.show.xml");
			XmlIO xmlIO = new XmlIO();
			// The name is not a known encoding; reading the comment back shows the file was still
			// written in a form the reader parses.
			xmlIO.WriteShowToXmlFile(show, path, "no-such-encoding");
			bool idsCreated;
			Show read = xmlIO.ReadShowFromXmlFile(path, false, null, out idsCreated);

			Assert.Equal("unknown encoding", read.Comment);
		}
	}
}
