namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// A delegate to handle informing of play-cursor position-changes.
	/// </summary>
	public delegate void CursorPositionChangedDelegate(PlayCursor sender, PlayCursorPosition oldPosition);
}
