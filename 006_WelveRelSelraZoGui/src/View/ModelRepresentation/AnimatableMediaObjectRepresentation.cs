/*
 * Keeps an ordered list of AnimationRepresentation objects that mirrors the animations of an
 * animatable media object, and re-raises each model change as its own event carrying the
 * representation. The constructor subscribes to the model's added, removed and replaced events,
 * then replays the existing animations through OnAnimationAdded so the list starts in sync.
 * Dispose detaches those handlers and disposes every child. GetRepresentation and PickObject
 * extend the base behaviour: lookup checks the bar itself before the animations, while picking
 * tries the animations before the bar.
 */
using System;
using System.Collections;


using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.Drawing;
using System.Drawing;

namespace WelveRel.SelraZo.Gui.View.ModelRepresentation
{
	public class AnimatableMediaObjectRepresentation : MediaObjectRepresentation
	{
		public delegate void AnimationRepresentationAddedDelegate(AnimatableMediaObjectRepresentation sender, int idx, AnimationRepresentation newAnimation);
		public delegate void AnimationRepresentationRemovedDelegate(AnimatableMediaObjectRepresentation sender, int originalIdx, AnimationRepresentation removedAnimation);
		public delegate void AnimationRepresentationReplacedDelegate(AnimatableMediaObjectRepresentation sender, int idx, AnimationRepresentation oldAnimation, AnimationRepresentation newAnimation);

		public event AnimationRepresentationAddedDelegate AnimationRepresentationAdded;
		public event AnimationRepresentationReplacedDelegate AnimationRepresentationReplaced;
		public event AnimationRepresentationRemovedDelegate AnimationRepresentationRemoved;

		/// <summary>
		/// Position i holds the representation of the model's animation at index i; the three
		/// change handlers rely on that match.
		/// </summary>
		protected IList _animations = new ArrayList();
		private IAnimatableMediaObject _animatableObject;

		public AnimatableMediaObjectRepresentation(ShowObjectBase representedObject, TrackRepresentation owner) : base(representedObject, owner)
		{
			// For objects without animations _animations stays empty, so GetRepresentation and
			// PickObject find nothing in it.
			if(representedObject is IAnimatableMediaObject)
			{
				_animatableObject = representedObject as IAnimatableMediaObject;
				_animatableObject.AnimationAdded += new AnimationAddedDelegate(OnAnimationAdded);
				_animatableObject.AnimationRemoved += new AnimationRemovedDelegate(OnAnimationRemoved);
				_animatableObject.AnimationReplaced += new AnimationReplacedDelegate(OnAnimationReplaced);
				_animations = new ArrayList();

				// Replaying with each animation's own index appends in order, e.g. three
				// animations go in at 0, 1 and 2. No handler can be attached to the events yet, so
				// the replay raises nothing.
				for(int i = 0; i < _animatableObject.NumAnimations(); i++)
				{
					OnAnimationAdded(_animatableObject, i, _animatableObject.GetAnimation(i));
				}
			}
		}

		public IAnimatableMediaObject RepresentedAnimatableMediaObject
		{
			get { return _animatableObject; }
		}

		public IList AnimationRepresentationList
		{
			get { return _animations; }
		}

		/// <summary>
		/// The handlers are removed with fresh delegates for the same methods, which matches the
		/// ones added in the constructor. Children are disposed before the base detaches its own
		/// handlers.
		/// </summary>
		public override void Dispose()
		{
			if(_animatableObject != null)
			{
				_animatableObject.AnimationAdded -= new AnimationAddedDelegate(OnAnimationAdded);
				_animatableObject.AnimationRemoved -= new AnimationRemovedDelegate(OnAnimationRemoved);
				_animatableObject.AnimationReplaced -= new AnimationReplacedDelegate(OnAnimationReplaced);
			}
			foreach(AnimationRepresentation animRepres in _animations)
			{
				animRepres.Dispose();
			}
			base.Dispose();
		}

		/// <summary>
		/// Checks the bar first and then each animation in list order; the first non-null match
		/// wins.
		/// </summary>
		public override ShowObjectBaseRepresentation GetRepresentation(ShowObjectBase obj)
		{
			ShowObjectBaseRepresentation result = base.GetRepresentation(obj);

			if(result != null)
			{
				return result;
			}

			foreach(AnimationRepresentation animRepres in _animations)
			{
				result = animRepres.GetRepresentation(obj);

				if(result != null)
				{
					return result;
				}
			}

			return null;
		}

		/// <summary>
		/// Animations are tried first, so a point over an animation yields the animation rather
		/// than the bar. The base visibility check applies only to the bar itself.
		/// </summary>
		public override IPickable PickObject(Point coordinates, Type[] permittedTypes)
		{
			foreach(AnimationRepresentation animRepres in _animations)
			{
				IPickable antiRecursionResult = animRepres.PickObject(coordinates, permittedTypes);

				if(antiRecursionResult != null)
				{
					return antiRecursionResult;
				}
			}

			return base.PickObject(coordinates, permittedTypes);
		}

		/// <summary>
		/// Inserting at idx keeps the list index equal to the model index. An idx beyond the
		/// current count makes the ArrayList insert throw.
		/// </summary>
		void OnAnimationAdded(IAnimatableMediaObject sender, int idx, Animation newAnimation)
		{
			AnimationRepresentation newRep = new AnimationRepresentation(newAnimation, this);
			_animations.Insert(idx, newRep);

			if(AnimationRepresentationAdded != null)
			{
				AnimationRepresentationAdded(this, idx, newRep);
			}
		}

		/// <summary>
		/// Looks the representation up by animation rather than by originalIdx. If none is found,
		/// Remove(null) leaves the list unchanged, and the event still fires with a null
		/// representation.
		/// </summary>
		void OnAnimationRemoved(IAnimatableMediaObject sender, int originalIdx, Animation removedAnimation)
		{
			AnimationRepresentation removedRep = GetRepresentation(removedAnimation) as AnimationRepresentation;
			_animations.Remove(removedRep);

			if(AnimationRepresentationRemoved != null)
			{
				AnimationRepresentationRemoved(this, originalIdx, removedRep);
			}
		}

		/// <summary>
		/// Acts only if slot idx currently shows oldAnimation; otherwise nothing happens. Example:
		/// list [A,B,C], idx 2, old C, new A. A already sits at index 0, which is less than 2, so A
		/// is removed, the list becomes [B,C], idx becomes 1, and the result is [B,A]. The event
		/// reports index 1.
		/// </summary>
		void OnAnimationReplaced(IAnimatableMediaObject sender, int idx, Animation oldAnimation, Animation newAnimation)
		{
			AnimationRepresentation oldRep = _animations[idx] as AnimationRepresentation;
			if(oldRep.RepresentedAnimation.Equals(oldAnimation))
			{
				AnimationRepresentation newRep = GetRepresentation(newAnimation) as AnimationRepresentation;
				if(newRep != null)
				{
					// An already existing representation is moved to the new slot instead of being
					// duplicated; removing it first shifts the slot back by one when it sat
					// before that position.
					int existingIdx = _animations.IndexOf(newRep);
					_animations.Remove(newRep);
					if(existingIdx < idx)
					{
						idx--;
					}
				}
				else
				{
					newRep = new AnimationRepresentation(newAnimation, this);
				}
				
				_animations[idx] = newRep;

				if(AnimationRepresentationReplaced != null)
				{
					AnimationRepresentationReplaced(this, idx, oldRep, newRep);
				}
			}
		}
	}
}
