using System;
using log4net;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View {
	
	/// <summary>
	/// The position of the PlayCursor.
	/// </summary>
	public class PlayCursorPosition {

	    /// <summary>
	    /// The (immutable) zero position of the PlayCursor.
	    /// </summary>
		public static readonly PlayCursorPosition Zero = new PlayCursorPosition(null, TimeSpan.Zero);
		
		/// <summary>
		/// A null chapter means a position measured from the start of the show, as in Zero.
		/// </summary>
		private Chapter   _chapter;
		private TimeSpan _timeInChapter;

	    /// <summary>
	    /// Constructor.
	    /// </summary>
		public PlayCursorPosition(Chapter chapter, TimeSpan timeInChapter) {
			_chapter			= chapter;
			_timeInChapter		= timeInChapter;
		}

	    /// <summary>
	    /// Gets or sets the current <see cref="Chapter"/> of the show.
	    /// </summary>
		public Chapter CurrentChapter {	
			get {
				return _chapter;
			}
			set {
				if (_chapter != value) {

				    // Falls back to Equals so a different instance that compares equal does not
				    // replace the stored chapter.
				    if (_chapter == null || !_chapter.Equals(value)) {

				        _chapter = value;

                    }
				}
			}
		}
		
	    /// <summary>
	    /// Gets or sets the time from within this <see cref="Chapter"/>.
	    /// </summary>
		public TimeSpan CurrentTimeInChapter {
			get {
				return _timeInChapter;
			}
			set {
				if (_timeInChapter != value) {
					_timeInChapter = value;
				}
			}
		}
		
	    /// <summary>
	    /// Gets the time in the surrounding <see cref="Show"/>.
	    /// </summary>
		public TimeSpan CurrentTimeInShow {
			get {
				// With no chapter, the time in chapter is taken to be the time in the show.
				if (_chapter == null) {
					return CurrentTimeInChapter;
				} else {
					// The time in the show is the chapter's absolute start plus the offset. For
					// example, a start of 1:00 plus an offset of 0:15 gives 1:15.
					return _chapter.AbsoluteStartTime.Add(CurrentTimeInChapter);
				}
			}
		}

		/// <summary>
		/// Evaluates the load of this object to obj.
		/// </summary>
		/// <param name="obj">Object to evaluat to.</param>
		/// <returns>True if obj is equal to this object otherwise false.</returns>
		public override bool Equals(object obj) {
			if (!(obj is PlayCursorPosition)) {
				return false;
			}
			PlayCursorPosition position = (PlayCursorPosition)obj;
			// Two positions are equal only if both have no chapter or both chapters are equal, and
			// their times match.
			if (position._chapter == null && _chapter != null) return false;
			if (position._chapter != null && _chapter == null) return false;
			if (position._chapter != null && !position._chapter.Equals(_chapter)) return false;
			if (!position._timeInChapter.Equals(_timeInChapter)) return false;
			
			return true;
		}

		/// <summary>
		/// Gets the hash code.
		/// </summary>
		/// <returns>Hash code.</returns>
		public override int GetHashCode() {
			if (_chapter == null) {
				// With a null chapter only the time contributes, so equal chapterless
				// positions hash alike.
				return _timeInChapter.GetHashCode();
			} else {
				return _chapter.GetHashCode() ^ _timeInChapter.GetHashCode();
			}
		}

		/// <summary>
		/// Gets the string representation.
		/// </summary>
		/// <returns>String representation.</returns>
		public override string ToString() {
			return string.Format("chapter={0}; timeInChapter={1}",
			                     _chapter == null ? "null" : _chapter.Id,
			                     _timeInChapter);
		}

	}
	
	
	/// <summary>
	/// Cursor that represents a multidimensional position
	/// </summary>
	public class PlayCursor {

	    /// <summary>
	    /// Event fired when position changed.
	    /// </summary>
	    public event CursorPositionChangedDelegate PositionChanged;

		/// <summary>
		/// Every PlayCursor starts at the shared Zero instance, which is mutable through its
		/// setters despite the doc comment.
		/// </summary>
		private readonly ILog _log = LogManager.GetLogger(typeof(PlayCursor));
		private PlayCursorPosition _currentPosition = PlayCursorPosition.Zero;

	    /// <summary>
	    /// Standard constructor.
	    /// </summary>
		public PlayCursor() {
		}

	    /// <summary>
	    /// Overloaded constructor, useful when initialising the position.
	    /// </summary>
        /// <param name="chapter"><see cref="Chapter"/> </param>
        /// <param name="timeInChapter">Time in <see cref="Chapter"/>! </param>
		public PlayCursor(Chapter chapter, TimeSpan timeInChapter) {
			SetCurrentPosition(chapter, timeInChapter);
		}

		/// <summary>
		/// Gets or sets the position of the PlayCursor.
		/// </summary>
		public PlayCursorPosition Position {
			get {
				return _currentPosition;
			}
			set {
			    PlayCursorPosition oldPosition = null;
			    bool positionChanged = false;
				// The lock guards the compare-and-swap. The event is raised outside the lock so
				// handlers cannot deadlock against another setter.
				lock (this) {                
				    if (_currentPosition != null) {
				        lock (_currentPosition) {
				            if (_currentPosition != value) {
				                // Reference inequality alone is not enough; an equal position with
				                // a different instance raises no change.
				                if (_currentPosition == null || !_currentPosition.Equals(value)) {
				                    oldPosition = _currentPosition;
				                    _currentPosition = value;
				                    if (_log.IsDebugEnabled) {
				                        string msg = "Setting play-cursor to: chapter=" 
                                            + (_currentPosition.CurrentChapter == null 
                                               ? "null" 
                                               : _currentPosition.CurrentChapter.Id)
                                            + "; timeInChapter=" + _currentPosition.CurrentTimeInChapter;
				                        _log.Debug(msg);
				                    }
				                    positionChanged = true;
				                }
				            }
				        }
				    } else if (_currentPosition != value) {
				        oldPosition = _currentPosition;
				        _currentPosition = value;
				        if (_log.IsDebugEnabled) {
				            string msg = "Setting play-cursor to: chapter=" 
                                + (_currentPosition.CurrentChapter == null 
                                   ? "null" 
                                   : _currentPosition.CurrentChapter.Id)
                                + "; timeInChapter=" + _currentPosition.CurrentTimeInChapter;
				            _log.Debug(msg);
				        }
				        positionChanged = true;
				    }
				}
				// Handlers receive the previous position; the new one is read from the sender.
				if (positionChanged && PositionChanged != null) {
				    PositionChanged(this, oldPosition);
				}
			}
		}

		/// <summary>
		/// Gets the current <see cref="Chapter"/> of the show.
		/// </summary>
		public Chapter CurrentChapter {
			get {
				return _currentPosition.CurrentChapter;
			}
		}

		/// <summary>
		/// Gets the time within the current <see cref="Chapter"/>.
		/// </summary>
		public TimeSpan CurrentTimeInChapter {
			get {
				return _currentPosition.CurrentTimeInChapter;
			}
		}

		/// <summary>
		/// Gets the time within the surrounding <see cref="Show"/>.
		/// </summary>
		public TimeSpan CurrentTimeInShow {
			get {
				return _currentPosition.CurrentTimeInShow;
			}
		}

	    /// <summary>
	    /// Sets current <see cref="Chapter"/> and <see cref="TimeSpan"/> within <see cref="Chapter"/> combined.
	    /// </summary>
	    /// <param name="chapter"><see cref="Chapter"/> instance.</param>
	    /// <param name="chapterPosition"><see cref="TimeSpan"/></param>
		public void SetCurrentPosition(Chapter chapter, TimeSpan chapterPosition) {
			// Always allocates a new position object, so the shared Zero instance is never mutated
			// through this path.
			Position = new PlayCursorPosition(chapter, chapterPosition);
		}

	    /// <summary>
	    /// Setter for <see cref="PlayCursor"/>
	    /// </summary>
	    /// <param name="newPosition"></param>
		public void SetCurrentPosition(PlayCursorPosition newPosition) {
			Position = newPosition;
		}
	}
}
