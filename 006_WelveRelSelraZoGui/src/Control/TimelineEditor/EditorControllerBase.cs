/*
 * Tracks which show objects are selected in one editor view and tells listeners about changes.
 * Changes made through SelectObject and DeselectObject raise ShowObjectSelected or
 * ShowObjectDeselected, passing the live list, a snapshot of the previous list and the changed
 * object. When AutoSelectMediaObjectGroups is on, both methods act on a media object's group
 * instead of a grouped media object. Query methods can flatten selected groups into their members.
 * Deletion goes through the parent Controller, whose ShowObjectRemoved event clears the selection
 * when a removed object's children were selected.
 */
using System;
using System.Collections;

using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.Control;

namespace WelveRel.SelraZo.Gui.Control.TimelineEditor
{
    /// <summary>
    /// The EditorControllerbase keeps track of the selection and the
    /// focus state of a certain editor view.
    /// </summary>
    public class EditorControllerBase
    {
        #region Private fields

        // a reference to the main controller
        private Controller                    _parent;
              
        /// <summary>
        /// Order matters: index 0 is what FirstSelectedShowObject reports. The list may hold
        /// MediaObjectGroup entries in place of their members.
        /// </summary>
        private IList _selectedObjects          = new ArrayList();
        private IList _selectedItems            = new ArrayList();
        /// <summary>
        /// When false, SelectObject and DeselectObject do nothing, including clearing.
        /// </summary>
        private bool  _objectSelectionEnabled   = true;
        /// <summary>
        /// When true, a media object referenced by a group is selected and deselected as that
        /// group.
        /// </summary>
        private bool  _autoSelectMediaObjectGroups = true;
        private bool  _focus                    = false;
        
        #endregion
        #region delegates
        // a delegate and eventhandlers for objects being selected or deselected
        public delegate void ShowObjectSelectionDelegate(EditorControllerBase sender, IList selectedObjects, IList prevSelectedObjects, ShowObjectBase changedObject);
        /// <summary>
        /// Backing delegates for the two events below; null while nobody is subscribed.
        /// </summary>
        private ShowObjectSelectionDelegate onShowObjectSelected;
        private ShowObjectSelectionDelegate onShowObjectDeselected;

        #endregion
        #region Constructors

        /// <summary>
        /// The default constructor of EditorControllerBase
        /// </summary>
        public EditorControllerBase(Controller parent)
        {
            _parent = parent;
            // This subscription lets the selection be cleared when the main controller removes an
            // object (see OnShowObjectRemoved).
            _parent.ShowObjectRemoved +=
                new Controller.ShowObjectRemovedDelegate(OnShowObjectRemoved);
        }

        public void Dispose()
        {
        }

        #endregion
        #region Event handler methods

        #endregion
        #region Properties

        public Controller MainController
        {
            get { return _parent; }
        }
        public Show Show
        {
            get { return _parent.Show; }
        }
        public IList SelectedShowObjects
        {
            get { return _selectedObjects; }
            // The setter swaps in another list without raising any selection event.
            set { _selectedObjects = value; }
        }

        public ShowObjectBase FirstSelectedShowObject
        {
            get 
            {
                // Returns the raw first entry, which may be a group; GetFirstSelectedShowObject
                // can look inside groups.
                if (_selectedObjects.Count>0) 
                {
                    return _selectedObjects[0] as ShowObjectBase;
                }
                return null;
            }
        }

        public bool ObjectSelectionEnabled
        {
            get { return _objectSelectionEnabled; }
            set { _objectSelectionEnabled = value; }
        }

        public bool AutoSelectMediaObjectGroups
        {
            get { return _autoSelectMediaObjectGroups; }
            set { _autoSelectMediaObjectGroups = value; }
        }

        public bool Focus
        {
            get { return _focus; }
            set { _focus = value; }
        }
        #endregion

        #region Public access methods

        public IList GetSelectedObjects(bool flattenMediaObjectGroups)
        {
            // Without flattening, this returns the internal list itself, so a caller that changes
            // it changes the selection.
            if (!flattenMediaObjectGroups)
            {
                return _selectedObjects;
            }
            else
            {
                ArrayList newList = new ArrayList();
                foreach (object obj in _selectedObjects)
                {
                    if (flattenMediaObjectGroups &&
                        obj is MediaObjectGroup)
                    {
                        // Groups expand one level into their MediaObjects, and other entries are
                        // copied as they are. A selection of [group(A,B), C] becomes [A, B, C].
                        newList.AddRange((obj as MediaObjectGroup).MediaObjects);
                    }
                    else
                    {
                        newList.Add(obj);
                    }
                }
                return newList;
            }

        }
        public ShowObjectBase GetFirstSelectedShowObject(bool flattenMediaObjectGroups)
        {
            ShowObjectBase result = this.FirstSelectedShowObject;
            if (!flattenMediaObjectGroups)
            {
                return result;
            }
            if (!(result is MediaObjectGroup))
            {
                return result;
            }
            // Returns the group's member at index 0 in place of the group.
            return (result as MediaObjectGroup).GetMember(0);
        }

