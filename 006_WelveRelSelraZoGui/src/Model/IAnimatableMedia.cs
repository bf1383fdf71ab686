/*
 * Contract for media objects holding animations of named parameters. Animations can be reached as
 * a list, by index or by parameter name, and added, inserted, replaced or removed. Each kind of
 * change has its own event, which passes the sender, an index and the animations involved.
 */
using System;

using System.Collections;

namespace WelveRel.SelraZo.Gui.Model
{
    /// <summary>
    /// Raised with the index the new animation was given.
    /// </summary>
    public delegate void AnimationAddedDelegate(IAnimatableMediaObject sender, int idx, Animation newAnimation);
    /// <summary>
    /// Carries both the replaced and the replacing animation for the same index.
    /// </summary>
    public delegate void AnimationReplacedDelegate(IAnimatableMediaObject sender, int idx, Animation oldAnimation, Animation newAnimation);
    public delegate void AnimationRemovedDelegate(IAnimatableMediaObject sender, int originalIdx, Animation removedAnimation);

    public interface IAnimatableMediaObject
    {
        event AnimationAddedDelegate AnimationAdded;
        event AnimationReplacedDelegate AnimationReplaced;
        event AnimationRemovedDelegate AnimationRemoved;

        TimeSpan Duration
        {
            get;
        }

        IList Animations
        {
            get;
        }

        IList AnimatableParameters
        {
            get;
        }

        /// <summary>
        /// True iff this IAnimatableMediaObject has animations.
        /// </summary>
        bool IsAnimated
        {
            get;
        }

        /// <summary>
        /// These three lookups go by parameter name rather than by index.
        /// </summary>
        Animation GetAnimationByParameter(string parameterName);
        int IndexOfAnimation(string parameterName);
        Parameter GetParameterByName(string parameterName);

        int NumAnimations();
        Animation GetAnimation(int idx);
        void AddAnimation(Animation animation);
        void InsertAnimation(int idx, Animation animation);
        /// <summary>
        /// RemoveAnimation has two overloads: one removes a given instance, the other removes by
        /// index.
        /// </summary>
        void RemoveAnimation(Animation animation);
        void SetAnimation(int idx, Animation animation);
        void RemoveAnimation(int idx);

        /// <summary>
        /// Takes a ShowObjectBase rather than an Animation.
        /// </summary>
        bool Contains(ShowObjectBase showObject);
    }
}
