/*
 * Checks that PropertiesDeluxeTypeConverter, attached to a model through TypeConverterAttribute,
 * returns the model's properties sorted by PropertyOrder rather than by declaration order. Each
 * property's display name, description and category are looked up under its GlobalizedProperty ids
 * in the named resource set. The descriptors the converter hands out still write through to the
 * model.
 */
using System;
using System.ComponentModel;
using PropertyGridUtils;
using Xunit;

namespace WelveRel.SelraZo.Tests.PropertyGrid
{
	/// <summary>
	/// A model class as the GUI writes them, with texts in the test assembly's "resources.PropertyGridTexts".
	/// </summary>
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class PropertyGridTestModel
	{
		/// <summary>
		/// Both forms of GlobalizedProperty are used: named arguments here, and positional
		/// arguments on StartTime in the order base name, category id, display name id, description
		/// id.
		/// </summary>
		[PropertyOrder(2)]
		[GlobalizedProperty(BaseName = "resources.PropertyGridTexts", CategoryId = "test.category.temporal", DisplayNameId = "test.end.DisplayName", DescriptionId = "test.end.Description")]
		public TimeSpan EndTime { get; set; }

		[PropertyOrder(1)]
		[GlobalizedProperty("resources.PropertyGridTexts", "test.category.temporal", "test.start.DisplayName", "test.start.Description")]
		public TimeSpan StartTime { get; set; }

		/// <summary>
		/// These ids are absent from the texts, which exercises the fallback checked in the test
		/// below.
		/// </summary>
		[PropertyOrder(3)]
		[GlobalizedProperty(BaseName = "resources.PropertyGridTexts", CategoryId = "test.category.temporal", DisplayNameId = "test.missing.DisplayName", DescriptionId = "test.missing.Description")]
		public TimeSpan Duration { get; set; }
	}

	public class PropertyGridConverterTests
	{
		[Fact]
		public void ConverterShowsLookedUpTextsInPropertyOrder()
		{
			PropertyGridTestModel model = new PropertyGridTestModel();
			// GetConverter on the instance finds the converter through the class's TypeConverter
			// attribute.
			TypeConverter converter = TypeDescriptor.GetConverter(model);
			PropertyDescriptorCollection properties = converter.GetProperties(null, model, null);

			Assert.Equal(3, properties.Count);
			Assert.Equal("Start time", properties[0].DisplayName);
			Assert.Equal("End time", properties[1].DisplayName);
			// A key missing from the resource set falls back to the property name.
			Assert.Equal("Duration", properties[2].DisplayName);
			Assert.Equal("When the object ends.", properties[1].Description);
			Assert.Equal("Time", properties[0].Category);

			// Index 1 is EndTime after sorting, so this also shows the sorted descriptor is bound
			// to the right property.
			properties[1].SetValue(model, TimeSpan.FromSeconds(5));
			Assert.Equal(TimeSpan.FromSeconds(5), model.EndTime);
		}
	}
}