        /// <summary>
        /// Adds the given object to the selection
        /// </summary>
        public void SelectObject(ShowObjectBase selectedObject)
        {
            SelectObject(selectedObject, false);
        }
        public void SelectObject(ShowObjectBase selectedObject, bool clearList)
        {
            // The group is substituted before the checks below, so selecting two members of one
            // group adds the group only once.
            if (_autoSelectMediaObjectGroups &&
                 selectedObject is MediaObject &&
                 (selectedObject as MediaObject).IsReferencedByMediaObjectGroup)
            {
                selectedObject = (selectedObject as MediaObject).MediaObjectGroup;
            }

            // A null object, an object already selected, or disabled selection leaves everything
            // unchanged and raises no event.
            if (_objectSelectionEnabled &&
                !_selectedObjects.Contains(selectedObject) &&
                selectedObject!=null)
            {
                // Clearing raises a deselect event first, and the snapshot is then taken from the
                // emptied list, so the select event's previous list is empty.
                if(clearList)
                    this.DeselectObjects();
                IList oldList = new ArrayList(_selectedObjects);
                _selectedObjects.Add(selectedObject);
                
                if(onShowObjectSelected != null)
                {
                    onShowObjectSelected(this, _selectedObjects, oldList, selectedObject);
                }
            }
        }

        public void DeselectObject(ShowObjectBase deselectedObject)
        {
            if (_autoSelectMediaObjectGroups &&
                deselectedObject is MediaObject &&
                (deselectedObject as MediaObject).IsReferencedByMediaObjectGroup)
            {
                deselectedObject = (deselectedObject as MediaObject).MediaObjectGroup;
            }

            // Null means clear all. A non-null object that is not in the list, or an empty
            // selection, changes nothing and raises no event.
            if (_objectSelectionEnabled &&
                _selectedObjects.Count > 0 &&
                (_selectedObjects.Contains(deselectedObject) ||
                 deselectedObject == null))
            {
                IList oldList = new ArrayList(_selectedObjects);
                if(deselectedObject!=null)
                {
                    _selectedObjects.Remove(deselectedObject);
                }
                else
                {
                    _selectedObjects.Clear();
                }

                if (onShowObjectDeselected != null)
                {
                    // Listeners receive the updated list, the copy taken before the change, and
                    // the object passed in, which is null for a full clear.
                    onShowObjectDeselected(this, _selectedObjects, oldList, deselectedObject);
                }
            }
        }

        public void DeselectObjects()
        {
            DeselectObject(null);
        }
        public void SetStartTimeOfSelectedObject(TimeSpan time)
        {
            // Moves the start of a single selected playable media object while keeping its end
            // fixed. Example: offset 2 s and duration 10 s end at 12 s. Time 5 s gives duration 7
            // s and offset 5 s, while time 0 s gives duration 12 s.
            if (this.SelectedShowObjects.Count == 1 &&
                this.SelectedShowObjects[0] is IMediaObjectWithPlayableResource)
            {
                IMediaObjectWithPlayableResource selectedMediaObject =
                    this.SelectedShowObjects[0] as IMediaObjectWithPlayableResource;
                MediaObject mediaObject =
                    this.SelectedShowObjects[0] as MediaObject;

                TimeSpan oldPlayOffset = selectedMediaObject.PlayOffset;
                if (oldPlayOffset < time)
                {
                    // A new start at or past the current end would leave no positive duration, so
                    // the call returns without changing anything. With offset 2 s and duration 10
                    // s, time 12 s is ignored.
                    if (mediaObject.Duration <= (time - oldPlayOffset)) return;
                    mediaObject.Duration -= (time - oldPlayOffset);
                }
                else
                {
                    mediaObject.Duration += oldPlayOffset - time;
                }

                selectedMediaObject.PlayOffset = time;
            }
        }
        
        public void SetEndTimeOfSelectedObject(TimeSpan time)
        {
            if (this.SelectedShowObjects.Count==1 &&
                this.SelectedShowObjects[0] is IMediaObjectWithPlayableResource)
            {
                TimeSpan oldPlayOffset = (this.SelectedShowObjects[0] as IMediaObjectWithPlayableResource).PlayOffset;

                // The duration becomes the span from the unchanged start to the new end: offset 2
                // s and time 8 s give 6 s. An end at or before the start is ignored.
                if (time > oldPlayOffset)
                {
                    (this.SelectedShowObjects[0] as MediaObject).Duration = 
                        time - oldPlayOffset;
                }
            }
        }

