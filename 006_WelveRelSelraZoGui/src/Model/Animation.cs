using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using PropertyGridUtils;
using WelveRel.SelraZo.Gui.Model;
using System.Xml.Serialization;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using System.Drawing.Design;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Animation. Part of the Object Model.
	/// </summary>
	[Serializable]
	[ClonableType]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class Animation : ShowObjectWithId
	{
		#region Properties

		public const string PROPERTY_REPEAT = "Repeat";
		public const string METHOD_ADD_KEYFRAME = "AddKeyFrame";

		public const string PROPERTY_DURATION = "Duration";
		/// <summary>
		/// Gets or sets the duration.
		/// </summary>
		/// <value>The duration.</value>
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		[XmlIgnore]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", DisplayNameId="model.animation.duration.DisplayName", DescriptionId="model.animation.duration.Description")]
		public TimeSpan Duration
		{
			get { return _duration; }
			set 
			{ 
				// Only a real change is checked and applied; the setter throws
				// ShowConstraintException and leaves the value untouched when ShowConstraints
				// rejects it.
				if (!_duration.Equals(value))
				{
          ShowConstraintResult result = ShowConstraints.AnimationDurationChangePossible(this, value);
          if (result == ShowConstraintResult.OK)
          {
            TimeSpan oldValue = _duration;
            _duration = value;
            // Key frames are adjusted before the change event fires, so listeners already see
            // frames that match the new duration; oldValue is passed because key frame times are
            // rebuilt from Key times the old duration.
            AdjustKeyFrames(oldValue);
            FirePropertyChangedEvent(PROPERTY_DURATION, oldValue);
          }
          else
          {
            // Stays empty when the constraint result is neither of the two handled cases, so the
            // exception then carries no text but still carries the result code.
            String exceptionMsg = "";
            if (result == ShowConstraintResult.AnimationDurationZero)
            {
              exceptionMsg = Gui.App.I18nHelper.GetString ("model.animation.duration.change.invalid.duration.zero", "\r\n");
            }
            else if (result == ShowConstraintResult.AnimationLongerThanMediaObject)
            {
              exceptionMsg = Gui.App.I18nHelper.GetString ("model.animation.duration.change.invalid.longer.than.mediaobject", "\r\n");
            }
            throw new ShowConstraintException (exceptionMsg, result);
          }
        }
			}
		}

		public const string PROPERTY_KEYFRAMES = "KeyFrames";
		/// <summary>
		/// Gets the list of key frames.
		/// </summary>
		/// <value>The key frames.</value>
		[XmlElement("Frame", Type=typeof(KeyFrame))]
		[Browsable(false)]
		public IList KeyFrames
		{
			get { return _keyFrames; }
		}

		public const string PROPERTY_MODE = "Mode";
		/// <summary>
		/// Gets or sets the mode.
		/// </summary>
		/// <value>The mode.</value>
		[XmlAttribute("mode")]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", DisplayNameId="model.animation.mode.DisplayName", DescriptionId="model.animation.mode.Description")]
		public AnimationMode Mode
		{
			get { return _mode; }
			set 
			{ 
				if (_mode != value)
				{
          AnimationMode oldValue = _mode;
          _mode = value;
          FirePropertyChangedEvent(PROPERTY_MODE, oldValue);
				}
			}
		}

		public const string PROPERTY_NUM_REPEATS = "NumRepeats";
		/// <summary>
		/// Gets or sets the numRepeats.
		/// </summary>
		/// <value>The numRepeats.</value>
		[TypeConverter(typeof(RepeatTypeConverter))]
		[Editor(typeof(RepeatPropertyEditor), typeof(UITypeEditor))]
		[XmlAttribute("numRepeats")]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", DisplayNameId="model.animation.numRepeats.DisplayName", DescriptionId="model.animation.numRepeats.Description")]
		public double NumRepeats
		{
			get { return _numRepeats; }
			set
			{ 
				if (_numRepeats != value)
				{
          double oldValue = _numRepeats;
          _numRepeats = value;
          FirePropertyChangedEvent(PROPERTY_NUM_REPEATS, oldValue);
				}
			}
		}

		public const string PROPERTY_PARAMETER = "Parameter";
		/// <summary>
		/// Gets or sets the parameter.
		/// </summary>
		/// <value>The parameter.</value>
		[Browsable(false)]
		[XmlIgnore]
		public Parameter Parameter
		{
			get { return _parameter; }
			set
			{
				if (_parameter != value)
				{
					Parameter oldValue = _parameter;
					_parameter = value;
					// The name is kept in step with the object so XmlParameter can write it and
					// InitializeParameter can resolve it again after loading.
					_parameterName = (value == null ? null : _parameter.Name);
					FirePropertyChangedEvent(PROPERTY_PARAMETER, oldValue);
				}
			}
		}

		public const string PROPERTY_START_TIME = "StartTime";
		/// <summary>
		/// Gets or sets the start time.
		/// </summary>
		/// <value>The time the animation begins on the timeline.</value>
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		[XmlIgnore]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", DisplayNameId="model.animation.startTime.DisplayName", DescriptionId="model.animation.startTime.Description")]
		public TimeSpan StartTime
		{
			get { return _startTime; }
			set 
			{ 
				if (!_startTime.Equals(value))
				{
          // Same pattern as Duration: a rejected start time throws and keeps the old value, and no
          // change event is raised.
          ShowConstraintResult result = ShowConstraints.AnimationStartTimeChangePossible(this, value);
          if (result == ShowConstraintResult.OK)
          {
            TimeSpan oldValue = _startTime;
            _startTime = value;
            FirePropertyChangedEvent(PROPERTY_START_TIME, oldValue);
          }
          else
          {
            String exceptionMsg = "";
            if (result == ShowConstraintResult.AnimationLongerThanMediaObject)
            {
              exceptionMsg = Gui.App.I18nHelper.GetString ("model.animation.starttime.change.invalid.longer.than.mediaobject", "\r\n");
            }
            else if (result == ShowConstraintResult.AnimationStartTimeLessThanZero)
            {
              exceptionMsg = Gui.App.I18nHelper.GetString ("model.animation.starttime.change.invalid.less.than.zero", "\r\n");
            }
            throw new ShowConstraintException (exceptionMsg, result);
          }  
				}
			}
		}

		/// <summary>
		/// Gets the end time of the animation. Calculated by st + DUR.
		/// </summary>
		/// <value>The end time.</value>
		[TypeConverter(typeof(TimeSpanTypeConverter))]
		[XmlIgnore]
		[ReadOnly(true)]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", DisplayNameId="model.animation.endTime.DisplayName", DescriptionId="model.animation.endTime.Description")]
		public TimeSpan EndTime
		{
			get { return StartTime.Add(Duration); }
		}

		public const string PROPERTY_RESIZEBEHAVIOR = "ResizeBehavior";
		/// <summary>
		/// Gets or sets the resize behavior.
		/// </summary>
		/// <value>The resize behavior.</value>
		[XmlAttribute("resizeBehavior")]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", DisplayNameId="model.animation.resizeBehavior.DisplayName", DescriptionId="model.animation.resizeBehavior.Description")]
		public ResizeBehavior ResizeBehavior
		{
			get { return _resizeBehavior; }
			set 
			{ 
				if (_resizeBehavior != value)
				{
					ResizeBehavior oldValue = _resizeBehavior;
					_resizeBehavior = value;
					FirePropertyChangedEvent(PROPERTY_RESIZEBEHAVIOR, oldValue);
				}
			}
		}


		/// <summary>
		/// Gets or sets the media object to be changed.
		/// </summary>
		/// <value>The media object, may be <c>null</c>.</value>
		[XmlIgnore]
		[Browsable(false)]
		public IAnimatableMediaObject MediaObject
		{
			get { return _mediaObject; }
			set 
            {
                // Handlers are moved from the old media object to the new one, so the animation
                // only ever listens to the object it currently belongs to; skipping the
                // unsubscribe would keep rescaling this animation for a media object it has left.
                if (_mediaObject != value)
                {
                    if (_mediaObject is ShowObjectBase)
                    {
                        (_mediaObject as ShowObjectBase).PropertyChanged
                            -= new ShowObjectBase.PropertyChangedDelegate(OnMediaObjectPropertyChanged);

                        if (_mediaObject is MediaObject)
                        {
                            (_mediaObject as MediaObject).TimeChanged
                                -= new MediaObject.TimeChangedDelegate(OnMediaObjectTimeChanged);
                        }
                    }
                    
                    _mediaObject = value;

                    if (_mediaObject is ShowObjectBase)
                    {
                        (_mediaObject as ShowObjectBase).PropertyChanged
                            += new ShowObjectBase.PropertyChangedDelegate(OnMediaObjectPropertyChanged);

                        if (_mediaObject is MediaObject)
                        {
                            (_mediaObject as MediaObject).TimeChanged
                                += new MediaObject.TimeChangedDelegate(OnMediaObjectTimeChanged);
                        }
                    }
                }
            }
		}

		/// <summary>
		/// Gets the show object.
		/// </summary>
		/// <value>The show object.</value>
		[XmlIgnore]
		[Browsable(false)]
		public override Show ShowObj
		{
			get
			{
				if (_mediaObject != null)
				{
                    if (_mediaObject is ShowObjectBase)
					    return (_mediaObject as ShowObjectBase).ShowObj;
					else 
						return null;
				}
				else
					return null;
			}
        }

        #endregion

        #region XML-specific properties

        [XmlAttribute("duration")]
        [Browsable(false)]
        public string XmlDuration
        {
            get
            {
                return SerializationHelper.TimeSpanToString(this.Duration);
            }
            set
            {
                // Goes through the Duration setter, so a loaded value is constraint-checked and
                // adjusts key frames like an edit would.
                this.Duration = SerializationHelper.TimeSpanFromString(value);
            }
        }

        [XmlAttribute("startTime")]
        [Browsable(false)]
        public string XmlStartTime
        {
            get
            {
                return SerializationHelper.TimeSpanToString(this.StartTime);
            }
            set
            {
                this.StartTime = SerializationHelper.TimeSpanFromString(value);
            }
        }

        [XmlAttribute("parameter")]
        [Browsable(false)]
        public string XmlParameter
        {
            get
            {
                if (_parameter != null)
                {
                    return _parameter.Name;
                }
                else
                {
                    // Before Initialize resolves the parameter, only the stored name exists, so
                    // that is what gets written.
                    return _parameterName;
                }
            }
            set
            {
                // Only the name is stored; the Parameter object is looked up in
                // InitializeParameter.
                _parameterName = value;
            }
        }

        #endregion

        #region Implementation of ShowObjectBase

        /// <summary>
		/// Initializes the animation and all child objects (key frames).
		/// </summary>
		public override void Initialize()
		{
			// Needs _mediaObject set beforehand; with no media object this call throws.
			InitializeParameter();
      
			// create copy of keyframe collection, since calls to AddKeyFrame and KeyFrame.Initialize() can modify the collection.
			IList copy = new ArrayList(_keyFrames);
      
			// remove all key frames
			_keyFrames.Clear();

			foreach(KeyFrame keyFrame in copy)
			{
				// add key frames
				AddKeyFrame (keyFrame);

				// initialize key frames
				keyFrame.Initialize ();
			}
		}


		/// <summary>
		/// Cleans up animation and all key frames.
		/// </summary>
		public override void Cleanup()
		{
			// Always removes index 0 until empty, so each frame is cleaned up, reported and
			// detached one at a time.
			while (KeyFrames.Count > 0)
			{
				RemoveKeyFrame (0);
			}
		}

		/// <summary>
		/// Gets all child objects, in this case all key frames.
		/// </summary>
		/// <returns>array list of this animations keyframes</returns>
		public override IList GetAllChildObjects ()
		{
			ArrayList children = new ArrayList();
			foreach(KeyFrame keyFrame in _keyFrames)
			{
				// Descendants come before their key frame in the list.
				children.AddRange(keyFrame.GetAllChildObjects ());
				children.Add (keyFrame);
			}

			return children;
		}

		#endregion

		#region Manipulating Key Frames

		/// <summary>
		/// Gets the number of key frames.
		/// </summary>
		/// <returns>The number of key frames.</returns>
		public int NumKeyFrames()
		{
			return _keyFrames.Count;
		}

		/// <summary>
		/// Gets the key frame with a specific index.
		/// </summary>
		/// <param name="idx">The index</param>
		/// <returns>The key frame, <c>null</c> if there is no key frame with the given index </returns>
		public KeyFrame GetKeyFrame(int idx)
		{
			// Only the upper bound is checked; a negative index throws from the list instead of
			// returning null.
			return (idx < _keyFrames.Count) ? (KeyFrame)_keyFrames[idx] : null;
		}

		/// <summary>
		/// Represents the method that handles the <see cref="KeyFrameAdded"/> event.
		/// </summary>
		public delegate void KeyFrameAddedDelegate (Animation sender, int idx, KeyFrame newKeyFrame);
        
		/// <summary>
		/// Occurs, when a key frame is added to the animation.
		/// </summary>
		public event KeyFrameAddedDelegate KeyFrameAdded;

		/// <summary>
		/// Represents the method that handles the <see cref="KeyFrameReplaced"/> event.
		/// </summary>
		public delegate void KeyFrameReplacedDelegate (Animation sender, int idx, KeyFrame oldKeyFrame, KeyFrame newKeyFrame);
    
		/// <summary>
		/// Occurs, when an key frame is replaced by another key frame.
		/// </summary>
		public event KeyFrameReplacedDelegate KeyFrameReplaced;

		/// <summary>
		/// Represents the method that handles the <see cref="KeyFrameRemoved"/> event.
		/// </summary>
		public delegate void KeyFrameRemovedDelegate (Animation sender, int originalIdx, KeyFrame removedKeyFrame);

		/// <summary>
		/// Occurs, when a key frame is removed from the animation.
		/// </summary>
		public event KeyFrameRemovedDelegate KeyFrameRemoved;

		/// <summary>
		/// Adds a key frame to the animation.
		/// </summary>
		/// <param name="keyFrame">The key frame to add.</param>
		public void AddKeyFrame (KeyFrame keyFrame)
		{
            // A null key frame is ignored without an event.
            if (keyFrame == null)
            {
                return;
            }

			keyFrame.Animation = this;
			_keyFrames.Add (keyFrame);

			if(KeyFrameAdded != null)
			{
				KeyFrameAdded (this, _keyFrames.Count - 1, keyFrame);
			}
		}

		/// <summary>
		/// Inserts a key frame with a specific index.
		/// </summary>
		/// <param name="idx">The index</param>
		/// <param name="keyFrame">The key frame to be inserted</param>
		public void InsertKeyFrame (int idx, KeyFrame keyFrame)
		{
			keyFrame.Animation = this;
            _keyFrames.Insert(idx, keyFrame);

			if(KeyFrameAdded != null)
			{
				KeyFrameAdded (this, idx, keyFrame);
			}
		}

		/// <summary>
		/// Replaces the key frame with a specific index by another key frame.
		/// </summary>
		/// <param name="idx">The index</param>
		/// <param name="keyFrame">The new key frame.</param>
		public void SetKeyFrame (int idx, KeyFrame keyFrame)
		{
			KeyFrame oldKeyFrame = (KeyFrame) _keyFrames[idx];
			// Replacing a frame with an equal one does nothing. The old frame is cleaned up before
			// the swap and detached only after listeners have seen both frames.
			if (!oldKeyFrame.Equals(keyFrame))
			{
				oldKeyFrame.Cleanup();
				keyFrame.Animation = this;
                _keyFrames[idx] = keyFrame;

				if(KeyFrameReplaced != null)
				{
					KeyFrameReplaced (this, idx, oldKeyFrame, keyFrame);
				}
				oldKeyFrame.Animation = null;
			}
		}

		/// <summary>
		/// Removes the key frame with a specific index.
		/// </summary>
		/// <param name="idx">The index.</param>
		public void RemoveKeyFrame (int idx)
		{
			KeyFrame removeKeyFrame = (KeyFrame) _keyFrames[idx];
      // Cleanup happens while the frame is still in the list and attached; the event carries the
      // index it had before removal.
      removeKeyFrame.Cleanup ();
      
            _keyFrames.RemoveAt (idx);

            if (KeyFrameRemoved != null)
            {
                KeyFrameRemoved (this, idx, removeKeyFrame);
            }

            removeKeyFrame.Animation = null;
		}

		/// <summary>
		/// Removes the specific key frame.
		/// </summary>
		/// <param name="keyFrame">The key frame to be removed.</param>
		public void RemoveKeyFrame (KeyFrame keyFrame)
		{
			int idx = _keyFrames.IndexOf (keyFrame);
			if (idx >= 0)
			{
				RemoveKeyFrame (idx);
			}
		}

		/// <summary>
		/// Determines this animation contains the specified show object (e.g. keyframes).
		/// </summary>
		/// <param name="showObject">The show object.</param>
		/// <returns>
		/// <c>true</c> if this animation contains the specified show object, <c>false</c> otherwise.
		/// </returns>
		public bool Contains (ShowObjectBase showObject)
		{
			if (showObject != null)
			{
				foreach (KeyFrame keyFrame in _keyFrames)
				{
					if (keyFrame == showObject)
					{
						return true;
					}
				}
			}
			return false;
		}
        
        #endregion
        #region Event handlers

        private void OnMediaObjectPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
        {
            // The media object reports the old duration in propDesc.Value; the new one is read
            // from the media object itself.
            if (sender == _mediaObject && propDesc.Name == PROPERTY_DURATION)
            {
                HandleMediaObjectDurationChanged(propDesc.Value);
            }
        }

        private void OnMediaObjectTimeChanged(MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration)
        {
            HandleMediaObjectDurationChanged(oldDuration);
        }

        #endregion

        #region Private methods

		private void InitializeParameter()
		{
			_parameter = _mediaObject.GetParameterByName (_parameterName);
		}

		private void HandleMediaObjectDurationChanged(Object oldDuration)
		{
			TimeSpan newDuration = _mediaObject.Duration;

			// when the resize-behavior is set to AutoResizing we have to calculate the new animation duration
			// by multiplying the new Duration of the media object
			// with the percentage-value of the time-value of this Animation-Object.
			if (ResizeBehavior == Model.ResizeBehavior.AutoResizing)
			{
				// Scales start and duration by the ratio of new to old media length, e.g. media 10
				// s to 20 s gives 2.0, so a 2 s animation at 3 s becomes 4 s at 6 s. An old
				// duration of zero gives an infinite or undefined ratio.
				double scaling = newDuration.TotalMilliseconds/((TimeSpan)oldDuration).TotalMilliseconds;
				// Duration is set before StartTime, and both go through their constraint-checking
				// setters, so either one may throw.
				Duration = TimeSpan.FromMilliseconds(Duration.TotalMilliseconds * scaling);
				StartTime = TimeSpan.FromMilliseconds(StartTime.TotalMilliseconds * scaling);
			}
			else if (ResizeBehavior == Model.ResizeBehavior.FixedInTime)
			{
				// FixedInTime keeps the animation's own timing and only shortens it when it would
				// run past the new end of the media object.
				if (this.EndTime > newDuration)
				{
					Duration = newDuration.Subtract (StartTime);
				}
			}
		}

		/// <summary>
		/// Key is a fraction of the animation duration (1 = end); oldValue is the duration before
		/// the change, used to turn fractions back into absolute times.
		/// </summary>
		private void AdjustKeyFrames (TimeSpan oldValue)
		{
			// no key frame adjusting needed
			if (ResizeBehavior == Model.ResizeBehavior.AutoResizing)
			{
				return;
			}

			if (ResizeBehavior == Model.ResizeBehavior.FixedInTime)
			{
				// determine key frames inside new duration and (if existing) key frame at end
				KeyFrame keyframe = null;
				IList remove = new ArrayList ();
				foreach (KeyFrame frame in _keyFrames)
				{
					// Absolute time of the frame under the old duration, e.g. Key 0.5 with 8 s old
					// gives 4 s; frames past the new duration are dropped.
					TimeSpan keytime = TimeSpan.FromMilliseconds (oldValue.TotalMilliseconds * frame.Key);
					if (keytime > this.Duration)
					{
						remove.Add (frame);
						if (keyframe == null || frame.Key < keyframe.Key)
						{
							keyframe = frame;
						}
					}
				}

				// in this case just set earliest key frame to 1
				if (keyframe != null && remove.Count == _keyFrames.Count)
				{
					keyframe.Key = 1;
					remove.Remove (keyframe);
				}

				// remove key frames beyond new duration
				foreach (KeyFrame frame in remove)
				{
					this.RemoveKeyFrame (frame);
				}

				// adjust remaining key frames
				foreach (KeyFrame frame in _keyFrames)
				{
					if (frame != keyframe)
					{
						// Reassigning KeyTime keeps each frame at the same absolute time under the
						// new duration.
						frame.KeyTime = TimeSpan.FromMilliseconds (oldValue.TotalMilliseconds * frame.Key);
					}
				}

				// if at least on key frame was removed, insert a new one at the end
				if (remove.Count > 0)
				{
					// Only adds a frame when no remaining frame sits at Key 1, by cloning the
					// latest one.
					this.InsertEndKey ();
				}
			}
			else if (ResizeBehavior == Model.ResizeBehavior.Unmodifiable)
			{
				// determine key frame that defines end
				KeyFrame keyframe = null;
				foreach (KeyFrame frame in _keyFrames)
				{
					if (keyframe == null || frame.Key > keyframe.Key)
					{
						keyframe = frame;
					}
				}

				if (keyframe != null)
				{
					// in this case just stretch animation to new duration
					TimeSpan temp = TimeSpan.FromMilliseconds (oldValue.TotalMilliseconds * keyframe.Key);
					// When the last frame still fits, frames keep their absolute times; otherwise
					// every Key is divided by the largest one, e.g. 0.4 and 0.8 become 0.5 and
					// 1.0.
					if (temp <= this._duration)
					{
						foreach (KeyFrame frame in this._keyFrames)
						{
							TimeSpan keytime = TimeSpan.FromMilliseconds (oldValue.TotalMilliseconds * frame.Key);
							frame.KeyTime = keytime;
						}
					}
					else // in this case stretch really
					{
						Double scale = 1.0 / keyframe.Key;
						foreach (KeyFrame frame in this._keyFrames)
						{
							frame.Key *= scale;
						}
					}
				}
			}
		}

		private void InsertEndKey ()
		{
			KeyFrame lastFrame = null;
			foreach (KeyFrame frame in _keyFrames)
			{
				if (lastFrame == null || frame.Key > lastFrame.Key)
				{
					lastFrame = frame;
				}
			}

			if (lastFrame != null && lastFrame.Key < 1.0)
			{
				CloneVisitor visitor = new CloneVisitor (false, true);
				// The clone copies the latest frame's values so the animation holds its final
				// state up to the end.
				KeyFrame endKey = visitor.CloneKeyFrame (lastFrame, true);
				endKey.Key = 1.0;
				this.AddKeyFrame (endKey);
			}
		}

		#endregion

        #region Fields
		/// <summary>
		/// The key frames.
		/// </summary>
		private IList _keyFrames = new ArrayList();
        
		[ClonableField]
		private AnimationMode _mode = AnimationMode.Linear;

		[ClonableField]
		private double _numRepeats = 0;

		[ClonableField]
		private TimeSpan _duration;

		[ClonableField]
		private Parameter _parameter;
		[ClonableField]
		private String _parameterName;

		[ClonableField]
		private TimeSpan _startTime;

		[ClonableField]
		private ResizeBehavior _resizeBehavior = ResizeBehavior.AutoResizing;

		private IAnimatableMediaObject _mediaObject;

        #endregion

    }
}
