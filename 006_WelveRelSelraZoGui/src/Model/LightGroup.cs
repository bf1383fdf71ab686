using System;
using PropertyGridUtils;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Analog device controlling a group of lights.
	/// </summary>
	public class LightGroup : AnalogDevice
	{
		/// <summary>
		/// Plain string, null by default. Setting it fires no change event.
		/// </summary>
		private String lights = null;

		public LightGroup()
		{
			
		}

		public String Lights {
			get {
				return lights;
			}
			set {
				lights = value;
			}
		}
	}
}
