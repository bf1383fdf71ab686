using WelveRel.SelraZo.Gui.Model;
using System;

namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// Undo record that restores a media object's earlier start time and duration.
	/// </summary>
	public class MediaObjectTimeChange : UndoableChange
	{
		private System.TimeSpan _oldDuration;
		private System.TimeSpan _oldStartTime;
		private MediaObject _mediaObject;

		public MediaObjectTimeChange(MediaObject mediaObject, TimeSpan oldStartTime, TimeSpan oldDuration)
		{
			_mediaObject = mediaObject;
			_oldStartTime = oldStartTime;
			_oldDuration = oldDuration;
		}

		public override UndoableChange Undo()
		{
			// The redo record carries the same old values, not the times current before this undo.
			MediaObjectTimeChange redo = new MediaObjectTimeChange(_mediaObject,_oldStartTime, _oldDuration);
			_mediaObject.SetTime(_oldStartTime, _oldDuration);
			return redo;
		}
	}
}
