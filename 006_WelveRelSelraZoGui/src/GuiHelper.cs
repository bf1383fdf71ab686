/*
 * Exposes one shared GuiHelper, built when the nested creator class initializes its static field,
 * and finds analog devices by name.
 */
using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;

namespace WelveRel.SelraZo.Gui
{
	/// <summary>
	/// Singleton class creation using nested classes.
	/// </summary>
	public class GuiHelper
	{
		protected GuiHelper()
		{
		}

		public static GuiHelper Instance
		{
			get { return SingletonCreator.CreatorInstance; }
		}

		public Model.AnalogDevice GetAnalogDeviceByName(string name)
		{
			// Scans Globals.analogDevices in order and returns the first item whose Device equals
			// name, or null if none match.
			for(int i=0; i<Globals.analogDevices.Count; i++)
			{
				Model.AnalogDevice aD = (Model.AnalogDevice)Globals.analogDevices[i];
				if(aD.Device == name)
					return aD;
			}
			return null;
		}

		private sealed class SingletonCreator
		{
			private static readonly GuiHelper _instance = new GuiHelper();

			static SingletonCreator()
			{
			}

			public static GuiHelper CreatorInstance
			{
				get { return _instance; }
			}
		}
	}
}
