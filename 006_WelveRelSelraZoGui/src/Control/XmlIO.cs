using log4net;
using System;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using WelveRel.SelraZo.Gui.Model;
using System.IO;

namespace WelveRel.SelraZo.Gui.Control 
{
	/// <summary>
	/// This class serializes Show objects to XML. Additionally it
	/// can serialize the user configuration data.
	/// </summary>
	public class XmlIO
	{
		// *** Logger
		private ILog _log = LogManager.GetLogger(typeof(XmlIO));

		// *** Constants
		public const string DTD_NAME = "Show.dtd";
        public const string EMBEDDED_DTD_RESOURCE_PATH = "resources." + DTD_NAME;

		// *** Constructor
		public XmlIO()
		{
		}


		// *** Methods
		/// <summary>
		/// Deserializes the user configuration from an XML file.
		/// </summary>
		/// <param name="filename">Name of configuration file</param>
		/// <returns>User configuration object</returns>
		public UserConfiguration ReadUserConfigurationFromXmlFile(string filename)
        {
			// Deserialization failures are logged and swallowed, so callers get null both for a
			// missing file and for malformed content.
			XmlSerializer xmlSerializer = null;
			FileStream fileHandle = null;
			object obj = null;
			try
			{
				xmlSerializer = new XmlSerializer(typeof(UserConfiguration));
				fileHandle = new FileStream(filename, FileMode.Open, FileAccess.Read);
				obj = xmlSerializer.Deserialize(fileHandle);
			}
			catch (Exception e)
			{
				_log.Error("Error while reading the user configuration", e);
			}
			finally
			{
				if (fileHandle != null)
					fileHandle.Close();
			}
            
			// The "as" cast yields null if deserialization failed or the root element was not a
			// UserConfiguration.
			return obj as UserConfiguration;
		}

		/// <summary>
		/// Serializes the user configuration to an XML file.
		/// </summary>
		/// <param name="filename">Name of XML file to write</param>
		/// <param name="conf">User configuration</param>
		public void WriteUserConfigurationToXmlFile(string filename, 
            UserConfiguration conf)
		{
			if (conf == null) return;

			XmlSerializer xmlSerializer = null;
			FileStream fileHandle = null;
			try
			{
                // create file if not there
                FileInfo fi = new FileInfo(filename);
				// The directory is created only when the file is absent; an existing file implies
				// its directory already exists.
				if (!fi.Exists && !fi.Directory.Exists)
				{
					fi.Directory.Create();
				}
	
				xmlSerializer = new XmlSerializer(typeof(UserConfiguration));
				// FileMode.Create truncates an existing file, so a serialization error midway
				// leaves a partial file behind.
				fileHandle = new FileStream(filename, FileMode.Create, FileAccess.Write);
				xmlSerializer.Serialize(fileHandle, conf);
			}
			catch (Exception e)
			{
				_log.Error("Error while writing the user configuration", e);
			}
			finally
			{
				if (fileHandle != null)
					fileHandle.Close();
			}
		}

		/// <summary>
		/// Serializes a Show object from an XML file.
		/// </summary>
		/// <param name="filename">Name of XML file to load</param>
		/// <param name="validating">Whether validating the XML file against the DTD</param>
		/// <param name="initializer">Initializer used for the creation of the show object</param>
		/// <param name="idCreated">Whether show objects without an Id existed and were assigned a new Id</param>
		/// <returns>Show object</returns>
		public Show ReadShowFromXmlFile(string filename, bool validating, 
			ShowObjectInitializer initializer, out bool idCreated)
		{
            // Validation is a separate full pass that only reads the document to let the
            // validating reader raise errors; its exceptions propagate to the caller unlogged.
            if (validating)
            {
                // DTD validation
                XmlValidatingReader reader = null;
                try
                {
                    // read the XML document with validation
                    ShowDtdResolver resolver = new ShowDtdResolver();
                    // The resolver supplies the DTD referenced by the document, so validation does
                    // not depend on a DTD file next to the show file.
                    reader = new XmlValidatingReader(new XmlTextReader(filename, new FileStream(filename, FileMode.Open, FileAccess.Read)));
                    reader.ValidationType = ValidationType.Auto;
                    reader.EntityHandling = EntityHandling.ExpandCharEntities;
                    reader.XmlResolver = resolver;
                    while (reader.Read())
                    {
                    }
                }
                finally
                {
                    if (reader != null) reader.Close();
                }
            }

            // schema deserialization
            idCreated = false;
            XmlSerializer xmlSerializer = null;
            FileStream fileHandle = null;
            Show retShow = null;
            try
            {
                // Logging starts before deserialization because assigning Id during
                // deserialization registers ids, and every id created up to EndLog counts toward
                // idCreated.
                IdFactory.BeginLog();
                // deserialize the XML document
                xmlSerializer = new XmlSerializer(typeof(Show));
                fileHandle = new FileStream(filename, FileMode.Open, FileAccess.Read);
                retShow = (Show)xmlSerializer.Deserialize(fileHandle);

                // initialize resources
                if (initializer != null)
                    initializer.InitializeShowResources(retShow, Path.GetDirectoryName(filename));

                // initialize show
                retShow.Initialize();
                // EndLog runs after Initialize so ids generated while initializing are counted
                // too; on an exception EndLog is never reached.
                IdFactoryLog idLog = IdFactory.EndLog();
                idCreated = idLog.CountLogs > 0;
            }
            catch (Exception e)
            {
                _log.Error("Error while reading the show from "+filename, e);
                // Rethrowing with "throw e" resets the stack trace to this method.
                throw e;
            }
            finally
            {
                if (fileHandle != null)
                    fileHandle.Close();
            }

			return retShow;
		}

		/// <summary>
		/// Serializes a Show object to a XML file.
		/// </summary>
		/// <param name="show">Show object</param>
		/// <param name="filename">Name of XML file to write</param>
		/// <param name="encoding">XML encoding of generated output file</param>
		public void WriteShowToXmlFile(Show show, string filename, string encoding)
		{
			XmlSerializer xmlSerializer = null;
			FileStream fileHandle = null;
			try
			{
				XmlSerializerNamespaces namespaces = new XmlSerializerNamespaces();
				// An empty prefix mapped to an empty namespace suppresses the default xsi and xsd
				// namespace declarations on the root element.
				namespaces.Add(string.Empty, string.Empty);
				xmlSerializer = new XmlSerializer(show.GetType());
				fileHandle = new FileStream(filename, FileMode.Create, FileAccess.Write);

                Encoding actEncoding = null;
                try
                {
                    // An unknown or unsupported encoding name falls back to UTF-8.
                    actEncoding = Encoding.GetEncoding(encoding); 
                }
                catch (NotSupportedException)
                {
                    actEncoding = Encoding.UTF8;
                }
                catch (ArgumentException)
                {
                    actEncoding = Encoding.UTF8;
                }
				// The writer is not closed explicitly; the file stream is closed in finally.
				xmlSerializer.Serialize(new ShowDtdXmlWriter(fileHandle, actEncoding), show, namespaces);
			}
			catch (Exception e)
			{
				_log.Error("Error while writing the show to "+filename, e);
				throw e;
			}
			finally
			{
				if (fileHandle != null)
					fileHandle.Close();
			}
		}
	}
}
