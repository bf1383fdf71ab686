/*
 * Names one planetarium element type and lists the parameter templates that PlanetariumParser
 * copies for each element of that type; Name and the Parameter elements map to XML.
 */
using System;
using System.Collections;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Control
{
	public class PlanetariumObjectTypeDescriptor
	{
		private IList _parameters = new ArrayList();
		private string _name;

		public PlanetariumObjectTypeDescriptor()
		{
		}

		public PlanetariumObjectTypeDescriptor(string name)
		{
			_name = name;
		}

		[XmlAttribute]
		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		[XmlElement("Parameter", Type=typeof(Model.Parameter))]
		public IList Parameters
		{
			get
			{
				return _parameters;
			}
		}
	}
}
