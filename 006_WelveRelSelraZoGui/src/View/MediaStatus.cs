namespace  WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// enumeration of possible media-statuses
	/// </summary>
	public enum  MediaStatus
	{
		/// <summary>
		/// Pending means a status change was requested and not yet confirmed.
		/// </summary>
		None,
		Stopped,
		Paused,
		ShowingImage,
		Playing,
		Pending
	}
}
