/*
 * Keeps the ordered list of animations that belong to a media object and the parameters they may
 * target. Adding, inserting, replacing and removing an animation each set or clear the animation's
 * back-reference to this object, give it an id where needed, and raise the matching event with the
 * list index. Animatable parameters are found by reflection on properties carrying
 * AnimatableAttribute and are rebuilt with current values on every read. Initialize re-attaches
 * animations after loading, drops those without a parameter and clips each one to the object's
 * Duration.
 */
using System.Collections;
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Xml.Serialization;
using PropertyGridUtils;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
  public abstract class AnimatableMediaObjectBase : MediaObject, IAnimatableMediaObject
  {
    public const string PROPERTY_ANIMATIONS = "Animations"; // name of Animations property

    /// <summary>
    /// Holds Animation items in list order; that index is the one passed to the Added, Replaced and
    /// Removed events.
    /// </summary>
    private IList _animations = new ArrayList();

    protected AnimatableMediaObjectBase()
    {
    }

    public event AnimationAddedDelegate AnimationAdded;
    public event AnimationReplacedDelegate AnimationReplaced;
    public event AnimationRemovedDelegate AnimationRemoved;

    [XmlElement("Animation", Type = typeof(Animation))]
    [GlobalizedProperty(BaseName = "resources.Messages",
                        CategoryId = "model.propertyCategory.temporal",
                        DisplayNameId = "model.animatableMediaObject.animations.DisplayName",
                        DescriptionId = "model.animatableMediaObject.animations.Description")]
    [Editor(typeof(AnimationsPropertyEditor), typeof(UITypeEditor))]
    [TypeConverter(typeof(AnimationsTypeConverter))]
    public virtual IList Animations
    {
      get{return _animations;}
    }

    [XmlIgnore]
    [Browsable(false)]
    public virtual IList AnimatableParameters
    {
      get
      {
        // return a list of all parameters, which:
        // - are declared by this MediaObject
        // - are tagged with the 'Animatable' attribute

        IList parameters = new ArrayList();
        // Public properties of the runtime type are scanned, inherited ones included, so a
        // subclass's animatable properties are found here too.
        foreach (PropertyInfo property in this.GetType().GetProperties())
        {
          // retrieve all custom attributes of the current property

          object[] customAttributes = property.GetCustomAttributes(true);
          foreach (object attribute in customAttributes)
          {
            // check whether the property is marked and therefore animatable

            if (attribute is AnimatableAttribute)
            {
              // Each read builds new Parameter objects holding the property's value at that
              // moment, so the list is a snapshot and is not kept in sync afterwards.
              parameters.Add(new Parameter(property, property.GetValue(this,
                              null)));
            }
          }
        }
        return parameters;
      }
    }

    [XmlIgnore]
    [Browsable(false)]
    public bool IsAnimated
    {
      get
      {
        return (Animations.Count > 0);
      }
    }

    public override void Initialize()
    {
      base.Initialize();

      // The copy is taken before clearing because the loop below rebuilds _animations through
      // AddAnimation, which must not run while the list is being enumerated.
      IList oldAnimations = new ArrayList(_animations);

      _animations.Clear();

      foreach (Animation animation in oldAnimations)
      {
        animation.MediaObject = this;
        animation.Initialize();

        // we need a parameter to construct the Value object
        // (if we don't have a parameter object here - e.g. when we do not want
        // to animate the "file" parameter of TextRef objects -something's wrong!)
        if (animation.Parameter != null)
        {
          // Animations whose Parameter is null are not re-added, so Initialize drops them from the
          // list.
          AddAnimation(animation);

          // if duration makes animation end point outside of media object
          // duration, then truncate animation duration

          TimeSpan animationEndTime = animation.StartTime;
          animationEndTime = animationEndTime.Add(animation.Duration);
          // Example with Duration 5s: start 3s and duration 4s ends at 7s, so the duration is cut
          // to 2s; start 6s lies fully outside, so start becomes 5s and duration zero.
          if (animationEndTime.CompareTo(Duration) > 0)
          {
            // completely outside?
            animationEndTime = animation.StartTime;
            if (animationEndTime.CompareTo(Duration) >= 0)
            {
              animation.StartTime = Duration;
              animation.Duration = TimeSpan.Zero;
            }
            else
            {
              animation.Duration = Duration.Subtract(
                                    animation.StartTime);
            }
          }
        }
      }
    }

    public override void Cleanup()
    {
      // necessary precaution, as GetAnimation(0) always returns
      // the first object in collection
      while (Animations.Count > 0)
      {
        // Removing index 0 repeatedly lets RemoveAnimation clean up, notify and detach each
        // animation in turn while the list shrinks.
        RemoveAnimation(0);
      }
    }

    public override IList GetAllChildObjects()
    {
      ArrayList ret = new ArrayList();
      foreach (Animation anim in _animations)
      {
        // Each animation's own children are listed before the animation itself.
        ret.AddRange(anim.GetAllChildObjects());
        ret.Add(anim);
      }
      return ret;
    }

    public int NumAnimations()
    {
      return _animations.Count;
    }

    public Animation GetAnimation(int idx)
    {
      return _animations[idx] as Animation;
    }

    public void AddAnimation(Animation animation)
    {
      if (animation == null)
        return;

      animation.MediaObject = this;

      // only assign new id if the animatableMediaObject is already part of
      // the show. if not the Id will be override when saving the file.
      if (ShowObj != null)
      {
        // Ids are given here only once the object has a ShowObj, which in turn depends on it
        // having a Track.
        if (animation.Id == null || animation.Id == string.Empty)
          IdFactory.AssignNewId(animation);
      }

      _animations.Add(animation);

      if (AnimationAdded != null)
        AnimationAdded(this, _animations.Count - 1, animation);
    }

    public void InsertAnimation(int idx, Animation animation)
    {
      // Unlike AddAnimation, this assigns an id to an animation lacking one whether or not the
      // object is part of a show yet.
      animation.MediaObject = this;

      // assign new id
      if (animation.Id == null || animation.Id == string.Empty)
        IdFactory.AssignNewId(animation);

      _animations.Insert(idx, animation);

      if (AnimationAdded != null)
        AnimationAdded(this, idx, animation);
    }

    public void SetAnimation(int idx, Animation animation)
    {
      Animation oldAnim = (Animation) _animations[idx];
      // Replacing an animation with one equal to it does nothing, so no event is raised.
      if (!oldAnim.Equals(animation))
      {
        oldAnim.Cleanup();

        animation.MediaObject = this;
        _animations[idx] = animation;

        // assign new id
        if (animation.Id == null || animation.Id == string.Empty)
          IdFactory.AssignNewId(animation);

        if (AnimationReplaced != null)
          AnimationReplaced(this, idx, oldAnim, animation);

        // The old animation is detached only after the event, so handlers still see it linked to
        // this object.
        oldAnim.MediaObject = null;
      }
    }

    public void RemoveAnimation(int idx)
    {
      Animation oldAnim = (Animation) _animations[idx];
      oldAnim.Cleanup();

      _animations.RemoveAt(idx);

      if (AnimationRemoved != null)
        AnimationRemoved(this, idx, oldAnim);

      // As in SetAnimation, handlers of AnimationRemoved still see the removed animation attached.
      oldAnim.MediaObject = null;
    }

    public void RemoveAnimation(Animation animation)
    {
      int idx = _animations.IndexOf(animation);
      if (idx >= 0)
        RemoveAnimation(idx);
    }

    public Animation GetAnimationByParameter(string parameterName)
    {
      foreach (Animation animation in _animations)
      {
        // The match is case-sensitive and returns the first animation for that parameter name.
        if (animation.Parameter.Name == parameterName)
          return animation;
      }
      return null;
    }

    public int IndexOfAnimation(string parameterName)
    {
      Animation anim = GetAnimationByParameter(parameterName);
      if (anim != null)
        return _animations.IndexOf(anim);
      return -1;
    }

    public virtual Parameter GetParameterByName(string parameterName)
    {
      if (parameterName != null)
      {
        foreach (Parameter parameter in AnimatableParameters)
        {
          // Unlike GetAnimationByParameter, the name is compared ignoring case.
          if (parameter.Name.ToLower() == parameterName.ToLower())
            return parameter;
        }
      }
      return null;
    }

    public bool Contains(ShowObjectBase showObject)
    {
      if (showObject != null)
      {
        foreach (Animation anim in _animations)
        {
          // A match is either an animation itself or anything the animation reports as contained;
          // a null argument gives false.
          if (anim == showObject)
            return true;

          if (anim.Contains(showObject))
            return true;
        }
      }

      return false;
    }
  }
}
