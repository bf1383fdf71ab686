/*
 * Presents several media objects of one type as a single editable object, keeping their property
 * values and animations in step. The first member added fixes the member type and supplies the
 * group's starting animations; later members receive clones of the group's master animations. Each
 * master animation maps to the list of its clones, and keyframe and property events on a master
 * are copied onto those clones by index and by reflection. Property reads come from the first
 * member, while writes go to every member between MultiplePropertyChangeBegins and
 * MultiplePropertyChangeEnds. For XML, members are stored as id references and resolved through
 * the owning chapter in Initialize.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using WelveRel.SelraZo.I18n;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using PropertyGridUtils;
using log4net;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[ClonableType]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class MediaObjectGroup : ShowObjectWithId, IAnimatableMediaObject, IHasPropertyBag, IPropertyContainer, IHasStartTimeAndDuration
	{
		#region Member Declarations

		/// <summary>
		/// XML form of one member: only its object id, written as the idRef attribute and resolved
		/// back to a media object in Initialize.
		/// </summary>
		public class Member
		{
			public Member()
			{
			}

			public Member(string id)
			{
				ObjectId = id;
			}

			private string _objectId;

			[XmlAttribute("idRef")]
			public string ObjectId
			{
				get
				{
					return _objectId; 
				}
				set							
				{ 
					_objectId = value; 
				}
			}
		}

		public delegate void MemberAddedDelegate(MediaObjectGroup sender, int idx, MediaObject newMember);
		public delegate void MemberRemovedDelegate(MediaObjectGroup sender, int originalIdx, MediaObject removedMember);
		public delegate void MemberReplacedDelegate(MediaObjectGroup sender, int idx, MediaObject oldMember, MediaObject newMember);

		/// <summary>
		/// operationFailed is true when setting a value on one of the members threw, and false
		/// otherwise.
		/// </summary>
		public delegate void MultiplePropertyChangeEndsDelegate(MediaObjectGroup sender, bool operationFailed);


		public const string PROPERTY_ANIMATIONS = "Animations"; // must match property name in source code 
		public const string PROPERTY_MEMBERTYPE = "MemberType";	// must match property name in source code 


		public event MemberAddedDelegate            MemberAdded;
		public event MemberReplacedDelegate         MemberReplaced;
		public event MemberRemovedDelegate          MemberRemoved;

		public event AnimationAddedDelegate              AnimationAdded;
		public event AnimationReplacedDelegate           AnimationReplaced;
		public event AnimationRemovedDelegate            AnimationRemoved;

		public event EventHandler                        MultiplePropertyChangeBegins; 
		public event MultiplePropertyChangeEndsDelegate  MultiplePropertyChangeEnds;

		#endregion


		#region Constructors, Initializer, Cleanup

		/// <summary>
		/// The property bag asks this group for every value it shows or edits, so grid reads and
		/// writes go through OnGetPropertyValue and OnSetPropertyValue.
		/// </summary>
		public MediaObjectGroup()
		{
			_propertyBag = new PropertyBag(this);
			
			_propertyBag.GetValue += new PropertySpecEventHandler(OnGetPropertyValue);
			_propertyBag.SetValue += new PropertySpecEventHandler(OnSetPropertyValue);
		}

		/// <summary>
		/// Without an owning chapter, member ids cannot be resolved, so only the property bag is
		/// rebuilt.
		/// </summary>
		public override void Initialize()
		{
			if (_chapter != null)
			{
				foreach( MediaObject mediaObj in _mediaObjects )
				{
					// Current members are folded into the id list first so that a group that
					// already holds objects keeps them after the rebuild; ids already listed are
					// not added twice.
					if( !ContainedInXmlMemberList(mediaObj) )
						_xmlMember.Add(new Member(mediaObj.Id));
					
					// Every member is detached and the list emptied, so the list is rebuilt only
					// from ids that the chapter can still resolve.
					mediaObj.MediaObjectGroup = null;
				}
				_mediaObjects.Clear();
				
				foreach( Member member in _xmlMember )
				{
					MediaObject mediaObject = _chapter.GetMediaObjectById(member.ObjectId);
					
					// Ids the chapter cannot find are dropped without error.
					if (mediaObject != null)
					{
						AddMember(mediaObject);
					
					}
				}
			
				// The id list is emptied after use; the XmlMember getter fills it again from the
				// live members when it is next read.
				_xmlMember.Clear();
			}
			InitPropertyBag();
			
			base.Initialize();
		}
		
		/// <summary>
		/// Animations are removed before members because RemoveAnimation also removes the clone at
		/// the same index from each member; with the members gone first, their clones would stay
		/// behind.
		/// </summary>
		public override void Cleanup()
		{
			while (Animations.Count > 0)
				RemoveAnimation(0);

			while( _mediaObjects.Count > 0 )
				RemoveMember(0);		
		}
		#endregion


		#region Methods

		/// <summary>
		/// Public properties of the group itself come first, so a name such as Animations or
		/// StartTime is answered by the group; any other name is read from the first member through
		/// the member type.
		/// </summary>
		public object GetProperty(string name)
		{
            // firstly try to get the property for this very instance
            PropertyInfo prop = this.GetType().GetProperty(name);
            if (prop != null)
                return prop.GetValue(this, null);

			// otherwise get the property from the MediaObject which is wrapped by this group-object
			if (_memberType != null)
			{
				return GetPropertyValue(_memberType.GetProperty(name));
			}
            return null;
		}
		
		public void SetProperty(string name, object newValue)
		{
			// Animations is a list the group manages itself, so it is not written through to the
			// members.
			if (name != PROPERTY_ANIMATIONS)
			{
				SetValue(name, newValue);
			}
		}

		public int NumMember()
		{
			return _mediaObjects.Count;
		}

		public MediaObject GetMember(int idx)
		{
			return (MediaObject)_mediaObjects[idx];
		}
		
		public MediaObject GetMember(string id)
		{
			foreach( MediaObject obj in _mediaObjects )
			{
				if( obj.Id == id )
					return obj;
			}
			return null;
		}
		
		/// <summary>
		/// Appends at the end, with the constraint check and the MemberAdded event of the
		/// three-argument overload.
		/// </summary>
		public void AddMember(MediaObject member)
		{
			InsertMember(_mediaObjects.Count, member);
		}

		public void InsertMember(int idx, MediaObject member)
		{		
			InsertMember(idx, member, true);
		}

		/// <summary>
		/// Adds the member only if ShowConstraints accepts it for this group, for example same
		/// type, start time and duration, and not already in another group; otherwise throws
		/// ShowConstraintException with a localized message.
		/// </summary>
		public void InsertMember(int idx, MediaObject member, bool fireEvent)
		{		
			ShowConstraintResult result = ShowConstraints.CanAddMediaObjectToMediaObjectGroup(this, member);
			string errorMessage;

			if (result == ShowConstraintResult.OK)
			{
		        _mediaObjects.Insert(idx, member);
                member.MediaObjectGroup = this;

				// The first member fixes the member type for the group's lifetime: its animations
				// become the group's masters and its properties fill the property bag.
				if( _memberType == null )
				{
					_memberType = member.GetType();
					
					// no members so far so derive group type from new member instances type
					InitAnimations();
					InitPropertyBag(); 
				}
				else
				{
					// Later members lose any own animation for a parameter the group animates and
					// get clones of the group's masters instead.
					SetAnimationsOnMember(member);
				}

				//fire events
				if( fireEvent && MemberAdded != null )
					MemberAdded(this, idx, member);
			}
            else
            {
                // A result code outside the four handled below gives an exception with an empty
                // message.
                errorMessage = "";
                if (result == ShowConstraintResult.MediaObjectTypeDifferent)
                {
					errorMessage = App.I18nHelper.GetString("model.animatGroup.add.mediaObject.invalid.type.different", "\r\n");
                }
                else if (result == ShowConstraintResult.MediaObjectStartTimeDifferent)
                {
                    errorMessage = App.I18nHelper.GetString("model.animatGroup.add.mediaObject.invalid.startTime.different", "\r\n");
                }
                else if (result == ShowConstraintResult.MediaObjectDurationDifferent)
                {
                    errorMessage = App.I18nHelper.GetString("model.animatGroup.add.mediaObject.invalid.duration.different", "\r\n");
                }
                else if (result == ShowConstraintResult.MediaObjectInMediaObjectGroup)
                {
                    errorMessage = App.I18nHelper.GetString("model.animatGroup.add.mediaObject.invalid.already.in.other.group", "\r\n");
                }

                throw new ShowConstraintException(errorMessage, result);
            }
		}

		/// <summary>
		/// Replaces the member at idx; passing the member already there does nothing, and no
		/// MemberAdded or MemberRemoved is fired, only MemberReplaced.
		/// </summary>
		public void SetMember(int idx, MediaObject member)
		{
			MediaObject oldMember = (MediaObject)_mediaObjects[idx];

			if (!oldMember.Equals(member))
			{
				//alten Member entfernen...
				_mediaObjects.RemoveAt(idx);
                oldMember.MediaObjectGroup = null;

				//...und neuen rein
				try
				{
					// Inserted without an event so that listeners see a single replacement instead
					// of an add.
					InsertMember(idx, member, false);
				}
				catch (ShowConstraintException)
				{
					// On a constraint failure the old member is put back at its index and
					// reattached before the exception goes on, leaving the group as it was.
					_mediaObjects.Insert(idx, oldMember);
					oldMember.MediaObjectGroup = this;
					throw;
				}
				
				if ( MemberReplaced != null )
					MemberReplaced(this, idx, oldMember, member);
			}
		}

		/// <summary>
		/// Detaches the member and reports its former index; the group's animations and member type
		/// are left as they are.
		/// </summary>
		public void RemoveMember(int idx)
		{
            MediaObject removedMediaObject = (MediaObject) this._mediaObjects[idx];
            this._mediaObjects.RemoveAt(idx);
            removedMediaObject.MediaObjectGroup = null;
			
			if ( MemberRemoved != null )
				MemberRemoved(this, idx, removedMediaObject);
		}

		public void RemoveMember(MediaObject mediaObject)
		{
			int index = _mediaObjects.IndexOf(mediaObject);
            if (index >= 0)
				RemoveMember(index);
		}

        /// <summary>
        /// Each child's own descendants come before the child, and the group's master animations
        /// come last; member animation clones appear only if a member returns them among its
        /// children.
        /// </summary>
        public override IList GetAllChildObjects()
        {
            ArrayList result = new ArrayList();
            
			foreach(MediaObject child in this._mediaObjects)
            {
                result.AddRange(child.GetAllChildObjects());
                result.Add(child);
            }

            result.AddRange(this._animations);
            
            return result;
        }

			#region Animatable Methods
        public int NumAnimations()
        {
			return Animations.Count;
        }

        public Animation GetAnimation(int idx)
        {
            return Animations[idx] as Animation;
        }

		public void AddAnimation(Animation animation)
		{
			InsertAnimation(this.Animations.Count, animation);
		}

        /// <summary>
        /// A null animation is ignored. The group becomes the animation's owner, and each
        /// animatable member gets its own clone at the same index.
        /// </summary>
        public void InsertAnimation(int idx, Animation animation)
        {
            if( animation == null )
                return;

			animation.MediaObject = this;
			
			ArrayList animationClonesList = new ArrayList();
			foreach(MediaObject mediaObj in _mediaObjects)
			{
				if( mediaObj is IAnimatableMediaObject )
				{
					IAnimatableMediaObject animatableMediaObj = mediaObj as IAnimatableMediaObject;
					
					//prüfen, ob es für den member bereits eine animation zum parameter gibt
					bool insert = true;
					// A member that already animates this parameter triggers a Yes/No dialog: Yes
					// replaces the member's animation with the clone, No leaves that member
					// without a clone of this animation.
					if (animatableMediaObj.GetAnimationByParameter(animation.Parameter.Name) != null)
					{
						string msg = App.I18nHelper.GetString(
							"animationEditor.question.overwrite.animation", mediaObj.Id, animation.Parameter.Name);

						string stMsgCaption = App.I18nHelper.GetString("messageBox.title.question");
						DialogResult dlgResult = MessageBox.Show(
							msg, 
							stMsgCaption, 
							MessageBoxButtons.YesNo, 
							MessageBoxIcon.Question);

						if (dlgResult == DialogResult.Yes)
							animatableMediaObj.RemoveAnimation(animatableMediaObj.GetAnimationByParameter(animation.Parameter.Name));
						else
							insert = false;

					}

					if (insert)
					{
						Animation animationClone = _cloneVisitor.CloneAnimation(animation, false);
						(mediaObj as IAnimatableMediaObject).InsertAnimation(idx, animationClone);
						animationClonesList.Add(animationClone);
					}
				}
			}

			// The master goes in at idx, the same position as the clones.
			_animations.Insert(idx, animation);
            // The clone list is what later keyframe and property changes on this master are copied
            // to.
            _animationCloneListMap.Add(animation, animationClonesList);
			
			//auf Animation-changes eventhandler registrieren
			animation.PropertyChanged						+= new PropertyChangedDelegate(OnPropertyChanged);
			animation.KeyFrameAdded 						+= new Animation.KeyFrameAddedDelegate(OnKeyFrameAdded);
			animation.KeyFrameRemoved						+= new Animation.KeyFrameRemovedDelegate(OnKeyFrameRemoved);
			animation.KeyFrameReplaced						+= new Animation.KeyFrameReplacedDelegate(OnKeyFrameReplaced);
			
			if (AnimationAdded != null)
				AnimationAdded(this, idx, animation);

			// Keyframe handlers are attached after AnimationAdded, so listeners run before
			// keyframe edits are forwarded.
			foreach(KeyFrame keyframe in animation.KeyFrames)
			{
				keyframe.PropertyChanged					+= new PropertyChangedDelegate(OnPropertyChanged);
			}

        }

        /// <summary>
        /// An index past the end is ignored. Otherwise the master at idx is swapped and every
        /// animatable member gets a fresh clone at the same index.
        /// </summary>
        public void SetAnimation(int idx, Animation animation)
        {
			if (_animations.Count > idx)
			{
				Animation oldAnimation = _animations[idx] as Animation;
				
				//auf Animation-changes eventhandler deregistrieren
				oldAnimation.PropertyChanged						-= new PropertyChangedDelegate(OnPropertyChanged);
				oldAnimation.KeyFrameAdded 							-= new Animation.KeyFrameAddedDelegate(OnKeyFrameAdded);
				oldAnimation.KeyFrameRemoved						-= new Animation.KeyFrameRemovedDelegate(OnKeyFrameRemoved);
				oldAnimation.KeyFrameReplaced						-= new Animation.KeyFrameReplacedDelegate(OnKeyFrameReplaced);
				foreach(KeyFrame keyframe in oldAnimation.KeyFrames)
				{
					keyframe.PropertyChanged					-= new PropertyChangedDelegate(OnPropertyChanged);
				}
				
				// The existing clone list object is emptied and reused, then stored under the new
				// master below.
				IList animationClonesList = _animationCloneListMap[oldAnimation] as IList;
				animationClonesList.Clear();
				
				foreach(MediaObject mediaObj in _mediaObjects)
				{
					if( mediaObj is IAnimatableMediaObject )
					{
						Animation animationClone = _cloneVisitor.CloneAnimation(animation, false);
						(mediaObj as IAnimatableMediaObject).SetAnimation(idx, animationClone);
						animationClonesList.Add(animationClone);
					}
				}
				
				// The new master gets this group as owner before the event fires; the old one is
				// released only after AnimationReplaced, so listeners can still reach its owner.
				animation.MediaObject = this;
				_animations[idx] = animation; 
				
				_animationCloneListMap.Remove(oldAnimation);
				_animationCloneListMap.Add(animation, animationClonesList);
				
				
				//auf Animation-changes eventhandler registrieren
				animation.PropertyChanged						+= new PropertyChangedDelegate(OnPropertyChanged);
				animation.KeyFrameAdded 						+= new Animation.KeyFrameAddedDelegate(OnKeyFrameAdded);
				animation.KeyFrameRemoved						+= new Animation.KeyFrameRemovedDelegate(OnKeyFrameRemoved);
				animation.KeyFrameReplaced						+= new Animation.KeyFrameReplacedDelegate(OnKeyFrameReplaced);
				foreach(KeyFrame keyframe in animation.KeyFrames)
				{
					keyframe.PropertyChanged					+= new PropertyChangedDelegate(OnPropertyChanged);
				}
				
				if (AnimationReplaced != null)
					AnimationReplaced(this, idx, oldAnimation, animation);
				
				oldAnimation.MediaObject = null;
			}
			
        }

        /// <summary>
        /// Removes by position from each member first, so it relies on every member holding its
        /// clones at the same indices as the group's master list.
        /// </summary>
        public void RemoveAnimation(int idx)
        {
			foreach(MediaObject mediaObj in _mediaObjects)
			{
				if( mediaObj is IAnimatableMediaObject )
				{
					(mediaObj as IAnimatableMediaObject).RemoveAnimation(idx);
					
				}
			}
			
			Animation removedAnimation = _animations[idx] as Animation;
			
			_animations.RemoveAt(idx);
			
			_animationCloneListMap.Remove(removedAnimation);
            
			//auf Animation-changes eventhandler deregistrieren
			removedAnimation.PropertyChanged					-= new PropertyChangedDelegate(OnPropertyChanged);
			removedAnimation.KeyFrameAdded 						-= new Animation.KeyFrameAddedDelegate(OnKeyFrameAdded);
			removedAnimation.KeyFrameRemoved					-= new Animation.KeyFrameRemovedDelegate(OnKeyFrameRemoved);
			removedAnimation.KeyFrameReplaced					-= new Animation.KeyFrameReplacedDelegate(OnKeyFrameReplaced);
			
			if (AnimationRemoved != null)
				AnimationRemoved(this, idx, removedAnimation);
			
			// The owner is cleared after AnimationRemoved, so listeners still see the group as
			// owner.
			removedAnimation.MediaObject = null;
			
        }

        public void RemoveAnimation(Animation animation)
        {
			int index = _animations.IndexOf(animation);
            if (index >= 0)
                RemoveAnimation(index);
        }
		
        /// <summary>
        /// Returns the first master animation whose parameter name matches exactly, or null.
        /// </summary>
        public Animation GetAnimationByParameter(string parameterName)
		{
			//...eigenen Parameter prüfen
			foreach(Animation animation in _animations)
			{
				if (animation.Parameter.Name == parameterName)
					return animation;
			}

			return null;
		}

        public int IndexOfAnimation(string parameterName)
		{
			Animation foundAnimation = GetAnimationByParameter(parameterName);

			if (foundAnimation != null)
				return _animations.IndexOf(foundAnimation);
			
			return -1;
		}

        /// <summary>
        /// Matches ignoring case: for example, "opacity" finds a parameter named "Opacity". A null
        /// name returns null.
        /// </summary>
        public virtual Parameter GetParameterByName(string parameterName)
		{
			//nach eigenem Parameter suchen
			if (parameterName != null)
			{
				foreach(Parameter parameter in AnimatableParameters)
				{
					if (parameter.Name.ToLower() == parameterName.ToLower())
						return parameter;
				}
			}

			return null;
		}

		/// <summary>
		/// returns true if showObject is this animation or one of it's children
		/// </summary>
        public bool Contains(ShowObjectBase showObject)
		{
			if (showObject != null)
			{
    			foreach(Animation animation in _animations)
    			{
    				if (animation == showObject)
    					return true;
    				
					if(animation.Contains(showObject))
						return true;
    			}
			}
			return false;
		}
		#endregion
		
			/// <summary>
			/// With no members nothing happens and no events fire; otherwise each member gets the
			/// same start time and duration between the begin and end events.
			/// </summary>
			public void SetTime(TimeSpan newStartTime, TimeSpan newDuration)
			{
                if(NumMember() > 0)
                {
					if(MultiplePropertyChangeBegins != null)
						MultiplePropertyChangeBegins(this, EventArgs.Empty);
					
					bool success = false;
					try
					{
    					//alle Member setzen
                        foreach( MediaObject mediaObj in _mediaObjects )
                        {
                            mediaObj.SetTime( newStartTime, newDuration );
                        }
					}
					catch(Exception ex)
					{
						// The flag is passed as operationFailed, so it is true only when a member
						// threw; the end event fires in either case through finally.
						success = true;
						throw ex;
					}
					finally
					{
                        if (MultiplePropertyChangeEnds != null)
							MultiplePropertyChangeEnds(this, success);
					}
                }
			}
		
		#endregion

		#region Event Handler

		/// <summary>
		/// Animations returns the group's master list; every other property is read from the first
		/// member, or from a new instance of the member type when there are no members, and is null
		/// until a member type is known.
		/// </summary>
		private void OnGetPropertyValue(object sender, PropertySpecEventArgs e)
		{
			if (e.Property.PropertyName == PROPERTY_ANIMATIONS)
			{
				e.Value = Animations;
			}
			else
			{
				if (_memberType == null)
				{
					e.Value = null;
				}
				else
				{
					e.Value = GetPropertyValue(_memberType.GetProperty(e.Property.PropertyName));
				}
			}
		}

		private void OnSetPropertyValue(object sender, PropertySpecEventArgs e)
		{
			SetValue(e.Property.PropertyName, e.Value);
		}

		#region Animatable Event Handlers

		/// <summary>
		/// Inserts a copy of the new keyframe at the same index in each clone, unless the clone
		/// already has a keyframe with the same key there, so the same frame is not added twice.
		/// </summary>
		private void OnKeyFrameAdded(Animation sender, int idx, KeyFrame newKeyFrame)
		{
			IList animationClonesList = _animationCloneListMap[sender] as IList;
			foreach(Animation animationClone in animationClonesList)
			{
				//KF  einfügen an gleicher Stelle falls es an der Stelle nochnicht existiert
				if ((animationClone.GetKeyFrame(idx) == null) || (animationClone.GetKeyFrame(idx).Key != newKeyFrame.Key))
					animationClone.InsertKeyFrame(idx, _cloneVisitor.CloneKeyFrame(newKeyFrame, true));
			}

			// The group also follows the new keyframe's own property changes so they reach the
			// clones' matching keyframes.
			newKeyFrame.PropertyChanged													+= new PropertyChangedDelegate(OnPropertyChanged);
		}
		
		/// <summary>
		/// For each clone that has any keyframe with the removed key, the keyframe at originalIdx
		/// is removed, which assumes clones keep keyframes in the master's order.
		/// </summary>
		private void OnKeyFrameRemoved(Animation sender, int originalIdx, KeyFrame removedKeyFrame)
		{
			IList animationClonesList = _animationCloneListMap[sender] as IList;
			foreach(Animation animationClone in animationClonesList)
			{
				foreach (KeyFrame keyframe in animationClone.KeyFrames)
				{
					if (keyframe.Key == removedKeyFrame.Key)
					{
						animationClone.RemoveKeyFrame(originalIdx);
						break;
					}
				}
			}
			removedKeyFrame.PropertyChanged													-= new PropertyChangedDelegate(OnPropertyChanged);
		}

		/// <summary>
		/// A clone's keyframe at idx is replaced only when it still carries the old keyframe's key.
		/// </summary>
		private void OnKeyFrameReplaced(Animation sender, int idx, KeyFrame oldKeyFrame, KeyFrame newKeyFrame)
		{
			IList animationClonesList = _animationCloneListMap[sender] as IList;
			foreach(Animation animationClone in animationClonesList)
			{
				//alten KF im Clone ersetzen wenn er da ist
				if((animationClone.GetKeyFrame(idx) != null) && (animationClone.GetKeyFrame(idx).Key == oldKeyFrame.Key))
					animationClone.SetKeyFrame(idx, _cloneVisitor.CloneKeyFrame(newKeyFrame, true));
			}
			
			oldKeyFrame.PropertyChanged							-= new PropertyChangedDelegate(OnPropertyChanged);
			newKeyFrame.PropertyChanged											+= new PropertyChangedDelegate(OnPropertyChanged);
		}

		/// <summary>
		/// Copies the changed property by name from the sender to its counterparts through
		/// reflection: for an animation, to each of its clones; for a keyframe, to the keyframe at
		/// the same index in each clone of its parent animation.
		/// </summary>
		private void OnPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
		{
			if (sender is Animation)
			{
				IList animationClonesList = _animationCloneListMap[sender] as IList;
				PropertyInfo propInfo = typeof(Animation).GetProperty(propDesc.Name);
				object val = propInfo.GetValue(sender, null);

				//PropertyChanged auf die CloneAnimations weiterreichen
				foreach(Animation targetAnimation in animationClonesList)
				{
					propInfo.SetValue(targetAnimation, val, null);
				}
			}
			else if (sender is KeyFrame)
			{
				Animation parentAnimation = (sender as KeyFrame).Animation;
				IList animationClonesList = _animationCloneListMap[parentAnimation] as IList;
				// The keyframe's position in the master is used to locate the matching keyframe in
				// each clone.
				int idx = parentAnimation.KeyFrames.IndexOf(sender);
				PropertyInfo propInfo = typeof(KeyFrame).GetProperty(propDesc.Name);
				object val = propInfo.GetValue(sender, null);
				
				//PropertyChanged auf die CloneAnimations weiterreichen
				foreach(Animation targetAnimation in animationClonesList)
				{
					KeyFrame targetKeyFrame = targetAnimation.GetKeyFrame(idx);
					propInfo.SetValue(targetKeyFrame, val, null); 
				}
			}
		}
		#endregion
		#endregion

		#region Helper Methods
		private bool ContainedInXmlMemberList(MediaObject mediaObject)
		{
			foreach( Member member in _xmlMember )
			{
				if( member.ObjectId == mediaObject.Id)
					return true;
			}
			
			return false;
		}

		/// <summary>
		/// Replaces the group's masters with copies of the first member's animations: they are
		/// cloned first, then the group's and every member's animations are cleared, and the copies
		/// are added back through AddAnimation.
		/// </summary>
		private void InitAnimations()
		{
			//animations vom ersten member holen (Achtung, bisher nicht für MediaObjectGroup im MediaObjectgroup implementiert) auch RemoveMember)
			if (_mediaObjects.Count > 0)
			{
				IAnimatableMediaObject firstMember = _mediaObjects[0] as IAnimatableMediaObject;
				if (firstMember != null)
				{
					// The copies are taken before anything is removed, since removal below would
					// empty the first member's list.
					IList animationClonesList = new ArrayList(firstMember.Animations.Count);
					foreach(Animation animation in firstMember.Animations)
					{
						Animation newAnimation = _cloneVisitor.CloneAnimation(animation, false);
						animationClonesList.Add(newAnimation);
						newAnimation.MediaObject = this;
						newAnimation.Initialize();
					}

					//alle parameter entfernen
                    while (this._animations.Count > 0)
						RemoveAnimation(0);
					
					//Animations von Membern löschen
					foreach(MediaObject mediaObj in _mediaObjects)
					{
						if( mediaObj is IAnimatableMediaObject )
						{
							while (((mediaObj as IAnimatableMediaObject).NumAnimations()) > 0)
                                (mediaObj as IAnimatableMediaObject).RemoveAnimation(0);
						}
					}

					// Members no longer have any animations at this point, so AddAnimation shows
					// no overwrite dialog and gives every member a clone.
					foreach (Animation animation in animationClonesList)
					{
						AddAnimation(animation);
					}
				}
			}
		}

		/// <summary>
		/// The bag lists Animations first, then each readable, writable and browsable property of
		/// the member type with its current group value; it stays empty until a member type is
		/// known.
		/// </summary>
		private void InitPropertyBag()
		{
			_propertyBag.Properties.Clear();

			if (_memberType != null)
			{
				_propertyBag.Properties.Add(new PropertySpec(this.GetType().GetProperty(PROPERTY_ANIMATIONS), Animations));
				
				object properyValue;
				
				foreach(PropertyInfo propertyInfo in MemberTypePropertyBagProperties)
				{
					properyValue = GetPropertyValue(propertyInfo);
					_propertyBag.Properties.Add(new PropertySpec(propertyInfo, properyValue));
				}
			}
		}

		/// <summary>
		/// Reads from the first member; with no members a new instance of the member type is
		/// created, so that type needs a public parameterless constructor. For example, an empty
		/// group reports the member type's default StartTime.
		/// </summary>
		private object GetPropertyValue(PropertyInfo info)
		{
			if (_mediaObjects.Count == 0)
    			return info.GetValue(System.Activator.CreateInstance(_memberType), null);
				
			return info.GetValue(_mediaObjects[0], null);
		}
		

		// Setzt die Settable-Properties auf das zu übergebende Objet
		private void SetAllProperties(MediaObject mediaObject)
		{
			foreach(PropertyInfo propertyInfo in MemberTypePropertyBagProperties)
			{
				propertyInfo.SetValue(mediaObject, GetPropertyValue(propertyInfo), null);
			}
	
			//Animtionen komplett ersetzen
			if (mediaObject is IAnimatableMediaObject)
			{
				IAnimatableMediaObject animatableMediaObject = mediaObject as IAnimatableMediaObject;
				
				while (animatableMediaObject.NumAnimations() > 0)
					animatableMediaObject.RemoveAnimation(0);
				
				foreach (Animation animation in _animations)
				{
					//auch die Zuweisung im AnimationCloneListMap ersetzen
					IList animationClonesList = _animationCloneListMap[animation] as IList;
					Animation animationClone = _cloneVisitor.CloneAnimation(animation, false);
					animatableMediaObject.AddAnimation(animationClone);
					animationClonesList.Add(animationClone);
				}
			}
		}

		/// <summary>
		/// For each master, any existing animation of the member on the same parameter is removed
		/// without asking, then a clone is added and recorded in that master's clone list.
		/// </summary>
		private void SetAnimationsOnMember(MediaObject member)
		{
			if (member is IAnimatableMediaObject)
			{
				IAnimatableMediaObject animatableMember = member as IAnimatableMediaObject;
				foreach (Animation animation in _animations)
				{
					Animation memberAnimation = animatableMember.GetAnimationByParameter(animation.Parameter.Name);
					if (memberAnimation != null)
						animatableMember.RemoveAnimation(memberAnimation);

					IList animationClonesList = _animationCloneListMap[animation] as IList;
					Animation animationClone = _cloneVisitor.CloneAnimation(animation, false);
					animationClonesList.Add(animationClone);
					animatableMember.AddAnimation(animationClone);
				}
			}
		}


		/// <summary>
		/// The name is resolved on the member type, so only member properties can be written this
		/// way; nothing happens before a member type is known.
		/// </summary>
		private void SetValue(string propName, object val)
		{
			if (_memberType != null)
				SetValue(_memberType.GetProperty(propName), val);
		}

		/// <summary>
		/// The begin and end events fire even when the group has no members, since the loop simply
		/// runs zero times.
		/// </summary>
		private void SetValue(PropertyInfo prop, object val)
		{
			if (_memberType != null)
			{
				if(MultiplePropertyChangeBegins != null)
					MultiplePropertyChangeBegins(this, EventArgs.Empty);
				
				bool success = false;
				try
				{
					//alle Member setzen
					foreach( MediaObject mediaObj in _mediaObjects )
					{
						prop.SetValue(mediaObj, val, null);
					}
				}
				catch(Exception ex)
				{
					// The flag is passed as operationFailed, so it is true only when setting the
					// value on a member threw.
					success = true;
					throw ex;
				}
				finally {
					if (MultiplePropertyChangeEnds != null)
						MultiplePropertyChangeEnds(this, success);
				}
			}
		}
		#endregion

    	#region Properties
        [XmlIgnore]
        [Browsable(false)]
        public override Show ShowObj
        {
            get
            {
                // Requires an owning chapter; the show is taken from it.
                return _chapter.ShowObj;
            }
        }

        [XmlIgnore]
        [Browsable(false)]
        public PropertyBag PropertyBag
        {
            get
            {
                return _propertyBag;
            }
        }
		
		[XmlIgnore]
		[Browsable(false)]
		public Chapter OwningChapter
		{
			get
			{
				return _chapter;
			}
			set
			{
				_chapter = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public Type MemberType
		{
			get
			{
				return _memberType;
			}
		}

        [XmlIgnore]
        [Browsable(false)]
		public IList MediaObjects
		{
			get
			{
				return _mediaObjects;
			}
		}

        [TypeConverter(typeof(AnimationsTypeConverter))]
		[XmlIgnore]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.temporal", DisplayNameId="model.animatableMediaObject.animations.DisplayName",  DescriptionId="model.animatableMediaObject.animations.Description")]
		[Editor(typeof(AnimationsPropertyEditor), typeof(UITypeEditor))]
		public virtual IList Animations
		{
			get
			{
				return _animations;	
			}
		}


        [Browsable(false)]
        [XmlIgnore]
        public virtual IList AnimatableParameters
		{
			get
			{
				IList parameterList = new ArrayList();
				
				IList properties;
				properties = MemberTypePropertyBagProperties;
				object[] attributes;
				
				foreach(PropertyInfo propertyInfo in properties)
				{
					attributes = propertyInfo.GetCustomAttributes(true);
					foreach(object obj in attributes)
					{
						if (obj is AnimatableAttribute)
						{
							parameterList.Add(new Parameter(propertyInfo, GetPropertyValue(propertyInfo)));
						}
					}
				}
				
				return parameterList;
			}
		}
		
		
		[Browsable(false)]
		[XmlIgnore]
		public bool IsAnimated
		{
			get
			{
				return Animations.Count > 0;
			}
		}

        [Browsable(false)]
        [XmlIgnore]
        private IList MemberTypePropertyBagProperties
		{
			get
			{
				IList list = new ArrayList();
				if (_memberType != null)
				{
					Type type = _memberType;
					PropertyInfo[] infos = type.GetProperties();
					foreach (PropertyInfo info in infos)
					{
						// dont show non-read-/writable
						if (!info.CanRead || !info.CanWrite)
						{
							continue;
						}

						object[] addInfos;
							
						//das erste auswerten
						addInfos = info.GetCustomAttributes(typeof(BrowsableAttribute), true);
						if (addInfos.Length == 0 ||
							(addInfos.Length > 0 &&	((BrowsableAttribute)addInfos[0]).Browsable))
								list.Add(info);
					}
				}
				return list;
			}
		}
	
		

		[XmlIgnore]
		[Browsable(false)]
		public TimeSpan Duration
		{
			get
			{
				if (_mediaObjects.Count > 0)
					return (_mediaObjects[0] as MediaObject).Duration;
				
				return TimeSpan.Zero;
				
			}
			set
			{
				SetValue("Duration", value);
			}
		}
		
		[XmlIgnore]
		[Browsable(false)]
		public TimeSpan StartTime
		{
			get
			{
				if (_mediaObjects.Count > 0)
					return (_mediaObjects[0] as MediaObject).StartTime;
				
				return TimeSpan.Zero;
				
			}
			set
			{
				SetValue("StartTime", value);
			}
		}
		
		[XmlIgnore]
		[Browsable(false)]
		public TimeSpan EndTimeNoRepeat
		{
			get
			{
				if (_mediaObjects.Count > 0)
					return (_mediaObjects[0] as MediaObject).EndTimeNoRepeat;
				
				return TimeSpan.Zero;
			}
		}
		
		/// <summary>
		/// The serializer reads this list, so the getter first adds the ids of current members not
		/// already in it; it is not pruned when members are removed.
		/// </summary>
		[XmlElement("Member", Type = typeof(Member))]
        [Browsable(false)]
		public IList XmlMember
		{
			get
			{
                foreach (MediaObject currentMediaObject in _mediaObjects)
                {
                    if( !this.ContainedInXmlMemberList(currentMediaObject) )
				        this._xmlMember.Add(new Member(currentMediaObject.Id));
                }
				return _xmlMember;
			}
        }

        #endregion
	
	
		#region Information Hiding

		[ClonableField(false)]
		private Chapter  _chapter;

		/// <summary>
		/// Set only by InsertMember when still null; nothing here resets it when members are
		/// removed.
		/// </summary>
		private Type _memberType;

		// used by the xml serializer component
		private IList _mediaObjects	= new ArrayList();
		/// <summary>
		/// Member ids read from or written to XML; Initialize turns them into members and clears
		/// the list.
		/// </summary>
		private IList _xmlMember    = new ArrayList();
		
		/// <summary>
		/// The group's master animations; each member holds clones of them.
		/// </summary>
		private IList _animations = new ArrayList();
		/// <summary>
		/// Key: a master animation. Value: an IList of the clones of that master held by members,
		/// used to forward keyframe and property changes.
		/// </summary>
		private Hashtable _animationCloneListMap = new Hashtable(); //liste der Clones einer Original-Animation
		private CloneVisitor _cloneVisitor = new CloneVisitor(false, true);
		
		private PropertyBag _propertyBag;

#endregion
	}
}
