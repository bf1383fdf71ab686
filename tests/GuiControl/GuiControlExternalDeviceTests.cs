/*
 * Checks external devices from three sides: a device file parsed into a resource, a device bound
 * to that resource and edited through its property bag, and a show holding a device and an
 * external command, written by XmlIO and read back. Each test builds its own objects. What they
 * share is the temporary folder, made in the constructor and removed with its contents in Dispose,
 * and the name of the last changed property, noted by the change handler.
 */
using System;
using System.ComponentModel;
using System.IO;
using Xunit;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Tests.GuiControl
{
	/// <summary>
	/// External devices: the device file read by the parser gives a device object its
	/// parameters, and a show keeps its external commands and device values through saving.
	/// </summary>
	public class GuiControlExternalDeviceTests : IDisposable
	{
		/// <summary>
		/// One device with two parameters: Red has a control parameter and a numeric value, and
		/// Mode has a value taken from a semicolon-separated list of allowed values; the assertions
		/// compare against these exact strings.
		/// </summary>
		private const string DEVICE_FILE =
			"<ExternalConfig><Device id=\"LIGHTS\" name=\"Lights\">" +
			"<Parameter name=\"Red\" controlParameter=\"1,2\" value=\"0.5\"/>" +
			"<Parameter name=\"Mode\" value=\"b\" allowedValues=\"a;b\"/>" +
			"</Device></ExternalConfig>";

		private string _dir;
		/// <summary>
		/// Name of the property reported by the most recent PropertyChanged event; it stays null
		/// until a test subscribes the handler and an edit fires it.
		/// </summary>
		private string _changed;

		private void OnPropertyChanged(ShowObjectBase sender, WelveRel.SelraZo.Gui.Model.PropertyDescriptor propDesc)
		{
			_changed = propDesc.Name;
		}

		public GuiControlExternalDeviceTests()
		{
			// A new GUID in each name keeps instances apart; xUnit builds one instance per test,
			// so each test writes into its own folder.
			_dir = Path.Combine(Path.GetTempPath(), "GuiControlTests" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(_dir);
		}

		public void Dispose()
		{
			Directory.Delete(_dir, true);
		}

		/// <summary>
		/// Writes the device file and points a new resource's URL at it before Parse, because the
		/// resource is the only thing the parser is given.
		/// </summary>
		private ExternalConfigResource ReadDeviceFile()
		{
			string path = Path.Combine(_dir, "lights.xml");
			File.WriteAllText(path, DEVICE_FILE);
			ExternalConfigResource resource = new ExternalConfigResource();
			resource.URL = path;
			new ExternalConfigParser().Parse(resource);
			return resource;
		}

		[Fact]
		public void DeviceTakesItsParametersFromTheParsedFile()
		{
			ExternalDevice device = new ExternalDevice();
			device.DeviceId = "LIGHTS";
			device.Resource = ReadDeviceFile();

			Assert.Equal("Lights", device.Descriptor.Name);
			Assert.Equal(0.5f, device.GetParameter("Red").Value);
			Assert.Equal("1,2", device.GetParameter("Red").ControlParameter);
			// A parameter with allowed values holds an enum-type wrapper rather than a plain
			// string, so its Value is cast and unwrapped once more.
			Assert.Equal("b", ((ExternalDeviceParameterEnumType)device.GetParameter("Mode").Value).Value);
		}

		[Fact]
		public void ParameterEditedInThePropertyGridBecomesTheLiveDmxValue()
		{
			ExternalDevice device = new ExternalDevice();
			device.DeviceId = "LIGHTS";
			device.Resource = ReadDeviceFile();
			device.PropertyChanged += new ShowObjectBase.PropertyChangedDelegate(OnPropertyChanged);

			// Fully qualified because the model namespace has its own PropertyDescriptor; this is
			// the component-model descriptor that TypeDescriptor hands a property grid for the
			// bag's Red entry.
			System.ComponentModel.PropertyDescriptor red = TypeDescriptor.GetProperties(device.PropertyBag)["Red"];
			red.SetValue(device.PropertyBag, 0.25f);

			Assert.Equal(ExternalDevice.PROPERTY_PARAMETERS, _changed);
			Assert.Equal(0.25f, red.GetValue(device.PropertyBag));
			Assert.Equal("1,2", device.LastChangedControlParameter);
			// The live value is 0.25 as text, paired with Red's control parameter 1,2 from the
			// device file.
			Assert.Equal("0.25", device.LastChangedValue);
		}

		[Fact]
		public void ShowKeepsExternalCommandAndDeviceValuesWhenSavedAndRead()
		{
			Show show = new Show();
			Chapter chapter = new Chapter();
			chapter.Id = "Chapter_1";
			Layer layer = new Layer("Layer_1");
			ExternalConfigResource resource = ReadDeviceFile();
			resource.Id = "Resource_1";
			ExternalDevice device = new ExternalDevice();
			device.DeviceId = "LIGHTS";
			// The device names its resource and layer only by id; Initialize is called after every
			// object has been added to the show.
			device.ResourceId = resource.Id;
			device.LayerId = layer.Id;
			chapter.XmlMediaObjects.Add(device);
			show.ResourceList.Resources.Add(resource);
			show.LayerList.Layers.Add(layer);
			show.Chapters.Add(chapter);
			show.Initialize();
			// Set after Initialize, so reading 0.75 back shows that the device's own value was
			// saved, not the file's 0.5.
			device.GetParameter("Red").Value = 0.75f;
			ExternalCommand command = new ExternalCommand();
			command.Device = "Pleiades Cove Light";
			command.Command = "Fade";
			command.Parameter = "4.5;100";
			command.Time = TimeSpan.FromSeconds(3);
			chapter.AddExternalCommand(command);

			string path = Path.Combine(_dir, "test.show.xml");
			XmlIO xmlIO = new XmlIO();
			xmlIO.WriteShowToXmlFile(show, path, "UTF-8");
			bool idsCreated;
			Show read = xmlIO.ReadShowFromXmlFile(path, false, null, out idsCreated);

			Chapter readChapter = read.GetChapter(0);
			ExternalCommand readCommand = readChapter.GetExternalCommand(0);
			Assert.Equal("Pleiades Cove Light", readCommand.Device);
			Assert.Equal("Fade", readCommand.Command);
			Assert.Equal("4.5;100", readCommand.Parameter);
			Assert.Equal(TimeSpan.FromSeconds(3), readCommand.Time);
			// The device comes back among the chapter's media objects of type ExternalDevice.
			ExternalDevice readDevice = readChapter.GetMediaObjectsByType(typeof(ExternalDevice))[0] as ExternalDevice;
			Assert.Equal(0.75f, readDevice.GetParameter("Red").Value);
		}
	}
}
