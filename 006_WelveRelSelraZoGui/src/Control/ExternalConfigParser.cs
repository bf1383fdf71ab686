/*
 * Reads the XML file at a resource's path into an ExternalConfigDescriptor and stores the result
 * on that resource, logging the error instead of throwing when the file cannot be read or parsed.
 */
using System;
using System.IO;
using System.Xml;
using log4net;
using WelveRel.SelraZo.Gui.Model;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Control
{
	public class ExternalConfigParser
	{
		#region Members

		private ILog _log = LogManager.GetLogger(typeof(ExternalConfigParser));

		#endregion

		#region Public methods

		public void Parse(ExternalConfigResource resource)
		{
			XmlSerializer xReader = null;
			object obj = null;

			try
			{
				XmlValidatingReader validatingReader = new XmlValidatingReader(new XmlTextReader(resource.Path));
				validatingReader.ValidationType = ValidationType.None;
				validatingReader.XmlResolver = null;

				xReader = new XmlSerializer(typeof(ExternalConfigDescriptor));
				obj = xReader.Deserialize(validatingReader);
			}
			catch (Exception e)
			{
				_log.Error("Error while reading the external device configuration", e);
			}
			// obj is still null after any failure, so a failed read replaces an earlier Descriptor
			// with null.
			resource.Descriptor = obj as ExternalConfigDescriptor;
		}

		#endregion
	}
}
