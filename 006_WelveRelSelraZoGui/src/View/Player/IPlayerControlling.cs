using System;

namespace WelveRel.SelraZo.Gui.View.Player
{
	/// <summary>
	/// Interface to be implemented by those who control a player.
	/// </summary>
	public interface IPlayerControlling
	{
		/// <summary>
		/// Each event reports a user request; the player controller carries it out.
		/// </summary>
		event EventHandler PlayTriggered;
		event EventHandler PauseTriggered;
		event EventHandler PlayPauseToggleTriggered;
		event EventHandler StopTriggered;
		event EventHandler RewindTriggered;
		event EventHandler ForwardTriggered;
		event EventHandler SyncTriggered;

		/// <summary>
		/// Updates the controls to the given media status; allowSync tells whether sync may be
		/// offered.
		/// </summary>
		void Refresh(MediaStatus mediaStatus, bool allowSync);
	}
}
