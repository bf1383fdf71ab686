/*
 * Device power states: on, off, and the startup and cooling transitions.
 */
namespace WelveRel.SelraZo.Gui.Control
{
	public enum PowerStates { ON, OFF, STARTUP, COOLING }
}
