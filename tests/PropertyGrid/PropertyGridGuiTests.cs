/*
 * Covers two GUI helpers. PropertyTable's values are read and written through the property
 * descriptors TypeDescriptor reports for it. ResourceHelper.ReadMediaInfo fills in an image
 * resource's size, or a Uniview resource's duration, from the file at its URL. The media tests
 * write their input files into the temp folder under fixed names.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using WelveRel.SelraZo.Gui;
using WelveRel.SelraZo.Gui.Model;
using Xunit;

namespace WelveRel.SelraZo.Tests.PropertyGrid
{
	public class PropertyGridGuiTests
	{
		/// <summary>
		/// A plain property for a PropertyTable spec.
		/// </summary>
		public class PropertyGridTableModel
		{
			public int Count { get; set; }
		}

		[Fact]
		public void PropertyTableShowsItsValuesThroughTheGridDescriptors()
		{
			PropertyTable table = new PropertyTable();
			// The spec is built from the model's Count PropertyInfo with 0 as its second argument.
			// The table then holds its value under the name Count.
			table.Properties.Add(new PropertySpec(typeof(PropertyGridTableModel).GetProperty("Count"), 0));
			table["Count"] = 3;

			System.ComponentModel.PropertyDescriptor count = TypeDescriptor.GetProperties(table)["Count"];
			Assert.Equal(3, count.GetValue(table));
			count.SetValue(table, 7);
			Assert.Equal(7, table["Count"]);
		}

		[Fact]
		public void ReadMediaInfoGivesAnImageResourceItsPictureSize()
		{
			string path = Path.Combine(Path.GetTempPath(), "PropertyGridGuiTests.png");
			using (Bitmap bitmap = new Bitmap(30, 20))
			{
				bitmap.Save(path, System.Drawing.Imaging.ImageFormat.Png);
			}
			ImageResource resource = new ImageResource();
			resource.URL = path;

			ResourceHelper.ReadMediaInfo(resource);

			Assert.Equal(30, resource.Width);
			Assert.Equal(20, resource.Height);
		}

		[Fact]
		public void ReadMediaInfoGivesAFlightPathWithOnlyAnEndKeyThatLength()
		{
			string path = Path.Combine(Path.GetTempPath(), "PropertyGridGuiTests.time");
			// The file holds only the camerakeys header and an endKey of 5000. That value gives
			// the 5 s which, with the fixed 2 s, makes the expected 7 s.
			File.WriteAllText(path, "camerakeys\nendKey 5000\n");
			UniviewResource resource = new UniviewResource();
			resource.URL = path;

			ResourceHelper.ReadMediaInfo(resource);

			// 5 s and the 2 s every flight path gets
			Assert.Equal(TimeSpan.FromSeconds(7), resource.Duration);
		}
	}
}
