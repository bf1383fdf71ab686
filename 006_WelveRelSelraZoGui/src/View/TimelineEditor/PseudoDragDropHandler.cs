/*
 * Tracks a mouse drag over timeline items and turns horizontal mouse movement into time changes on
 * each dragged item that implements IHasStartTimeAndDuration. A caller starts a drag with
 * InitPseudoDragDrop, calls HandlePseudoDragDrop on each mouse move, and ends with
 * StopPseudoDragDrop. The drag type and the last mouse position are the state shared between these
 * calls. Each move is applied to all items, or, if any item rejects its new time, it is undone for
 * the items already changed and for the failing one.
 */
using System.Collections;
using System.Drawing;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Summary description for PseudoDragDropHandler.
	/// </summary>
	public class PseudoDragDropHandler
	{
		private IList _draggedObjects;
		private PseudoDragDropType _dragDropType = PseudoDragDropType.None;
		private ZoomTimeManager _zoomTimeManager;
		/// <summary>
		/// Only the X coordinate is used. It advances only after a move was applied in full, so a
		/// rejected move is measured again from the same point next time.
		/// </summary>
		private Point _lastMousePosition;
		
		public PseudoDragDropHandler(ZoomTimeManager zoomTimeManager)
		{
			_zoomTimeManager = zoomTimeManager;
		}

		public bool WithinPseudoDragDropOperation
		{
			get
			{
				return _dragDropType != PseudoDragDropType.None;
			}
		}
		
		public void InitPseudoDragDrop(IList draggedObjects, PseudoDragDropType dragDropType, Point mouseStartPosition)
		{
			// An empty list starts no drag.
			if (draggedObjects.Count > 0)
			{
				_draggedObjects = draggedObjects;
				_lastMousePosition = mouseStartPosition;
				_dragDropType = dragDropType;
			}
			else
			{
				_dragDropType = PseudoDragDropType.None;
			}
		}
		
		public void StopPseudoDragDrop()
		{
			_dragDropType = PseudoDragDropType.None;
			_draggedObjects = null;
		}
		
		public bool HandlePseudoDragDrop(Point mousePosition)
		{
			int mouseDelta = mousePosition.X - _lastMousePosition.X;
			
			// Holds every item's times from before any change, so that a partly applied move can
			// be undone.
			System.TimeSpan[] oldStarts = new System.TimeSpan[_draggedObjects.Count];
			System.TimeSpan[] oldDurations = new System.TimeSpan[_draggedObjects.Count];
			for (int i = 0; i < _draggedObjects.Count; i++)
			{
				IHasStartTimeAndDuration original = (IHasStartTimeAndDuration)_draggedObjects[i];
				oldStarts[i] = original.StartTime;
				oldDurations[i] = original.Duration;
			}

			//Apply changes directly to the object
			int applied = 0;
			foreach(IHasStartTimeAndDuration draggedObj in _draggedObjects)
			{
				bool ok = PerformPseudoDragDropOperations(draggedObj, mouseDelta);
				if (!ok)
				{
					// Goes backwards from index applied to 0, covering the items already changed
					// plus the one whose SetTime threw.
					for (int i = applied; i >= 0; i--)
					{
						((IHasStartTimeAndDuration)_draggedObjects[i]).SetTime(oldStarts[i], oldDurations[i]);
					}
					return false;
				}
				applied++;
			}
			_lastMousePosition = mousePosition;
			return true;
		}

		private bool PerformPseudoDragDropOperations(IHasStartTimeAndDuration obj, int mouseDelta)
		{
			bool ok = true;
			if (_dragDropType == PseudoDragDropType.StartTime)
			{
				System.TimeSpan startTime = obj.StartTime;
				System.TimeSpan duration = obj.Duration;

				// Moving the left edge: if the delta maps to 2 s, a start of 5 s and a duration of
				// 10 s become 7 s and 8 s, so the end stays at 15 s.
				System.TimeSpan timeDelta = _zoomTimeManager.PixelToTime(mouseDelta);

				System.TimeSpan newStartTime = startTime.Add(timeDelta);
				System.TimeSpan newDuration  = duration.Subtract(timeDelta);

				try
				{
					obj.SetTime(newStartTime, newDuration);
				}
				catch(System.Exception)
				{
					// Any exception from SetTime counts as a rejected move and triggers the
					// rollback in HandlePseudoDragDrop.
					ok = false;
				}
			}
			else if (_dragDropType == PseudoDragDropType.Duration)
			{
				System.TimeSpan duration = obj.Duration;

				System.TimeSpan timeDelta = _zoomTimeManager.PixelToTime(mouseDelta);

				// Moving the right edge: the start is kept and only the duration grows or shrinks
				// with the mouse.
				System.TimeSpan newDuration  = duration.Add(timeDelta);

				try
				{
					obj.SetTime(obj.StartTime, newDuration);
				}
				catch(System.Exception)
				{
					ok = false;
				}
			}
			
			return ok;
		}
	}
}
