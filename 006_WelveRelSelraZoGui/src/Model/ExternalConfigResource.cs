using System;
using System.ComponentModel;
using System.Xml.Serialization;

using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// A loadable resource naming an external-device XML file. The file's devices and their
	/// parameters are read into Descriptor by the ExternalConfigParser.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class ExternalConfigResource : LoadableResource
	{
		/// <summary>
		/// Shared by clones, like the parameters of a planetarium resource.
		/// </summary>
		[ClonableField]
		private ExternalConfigDescriptor _descriptor;

		#region Public Properties

		/// <summary>
		/// The content of the file; null until parsed or when the file could not be read.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public ExternalConfigDescriptor Descriptor
		{
			get
			{
				return _descriptor;
			}
			set
			{
				_descriptor = value;
			}
		}

		#endregion
	}
}
