/*
 * Sorts a repeat count held as a double into one of three RepeatType values, and builds yes/no
 * checks for media objects and chapters on top of that single sorter. It also holds shared
 * constants for property-grid order, label offsets and default audio volumes. Each of the six
 * checks reads NumRepeats and compares the sorter's result, so changing the thresholds in
 * DetermineRepeatType changes all six at once.
 */
using System;

namespace WelveRel.SelraZo.Gui.Model
{
	public abstract class ModelUtils
	{
		#region Constants

		public const int PROPERTYGRID_ORDERINDEX_STARTTIME = 1;
		public const int PROPERTYGRID_ORDERINDEX_ENDTIME = 2;
		public const int PROPERTYGRID_ORDERINDEX_DURATION = 3;
		public const int PROPERTYGRID_ORDERINDEX_PLAYOFFSET = 4;
		public const int PROPERTYGRID_ORDERINDEX_WIDTH = 1;
		public const int PROPERTYGRID_ORDERINDEX_HEIGHT = 2;

		public const double SCALE_LABELLIST_OFFSETHEIGHT = 2.0;

		public const double AUDIOVOLUME_DEFAULTVALUE_IMAGE = 0.0;
		public const double AUDIOVOLUME_DEFAULTVALUE_VIDEO = 1.0;

		#endregion Constants

		#region Static Methods

		public static RepeatType DetermineRepeatType(double numRepeats)
		{
			// Any value within 1e-20 of zero, on either side, counts as not repeated; e.g. 0.0 and
			// -1e-25 both give NOT_REPEATED.
			if (Math.Abs(numRepeats) < 1e-20)  // Double Precision ! No exactly zero for 'not repeated'.
			{
				return RepeatType.NOT_REPEATED;
			}

			// Positive counts outside the tolerance, e.g. 3.0, are finite repeats; everything
			// else, meaning negative values such as -1 and also NaN, reaches the infinite case
			// below.
			if (numRepeats > 0)
			{
				return RepeatType.REPEATED_FINITELY;
			}

			// useful, because of 'double'
			return RepeatType.REPEATED_INFINITELY;
		}


		public static bool RepeatsInfinitely(MediaObject mediaObject)
		{
			return (DetermineRepeatType(mediaObject.NumRepeats) == RepeatType.REPEATED_INFINITELY);
		}


		public static bool NotRepeated(MediaObject mediaObject)
		{
			return (DetermineRepeatType(mediaObject.NumRepeats) == RepeatType.NOT_REPEATED);
		}


		public static bool RepeatsFinitely(MediaObject mediaObject)
		{
			return (DetermineRepeatType(mediaObject.NumRepeats) == RepeatType.REPEATED_FINITELY);
		}

		
		public static bool RepeatsInfinitely(Chapter chapter)
		{
			return (DetermineRepeatType(chapter.NumRepeats) == RepeatType.REPEATED_INFINITELY);
		}


		public static bool NotRepeated(Chapter chapter)
		{
			return (DetermineRepeatType(chapter.NumRepeats) == RepeatType.NOT_REPEATED);
		}


		public static bool RepeatsFinitely(Chapter chapter)
		{
			return (DetermineRepeatType(chapter.NumRepeats) == RepeatType.REPEATED_FINITELY);
		}

		#endregion Static Methods
	}
}
