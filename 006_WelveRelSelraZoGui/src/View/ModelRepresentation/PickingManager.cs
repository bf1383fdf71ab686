/*
 * Holds pickable objects in an ordered list and answers a pick by asking each object in turn,
 * returning the first non-null result. Earlier entries therefore win where their areas overlap.
 * Registering at the head inserts at index 0, so the most recent head registration is asked first;
 * all other registrations append. Registration and removal ignore duplicates and missing objects.
 */
using System;
using System.Collections;
using System.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	/// <summary>
	/// Manages potential objects that can be picked.
	/// 
	/// Objects can be registered either at the head or end of the list of objects. 
	/// If they are registered at the head, they are picked preferably.
	/// </summary>
	public class PickingManager
	{
	    public void Register(IPickable obj, bool head) {
			// An object already in the list is neither added again nor moved, so registering it
			// again with head set to true does not bring it to the front.
			if (!_objects.Contains(obj)) {
				if (head) {
					_objects.Insert(0, obj);
				} else {
					_objects.Add(obj);
				}
			}
		}

		public void Register(ShowRepresentation show, bool head) {
			if (!_objects.Contains(show)) {
				if (head) {
					_objects.Insert(0, show);
				} else {
					_objects.Add(show);
				}
			}
		}

		public void Register(ChapterRepresentation chapter, bool head) {
			if (!_objects.Contains(chapter)) {
				if (head) {
					_objects.Insert(0, chapter);
				} else {
					_objects.Add(chapter);
				}
			}
		}

		public void Register(IPickable obj) {
			Register(obj, false);
		}

		public void Register(ShowRepresentation show) {
			Register(show, false);
		}

		public void Register(ChapterRepresentation chapter) {
			Register(chapter, false);
		}

		public void Unregister(IPickable obj) {
			// Removing an object that is not in the list does nothing.
			if (_objects.Contains(obj)) {
				_objects.Remove(obj);
			}
		}

		public void Unregister(ShowRepresentation show) {
			if (_objects.Contains(show)) {
				_objects.Remove(show);
			}
		}

		public void Unregister(ChapterRepresentation chapter) {
			if (_objects.Contains(chapter)) {
				_objects.Remove(chapter);
			}
		}

		public IPickable PickObject(Point coordinates, Type[] permittedTypes) {
			foreach (object obj in _objects) {
				IPickable pickedObj = null;
				// Show and chapter representations are checked before IPickable and are called
				// through their own PickObject. An entry matching none of the three types is
				// skipped.
				if (obj is ShowRepresentation) {
					pickedObj = (obj as ShowRepresentation).PickObject(coordinates, permittedTypes);
				} else if (obj is ChapterRepresentation) {
					pickedObj = (obj as ChapterRepresentation).PickObject(coordinates, permittedTypes);
				} else if (obj is IPickable) {
					pickedObj = (obj as IPickable).PickObject(coordinates, permittedTypes);
				}
				if (pickedObj != null) {
					return pickedObj;
				}
			}
			return null;
		}

		private IList _objects = new ArrayList();
	}
}
