/*
 * Possible results of checking a show against its constraints. The result is OK or one specific
 * violation, which may concern layers, media objects, animations, key frames, bookmarks or
 * resources.
 */
namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Enumeration containing all possible constraints to the Show data
	/// </summary>
	public enum ShowConstraintResult
	{
		/// <summary>
		/// Unknown is explicitly zero, so an unset result is Unknown rather than OK, which is 1.
		/// </summary>
		Unknown = 0,
		OK,
		LayerMediaObjectCombinationInvalid,
		MediaObjectDurationZero,
		MediaObjectStartTimeLessThanZero,
		MediaObjectIntersection,
		MediaObjectDurationShorterThanAnimation,
		MediaObjectDurationLongerThanResource,
		MediaObjectPlayOffsetLessZero,
		MediaObjectPlayOffsetTooGreat,
		ResourceReferenced,
		BookmarkOverlaps,
		AnimationStartTimeLessThanZero,
		AnimationDurationZero,
		AnimationLongerThanMediaObject,
		KeyFrameIntersection,
		KeyFrameKeyLessZero,
		KeyFrameKeyGreaterOne,
		MediaObjectTypeDifferent,
		MediaObjectStartTimeDifferent,
		MediaObjectDurationDifferent,
		MediaObjectInMediaObjectGroup
	}
}
