using System;
using System.Configuration;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.XPath;

namespace WelveRel.SelraZo.Gui.Control 
{
	/// <summary>
	/// Configuration file section handler for serializing objects of a given
	/// type from given XML section.
	/// 
	/// <code>
	/// &lt;configSections&gt;
	///		&lt;section name="userConfiguration" type="WelveRel.SelraZo.Gui.Control.XmlSerializationSectionHandler, Gui" /&gt;
	/// &lt;/configSections&gt;
	/// </code>
	/// </summary>
	public class XmlSerializationSectionHandler : IConfigurationSectionHandler {
		public object Create(object parent, object configContext, XmlNode section) {
			// The section element must carry a type attribute with a type name resolvable by
			// Type.GetType; an empty or unknown name leaves t null and the serializer constructor
			// throws.
			XPathNavigator nav= section.CreateNavigator();
			
			// Get the type name from the root element and create the serializer
			string typeName= (string) nav.Evaluate("string(@type)");
			Type t= Type.GetType(typeName);
			XmlSerializer xs= new XmlSerializer(t);
			// The whole section node, including the type attribute, is fed to the serializer, so
			// the section element name must match the root name the type expects.
			return xs.Deserialize(new XmlNodeReader(section));
		}
	}
}
