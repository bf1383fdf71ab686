/*
 * Mirrors one model chapter as a view-side set of track, bookmark, trigger and external-command
 * representations, and keeps that set in step with the chapter. The constructor first replays the
 * chapter's current children through the same add handlers used for live changes. It then
 * subscribes to the chapter's twelve add, remove and replace events. Each handler updates the
 * matching list and re-raises a view-level event. Lookup, hit-testing and disposal walk the four
 * lists in a fixed order: tracks, bookmarks, triggers, external commands. Dispose, or else the
 * finalizer, detaches the model handlers again.
 */
using System;
using System.Collections;
using System.Drawing;
using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	public class ChapterRepresentation : ShowObjectBaseRepresentation
	{
		#region events

		/// <summary>
		/// Added events carry the index taken straight from the model event, so list positions
		/// follow the order of the chapter's own collection.
		/// </summary>
		public delegate void TrackRepresentationAddedDelegate( ChapterRepresentation sender, int idx, TrackRepresentation newTrack );

		/// <summary>
		/// originalIdx is forwarded unchanged from the model event; the representation itself is
		/// found and removed by reference, not by this index.
		/// </summary>
		public delegate void TrackRepresentationRemovedDelegate( ChapterRepresentation sender, int originalIdx, TrackRepresentation removedTrack );

		/// <summary>
		/// The idx passed on replace can be one lower than the model's index, when the reused new
		/// representation sat earlier in the list.
		/// </summary>
		public delegate void TrackRepresentationReplacedDelegate( ChapterRepresentation sender, int idx, TrackRepresentation oldTrack, TrackRepresentation newTrack );

		public event TrackRepresentationAddedDelegate TrackRepresentationAdded;

		public event TrackRepresentationReplacedDelegate TrackRepresentationReplaced;

		public event TrackRepresentationRemovedDelegate TrackRepresentationRemoved;



		public delegate void BookmarkRepresentationAddedDelegate( ChapterRepresentation sender, int idx, BookmarkRepresentation newBookmark );

		public delegate void BookmarkRepresentationRemovedDelegate( ChapterRepresentation sender, int originalIdx, BookmarkRepresentation removedBookmark );

		public delegate void BookmarkRepresentationReplacedDelegate( ChapterRepresentation sender, int idx, BookmarkRepresentation oldBookmark, BookmarkRepresentation newBookmark );

		public event BookmarkRepresentationAddedDelegate BookmarkRepresentationAdded;

		public event BookmarkRepresentationReplacedDelegate BookmarkRepresentationReplaced;

		public event BookmarkRepresentationRemovedDelegate BookmarkRepresentationRemoved;



		public delegate void TriggerRepresentationAddedDelegate( ChapterRepresentation sender, int idx, TriggerRepresentation newTrigger );

		public delegate void TriggerRepresentationRemovedDelegate( ChapterRepresentation sender, int originalIdx, TriggerRepresentation removedTrigger );

		public delegate void TriggerRepresentationReplacedDelegate( ChapterRepresentation sender, int idx, TriggerRepresentation oldTrigger, TriggerRepresentation newTrigger );

		public event TriggerRepresentationAddedDelegate TriggerRepresentationAdded;

		public event TriggerRepresentationReplacedDelegate TriggerRepresentationReplaced;

		public event TriggerRepresentationRemovedDelegate TriggerRepresentationRemoved;



		public delegate void ExternalCommandRepresentationAddedDelegate( ChapterRepresentation sender, int idx, ExternalCommandRepresentation newExternalCommand );

		public delegate void ExternalCommandRepresentationRemovedDelegate( ChapterRepresentation sender, int originalIdx, ExternalCommandRepresentation removedExternalCommand );

		public delegate void ExternalCommandRepresentationReplacedDelegate( ChapterRepresentation sender, int idx, ExternalCommandRepresentation oldExternalCommand, ExternalCommandRepresentation newExternalCommand );

		public event ExternalCommandRepresentationAddedDelegate ExternalCommandRepresentationAdded;

		public event ExternalCommandRepresentationReplacedDelegate ExternalCommandRepresentationReplaced;

		public event ExternalCommandRepresentationRemovedDelegate ExternalCommandRepresentationRemoved;

		#endregion

		#region attributes
		/// <summary>
		/// Each list holds representations in the same order as the chapter's matching collection.
		/// Add handlers insert at the model's index, so positions stay aligned as long as every
		/// change arrives through the subscribed events.
		/// </summary>
		private IList _tracks = new ArrayList();
		private IList _bookmarks = new ArrayList();
		private IList _triggers = new ArrayList();
		private IList _externalCommands = new ArrayList();

		/// <summary>
		/// May be null; then no children are built, no handlers are attached, and RepresentedObject
		/// returns null.
		/// </summary>
		private WelveRel.SelraZo.Gui.Model.Chapter _representedChapter;
		/// <summary>
		/// Used by the track handlers to resolve each track's LayerRepresentation; it must be
		/// non-null whenever a track is added or replaced with a new one.
		/// </summary>
		private ShowRepresentation _show;
		#endregion

		#region construction

		/// <summary>
		/// _show is assigned before any replay because OnTrackAdded resolves layers through Show.
		/// Children are fed in ascending index order, so each Insert(i) lands at the end of a list
		/// of length i. The re-raised Added events reach no subscriber, because none can attach
		/// before the constructor returns.
		/// </summary>
		public ChapterRepresentation( WelveRel.SelraZo.Gui.Model.Chapter representedChapter, ShowRepresentation show )
		{
			_representedChapter = representedChapter;
			_show = show;
			if ( _representedChapter != null )
			{				
				for ( int i = 0 ; i < _representedChapter.NumBookmarks() ; i++ )
				{
					OnBookmarkAdded( _representedChapter, i, _representedChapter.GetBookmark( i ) );
				}
				
				for ( int i = 0 ; i < _representedChapter.NumTriggers() ; i++ )
				{
					OnTriggerAdded( _representedChapter, i, _representedChapter.GetTrigger( i ) );
				}
				
				for ( int i = 0 ; i < _representedChapter.NumExternalCommands() ; i++ )
				{
					OnExternalCommandAdded( _representedChapter, i, _representedChapter.GetExternalCommand( i ) );
				}
				
				
				for ( int i = 0 ; i < _representedChapter.NumTracks() ; i++ )
				{
					OnTrackAdded( _representedChapter, i, _representedChapter.GetTrack( i ) );
				}				
				
				

				// These twelve subscriptions are matched one for one in UnregisterEventHandlers; a
				// handler added here needs a matching removal there.
				_representedChapter.TrackAdded += new WelveRel.SelraZo.Gui.Model.Chapter.TrackAddedDelegate( this.OnTrackAdded );					
				_representedChapter.TrackRemoved += new WelveRel.SelraZo.Gui.Model.Chapter.TrackRemovedDelegate( this.OnTrackRemoved );					
				_representedChapter.TrackReplaced += new WelveRel.SelraZo.Gui.Model.Chapter.TrackReplacedDelegate( this.OnTrackReplaced );					

				_representedChapter.BookmarkAdded += new WelveRel.SelraZo.Gui.Model.Chapter.BookmarkAddedDelegate( this.OnBookmarkAdded );					
				_representedChapter.BookmarkRemoved += new WelveRel.SelraZo.Gui.Model.Chapter.BookmarkRemovedDelegate( this.OnBookmarkRemoved );					
				_representedChapter.BookmarkReplaced += new WelveRel.SelraZo.Gui.Model.Chapter.BookmarkReplacedDelegate( this.OnBookmarkReplaced );					
	
				_representedChapter.TriggerAdded += new WelveRel.SelraZo.Gui.Model.Chapter.TriggerAddedDelegate( this.OnTriggerAdded );					
				_representedChapter.TriggerRemoved += new WelveRel.SelraZo.Gui.Model.Chapter.TriggerRemovedDelegate( this.OnTriggerRemoved );					
				_representedChapter.TriggerReplaced += new WelveRel.SelraZo.Gui.Model.Chapter.TriggerReplacedDelegate( this.OnTriggerReplaced );

				_representedChapter.ExternalCommandAdded += new WelveRel.SelraZo.Gui.Model.Chapter.ExternalCommandAddedDelegate( this.OnExternalCommandAdded );					
				_representedChapter.ExternalCommandRemoved += new WelveRel.SelraZo.Gui.Model.Chapter.ExternalCommandRemovedDelegate( this.OnExternalCommandRemoved );					
				_representedChapter.ExternalCommandReplaced += new WelveRel.SelraZo.Gui.Model.Chapter.ExternalCommandReplacedDelegate( this.OnExternalCommandReplaced );					
			}
		}

		/// <summary>
		/// Runs only once the garbage collector finds the instance unreachable; Dispose detaches at
		/// a chosen moment instead.
		/// </summary>
		~ChapterRepresentation()
		{
			UnregisterEventHandlers();
		}

		/// <summary>
		/// Detaches the handlers attached to the represented model object.
		/// </summary>
		private void UnregisterEventHandlers()
		{
			if ( _representedChapter != null )
			{
				// Removing with a freshly created delegate works because delegates compare equal
				// when they share target and method.
				_representedChapter.TrackAdded -= new WelveRel.SelraZo.Gui.Model.Chapter.TrackAddedDelegate( this.OnTrackAdded );					
				_representedChapter.TrackRemoved -= new WelveRel.SelraZo.Gui.Model.Chapter.TrackRemovedDelegate( this.OnTrackRemoved );					
				_representedChapter.TrackReplaced -= new WelveRel.SelraZo.Gui.Model.Chapter.TrackReplacedDelegate( this.OnTrackReplaced );					

				_representedChapter.BookmarkAdded -= new WelveRel.SelraZo.Gui.Model.Chapter.BookmarkAddedDelegate( this.OnBookmarkAdded );					
				_representedChapter.BookmarkRemoved -= new WelveRel.SelraZo.Gui.Model.Chapter.BookmarkRemovedDelegate( this.OnBookmarkRemoved );					
				_representedChapter.BookmarkReplaced -= new WelveRel.SelraZo.Gui.Model.Chapter.BookmarkReplacedDelegate( this.OnBookmarkReplaced );					
	
				_representedChapter.TriggerAdded -= new WelveRel.SelraZo.Gui.Model.Chapter.TriggerAddedDelegate( this.OnTriggerAdded );					
				_representedChapter.TriggerRemoved -= new WelveRel.SelraZo.Gui.Model.Chapter.TriggerRemovedDelegate( this.OnTriggerRemoved );					
				_representedChapter.TriggerReplaced -= new WelveRel.SelraZo.Gui.Model.Chapter.TriggerReplacedDelegate( this.OnTriggerReplaced );

				_representedChapter.ExternalCommandAdded -= new WelveRel.SelraZo.Gui.Model.Chapter.ExternalCommandAddedDelegate( this.OnExternalCommandAdded );					
				_representedChapter.ExternalCommandRemoved -= new WelveRel.SelraZo.Gui.Model.Chapter.ExternalCommandRemovedDelegate( this.OnExternalCommandRemoved );					
				_representedChapter.ExternalCommandReplaced -= new WelveRel.SelraZo.Gui.Model.Chapter.ExternalCommandReplacedDelegate( this.OnExternalCommandReplaced );					
			}
		}
		#endregion

		#region properties
		public WelveRel.SelraZo.Gui.Model.Chapter RepresentedChapter
		{
			get
			{
				return _representedChapter;
			}
		}
		public override WelveRel.SelraZo.Gui.Model.ShowObjectBase RepresentedObject
		{
			get
			{
				return _representedChapter;
			}
		}

		/// <summary>
		/// Returns the live internal list, not a copy. Inserting or removing through it breaks the
		/// index alignment the handlers rely on; the same holds for the other three list
		/// properties.
		/// </summary>
		public IList TrackRepresentationList
		{
			get
			{
				return _tracks;
			}
		}
		public IList BookmarkRepresentationList
		{
			get
			{
				return _bookmarks;
			}
		}
		public IList TriggerRepresentationList
		{
			get
			{
				return _triggers;
			}
		}

		public IList ExternalCommandRepresentationList
		{
			get
			{
				return _externalCommands;
			}
		}
		/// <summary>
		/// Settable after construction; later track additions and replacements resolve layers
		/// through whatever value is current then.
		/// </summary>
		public ShowRepresentation Show
		{
			get
			{
				return _show;
			}
			set
			{
				_show = value;
			}
		}

		#endregion
		


		#region methods
		/// <summary>
		/// Depth-first search: returns this when obj is the chapter. Otherwise each child is asked
		/// in list order and the first non-null answer is returned, so a match nested inside a
		/// track wins over anything in the later lists. The cast to object forces a reference
		/// comparison even if the model type overloads ==. Returns null when nothing matches.
		/// </summary>
		public override ShowObjectBaseRepresentation GetRepresentation( WelveRel.SelraZo.Gui.Model.ShowObjectBase obj )
		{
			if ( (object)obj == (object)_representedChapter )
			{
				return this;
			}
			else
			{
				foreach ( TrackRepresentation track in _tracks )
				{
					ShowObjectBaseRepresentation rep = track.GetRepresentation( obj );
					if ( rep != null )
					{
						return rep;
					}
				}
				foreach ( BookmarkRepresentation bookmark in _bookmarks )
				{
					ShowObjectBaseRepresentation rep = bookmark.GetRepresentation( obj );
					if ( rep != null )
					{
						return rep;
					}
				}
				foreach ( TriggerRepresentation trigger in _triggers )
				{
					ShowObjectBaseRepresentation rep = trigger.GetRepresentation( obj );
					if ( rep != null )
					{
						return rep;
					}
				}
				foreach ( ExternalCommandRepresentation ext in _externalCommands )
				{
					ShowObjectBaseRepresentation rep = ext.GetRepresentation( obj );
					if ( rep != null )
					{
						return rep;
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Delegates to each child, which applies permittedTypes itself. Tracks are asked before
		/// bookmarks, triggers and external commands, so where areas overlap the earliest list
		/// wins. Returns null if nothing is hit.
		/// </summary>
		public IPickable PickObject( Point coordinates, Type[] permittedTypes )
		{
			foreach ( TrackRepresentation track in _tracks )
			{
				IPickable pickable = track.PickObject( coordinates, permittedTypes );
				if ( pickable != null )
				{
					return pickable;
				}
			}
			foreach ( BookmarkRepresentation bookmark in _bookmarks )
			{
				IPickable pickable = bookmark.PickObject( coordinates, permittedTypes );
				if ( pickable != null )
				{
					return pickable;
				}
			}
			foreach ( TriggerRepresentation trigger in _triggers )
			{
				IPickable pickable = trigger.PickObject( coordinates, permittedTypes );
				if ( pickable != null )
				{
					return pickable;
				}
			}
			foreach ( ExternalCommandRepresentation ext in _externalCommands )
			{
				IPickable pickable = ext.PickObject( coordinates, permittedTypes );
				if ( pickable != null )
				{
					return pickable;
				}
			}
			return null;
		}
		/// <summary>
		/// Unlike PickObject, this and the three pickers below test only each child's own Rect,
		/// without descending into it, and return the first hit in list order.
		/// </summary>
		public TrackRepresentation PickTrack( Point coordinates )
		{
			foreach ( TrackRepresentation track in _tracks )
			{
				if ( DrawingUtils.LaysInRect( coordinates, track.Rect, true ) )
				{
					return track;
				}
			}
			return null;
		}
		public BookmarkRepresentation PickBookmark( Point coordinates )
		{
			foreach ( BookmarkRepresentation bookmark in _bookmarks )
			{
				if ( DrawingUtils.LaysInRect( coordinates, bookmark.Rect, true ) )
				{
					return bookmark;
				}
			}
			return null;
		}
		public TriggerRepresentation PickTrigger( Point coordinates )
		{
			foreach ( TriggerRepresentation trigger in _triggers )
			{
				if ( DrawingUtils.LaysInRect( coordinates, trigger.Rect, true ) )
				{
					return trigger;
				}
			}
			return null;
		}
		public ExternalCommandRepresentation PickExternalCommand( Point coordinates )
		{
			foreach ( ExternalCommandRepresentation ext in _externalCommands )
			{
				if ( DrawingUtils.LaysInRect( coordinates, ext.Rect, true ) )
				{
					return ext;
				}
			}
			return null;
		}
		#endregion

		#region event handlers
		/// <summary>
		/// Disposes the children and detaches the model handlers.
		/// </summary>
		public override void Dispose()
		{
			// Children are disposed but the four lists keep their entries, so the disposed objects
			// stay reachable through the list properties afterwards.
			foreach ( TrackRepresentation track in _tracks )
			{
				track.Dispose();
			}
			foreach ( BookmarkRepresentation bookmark in _bookmarks )
			{
				bookmark.Dispose();
			}
			foreach ( TriggerRepresentation trigger in _triggers )
			{
				trigger.Dispose();
			}
			foreach ( ExternalCommandRepresentation ext in _externalCommands )
			{
				ext.Dispose();
			}
			UnregisterEventHandlers();
		}
		#region track
		/// <summary>
		/// The layer is resolved through Show and cast with as, so it is null when the found
		/// representation is not a LayerRepresentation. Insert places the new item at the model's
		/// index; for example, [A, B] with idx 1 becomes [A, new, B]. An idx beyond the list count
		/// makes ArrayList.Insert throw.
		/// </summary>
		private void OnTrackAdded( WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Track newTrack )
		{
			TrackRepresentation newRep = new TrackRepresentation( newTrack, this.Show.GetRepresentation( newTrack.Layer ) as LayerRepresentation, sender );
			(_tracks as ArrayList).Insert( idx, newRep );
			if ( TrackRepresentationAdded != null )
			{
				TrackRepresentationAdded( this, idx, newRep );
			}
		}

		/// <summary>
		/// The representation is found by searching the whole tree rather than by originalIdx. If
		/// no TrackRepresentation is found, removedRep is null, Remove has nothing to drop, and
		/// subscribers still receive the event with null.
		/// </summary>
		private void OnTrackRemoved( WelveRel.SelraZo.Gui.Model.Chapter sender, int originalIdx, WelveRel.SelraZo.Gui.Model.Track removedTrack )
		{
			TrackRepresentation removedRep = GetRepresentation( removedTrack ) as TrackRepresentation;
			(_tracks as ArrayList).Remove( removedRep );
			if ( TrackRepresentationRemoved != null )
			{
				TrackRepresentationRemoved( this, originalIdx, removedRep );
			}
		}
		
		/// <summary>
		/// Acts only when the slot at idx still represents oldTrack; otherwise the event is
		/// ignored. If newTrack already has a representation in this tree, that object is moved
		/// into the slot instead of a second one being built, so it is never listed twice here.
		/// oldRep is dropped from the list but not disposed.
		/// </summary>
		private void OnTrackReplaced( WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Track oldTrack, WelveRel.SelraZo.Gui.Model.Track newTrack )
		{
			// The ArrayList indexer throws ArgumentOutOfRangeException when idx is not a current
			// position.
			TrackRepresentation oldRep = _tracks[ idx ] as TrackRepresentation;
			if ( oldRep.RepresentedTrack.Equals( oldTrack ) )
			{
				TrackRepresentation newRep = GetRepresentation( newTrack ) as TrackRepresentation;
				if ( newRep != null )
				{
					int newIdx = _tracks.IndexOf( newRep );
					(_tracks as ArrayList).Remove( newRep );
					// newIdx is -1 when the match came from deeper inside a child rather than from
					// _tracks itself; then nothing was removed and idx stays. A match above idx
					// also leaves idx unchanged. For example, with newRep at 4 and idx 2, the
					// removal does not move slot 2.
					if ( newIdx >= 0 && newIdx < idx )
					{
						idx--;
					}
				}
				else
				{
					newRep = new TrackRepresentation( newTrack, this.Show.GetRepresentation( newTrack.Layer ) as LayerRepresentation, sender );
				}
				// If newRep sat at a lower index, the removal shifts later items down by one, so
				// idx is lowered to keep pointing at oldRep. Example: with newRep at 1 and idx 3,
				// the item previously at 3 moves to 2, and slot 2 is overwritten.
				_tracks[ idx ] = newRep;
				// Subscribers get the adjusted idx, which can be one lower than the index the
				// model reported.
				if ( TrackRepresentationReplaced != null )
				{
					TrackRepresentationReplaced( this, idx, oldRep, newRep );
				}				
			}
		}

		#endregion

		#region bookmark
		/// <summary>
		/// Same insert-at-model-index pattern as for tracks. The representation needs only this
		/// object as its parent, so no Show lookup is involved here.
		/// </summary>
		private void OnBookmarkAdded( WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Bookmark newBookmark )
		{
			BookmarkRepresentation newRep = new BookmarkRepresentation( newBookmark, this );
			(_bookmarks as ArrayList).Insert( idx, newRep );
			if ( BookmarkRepresentationAdded != null )
			{
				BookmarkRepresentationAdded( this, idx, newRep );
			}
		}

		/// <summary>
		/// Same search-then-remove as for tracks, with the same null outcome when no bookmark
		/// representation is found.
		/// </summary>
		private void OnBookmarkRemoved( WelveRel.SelraZo.Gui.Model.Chapter sender, int originalIdx, WelveRel.SelraZo.Gui.Model.Bookmark removedBookmark )
		{
			BookmarkRepresentation removedRep = GetRepresentation( removedBookmark ) as BookmarkRepresentation;
			(_bookmarks as ArrayList).Remove( removedRep );
			if ( BookmarkRepresentationRemoved != null )
			{
				BookmarkRepresentationRemoved( this, originalIdx, removedRep );
			}
		}
		
		/// <summary>
		/// Follows OnTrackReplaced step for step. This includes ignoring a stale idx, reusing an
		/// existing representation, and shifting the index when that representation sat earlier.
		/// </summary>
		private void OnBookmarkReplaced( WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Bookmark oldBookmark, WelveRel.SelraZo.Gui.Model.Bookmark newBookmark )
		{
			BookmarkRepresentation oldRep = _bookmarks[ idx ] as BookmarkRepresentation;
			if ( oldRep.RepresentedBookmark.Equals( oldBookmark ) )
			{
				BookmarkRepresentation newRep = GetRepresentation( newBookmark ) as BookmarkRepresentation;
				if ( newRep != null )
				{
					int newIdx = _bookmarks.IndexOf( newRep );
					(_bookmarks as ArrayList).Remove( newRep );
					// Example: with newRep at 0 and idx 1, removing newRep moves oldRep to 0, so
					// idx becomes 0 and newRep takes that slot.
					if ( newIdx >= 0 && newIdx < idx )
					{
						idx--;
					}
				}
				else
				{
					newRep = new BookmarkRepresentation( newBookmark, this );
				}
				_bookmarks[ idx ] = newRep;
				if ( BookmarkRepresentationReplaced != null )
				{
					BookmarkRepresentationReplaced( this, idx, oldRep, newRep );
				}
			}
		}


		#endregion
		
		#region trggers
		/// <summary>
		/// Inserts at the model's index and re-raises the event with that same index; the list must
		/// already hold at least idx entries.
		/// </summary>
		private void OnTriggerAdded( WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Trigger newTrigger )
		{
			TriggerRepresentation newRep = new TriggerRepresentation( newTrigger, this );
			(_triggers as ArrayList).Insert( idx, newRep );
			if ( TriggerRepresentationAdded != null )
			{
				TriggerRepresentationAdded( this, idx, newRep );
			}
		}

		/// <summary>
		/// Tree-wide lookup as for tracks; a null removedRep is still reported to subscribers.
		/// </summary>
		private void OnTriggerRemoved( WelveRel.SelraZo.Gui.Model.Chapter sender, int originalIdx, WelveRel.SelraZo.Gui.Model.Trigger removedTrigger )
		{
			TriggerRepresentation removedRep = GetRepresentation( removedTrigger ) as TriggerRepresentation;
			(_triggers as ArrayList).Remove( removedRep );
			if ( TriggerRepresentationRemoved != null )
			{
				TriggerRepresentationRemoved( this, originalIdx, removedRep );
			}
		}
		
		/// <summary>
		/// Same replace logic as for tracks and bookmarks; a new TriggerRepresentation is created
		/// only when no existing representation of newTrigger is found.
		/// </summary>
		private void OnTriggerReplaced( WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.Trigger oldTrigger, WelveRel.SelraZo.Gui.Model.Trigger newTrigger )
		{
			TriggerRepresentation oldRep = _triggers[ idx ] as TriggerRepresentation;
			if ( oldRep.RepresentedTrigger.Equals( oldTrigger ) )
			{
				TriggerRepresentation newRep = GetRepresentation( newTrigger ) as TriggerRepresentation;
				if ( newRep != null )
				{
					int newIdx = _triggers.IndexOf( newRep );
					(_triggers as ArrayList).Remove( newRep );
					if ( newIdx >= 0 && newIdx < idx )
					{
						idx--;
					}
				}
				else
				{
					newRep = new TriggerRepresentation( newTrigger, this );
				}
				_triggers[ idx ] = newRep;
				if ( TriggerRepresentationReplaced != null )
				{
					TriggerRepresentationReplaced( this, idx, oldRep, newRep );
				}
			}
		}
		#endregion

		#region external commands
		/// <summary>
		/// Inserts at the model's index, as for the other three kinds, with this object as parent.
		/// </summary>
		private void OnExternalCommandAdded( WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.ExternalCommand newExternalCommand )
		{
			ExternalCommandRepresentation newRep = new ExternalCommandRepresentation( newExternalCommand, this );
			(_externalCommands as ArrayList).Insert( idx, newRep );
			if ( ExternalCommandRepresentationAdded != null )
			{
				ExternalCommandRepresentationAdded( this, idx, newRep );
			}
		}

		/// <summary>
		/// Tree-wide lookup as for tracks; a null removedExternalCommand representation still
		/// produces the Removed event.
		/// </summary>
		private void OnExternalCommandRemoved( WelveRel.SelraZo.Gui.Model.Chapter sender, int originalIdx, WelveRel.SelraZo.Gui.Model.ExternalCommand removedExternalCommand )
		{
			ExternalCommandRepresentation removedRep = GetRepresentation( removedExternalCommand ) as ExternalCommandRepresentation;
			(_externalCommands as ArrayList).Remove( removedRep );
			if ( ExternalCommandRepresentationRemoved != null )
			{
				ExternalCommandRepresentationRemoved( this, originalIdx, removedRep );
			}
		}
		
		/// <summary>
		/// Same replace logic as the other three kinds, with the same index shift when the reused
		/// representation sat earlier in the list.
		/// </summary>
		private void OnExternalCommandReplaced( WelveRel.SelraZo.Gui.Model.Chapter sender, int idx, WelveRel.SelraZo.Gui.Model.ExternalCommand oldExternalCommand, WelveRel.SelraZo.Gui.Model.ExternalCommand newExternalCommand )
		{
			ExternalCommandRepresentation oldRep = _externalCommands[ idx ] as ExternalCommandRepresentation;
			if ( oldRep.RepresentedExternalCommand.Equals( oldExternalCommand ) )
			{
				ExternalCommandRepresentation newRep = GetRepresentation( newExternalCommand ) as ExternalCommandRepresentation;
				if ( newRep != null )
				{
					int newIdx = _externalCommands.IndexOf( newRep );
					(_externalCommands as ArrayList).Remove( newRep );
					if ( newIdx >= 0 && newIdx < idx )
					{
						idx--;
					}
				}
				else
				{
					newRep = new ExternalCommandRepresentation( newExternalCommand, this );
				}
				_externalCommands[ idx ] = newRep;
				if ( ExternalCommandRepresentationReplaced != null )
				{
					ExternalCommandRepresentationReplaced( this, idx, oldRep, newRep );
				}
			}
		}
		#endregion
		#endregion
	}
}
