using System;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Objects that contain both a start-time and a duration should
	/// implement this interface in order for them to support informing
	/// about the changing of end-time.
	/// </summary>
	public interface IHasStartTimeAndDuration
	{
		TimeSpan Duration {
			get; set;
		}
		TimeSpan StartTime {
			get; set;
		}

		/// <summary>
		/// End time computed from StartTime and Duration without counting repeats.
		/// </summary>
		TimeSpan EndTimeNoRepeat {
			get;
		}

		/// <summary>
		/// Sets start and duration together, so there is a single end-time change.
		/// </summary>
		void SetTime(TimeSpan newStartTime, TimeSpan newDuration);
	}
}
