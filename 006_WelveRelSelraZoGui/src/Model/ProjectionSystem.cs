/*
 * An AnalogDevice subtype with no members beyond a default constructor.
 */
namespace WelveRel.SelraZo.Gui.Model
{
	public class ProjectionSystem	: AnalogDevice
	{
		#region Constructors

		public ProjectionSystem() : base()
		{
		}


		#endregion Constructors
	}
}
