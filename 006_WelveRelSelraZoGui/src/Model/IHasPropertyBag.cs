namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Interface that every class which should be considered by
	/// the response mechanism has to implement.
	/// </summary>
	public interface IHasPropertyBag
	{
		/// <summary>
		/// Property bag consulted by the response mechanism.
		/// </summary>
		PropertyBag PropertyBag {
			get;
		}
	}
}
