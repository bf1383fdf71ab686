/*
 * An AnalogDevice subtype that declares nothing except a parameterless constructor.
 */
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.Model
{
	public class FlashLight : AnalogDevice
	{
		////////////////////////////////////////////////////////////////////////////////////////////////////////////////

		#region constructors, destructors

		public FlashLight()
		{

		}

		#endregion
	}
}
