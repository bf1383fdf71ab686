namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// All MediaObjects that want to support being in different CoordinateSystems
	/// should implement this interface.
	/// </summary>
	public interface IMediaObjectWithSystem
	{
		/// <summary>
		/// Coordinate system in which this object's position is interpreted.
		/// </summary>
		CoordinateSystemType CoordinateSystem {
			get; set;
		}
	}
}
