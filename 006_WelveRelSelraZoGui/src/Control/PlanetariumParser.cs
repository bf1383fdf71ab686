/*
 * Turns a planetarium scene XML file into a flat list of animatable parameters. The configured
 * object types, seeded with a default set when the configuration has none, decide which element
 * tags are read; each matching element with an id yields one copy of every parameter template of
 * its type, named after the id and filled from the element's attribute of the same name. The list
 * is grouped by type in configuration order and, within a type, in document order.
 */
using System;
using System.Collections;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using System.Drawing;
using System.Xml;

namespace WelveRel.SelraZo.Gui.Control
{
    public class PlanetariumParser
    {
		/// <summary>
		/// Shared configuration; Parse reads its PlanetariumObjectTypes list and the constructor
		/// may fill it.
		/// </summary>
		private AppConfiguration _conf;

		public PlanetariumParser(AppConfiguration conf)
		{
			_conf = conf;
			// Defaults are added only when the list is empty, so any type already in the
			// configuration replaces the whole default set.
			if(_conf.PlanetariumObjectTypes.Count == 0)
			{
				AddDefaultTypesToConfiguration();
			}
		}

		public IList Parse(string resourceUrl)
		{
			XmlDocument dom = new XmlDocument();
			// With no resolver, external resources referenced by the document are not fetched
			// while loading.
			dom.XmlResolver = null;
			IList defaultParameters = new ArrayList();
			// Load failures and value parsing errors from SetValue are not caught here and leave
			// Parse as exceptions.
			dom.Load(resourceUrl);

			foreach(PlanetariumObjectTypeDescriptor type in _conf.PlanetariumObjectTypes)
			{
				// GetElementsByTagName matches at any depth and by exact, case-sensitive tag name.
				XmlNodeList nodes = dom.GetElementsByTagName(type.Name);
				foreach(XmlNode node in nodes)
				{
					XmlNode id = node.Attributes.GetNamedItem("id");
					XmlNode animatable = node.Attributes.GetNamedItem("animatable");
					// Only the exact text "false" excludes an element; "False" or a missing
					// attribute still counts as animatable, while a missing or empty id always
					// excludes it.
					if(id != null && id.Value != null && id.Value.Length > 0 &&                        //A known planetarium element
						(animatable == null || animatable.Value == null || !animatable.Value.Equals("false")))   //And it is animatable
					{
						AddParametersForObject(defaultParameters, type, id.Value, node.Attributes);
					}
				}			
			}

			return defaultParameters;
		}

		/// <summary>
		/// Example: a SolarsystemObject with id "sun" adds sun.color, sun.opacity, sun.position and
		/// sun.phase, in the order its template lists them.
		/// </summary>
		private void AddParametersForObject(IList parameters, PlanetariumObjectTypeDescriptor type, 
			string path, XmlAttributeCollection attributes)
		{
			foreach(Parameter param in type.Parameters)
			{
				XmlAttribute attribute = attributes.GetNamedItem(param.Name) as XmlAttribute;
				// A new object per element, so renaming it and setting its value leave the shared
				// template in the configuration untouched.
				Parameter copy = new Parameter(param);
				copy.Name = path + "." + param.Name;
				copy.DeclaringType = type.Name;
				// Without a matching attribute the copy keeps whatever value the copy constructor
				// gave it.
				if(attribute != null)
				{
					SetValue(copy, attribute.Value);
				}
				
				// Added even when the element lacks the attribute, so every element gets its
				// type's full parameter set.
				parameters.Add(copy);
			}
		}

		/// <summary>
		/// Picks a parser by the parameter's Type; a type not listed here gets the raw attribute
		/// text as its value.
		/// </summary>
		private void SetValue(Parameter param, string valueAsString)
		{
			object objVal = valueAsString;
			if(param.Type == typeof(bool))
			{
				// Boolean.Parse accepts "true" or "false" in any letter case and throws on
				// anything else.
				objVal = Boolean.Parse(valueAsString);
			}
			else if(param.Type == typeof(int))
			{
				// int.Parse reads with the current culture and throws on empty or non-numeric text
				// or values outside Int32.
				objVal = int.Parse(valueAsString);
			}
			else if(param.Type == typeof(float))
			{
				objVal = SerializationHelper.XmlStringToFloat(valueAsString);
			}
			else if(param.Type == typeof(double))
			{
				objVal = SerializationHelper.XmlStringToDouble(valueAsString);
			}
			else if(param.Type == typeof(Color))
			{
				objVal = SerializationHelper.ColorFromString(valueAsString);
			}
			else if(param.Type == typeof(TimeSpan))
			{
				// TimeSpan.Parse expects text such as "00:01:30" for ninety seconds.
				objVal = TimeSpan.Parse(valueAsString);
			}
			else if(param.Type == typeof(Position))
			{
				// A new PositionTypeConverter is created for each Position value.
				objVal = new PositionTypeConverter().ConvertFrom(valueAsString);
			}

			param.Value = objVal;
		}

		/// <summary>
		/// Seeds sixteen element types; most get a Color parameter "color" starting at black and a
		/// float "opacity" starting at 1.0.
		/// </summary>
		private void AddDefaultTypesToConfiguration()
		{
			//Configuration of the planetarium
			PlanetariumObjectTypeDescriptor psTypeDescriptor = new PlanetariumObjectTypeDescriptor("PlanetariumConfig");
			// With id "cfg", a PlanetariumConfig element yields cfg.AZI, cfg.POL, cfg.DIUR and
			// cfg.PREC, each 0.0 unless the element sets that attribute.
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "AZI", "PlanetariumConfig", "model.propertyCategory.locationAndSize", 0.0f));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "POL", "PlanetariumConfig", "model.propertyCategory.locationAndSize", 0.0f));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "DIUR", "PlanetariumConfig", "model.propertyCategory.locationAndSize", 0.0f));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "PREC", "PlanetariumConfig", "model.propertyCategory.locationAndSize", 0.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Panorama");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Panorama", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Panorama", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Billboard");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Billboard", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Billboard", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("SolarsystemObject");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "SolarsystemObject", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "SolarsystemObject", "model.propertyCategory.visual", 1.0f));
			// SolarsystemObject is the only default type with a Position parameter, read from its
			// position attribute through PositionTypeConverter.
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Position), "position", "SolarsystemObject", "model.propertyCategory.locationAndSize", new Position()));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "phase", "SolarsystemObject", "model.propertyCategory.visual", 0.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Label");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Label", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Label", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Grid");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Grid", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Grid", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("LineSet");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "LineSet", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "LineSet", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			// Line has no parameters, so Line elements add nothing to the parsed list even when
			// they carry an id.
			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Line");
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Circle");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Circle", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Circle", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Scale");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Scale", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Scale", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Ecliptic");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Ecliptic", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Ecliptic", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Milkyway");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Milkyway", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Milkyway", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Planet");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Planet", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Planet", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			// Stars has opacity only, no color.
			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Stars");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Stars", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Sphere");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Sphere", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Sphere", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);

			psTypeDescriptor = new PlanetariumObjectTypeDescriptor("Group");
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(Color), "color", "Group", "model.propertyCategory.visual", Color.Black));
			psTypeDescriptor.Parameters.Add(new Parameter(typeof(float), "opacity", "Group", "model.propertyCategory.visual", 1.0f));
			_conf.PlanetariumObjectTypes.Add(psTypeDescriptor);
		}
    }
}
