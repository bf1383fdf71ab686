using System;

namespace WelveRel.SelraZo.Gui.Control.Player
{
	/// <summary>
	/// Delegate for media status changed events
	/// </summary>
	/// 
	public delegate void MediaStatusChangedDelegate(PlayerController sender, WelveRel.SelraZo.Gui.View.MediaStatus newStatus);

}
