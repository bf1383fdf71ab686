/*
 * The two shutter states a device can report: open or closed.
 */
namespace WelveRel.SelraZo.Gui.Control
{
	public enum ShutterStates { OPEN, CLOSED }
}
