/*
 * Undo record for a media object's start time and duration: undoing puts back the stored times and
 * returns a matching record that swaps them again.
 */
using WelveRel.SelraZo.Gui.Model;
using System;

namespace WelveRel.SelraZo.Gui.Control
{
	public class MediaObjectTimeChange : UndoableChange
	{
		private System.TimeSpan _oldDuration;
		private System.TimeSpan _oldStartTime;
		private MediaObject _mediaObject;

		/// <summary>
		/// Stores the times from before the change, as given by the caller.
		/// </summary>
		public MediaObjectTimeChange(MediaObject mediaObject, TimeSpan oldStartTime, TimeSpan oldDuration)
		{
			_mediaObject = mediaObject;
			_oldStartTime = oldStartTime;
			_oldDuration = oldDuration;
		}

		public override UndoableChange Undo()
		{
			// The redo record carries the times current before this undo, so redo restores them.
			MediaObjectTimeChange redo = new MediaObjectTimeChange(_mediaObject,_mediaObject.StartTime, _mediaObject.Duration);
			_mediaObject.SetTime(_oldStartTime, _oldDuration);
			return redo;
		}
	}
}
