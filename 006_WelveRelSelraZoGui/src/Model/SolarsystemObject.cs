using System;
using System.ComponentModel;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// This class models solarsystem objects for a mediaobject project.
	/// The class inherits from Billboard. Thus the billboard properties can be used for solarsystem objects too.
	/// </summary>
	[Serializable]
	[ClonableType]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class SolarsystemObject : Billboard
	{
		/// <summary>
		/// All behavior comes from Billboard. The type only adds a distinct kind of media object.
		/// </summary>
		public SolarsystemObject()
		{}
	}
}
