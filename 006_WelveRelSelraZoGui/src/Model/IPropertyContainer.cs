namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// All MediaObjects that contain additional properties should implement this
	/// interface.
	/// </summary>
	public interface IPropertyContainer
	{
		/// <summary>
		/// Properties are read and written by name as untyped objects.
		/// </summary>
		object GetProperty(string name);
		void SetProperty(string name, object newValue);
	}
}
