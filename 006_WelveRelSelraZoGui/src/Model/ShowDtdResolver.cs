using System.Xml;
using System.IO;
using System;

namespace WelveRel.SelraZo.Gui.Model
{
	#region XML Serialization & Deserialization

	/// <summary>
	///		Class handles the dtd resolving while XmlDeserialization process. It
	///		returns an embedded resource (ressource Show.dtd in this assembly).
	/// </summary>
	public class ShowDtdResolver : XmlUrlResolver
	{
		public override object GetEntity(Uri absoluteUri, string role, Type ofObjectToReturn)
		{
			//the show.dtd is acessible in the show.xml through a relative path,
			//the absolute path is .../.../Show.dtd
			if (absoluteUri.AbsolutePath.EndsWith("Show.dtd"))
			{
				return System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("resources.Show.dtd");
			}
			else
			{
				//other external resources are not read, they resolve to empty content
				return new MemoryStream(new byte[0]);
			}
		}
	}

	/// <summary>
	///		This XML writer writes the dtd inclusion.
	/// </summary>
	public class ShowDtdXmlWriter : XmlTextWriter
	{
		public ShowDtdXmlWriter(Stream stream, System.Text.Encoding encoding) : base(stream, encoding)
		{
			this.Formatting= Formatting.Indented;
			this.IndentChar = ' ';
			this.Indentation = 2;
		}
		
		public override void  WriteStartDocument()
		{
			base.WriteStartDocument();
			// The doctype must follow the XML declaration and precede the root element. The
			// relative "Show.dtd" is what ShowDtdResolver recognises on reading.
			WriteDocType("Show", null, "Show.dtd", null);
		}
	}
	#endregion
}
