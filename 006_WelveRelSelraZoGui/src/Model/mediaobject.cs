/*
 * Models one timed item on a track, with start time, duration, repeat count, name, comment and
 * group membership. Start time and duration are changed only through SetStartTime and SetDuration.
 * These first ask ShowConstraints and throw ShowConstraintException with a localized message on
 * rejection. For objects whose TypeName is "UniviewRef" or "ExternalDevice" they then refuse, with
 * a message box, any change that would overlap another object of the same type anywhere in the
 * chapter. Property setters raise property-changed events, while SetTime changes both values with
 * a single TimeChanged event. Times are serialized through string XML attributes, and layer and
 * track ids are kept as strings until a Track is set.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using WelveRel.SelraZo.I18n;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
  public abstract class MediaObject : ShowObjectWithId, IHasStartTimeAndDuration
  {
    public delegate void TimeChangedDelegate(MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration);

    public event TimeChangedDelegate TimeChanged;

    /// <summary>
    /// Name of the Duration property.
    /// </summary>
    public const string PROPERTY_DURATION = "Duration"; 

    /// <summary>
    /// Name of the NumRepeats property.
    /// </summary>
    public const string PROPERTY_NUM_REPEATS = "NumRepeats"; 

    /// <summary>
    /// Name of the StartTime property.
    /// </summary>
    public const string PROPERTY_START_TIME = "StartTime"; 

    /// <summary>
    /// Name of the MediaObjectGroup property.
    /// </summary>
    public const string PROPERTY_MEDIAOBJECTGROUP = "MediaObjectGroup"; 

    /// <summary>
    /// Name of the Name property.
    /// </summary>
    public const string PROPERTY_NAME = "Name"; 

    /// <summary>
    /// Name of the Comment property.
    /// </summary>
    public const string PROPERTY_COMMENT = "Comment";

    /// <summary>
    /// Value of NumRepeats indicateing that the object should be played once.
    /// </summary>
    public const double NOT_REPEATED = 0;

    /// <summary>
    /// Default length of a new object is five seconds.
    /// </summary>
    public static TimeSpan DEFAULT_DURATION = new TimeSpan(0, 0, 5);

    /// <summary>
    /// Layer id read from XML; it is only reported while no Track is set.
    /// </summary>
    [ClonableField]
    private string _layerId = null;

    [ClonableField]
    private TimeSpan _startTime = new TimeSpan(0, 0, 0);

    /// <summary>
    /// The track link is the one field here marked ClonableField(false), unlike the stored track
    /// id.
    /// </summary>
    [ClonableField(false)]
    private Track _track;

    /// <summary>
    /// Track id read from XML, reported only until a Track is set.
    /// </summary>
    [ClonableField]
    private string _trackId = null;

    [ClonableField]
    private TimeSpan _duration = DEFAULT_DURATION;

    [ClonableField]
    private double _numRepeats = NOT_REPEATED;

    private MediaObjectGroup _mediaObjectGroup = null;

    [ClonableField]
    private string _name = null;

    [ClonableField]
    private string _comment = null;

    [ClonableField]
    private bool _canIntersectWithOtherObjects = true;

    protected MediaObject()
    {
    }

    [XmlAttribute("layerRef")]
    [Browsable(false)]
    public string LayerId
    {
      get
      {
        // Once a track is set, the id comes from its layer and the stored string is ignored.
        if (_track == null)
          return _layerId;
        else
          return _track.Layer.Id;
      }

      set
      {
        _layerId = value;
      }
    }

    [XmlAttribute("track")]
    [Browsable(false)]
    public string TrackId
    {
      get
      {
        if (_track == null)
          return _trackId;
        else
          return _track.Id;
      }

      set
      {
        _trackId = value;
      }
    }

    //*********************************************************
    [XmlAttribute("comment")]
    [GlobalizedProperty(BaseName = "resources.Messages",
                        CategoryId = "model.propertyCategory.general",
                        DisplayNameId = "model.mediaObject.comment.DisplayName",
                        DescriptionId = "model.mediaObject.comment.Description")]
    public string Comment
    {
      get
      {
        return _comment;
      }

      set
      {
        if (_comment != value)
        {
          string oldValue = _comment;
          _comment = value;
          FirePropertyChangedEvent(PROPERTY_COMMENT, oldValue);
        }
      }
    }

    
    [PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_DURATION)]
    [GlobalizedProperty(BaseName = "resources.Messages",
                        CategoryId = "model.propertyCategory.temporal",
                        DisplayNameId = "model.mediaObject.duration.DisplayName",
                        DescriptionId = "model.mediaObject.duration.Description")]
    [XmlIgnore]
    [TypeConverter(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.TimeSpanTypeConverter))]
    public TimeSpan Duration
    {
      get
      {
        return _duration;
      }

      set
      {
        TimeSpan oldValue = _duration;
        // The old value is captured first so the change event can report it; no event is raised
        // when SetDuration refuses the change or the value is the same.
        if (SetDuration(value))
          FirePropertyChangedEvent(PROPERTY_DURATION, oldValue);
      }
    }

    
    [GlobalizedProperty(BaseName = "resources.Messages",
                        CategoryId = "model.propertyCategory.temporal",
                        DisplayNameId = "model.mediaObject.numRepeats.DisplayName",
                        DescriptionId = "model.mediaObject.numRepeats.Description")]
    [XmlAttribute("numRepeats")]
    [Editor(typeof(RepeatPropertyEditor), typeof(UITypeEditor))]
    [TypeConverter(typeof(RepeatTypeConverter))]
    public virtual double NumRepeats
    {
      get
      {
        return _numRepeats;
      }
      set
      {
        ShowConstraintResult result = ShowConstraints.MediaObjectNumRepeatChangePossible(this, value);

        if (result == ShowConstraintResult.OK)
        {
          try
          {
            Chapter chapter = this.Track.Chapter;
            // The span checked covers the first play and every repeat, e.g. Duration 5s with 2
            // repeats gives 15000 ms from StartTime.
            int maxRepeat = Convert.ToInt32((value + 1) * Duration.TotalMilliseconds);
            TimeSpan newDuration = new TimeSpan(0, 0, 0, 0, maxRepeat);

            // As in the time setters, this test runs only for the two named item types.
            if ((this.TypeName == "UniviewRef" || this.TypeName == "ExternalDevice") &&
                CheckDurationForOverlaps(this.TypeName, chapter, newDuration))
            {
              string message = App.I18nHelper.GetString("chapterpanel.mediaobject." +
                                                        "numRepeats.overlap");
              string caption = App.I18nHelper.GetString("messageBox.title." +
                                                        "information");
              MessageBox.Show(message, caption, MessageBoxButtons.OK,
                              MessageBoxIcon.Information);
              // On a detected overlap the setter returns with NumRepeats unchanged and no
              // exception.
              return;
            }
          }
          catch (Exception)
          { 
          }

          if (_numRepeats != value)
          {
            double oldValue = _numRepeats;
            _numRepeats = value;
            FirePropertyChangedEvent(PROPERTY_NUM_REPEATS, oldValue);
          }
        }
        else
        {
          // A rejection by ShowConstraints is turned into an exception carrying the localized
          // reason.
          string message = GetShowConstraintExceptionMessage(result, GetType().GetProperty(PROPERTY_NUM_REPEATS));
          throw new ShowConstraintException(message, result);
        }
      }
    }

    
    [PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_STARTTIME)]
    [XmlIgnore]
    [TypeConverter(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.TimeSpanTypeConverter))]
    [GlobalizedProperty(BaseName = "resources.Messages",
                        CategoryId = "model.propertyCategory.temporal",
                        DisplayNameId = "model.mediaObject.startTime.DisplayName",
                        DescriptionId = "model.mediaObject.startTime.Description")]
    public TimeSpan StartTime
    {
      get
      {
        return _startTime;
      }
      set
      {
        TimeSpan oldValue = _startTime;

        if (SetStartTime(value))
          FirePropertyChangedEvent(PROPERTY_START_TIME, oldValue);
      }
    }

    
    [PropertyOrder(ModelUtils.PROPERTYGRID_ORDERINDEX_ENDTIME)]
    [TypeConverter(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.TimeSpanTypeConverter))]
    [XmlIgnore]
    [GlobalizedProperty(BaseName = "resources.Messages",
                        CategoryId = "model.propertyCategory.temporal",
                        DisplayNameId = "model.mediaObject.endTime.DisplayName",
                        DescriptionId = "model.mediaObject.endTime.Description")]
    public TimeSpan EndTimeNoRepeat
    {
      get
      {
        // End of a single play, ignoring repeats.
        return _startTime.Add(_duration);
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public TimeSpan EndTimeAbsolute
    {
      get
      {
        return StartTime.Add(DurationAbsolute);
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public TimeSpan DurationAbsolute
    {
      get
      {
        // Ticks are taken as a double so the repeat factor can be fractional.
        double durationTicks = Duration.Ticks;
        double mod = 0;
        if (ModelUtils.RepeatsInfinitely(this))
        {
          // For endless repeats the factor is the remaining chapter time over one play, so the
          // result is the chapter duration minus StartTime, apart from rounding; this needs a
          // Track with a Chapter.
          TimeSpan relativeDuration = Track.Chapter.Duration.Subtract(StartTime);
          mod = relativeDuration.Ticks / durationTicks;
        }
        else
          mod = NumRepeats + 1;

        return new TimeSpan((long)(durationTicks * mod));

      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public Layer Layer
    {
      get
      {
        if (_track != null)
          return _track.Layer;
        else
          return null;
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public Track Track
    {
      get
      {
        return _track;
      }
      set
      {
        // calls to this method shoudn't change MediaObjectGroup membership
        _track = value;
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public override Show ShowObj
    {
      get
      {
        // With no track the object belongs to no show, which also decides whether AddAnimation
        // assigns ids.
        if (_track != null)
          return _track.ShowObj;
        else
          return null;
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool CanIntersectWithOtherObjects
    {
      get
      {
        return _canIntersectWithOtherObjects;
      }
      set
      {
        // When false, the Intersecting overloads that take a MediaObject report no intersection.
        _canIntersectWithOtherObjects = value;
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public MediaObjectGroup MediaObjectGroup
    {
      get
      {
        return _mediaObjectGroup;
      }

      set
      {
        if (_mediaObjectGroup != value)
        {
          MediaObjectGroup oldValue = _mediaObjectGroup;
          _mediaObjectGroup = value;
          FirePropertyChangedEvent(PROPERTY_MEDIAOBJECTGROUP, oldValue);
        }
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool IsReferencedByMediaObjectGroup
    {
      get
      {
        return (_mediaObjectGroup != null);
      }
    }

    [XmlAttribute("name")]
    [GlobalizedProperty(BaseName = "resources.Messages",
                        CategoryId = "model.propertyCategory.general",
                        DisplayNameId = "model.mediaObject.name.DisplayName",
                        DescriptionId = "model.mediaObject.name.Description")]
    public string Name
    {
      get
      {
        return _name;
      }
      set
      {
        if (_name != value)
        {
          string oldName = _name;
          _name = value;

          FirePropertyChangedEvent(PROPERTY_NAME, oldName);
        }
      }
    }

    [XmlAttribute("duration")]
    [Browsable(false)]
    public string XmlDuration
    {
      get
      {
        // The string form comes from SerializationHelper.
        return SerializationHelper.TimeSpanToString(Duration);
      }
      set
      {
        // Loading goes through the Duration setter, so constraint checks run and change events
        // fire during deserialization.
        Duration = SerializationHelper.TimeSpanFromString(value);
      }
    }

    [XmlAttribute("startTime")]
    [Browsable(false)]
    public string XmlStartTime
    {
      get
      {
        return SerializationHelper.TimeSpanToString(StartTime);
      }
      set
      {
        // Goes through the StartTime setter, so the same checks and events apply as when editing.
        StartTime = SerializationHelper.TimeSpanFromString(value);
      }
    }

    public void SetTime(TimeSpan newStartTime, TimeSpan newDuration)
    {
      TimeSpan oldStartTime = _startTime;
      TimeSpan oldDuration = _duration;

      bool fireEvent = false;

      // The order keeps each intermediate interval between the old and new spans: moving start
      // 10s, duration 5s to start 12s, duration 3s sets duration first giving 10s–13s, where start
      // first would briefly give 12s–17s and could hit a neighbour at 16s.
      if (newStartTime < _startTime)
      {
        if (SetStartTime(newStartTime))
          fireEvent = true;
        if (SetDuration(newDuration))
          fireEvent = true;
      }
      else
      {
        if (SetDuration(newDuration))
          fireEvent = true;
        if (SetStartTime(newStartTime))
          fireEvent = true;
      }

      // TimeChanged fires once with both old values if either step changed something; no
      // property-changed events are raised here.
      if (fireEvent && TimeChanged != null)
        TimeChanged(this, oldStartTime, oldDuration);
    }

    public static bool Intersecting(MediaObject obj1, MediaObject obj2, bool useAbsoluteDuration)
    {
      if (!obj1.CanIntersectWithOtherObjects || !obj2.CanIntersectWithOtherObjects)
        return false;

      if (useAbsoluteDuration)
      {
        // Chooses between the span with repeats and a single play for obj2; the next overload does
        // the same for obj1.
        return Intersecting(obj1, obj2.StartTime, obj2.DurationAbsolute,
          useAbsoluteDuration);
      }
      else
      {
        return Intersecting(obj1, obj2.StartTime, obj2.Duration,
          useAbsoluteDuration);
      }
    }

    public static bool Intersecting(MediaObject obj1, TimeSpan startTime2,
      TimeSpan duration2, bool useAbsoluteDuration)
    {
      // Only obj1 is tested for this flag; the caller above has already tested obj2.
      if (!obj1.CanIntersectWithOtherObjects)
        return false;

      if (useAbsoluteDuration)
      {
        return Intersecting(obj1.StartTime, obj1.DurationAbsolute, startTime2,
          duration2);
      }
      else
      {
        return Intersecting(obj1.StartTime, obj1.Duration, startTime2,
          duration2);
      }
    }

    public static bool Intersecting(TimeSpan startTime1, TimeSpan duration1,
      TimeSpan startTime2, TimeSpan duration2)
    {
      TimeSpan endTime1 = startTime1.Add(duration1);
      TimeSpan endTime2 = startTime2.Add(duration2);

      // Spans are half-open, so touching ends do not count: 0s–5s and 5s–8s give false, since 5s
      // is not after 5s.
      if ((startTime1 > startTime2 &&  startTime1 < endTime2) ||
          (startTime1 <= startTime2 && endTime1 > startTime2))
      {
        return true;
      }

      return false;
    }

    private bool SetStartTime(TimeSpan newStartTime)
    {
      // An unchanged value returns false at once without consulting ShowConstraints.
      bool changed = !_startTime.Equals(newStartTime);

      if (changed)
      {
        ShowConstraintResult result = ShowConstraints.MediaObjectStartTimeChangePossible(this, newStartTime);

        if (result == ShowConstraintResult.OK)
        {
          try
          {
            Chapter chapter = this.Track.Chapter;

            // Only these two type names get the same-type overlap test.
            if (this.TypeName == "UniviewRef" || this.TypeName == "ExternalDevice")
            {
              if (CheckStarttimeForOverlaps(this.TypeName, chapter, newStartTime))
              {
                string message = this.TypeName + " " + App.I18nHelper.GetString("chapterpanel.mediaobject." +
                                                          "starttime.overlap1") + " " +
                                                this.TypeName + " " + App.I18nHelper.GetString("chapterpanel.mediaobject." +
                                                          "starttime.overlap2");
                string caption = App.I18nHelper.GetString("messageBox.title." +
                                                          "information");
                MessageBox.Show(message, caption, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                // A detected overlap leaves the start time unchanged and reports no change, so the
                // caller raises no event.
                return false;
              }
            }
          }
          catch (Exception)
          {
          }

          _startTime = newStartTime;
          return changed;
        }
        else
        {
          string message = GetShowConstraintExceptionMessage(result, GetType().GetProperty(PROPERTY_START_TIME));
          throw new ShowConstraintException(message, result);
        }
      }

      return changed;
    }

    /// <summary>
    /// Same steps as SetStartTime, but protected so subclasses can set the duration without raising
    /// the Duration property event.
    /// </summary>
    protected bool SetDuration(TimeSpan newDuration)
    {
      bool changed = !_duration.Equals(newDuration);

      if (changed)
      {
        ShowConstraintResult result = ShowConstraints.MediaObjectDurationChangePossible(this, newDuration);

        if (result == ShowConstraintResult.OK)
        {
          try
          {
            Chapter chapter = this.Track.Chapter;

            if (this.TypeName == "UniviewRef" || this.TypeName == "ExternalDevice")
            {
              if (CheckDurationForOverlaps(this.TypeName, chapter, newDuration))
              {
                string message = this.TypeName + " " + App.I18nHelper.GetString("chapterpanel.mediaobject." +
                                                          "duration.overlap1") + " " +
                                                this.TypeName + " " + App.I18nHelper.GetString("chapterpanel.mediaobject." +
                                                          "duration.overlap2");

                string caption = App.I18nHelper.GetString("messageBox.title." +
                                                          "information");
                MessageBox.Show(message, caption, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                return false;
              }
            }
          }
          catch (Exception)
          {
          }

          // Reached also when the overlap test threw, since that exception is caught above.
          _duration = newDuration;
        }
        else
        {
          string message = GetShowConstraintExceptionMessage(result, GetType().GetProperty(PROPERTY_DURATION));
          throw new ShowConstraintException(message, result);
        }
      }

      return changed;
    }

    /// <summary>
    /// Maps the changed property and the constraint result to a localized text, passing "\r\n" as
    /// its argument; combinations not listed give an empty string.
    /// </summary>
    protected virtual string GetShowConstraintExceptionMessage(ShowConstraintResult result, PropertyInfo affectedProperty)
    {
      if (affectedProperty.Name == PROPERTY_DURATION)
      {
        if (result == ShowConstraintResult.MediaObjectDurationZero)
          return App.I18nHelper.GetString("model.mediaobject.duration.change." +
                                          "invalid.duration.zero", "\r\n");
        else if (result == ShowConstraintResult.MediaObjectIntersection)
          return App.I18nHelper.GetString("model.mediaobject.duration.change." +
                                          "invalid.intersection", "\r\n");
        else if (result == ShowConstraintResult.MediaObjectDurationShorterThanAnimation)
          return App.I18nHelper.GetString("model.mediaobject.duration.change." +
                                          "invalid.shorter.than.animation", "\r\n");
        else if (result == ShowConstraintResult.MediaObjectDurationLongerThanResource)
          return App.I18nHelper.GetString("model.mediaobject.duration.change." +
                                          "invalid.longer.than.resource", "\r\n");
        else if (result == ShowConstraintResult.MediaObjectInMediaObjectGroup)
          return App.I18nHelper.GetString("model.mediaobject.duration.change." +
                                          "invalid.referenced.by.mediaObjectGroup", "\r\n");
      }
      else if (affectedProperty.Name == PROPERTY_START_TIME)
      {
        if (result == ShowConstraintResult.MediaObjectStartTimeLessThanZero)
          return App.I18nHelper.GetString("model.mediaobject.startTime.change." +
                                          "invalid.less.than.zero", "\r\n");
        else if (result == ShowConstraintResult.MediaObjectIntersection)
          return App.I18nHelper.GetString("model.mediaobject.startTime.change." +
                                          "invalid.intersection", "\r\n");
        else if (result == ShowConstraintResult.MediaObjectInMediaObjectGroup)
          return App.I18nHelper.GetString("model.mediaobject.startTime.change." +
                                          "invalid.referenced.by.mediaObjectGroup", "\r\n");
      }
      else if (affectedProperty.Name == PROPERTY_NUM_REPEATS)
      {
        if (result == ShowConstraintResult.MediaObjectIntersection)
          return App.I18nHelper.GetString("model.mediaobject.numRepeats.change." +
                                          "invalid.intersection", "\r\n");
      }
      return string.Empty;
    }

    private bool CheckDurationForOverlaps(string type, Chapter chapter, TimeSpan newDuration)
    {
      // Only the end moves here, as the start stays fixed while the duration changes.
      TimeSpan endTimeInput = this.StartTime + newDuration;

      foreach (Track track in chapter.Tracks)
      {
        foreach (MediaObject mediaObject in track.MediaObjects)
        {
          // Every track in the chapter is scanned, not only this object's own track.
          if (mediaObject.TypeName == type && mediaObject != this)
          {
            // Overlap when the new end falls strictly inside another object's span with repeats,
            // or when the new span covers it; e.g. start 0s with others at 10s–20s: duration 12s
            // ends inside, so true.
            if ((endTimeInput > mediaObject.StartTime && endTimeInput < mediaObject.EndTimeAbsolute) ||
                endTimeInput >= mediaObject.EndTimeAbsolute && this.StartTime <= mediaObject.StartTime)
            {
              return true;
            }
          }
        }
      }

      return false;
    }

    private bool CheckStarttimeForOverlaps(string type, Chapter chapter, TimeSpan newStartTime)
    {
      // The current duration is kept and only the start moves.
      TimeSpan endTimeInput = newStartTime + this.Duration;

      foreach (Track track in chapter.Tracks)
      {
        foreach (MediaObject mediaObject in track.MediaObjects)
        {
          if (mediaObject.TypeName == type && mediaObject != this)
          {
            // Three cases: new start inside, new end inside, or covering; with Duration 5s and
            // another at 10s–20s, start 7s ends at 12s inside, while start 20s touches only and
            // passes.
            if ((newStartTime >= mediaObject.StartTime && newStartTime < mediaObject.EndTimeAbsolute) ||
                (endTimeInput > mediaObject.StartTime && endTimeInput <= mediaObject.EndTimeAbsolute) ||
                (newStartTime <= mediaObject.StartTime && endTimeInput >= mediaObject.EndTimeAbsolute))
            {
              return true;
            }
          }
        }
      }
      return false;
    }
  }
}
