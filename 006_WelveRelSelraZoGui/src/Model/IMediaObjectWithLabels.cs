using System.Collections;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// MediaObjects that support labels should implement this interface.
	/// </summary>
	public interface IMediaObjectWithLabels
	{
		/// <summary>
		/// Labels are held in an untyped list.
		/// </summary>
		IList Labels {
			get; set;
		}
	}
}
