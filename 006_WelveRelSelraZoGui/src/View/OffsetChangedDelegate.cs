using System;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Delegate used to inform about a change of the timelines zeroline (the
	/// timespan between the Hours,Minutes,Seconds,Milliseconds of TimeOffsetControl
	/// and the beginning of the timeline being displayed in the editor)
	/// </summary>
	public delegate void OffsetChangedHandler(ZoomTimeManager sender, TimeSpan oldOffset);
}
