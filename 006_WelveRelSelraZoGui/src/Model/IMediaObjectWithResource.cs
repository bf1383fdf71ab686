namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// All MediaObjects that reference a Resource should implement this interface.
	/// </summary>
	public interface IMediaObjectWithResource
	{
		/// <summary>
		/// ResourceId refers to Resource by its id; both are settable.
		/// </summary>
		string ResourceId {
			get; set;
		}

		Resource Resource {
			get; set;
		}
	}
}
