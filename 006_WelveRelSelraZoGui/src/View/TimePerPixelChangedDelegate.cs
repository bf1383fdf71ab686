using System;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Delegate used to inform about a change of the timelines scale (the number of
	/// Milliseconds per pixel).
	/// </summary>
	public delegate void TimePerPixelChangedHandler(ZoomTimeManager sender, TimeSpan oldValueTimePerPixel);
}
