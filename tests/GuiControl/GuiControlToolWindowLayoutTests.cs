/*
 * Round-trips one tool-window layout through XmlIO: it fills a UserConfiguration, writes it to a
 * temporary file, reads it back and deletes the file. Then it compares the name, floating flag,
 * width and Y of the first layout read.
 */
using System.IO;
using Xunit;

using WelveRel.SelraZo.Gui.Control;

namespace WelveRel.SelraZo.Tests.GuiControl
{
	/// <summary>
	/// The tool windows' layout is kept in the user configuration file.
	/// </summary>
	public class GuiControlToolWindowLayoutTests
	{
		[Fact]
		public void UserConfigurationKeepsToolWindowLayout()
		{
			UserConfiguration conf = new UserConfiguration();
			ToolWindowLayoutInfo layout = new ToolWindowLayoutInfo();
			layout.Name = "editor.propertiesToolWindow";
			layout.IsFloating = true;
			layout.Width = 300;
			layout.Height = 200;
			layout.X = 40;
			layout.Y = 50;
			conf.ToolWindowLayouts.Add(layout);

			string path = Path.GetTempFileName();
			XmlIO xmlIO = new XmlIO();
			xmlIO.WriteUserConfigurationToXmlFile(path, conf);
			UserConfiguration read = xmlIO.ReadUserConfigurationFromXmlFile(path);
			File.Delete(path);

			// The layout list is untyped, so the entry read back is cast to ToolWindowLayoutInfo.
			ToolWindowLayoutInfo readLayout = (ToolWindowLayoutInfo)read.ToolWindowLayouts[0];
			Assert.Equal("editor.propertiesToolWindow", readLayout.Name);
			Assert.True(readLayout.IsFloating);
			Assert.Equal(300, readLayout.Width);
			Assert.Equal(50, readLayout.Y);
		}
	}
}
