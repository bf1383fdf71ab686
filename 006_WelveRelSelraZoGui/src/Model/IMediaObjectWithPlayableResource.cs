using System;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// All MediaObjects that reference Resources that can be played
	/// (e.g. sound or video-resources) must implement this interface.
	/// </summary>
	public interface IMediaObjectWithPlayableResource : IMediaObjectWithResource
	{
		/// <summary>
		/// Offset into the playable resource where playback starts for this object.
		/// </summary>
		TimeSpan PlayOffset {
			get; set;
		}
	}
}
