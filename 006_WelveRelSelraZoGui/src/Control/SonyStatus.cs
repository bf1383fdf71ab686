namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// Power and shutter state of one Sony projector as its last status reply told them.
	/// </summary>
	public class SonyStatus
	{
		/// <summary>
		/// The power state.
		/// </summary>
		public PowerStates power = PowerStates.OFF;

		/// <summary>
		/// The shutter state.
		/// </summary>
		public ShutterStates shutter = ShutterStates.CLOSED;
	}
}
