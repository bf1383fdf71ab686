using System;
using System.Collections;
using System.ComponentModel;
using System.Xml.Serialization;

using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// This class implements the interface between the model for the particular planetarium system and the model classes.
	/// A planetarium resource is just another class of resources (like audio, video, ...) and must be handled accordingly.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class PlanetariumResource : LoadableResource
	{
		/// <summary>
		/// Parameter list exposed by Planetarium.AnimatableParameters. The setter replaces the list
		/// reference and does not copy it.
		/// </summary>
		[ClonableField]
		private IList _parameters = new ArrayList();

		#region Public Properties

		[XmlIgnore]
		[Browsable(false)]
		public IList Parameters
		{
			get
			{
				return this._parameters;
			}
			set
			{
				this._parameters = value;
			}
		}

		#endregion
	}
}
