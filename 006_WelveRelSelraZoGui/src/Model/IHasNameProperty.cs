namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// All objects that want to be identifiable in the Connection Editor GUI
	/// implement this interface.
	/// </summary>
	public interface IHasNameProperty
	{
		/// <summary>
		/// Name shown for this object in the Connection Editor GUI.
		/// </summary>
		string Name {
			get; set;
		}
	}
}
