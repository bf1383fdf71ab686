using System;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// All Resources (such as Videos or Sounds) which have a certain duration should
	/// implement this interface.
	/// </summary>
	public interface IResourceWithDuration
	{
		/// <summary>
		/// Playing length of the resource itself.
		/// </summary>
		TimeSpan Duration {
			get; set;
		}
	}
}
