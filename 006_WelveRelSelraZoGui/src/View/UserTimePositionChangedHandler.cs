/*
 * Handler for a changed time position; the new position comes before the old one.
 */
using System;

namespace WelveRel.SelraZo.Gui.View
{
	public delegate void UserTimePositionChangedHandler(object sender, TimeSpan newTimePosition, TimeSpan oldTimePosition);
}
