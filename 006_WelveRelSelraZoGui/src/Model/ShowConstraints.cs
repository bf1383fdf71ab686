using System;
using System.Collections;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Checks whether changes to objects of a show are allowed.
	/// </summary>
	public class ShowConstraints
	{
		/// <summary>
		/// Changes the type of a layer.
		/// </summary>
		/// <param name="layer">The layer.</param>
		/// <param name="newType">The new type.</param>
		/// <returns>Whether the changed layer type would be allowed.</returns>
		public static ShowConstraintResult LayerTypeChangePossible(Layer layer, LayerType newType)
		{
			// A layer that does not belong to a show has no tracks to conflict with, so any type
			// is allowed.
			if(layer.ShowObj == null)
			{
				return ShowConstraintResult.OK;
			}

			foreach(Chapter chapter in layer.ShowObj.Chapters)
			{
				for(int trackIdx=0;trackIdx<chapter.NumTracks();trackIdx++)
				{
					Track track = chapter.GetTrack(trackIdx);
					if(track.Layer == layer)
					{
						for(int mediaObjectIdx=0;mediaObjectIdx<track.NumMediaObjects();mediaObjectIdx++)
						{
							MediaObject mediaObject = track.GetMediaObject(mediaObjectIdx);

							// The first media object on any track of this layer that does not fit
							// the new type rejects the change.
							if(!LayerMediaObjectHelper.IsCombinationValid(newType, mediaObject, true))
							{
								return ShowConstraintResult.LayerMediaObjectCombinationInvalid;
							}
						}
					}
				}
			}

			return ShowConstraintResult.OK;
		}

		/// <summary>
		/// Changes the duration of a media object.
		/// </summary>
		/// <param name="obj">The media object.</param>
		/// <param name="newDuration">The new duration.</param>
		/// <returns>Whether the media object's new duration is allowed.</returns>
		public static ShowConstraintResult MediaObjectDurationChangePossible(MediaObject obj, TimeSpan newDuration)
		{
			return MediaObjectTimeChangePossible(obj, obj.StartTime, newDuration);
		}

		/// <summary>
		/// Changes the start time of a media object.
		/// </summary>
		/// <param name="obj">The media object.</param>
		/// <param name="newStartTime">The new start time</param>
		/// <returns>Whether the media object's new start time is allowed.</returns>
		public static ShowConstraintResult MediaObjectStartTimeChangePossible(MediaObject obj, TimeSpan newStartTime)
		{
			return MediaObjectTimeChangePossible(obj, newStartTime, obj.Duration);
		}

		/// <summary>
		/// Changes the start time and duration of a media object.
		/// </summary>
		/// <param name="obj">The media object.</param>
		/// <param name="newStartTime">The new start time.</param>
		/// <param name="newDuration">The new duration.</param>
		/// <returns>Whether the media object's new start time and duration are allowed.</returns>
		public static ShowConstraintResult MediaObjectTimeChangePossible(MediaObject obj, TimeSpan newStartTime, TimeSpan newDuration)
		{
			// start time less than zero is not allowed
			if(newStartTime < TimeSpan.Zero)
			{
				return ShowConstraintResult.MediaObjectStartTimeLessThanZero;
			}

			// duration less or equal zero is not allowed
			if(newDuration <= TimeSpan.Zero)
			{
				return ShowConstraintResult.MediaObjectDurationZero;
			}

			// mediaobject duration must be smaller or equal to its resource duration
			// (if the resource is of type IResourceWithDuration)
			if(obj is IMediaObjectWithResource)
			{
				// Resources without a duration, such as those not implementing
				// IResourceWithDuration, put no upper limit on the duration.
				IResourceWithDuration resource = (obj as IMediaObjectWithResource).Resource as IResourceWithDuration;
				if((resource != null) && (newDuration > resource.Duration))
				{
					return ShowConstraintResult.MediaObjectDurationLongerThanResource;
				}
			}

			// mediaobject duration must be longer than all resize-stretch animations
			// (it is acceptable if the media object fits any other animation too)
			if(obj is IAnimatableMediaObject)
			{
				IList animations = (obj as IAnimatableMediaObject).Animations;
				foreach (Animation anim in animations)
				{
					// Only stretching animations must fit inside the object. Animations with other
					// resize behaviors may end after it.
					if((anim.ResizeBehavior == ResizeBehavior.Unmodifiable) &&
						(newDuration < anim.EndTime))
					{
						return ShowConstraintResult.MediaObjectDurationShorterThanAnimation;
					}
				}
			}

			// num repeats - 1 equals the last possible repetition (zero-based)
			double newNumRepeats = newDuration.Ticks;

			// mediaobject, whose repeats count is infinite
			if(ModelUtils.RepeatsInfinitely(obj))
			{
				// if the media object is not in a track, return OK
				if(obj.Track == null)
				{
					// An object with infinite repeats that is not on a track has nothing to
					// collide with.
					return ShowConstraintResult.OK;
				}

				// time from clip begin to chapter end
				TimeSpan result = obj.Track.Chapter.Duration.Subtract(newStartTime);

				// repeats count is simply the result normalized by the new duration
				newNumRepeats = result.Ticks / newNumRepeats;
			}
			// finite
			else
			{
				newNumRepeats = obj.NumRepeats + 1;
			}

			// check for collisions with other media objects on that track
			// new END time of clip
			TimeSpan newEndTime = new TimeSpan((long)(newNumRepeats * newDuration.Ticks)); 

			if(obj.Track != null)
			{
				for(int i = 0; i < obj.Track.NumMediaObjects(); i++)
				{
					MediaObject mediaObject = obj.Track.GetMediaObject(i);
					if((mediaObject != obj) && 
						obj.CanIntersectWithOtherObjects &&
						MediaObject.Intersecting(mediaObject, newStartTime, newEndTime, true))
					{
						return ShowConstraintResult.MediaObjectIntersection;
					}
				}
			}
			
			return ShowConstraintResult.OK;
		}
		
		public static ShowConstraintResult MediaObjectNumRepeatChangePossible(MediaObject mediaObject, double newValue)
		{
			// object has to be in a track ...
			if(mediaObject.Track == null)
			{
				return ShowConstraintResult.OK;
			}

			// infinite always ok
			if(newValue >= 0)
			{
				// if object already infinite, do nothing
				if(ModelUtils.RepeatsInfinitely(mediaObject))
				{
					return ShowConstraintResult.OK;
				}

				// if object has less repeats than limit, do nothing
				if(mediaObject.NumRepeats > newValue)
				{
					return ShowConstraintResult.OK;
				}
			}

			// num repeats - 1 equals the last possible repetition (zero-based)
			double newNumRepeats = mediaObject.Duration.Ticks;

			// infinite always ok
			if(newValue < 0)
			{
				// time from clip begin to chapter end
				TimeSpan result = mediaObject.Track.Chapter.Duration.Subtract(mediaObject.StartTime);

				// repeats count is simply the result normalized by the new duration
				newNumRepeats = result.Ticks / newNumRepeats;
			}
			// finite
			else
			{
				newNumRepeats = newValue + 1;
			}

			// check for collisions with other media objects on that track
			// new END time of clip
			TimeSpan newEndTime = new TimeSpan((long)(newNumRepeats * mediaObject.Duration.Ticks)); 

			for(int i = 0; i < mediaObject.Track.NumMediaObjects(); i++)
			{
				MediaObject tmp = mediaObject.Track.GetMediaObject(i);
				if((tmp != mediaObject) && 
					MediaObject.Intersecting(tmp, mediaObject.StartTime, newEndTime, true))
				{
					return ShowConstraintResult.MediaObjectIntersection;
				}
			}
			
			return ShowConstraintResult.OK;
		}

		/// <summary>
		/// Changes the texture mapping of a texture resource.
		/// </summary>
		/// <param name="resource">The texture resource.</param>
		/// <param name="newMapping">The new texture mapping.</param>
		/// <returns>Whether a texture mapping change would be allowed.</returns>
		public static ShowConstraintResult TextureMappingChangePossible(TextureResource resource, TextureMapping newMapping)
		{
			// not yet used
			if(resource.ShowObj == null)
			{
				return ShowConstraintResult.OK;
			}

			// check if resource is referenced by any media object
			foreach(Chapter chapter in resource.ShowObj.Chapters)
			{
				for(int trackIdx=0;trackIdx<chapter.NumTracks();trackIdx++)
				{
					Track track = chapter.GetTrack(trackIdx);

					for(int mediaObjectIdx=0;mediaObjectIdx<track.NumMediaObjects();mediaObjectIdx++)
					{
						MediaObject mediaObject = track.GetMediaObject(mediaObjectIdx);

						if((mediaObject is IMediaObjectWithResource) && ((mediaObject as IMediaObjectWithResource).Resource==resource))
						{
							// resource found!
							return ShowConstraintResult.ResourceReferenced;
						}
					}
				}
			}

			return ShowConstraintResult.OK;
		}

		/// <summary>
		/// Changes the time of a bookmark.
		/// </summary>
		/// <param name="bookmark">The bookmark.</param>
		/// <param name="newTime">The new time.</param>
		/// <returns>Whether the bookmark's new time is allowed.</returns>
		public static ShowConstraintResult BookmarkTimeChangePossible(Bookmark bookmark, TimeSpan newTime)
		{
			if (bookmark.OwningChapter == null)
			{
				return ShowConstraintResult.OK;
			}
			
			// check for collisions of marks
			foreach(Bookmark tmp in bookmark.OwningChapter.Bookmarks)
			{
				if (newTime == tmp.Time)
				{
					return ShowConstraintResult.BookmarkOverlaps;
				}
			}
			return ShowConstraintResult.OK;
		}
        
		public static ShowConstraintResult CanAddMediaObjectToMediaObjectGroup(MediaObjectGroup group, MediaObject mediaObject)
		{
			if ((group.MemberType != null) && !group.MemberType.Equals(mediaObject.GetType()))
			{
				return ShowConstraintResult.MediaObjectTypeDifferent;
			}
			if (mediaObject.IsReferencedByMediaObjectGroup)
			{
				return ShowConstraintResult.MediaObjectInMediaObjectGroup;
			}
			if (group.MediaObjects.Count > 0)
			{
				foreach (MediaObject otherMediaObject in group.MediaObjects)
				{
					// Every member must share the same start time and absolute duration. The first
					// mismatch decides which result is returned.
					if (otherMediaObject.StartTime != mediaObject.StartTime)
					{
						return ShowConstraintResult.MediaObjectStartTimeDifferent;
					}
					if (otherMediaObject.DurationAbsolute != mediaObject.DurationAbsolute)
					{
						return ShowConstraintResult.MediaObjectDurationDifferent;
					}
				}
			}

			return ShowConstraintResult.OK;
		}

		/// <summary>
		/// Changes the start time of an animation.
		/// </summary>
		/// <param name="animation">The animation.</param>
		/// <param name="newStartTime">The new start time.</param>
		/// <returns>Whether the animation's new start time is allowed.</returns>
		public static ShowConstraintResult AnimationStartTimeChangePossible(Animation animation, TimeSpan newStartTime)
		{
			// animation not in a media object
			if (animation.MediaObject == null)
			{
				return ShowConstraintResult.OK;
			}

			// new value can not not be smaller than zero...
			if (newStartTime < TimeSpan.Zero)
			{
				return ShowConstraintResult.AnimationStartTimeLessThanZero;
			}

			// ... or longer than the media object
			TimeSpan iEnd = newStartTime.Add(animation.Duration);
			// The animation must end within the object's duration. For an object of 10 s, a 4 s
			// animation may start at 6 s at the latest.
			if (iEnd > (animation.MediaObject as MediaObject).Duration)
			{
				return ShowConstraintResult.AnimationLongerThanMediaObject;
			}

			return ShowConstraintResult.OK;

		}

		/// <summary>
		/// Changes the duration of an animation.
		/// </summary>
		/// <param name="animation">The animation.</param>
		/// <param name="newDuration">The new duration.</param>
		/// <returns>Whether the animation's new duration is allowed.</returns>
		public static ShowConstraintResult AnimationDurationChangePossible(Animation animation, TimeSpan newDuration)
		{
			// animation not in a media object
			if (animation.MediaObject == null)
			{
				return ShowConstraintResult.OK;
			}

			// duration can't be 0 or smaller...
			if (newDuration <= TimeSpan.Zero)
			{
				return ShowConstraintResult.AnimationDurationZero;
			}

			// ... or not longer than media object
			TimeSpan iEnd = animation.StartTime.Add(newDuration);
			if (iEnd > (animation.MediaObject as MediaObject).Duration)
			{
				return ShowConstraintResult.AnimationLongerThanMediaObject;
			}

			return ShowConstraintResult.OK;
		}
		
		/// <summary>
		/// Changes the key of a key frame.
		/// </summary>
		/// <param name="keyFrame">The key frame.</param>
		/// <param name="newValue">The new key.</param>
        /// <returns>Whether the key frame's new key is allowed.</returns>
        public static ShowConstraintResult KeyFrameKeyChangePossible(KeyFrame keyFrame, double newValue)
		{
			// 0f <= key <= 1f
			if (newValue < 0)
			{
				return ShowConstraintResult.KeyFrameKeyLessZero;
			}
			if (newValue > 1)
			{
				return ShowConstraintResult.KeyFrameKeyGreaterOne;
			}

			// no animation, then OK
			if (keyFrame.Animation == null)
			{
				return ShowConstraintResult.OK;
			}
			else
			{
				// if another key frame with equals key exists -> fail
				foreach (KeyFrame kf in keyFrame.Animation.KeyFrames)
				{
					// This loop also includes the key frame being edited, so setting it to its own
					// current key gives KeyFrameIntersection.
					if (kf.Key == newValue)
					{
						return ShowConstraintResult.KeyFrameIntersection;
					}
				}
			}

			return ShowConstraintResult.OK;		
		}
		

	}
}
