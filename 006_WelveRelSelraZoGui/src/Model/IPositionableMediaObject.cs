namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// All media-objects that support different positions in the scene
	/// should implement this interface.
	/// </summary>
	public interface IPositionableMediaObject
	{
		/// <summary>
		/// Position of the object in the scene.
		/// </summary>
		Position Position {
			get; set;
		}
	}
}