        public void DeleteSelectedObjects()
        {
            if (Show != null)
            {
                // Only the first DeleteShowObject call gets showDialog true, because the loop
                // resets it after every call.
                bool showDialog = true;
                int i=0;
                while(i < SelectedShowObjects.Count)
                {
                    if (i > 0)
                    {
                        showDialog = false;
                    }
                    // The current selection count is passed with each call, so it shrinks as
                    // objects leave the list.
                    int result = _parent.DeleteShowObject(SelectedShowObjects[i] as ShowObjectBase, 
                        showDialog, SelectedShowObjects.Count);
                    showDialog = false;
                    // A result of 1 keeps the object and moves on. A result of 0 drops it from the
                    // selection, so the next object shifts into index i. Any other result stops
                    // the loop.
                    if (result == 1) 
                    {
                        ++i;
                    }
                    else if (result == 0) 
                    {
                        SelectedShowObjects.RemoveAt(i);
                    } 
                    else 
                    {
                        break;
                    }
                }
                // Whatever is still selected is cleared afterwards, raising one deselect event if
                // the list is not empty.
                DeselectObjects();
            }
        }
        public bool IsSingleSelectedOfType(Type type)
        {
            // This test matches AllSelectedTypeOfGiven with assignableIsValid: it is true when the
            // object's runtime type is the given type or a subtype of it.
            return IsSingleSelected() &&
                SelectedShowObjects[0]!=null &&
                type.IsAssignableFrom(SelectedShowObjects[0].GetType());
        }
        public bool IsSingleSelected()
        {
            return SelectedShowObjects.Count == 1;
        }

        public bool IsObjectSelected(ShowObjectBase showObjectBase, bool flattenMediaObjectGroups)
        {
            IList selectedObjects = GetSelectedObjects(flattenMediaObjectGroups);
            // Compares by reference. With flattening, members of a selected group count as
            // selected while the group itself does not.
            foreach(object o in selectedObjects)
            {
                if (showObjectBase == o) {return true;}
            }
            return false;
        }

        /// <summary>
        /// Determines wheter all selected objects are
        /// of a type declared by the type parameter.
        /// </summary>
        /// <param name="type">the declared type</param>
        /// <param name="assignableIsValid">if true, derived types will
        /// pass the type test (same as Type.IsAssignableFrom()), else
        /// derivations of the parameter type will not be classified as
        /// the declared type (Type.Equals())</param>
        public bool AllSelectedTypeOfGiven(
            Type type, 
            bool assignableIsValid,
            bool flattenMediaObjectGroups)
        {
            IList selectedObjects=GetSelectedObjects(flattenMediaObjectGroups);
            // An empty selection returns true. The exact-type test rejects subclasses, which pass
            // only when assignableIsValid is true.
            foreach(object o in selectedObjects)
            {
                if (assignableIsValid)
                {
                    if (!type.IsAssignableFrom(o.GetType())) return false;
                }
                else
                {
                    if (!o.GetType().Equals(type)) return false;
                }
            }
            return true;
        }

        public void OnDeleteSelected()
        {
            DeleteSelectedObjects();
        }
        #endregion

        #region Event definitions

        public event ShowObjectSelectionDelegate ShowObjectSelected
        {
            add
            {
                // Subscriptions are added and removed under a lock on this instance.
                lock (this)
                {
                    onShowObjectSelected += value;
                }
            }
            remove
            {
                lock (this)
                {
                    onShowObjectSelected -= value;
                }
            }
        }
        
        public event ShowObjectSelectionDelegate ShowObjectDeselected
        {
            add
            {
                lock (this)
                {
                    onShowObjectDeselected += value;
                }
            }
            remove
            {
                lock (this)
                {
                    onShowObjectDeselected -= value;
                }
            }
        }
        #endregion

        #region private methods

        private void OnShowObjectRemoved(
            Controller sender,
            ShowObjectBase removedObject)
        {
            // Any selected object found among the removed object's child objects clears the whole
            // selection, not just that object.
            if (IsChildObjectSelected(removedObject))
            {
                DeselectObjects();
            }
        }

        private bool IsChildObjectSelected(ShowObjectBase showObjectBase)
        {
            IList childObjects = showObjectBase.GetAllChildObjects();
            foreach (ShowObjectBase so in this.SelectedShowObjects)
            {
                if (childObjects.Contains(so)) {return true;}
            }
            return false;
        }

        #endregion
    }
}
