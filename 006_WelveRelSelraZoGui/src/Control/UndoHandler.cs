using System;
using System.Collections;
using System.Reflection;

using WelveRel.SelraZo.Gui.Model;


namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// This class can be used to observe ShowObjects and store
	/// every change made to them, allowing unlimited undo/redo
	/// </summary>
	public class UndoHandler
	{
		private bool _ignoreEvents = false;
		/// <summary>
		/// Changes are stored as the change that reverts them; undoing one returns its inverse,
		/// which is pushed on the other stack, so the same Undo call serves both directions.
		/// </summary>
		private Stack _undoStack = new System.Collections.Stack();
		private Stack _redoStack = new System.Collections.Stack();
		/// <summary>
		/// Nested linking groups; only the top one receives new changes, and it reaches the undo
		/// stack as a single entry when UndoLinking is set to false.
		/// </summary>
		private Stack _linkingGroupStack = new Stack();

		/// <summary>
		/// Resets the undo and redo stack, removing all changes made
		/// </summary>
		public void Reset()
		{
			_undoStack.Clear();
			_redoStack.Clear();
			_linkingGroupStack.Clear();
			if (UndoHandlerChanged != null)
				UndoHandlerChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Clears the redo stack, but preserves the undo stack
		/// </summary>
		public void ClearRedoStack()
		{
			_redoStack.Clear();
			if (UndoHandlerChanged != null)
				UndoHandlerChanged(this, EventArgs.Empty);
		}

		/// <summary>
		/// Reverts the last change made
		/// </summary>
		public void Undo()
		{
			bool oldIgnoreEvents = IgnoringEvents;
			// Undoing a change modifies the model, which raises the same events that record
			// changes; without this flag the revert would be recorded as a new change and would
			// clear the redo stack.
			IgnoringEvents = true;
			// first check if we are inside an undo linking group...
			if ((PeekLinkingGroup != null) && (PeekLinkingGroup.NumUndoes > 0))
			{
				UndoableChange change = PeekLinkingGroup.PopChange() as UndoableChange;
				UndoableChange redoChange = change.Undo();
				_redoStack.Push(redoChange);
			}
			// ... else use the standard undo stack
			else if (_undoStack.Count > 0)
			{
				UndoableChange change = _undoStack.Pop() as UndoableChange;
				UndoableChange redoChange = change.Undo();
				_redoStack.Push(redoChange);
			}
			// The previous value is restored rather than set to false, so an Undo called while
			// events are already ignored leaves them ignored. If change.Undo throws, the flag is
			// not restored.
			IgnoringEvents = oldIgnoreEvents;
			if (UndoHandlerChanged != null)
				UndoHandlerChanged(this, EventArgs.Empty);
		}
		/// <summary>
		/// Redoes the last undoing
		/// </summary>
		public void Redo()
		{
			if (_redoStack.Count > 0)
			{
				bool oldIgnoreEvents = IgnoringEvents;
				IgnoringEvents = true;
				UndoableChange change = _redoStack.Pop() as UndoableChange;
				UndoableChange undoChange = change.Undo();
				// A redone change goes into the open linking group when there is one, mirroring
				// where Undo took it from.
				if (PeekLinkingGroup != null)
					PeekLinkingGroup.AddChange(undoChange);
				else
					_undoStack.Push(undoChange);
				IgnoringEvents = oldIgnoreEvents;
				if (UndoHandlerChanged != null)
					UndoHandlerChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Event that is raised every time a change in the undo handler is made
		/// </summary>
		public event EventHandler UndoHandlerChanged;

		/// <summary>
		/// Determines the number of changes in the undo history
		/// </summary>
		public int NumUndoableChanges
		{
			get
			{
				int count = _undoStack.Count;
				if (_linkingGroupStack.Count > 0)
				{
					// Every enclosing group except the top one counts as one entry, because it
					// will become a single entry once it closes; the top group adds its own
					// pending changes. Example: 5 entries on the stack and 2 open groups whose top
					// holds 3 changes gives 5 + 1 + 3 = 9.
					count += _linkingGroupStack.Count - 1;
					count += PeekLinkingGroup.NumUndoes;
				}
				return count;
			}
		}

		/// <summary>
		/// Determines the number of changes in the redo history
		/// </summary>
		public int NumRedoableChanges
		{
			get
			{
				return _redoStack.Count;
			}
		}

		/// <summary>
		/// Determines whether the UndoHandler is currently blocked and not observing any events
		/// </summary>
		/// <remarks>
		/// If IgnoringEvents is set, this UndoHandler will not 
		/// store any undoable changes
		/// </remarks>
		public bool IgnoringEvents
		{
			get { return _ignoreEvents; }
			set
			{
				if (_ignoreEvents != value)
				{
					_ignoreEvents = value;
				}
			}
		}

		/// <summary>
		/// Copies all undoable changes of the specified UndoHandler to this UndoHandler
		/// </summary>
		/// <param name="handler">The other UndoHandler to copy</param>
		public void CopyHandler(UndoHandler handler)
		{
			// Only the other handler's undo stack is copied, and it is emptied in the process; its
			// redo stack and open groups are not transferred.
			if (handler.NumUndoableChanges > 0)
			{
				// since we have to re-add the undo changes in the correct order,
				// we copy the source stack to an inverted stack...
				Stack tempStack = new Stack(handler._undoStack.Count);
				// Popping the source into a temporary stack reverses it once, so popping the
				// temporary stack adds the oldest change first and the newest ends up on top, as
				// in the source.
				while (handler._undoStack.Count > 0)
					tempStack.Push(handler._undoStack.Pop());
				// ... finally put them into the target stack again
				UndoLinking = true;
				while (tempStack.Count > 0)
					AddChange(tempStack.Pop() as UndoableChange);
				UndoLinking = false;
			}
		}

		/// <summary>
		/// Determines whether undoable changes should be linked together
		/// </summary>
		/// <remarks>
		/// This function is used to e.g. link two changes with each other, so
		/// that both changes get reverted at once
		/// </remarks>
		public bool UndoLinking
		{
			get
			{
				return (_linkingGroupStack.Count > 0);
			}
			set
			{
				// Each true pushes a new group, so linking nests: every true must be matched by a
				// false, and the matching false closes only the innermost group.
				if (value == true)
				{
					_linkingGroupStack.Push(new UndoLinkingGroup());
				}
				else if (_linkingGroupStack.Count > 0)
				{
					UndoLinkingGroup group = _linkingGroupStack.Pop() as UndoLinkingGroup;
					// if there is only one element in the group,
					// avoid using the group and update the other group or the general undo stack directly
					if (group.NumUndoes == 1)
						AddChange(group[0]);
					// add group to undo history
					else if (group.NumUndoes > 1)
						AddChange(group);
				}
			}
		}

		private ChildAddedChange CreateAddedChange(Type declaredParentType, ShowObjectBase parent, string inserterMethodName, string removerMethodName, int idx, Type declaredChildType, ShowObjectBase child)
		{
			// The insert method is looked up by parameter list (int, child type) and the remove
			// method by (int), so a model type must declare both signatures with exactly these
			// names and parameter types.
			return new ChildAddedChange(parent, declaredParentType.GetMethod(inserterMethodName, new Type[] { typeof(int), declaredChildType }), declaredParentType.GetMethod(removerMethodName, new Type[] { typeof(int) }), idx, child);
		}

		private ChildRemovedChange CreateRemovedChange(Type declaredParentType, ShowObjectBase parent, string inserterMethodName, string removerMethodName, int idx, Type declaredChildType, ShowObjectBase child)
		{
			return new ChildRemovedChange(parent, declaredParentType.GetMethod(inserterMethodName, new Type[] { typeof(int), declaredChildType }), declaredParentType.GetMethod(removerMethodName, new Type[] { typeof(int) }), idx, child);
		}

		private ChildSetChange CreateSetChange(Type declaredParentType, ShowObjectBase parent, string getterMethodName, string setterMethodName, int idx, Type declaredChildType, ShowObjectBase child)
		{
			// Replacing is reverted through a getter and a setter taking an index; the child
			// passed in is the old one that the setter will put back.
			return new ChildSetChange(parent, declaredParentType.GetMethod(getterMethodName, new Type[] { typeof(int) }), declaredParentType.GetMethod(setterMethodName, new Type[] { typeof(int), declaredChildType }), idx, child);
		}

		#region UndoLinkingGroup

		/// <summary>
		/// Small class holding multiple UndoableChanges as one revertable element that
		/// will be stored as one element on the UndoHandler
		/// </summary>
		private class UndoLinkingGroup : UndoableChange
		{
			/// <summary>
			/// Pending changes are kept last-in-first-out, so the group reverts its changes in the
			/// reverse order they were made.
			/// </summary>
			public int NumUndoes
			{
				get { return _undoStack.Count; }
			}

			public UndoableChange this[int index]
			{
				// Stack.ToArray returns the items in pop order, so index 0 is the most recently
				// added change; the property copies the whole stack on each access.
				get { return _undoStack.ToArray()[index] as UndoableChange; }
			}

			public void AddChange(UndoableChange change)
			{
				_undoStack.Push(change);
			}
			public UndoableChange PopChange()
			{
				return _undoStack.Pop() as UndoableChange;
			}

			/// <summary>
			/// Each change is reverted newest first and its inverse is pushed onto a new group,
			/// which therefore pops oldest first, the order a redo of the group needs. This group
			/// is left empty afterwards.
			/// </summary>
			public override UndoableChange Undo()
			{
				// create an redo linking group
				UndoLinkingGroup undoGroup = new UndoLinkingGroup();
				// undo each undo change in the main undo stack
				while (_undoStack.Count > 0)
				{
					UndoableChange change = _undoStack.Pop() as UndoableChange;
					UndoableChange redoChange = change.Undo();
					undoGroup.AddChange(redoChange);
				}
				return undoGroup;
			}

			private Stack _undoStack = new System.Collections.Stack();
		}

		private UndoLinkingGroup PeekLinkingGroup
		{
			get
			{
				if (_linkingGroupStack.Count > 0)
					return _linkingGroupStack.Peek() as UndoLinkingGroup;
				return null;
			}
		}

		#endregion


		/// <summary>
		/// Pushes the specified new change onto the undo stack. Should not
		/// be called manually, as this fucntion is automatically called by the 
		/// methods of this class when create an UndoableChange 
		/// </summary>
		/// <param name="newChange">The new UndoableChange to remember</param>
		private void AddChange(UndoableChange newChange)
		{
			// While events are ignored nothing is recorded, so replayed undo and redo operations
			// do not enter the history.
			if (!IgnoringEvents)
			{
				if (PeekLinkingGroup != null)
					PeekLinkingGroup.AddChange(newChange);
				else
					_undoStack.Push(newChange);
				// Any new change ends the redo branch: after an edit the stored redo entries no
				// longer apply to the current state.
				ClearRedoStack();
			}
		}

		// UndoHandlerBaseEvents and redirections:
		// Show
		/// <summary>
		/// Currently only raised if a property of a ShowObject changed (no event for added or removed chapters)
		/// </summary>
		public void OnPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
		{
			if (propDesc.CanWrite) 
			{
				// The value stored is the value read from the descriptor when the event arrives;
				// read-only properties are not recorded since they could not be written back.
				AddChange(new PropertyChange(sender, propDesc, propDesc.Value));
			}
		}
		// UndoHandlerBaseEvents and redirections:
		// Show
		/// <summary>
		/// Raised when a Chapter object has been added to the Show
		/// </summary>
		public void OnChapterAdded(Show sender, int idx, Model.Chapter newChild) 
		{
			AddChange(CreateAddedChange(typeof(Show), sender, "InsertChapter", "RemoveChapter", idx, typeof(Model.Chapter), newChild));
		}
		/// <summary>
		/// Raised when a Chapter has been replaced with a different one
		/// </summary>
		public void OnChapterReplaced(WelveRel.SelraZo.Gui.Model.Show sender, int idx, WelveRel.SelraZo.Gui.Model.Chapter oldChild, WelveRel.SelraZo.Gui.Model.Chapter newChild) 
		{
			// The old child is recorded, because undo restores it at the same index.
			AddChange(CreateSetChange(typeof(Show), sender, "GetChapter", "SetChapter",idx, typeof(Model.Chapter), oldChild));
		}
		/// <summary>
		/// Raised when a Chapter has been removed from the Show
		/// </summary>
		public void OnChapterRemoved(WelveRel.SelraZo.Gui.Model.Show sender, int originalIdx, WelveRel.SelraZo.Gui.Model.Chapter removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(Show), sender, "InsertChapter", "RemoveChapter",originalIdx, typeof(Model.Chapter), removedChild));
		}
		/// <summary>
		/// Raised when two Chapters of the Show have been swapped
		/// </summary>
		public void OnChapterSwapped(WelveRel.SelraZo.Gui.Model.Show sender, WelveRel.SelraZo.Gui.Model.Chapter chapter1, WelveRel.SelraZo.Gui.Model.Chapter chapter2, int oldIndex1, int oldIndex2) 
		{
			// Only the two former indices are stored; the chapter arguments are not needed to swap
			// back.
			AddChange(new ChapterSwapChange(sender, oldIndex1, oldIndex2));
		}

		// UndoHandlerBaseEvents and redirections:
		// LayerList
		/// <summary>
		/// Raised when a Layer has been added to the LayerList
		/// </summary>
		public void OnLayerAdded(WelveRel.SelraZo.Gui.Model.LayerList sender, int idx, WelveRel.SelraZo.Gui.Model.Layer newChild) 
		{
			AddChange(CreateAddedChange(typeof(LayerList), sender, "InsertLayer", "RemoveLayer", idx, typeof(Model.Layer), newChild));
		}
		/// <summary>
		/// Raised when a Layer has been replaced with an other one
		/// </summary>
		public void OnLayerReplaced(WelveRel.SelraZo.Gui.Model.LayerList sender, int idx, WelveRel.SelraZo.Gui.Model.Layer oldChild, WelveRel.SelraZo.Gui.Model.Layer newChild) 
		{
			AddChange(CreateSetChange(typeof(LayerList), sender, "GetLayer", "SetLayer", idx, typeof(Model.Layer), oldChild));
		}
		/// <summary>
		/// Raised when a Layer has been removed from the LayerList
		/// </summary>
		public void OnLayerRemoved(WelveRel.SelraZo.Gui.Model.LayerList sender, int originalIdx, WelveRel.SelraZo.Gui.Model.Layer removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(LayerList), sender, "InsertLayer", "RemoveLayer", originalIdx, typeof(Model.Layer), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// ResourceList
		/// <summary>
		/// Raised when a Resource has been added to the ResourceList
		/// </summary>
		public void OnResourceAdded(ResourceList sender, int idx, Resource newChild) 
		{
			AddChange(CreateAddedChange(typeof(ResourceList), sender, "InsertResource", "RemoveResource", idx, typeof(Model.Resource), newChild));
		}
		/// <summary>
		/// Raised when a Resource has been replaced with an other one
		/// </summary>
		public void OnResourceReplaced(ResourceList sender, int idx, Resource oldChild, Resource newChild) 
		{
			AddChange(CreateSetChange(typeof(ResourceList), sender, "GetResource", "SetResource", idx, typeof(Model.Resource), oldChild));
		}
		/// <summary>
		/// Raised when a Resource has been removed from the ResourceList
		/// </summary>
		public void OnResourceRemoved(ResourceList sender, int originalIdx, Resource removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(ResourceList), sender, "InsertResource", "RemoveResource", originalIdx, typeof(Model.Resource), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// Chapter
		/// <summary>
		/// Raised when a Bookmark has been added to the Chapter
		/// </summary>
		public void OnBookmarkAdded(WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Bookmark newChild) 
		{
			AddChange(CreateAddedChange(typeof(Chapter), sender, "InsertBookmark", "RemoveBookmark", idx, typeof(Model.Bookmark), newChild));
		}
		/// <summary>
		/// Raised when a Bookmark has been replaced with an other one
		/// </summary>
		public void OnBookmarkReplaced(Chapter sender, int idx, Bookmark oldChild, Bookmark newChild) 
		{
			AddChange(CreateSetChange(typeof(Chapter), sender, "GetBookmark", "SetBookmark",idx, typeof(Model.Bookmark), oldChild));
		}
		/// <summary>
		/// Raised when a Bookmark has been removed from the Chapter
		/// </summary>
		public void OnBookmarkRemoved(WelveRel.SelraZo.Gui.Model.Chapter sender, int originalIdx, WelveRel.SelraZo.Gui.Model.Bookmark removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(Chapter), sender, "InsertBookmark", "RemoveBookmark",originalIdx, typeof(Model.Bookmark), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// Chapter
		/// <summary>
		/// Raised when a Trigger has been added to the Chapter
		/// </summary>
		public void OnTriggerAdded(Chapter sender, int idx, Trigger newChild) 
		{
			AddChange(CreateAddedChange(typeof(Chapter), sender, "InsertTrigger", "RemoveTrigger", idx, typeof(Model.Trigger), newChild));
		}
		/// <summary>
		/// Raised when a Trigger has been replaced with an other one
		/// </summary>
		public void OnTriggerReplaced(Chapter sender, int idx, Trigger oldChild, Trigger newChild) 
		{
			AddChange(CreateSetChange(typeof(Chapter), sender, "GetTrigger", "SetTrigger",idx, typeof(Model.Trigger), oldChild));
		}
		/// <summary>
		/// Raised when a Trigger has been removed from the Chapter
		/// </summary>
		public void OnTriggerRemoved(Chapter sender, int originalIdx, Trigger removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(Chapter), sender, "InsertTrigger", "RemoveTrigger", originalIdx, typeof(Model.Trigger), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// Chapter
		/// <summary>
		/// Raised when a ExternalCommand has been added to the Chapter
		/// </summary>
		public void OnExternalCommandAdded(Chapter sender, int idx, ExternalCommand newChild) 
		{
			AddChange(CreateAddedChange(typeof(Chapter), sender, "InsertExternalCommand", "RemoveExternalCommand", idx, typeof(Model.ExternalCommand), newChild));
		}
		/// <summary>
		/// Raised when a ExternalCommand has been replaced with an other one
		/// </summary>
		public void OnExternalCommandReplaced(WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.ExternalCommand oldChild, WelveRel.SelraZo.Gui.Model.ExternalCommand newChild) 
		{
			AddChange(CreateSetChange(typeof(Chapter), sender, "GetExternalCommand", "SetExternalCommand", idx, typeof(Model.ExternalCommand), oldChild));
		}
		/// <summary>
		/// Raised when a ExternalCommand has been removed from the Chapter
		/// </summary>
		public void OnExternalCommandRemoved(WelveRel.SelraZo.Gui.Model.Chapter sender, int originalIdx, WelveRel.SelraZo.Gui.Model.ExternalCommand removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(Chapter), sender, "InsertExternalCommand", "RemoveExternalCommand", originalIdx, typeof(Model.ExternalCommand), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// Chapter
		/// <summary>
		/// Raised when a MediaObjectGroup has been added to the Chapter
		/// </summary>
		public void OnMediaObjectGroupAdded(WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.MediaObjectGroup newChild) 
		{
			AddChange(CreateAddedChange(typeof(Chapter), sender, "InsertMediaObjectGroup", "RemoveMediaObjectGroup", idx, typeof(Model.MediaObjectGroup), newChild));
		}
		/// <summary>
		/// Raised when a MediaObjectGroup has been replaced with an other one
		/// </summary>
		public void OnMediaObjectGroupReplaced(WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.MediaObjectGroup oldChild, WelveRel.SelraZo.Gui.Model.MediaObjectGroup newChild) 
		{
			AddChange(CreateSetChange(typeof(Chapter), sender, "GetMediaObjectGroup", "SetMediaObjectGroup", idx, typeof(Model.MediaObjectGroup), oldChild));
		}
		/// <summary>
		/// Raised when a MediaObjectGroup has been removed from the Chapter
		/// </summary>
		public void OnMediaObjectGroupRemoved(WelveRel.SelraZo.Gui.Model.Chapter sender, int originalIdx, WelveRel.SelraZo.Gui.Model.MediaObjectGroup removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(Chapter), sender, "InsertMediaObjectGroup", "RemoveMediaObjectGroup", originalIdx, typeof(Model.MediaObjectGroup), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// MediaObjectGroup
		/// <summary>
		/// Raised when a MediaObject has been added to the MediaObjectGroup
		/// </summary>
		public void OnMemberAdded(WelveRel.SelraZo.Gui.Model.MediaObjectGroup sender, int idx, WelveRel.SelraZo.Gui.Model.MediaObject newChild) 
		{
			AddChange(CreateAddedChange(typeof(MediaObjectGroup), sender, "InsertMember", "RemoveMember", idx, typeof(Model.MediaObject), newChild));
		}
		/// <summary>
		/// Raised when a MediaObject has been replaced with an other one
		/// </summary>
		public void OnMemberReplaced(MediaObjectGroup sender, int idx, MediaObject oldChild, MediaObject newChild) 
		{
			AddChange(CreateSetChange(typeof(MediaObjectGroup), sender, "GetMember", "SetMember", idx, typeof(Model.MediaObject), oldChild));
		}
		/// <summary>
		/// Raised when a MediaObject has been removed from the MediaObjectGroup
		/// </summary>
		public void OnMemberRemoved(WelveRel.SelraZo.Gui.Model.MediaObjectGroup sender, int originalIdx, WelveRel.SelraZo.Gui.Model.MediaObject removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(MediaObjectGroup), sender, "InsertMember", "RemoveMember", originalIdx, typeof(Model.MediaObject), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// Chapter
		/// <summary>
		/// Raised when a Track has been added to the Chapter
		/// </summary>
		public void OnTrackAdded(WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Track newChild) 
		{
			AddChange(CreateAddedChange(typeof(Chapter), sender, "InsertTrack", "RemoveTrack", idx, typeof(Model.Track), newChild));
		}
		/// <summary>
		/// Raised when a Track has been replaced with an other one
		/// </summary>
		public void OnTrackReplaced(WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Track oldChild, WelveRel.SelraZo.Gui.Model.Track newChild) 
		{
			AddChange(CreateSetChange(typeof(Chapter), sender, "GetTrack", "SetTrack",idx, typeof(Model.Track), oldChild));
		}
		/// <summary>
		/// Raised when a Track has been removed from the Chapter
		/// </summary>
		public void OnTrackRemoved(WelveRel.SelraZo.Gui.Model.Chapter sender, int originalIdx, WelveRel.SelraZo.Gui.Model.Track removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(Chapter), sender, "InsertTrack", "RemoveTrack", originalIdx, typeof(Model.Track), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// Track
		/// <summary>
		/// Raised when a MediaObject has been added to the Track
		/// </summary>
		public void OnMediaObjectAdded(WelveRel.SelraZo.Gui.Model.Track sender, int idx, WelveRel.SelraZo.Gui.Model.MediaObject newChild) 
		{
			AddChange(CreateAddedChange(typeof(Track), sender, "InsertMediaObject", "RemoveMediaObject", idx, typeof(Model.MediaObject), newChild));
		}
		/// <summary>
		/// Raised when a MediaObject has been replaced with an other one
		/// </summary>
		public void OnMediaObjectReplaced(WelveRel.SelraZo.Gui.Model.Track sender, int idx, WelveRel.SelraZo.Gui.Model.MediaObject oldChild, WelveRel.SelraZo.Gui.Model.MediaObject newChild) 
		{
			AddChange(CreateSetChange(typeof(Track), sender, "GetMediaObject", "SetMediaObject", idx, typeof(Model.MediaObject), oldChild));
		}
		/// <summary>
		/// Raised when a MediaObject has been removed from the Track
		/// </summary>
		public void OnMediaObjectRemoved(WelveRel.SelraZo.Gui.Model.Track sender, int originalIdx, WelveRel.SelraZo.Gui.Model.MediaObject removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(Track), sender, "InsertMediaObject", "RemoveMediaObject", originalIdx, typeof(Model.MediaObject), removedChild));
		}

		/// <summary>
		/// Raised when the startTime or the duration of a MediaObject has been changed
		/// </summary>
		public void OnMediaObjectTimeChanged(WelveRel.SelraZo.Gui.Model.MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration)
		{
			// The old start time and duration are stored, so the event must be raised with the
			// values from before the change.
			AddChange(new MediaObjectTimeChange(sender, oldStartTime, oldDuration));
		}

		/// <summary>
		/// Raised when an Animation has been added to the Animatable MediaObject
		/// </summary>
		public void OnAnimationAdded(WelveRel.SelraZo.Gui.Model.IAnimatableMediaObject sender, int idx, WelveRel.SelraZo.Gui.Model.Animation newChild) 
		{
			// The methods are looked up on the interface type; the sender is cast to
			// ShowObjectBase and becomes null when the implementing object does not derive from
			// it.
			AddChange(CreateAddedChange(typeof(IAnimatableMediaObject), sender as ShowObjectBase, "InsertAnimation", "RemoveAnimation", idx, typeof(Model.Animation), newChild));
		}
		/// <summary>
		/// Raised when an Animation has been replaced with an other one
		/// </summary>
		public void OnAnimationReplaced(WelveRel.SelraZo.Gui.Model.IAnimatableMediaObject sender, int idx, WelveRel.SelraZo.Gui.Model.Animation oldChild, WelveRel.SelraZo.Gui.Model.Animation newChild) 
		{
			AddChange(CreateSetChange(typeof(IAnimatableMediaObject), sender as ShowObjectBase, "GetAnimation", "SetAnimation", idx, typeof(Model.Animation), oldChild));
		}
		/// <summary>
		/// Raised when an Animation has been removed from the Animatable MediaObject
		/// </summary>
		public void OnAnimationRemoved(WelveRel.SelraZo.Gui.Model.IAnimatableMediaObject sender, int originalIdx, WelveRel.SelraZo.Gui.Model.Animation removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(IAnimatableMediaObject), sender as ShowObjectBase, "InsertAnimation", "RemoveAnimation",originalIdx, typeof(Model.Animation), removedChild));
		}

		// UndoHandlerBaseEvents and redirections:
		// Animation
		/// <summary>
		/// Raised when a KeyFrame has been added to the Animation
		/// </summary>
		public void OnKeyFrameAdded(Animation sender, int idx, KeyFrame newChild) 
		{
			AddChange(CreateAddedChange(typeof(Animation), sender, "InsertKeyFrame", "RemoveKeyFrame", idx, typeof(Model.KeyFrame), newChild));
		}
		/// <summary>
		/// Raised when a KeyFrame has been replaced with an other one
		/// </summary>
		public void OnKeyFrameReplaced(Animation sender, int idx, KeyFrame oldChild, KeyFrame newChild) 
		{
			AddChange(CreateSetChange(typeof(Animation), sender, "GetKeyFrame", "SetKeyFrame", idx, typeof(Model.KeyFrame), oldChild));
		}
		/// <summary>
		/// Raised when a KeyFrame has been removed from the Animation
		/// </summary>
		public void OnKeyFrameRemoved(Animation sender, int originalIdx, KeyFrame removedChild) 
		{
			AddChange(CreateRemovedChange(typeof(Animation), sender, "InsertKeyFrame", "RemoveKeyFrame", originalIdx, typeof(Model.KeyFrame), removedChild));
		}
	}
}
