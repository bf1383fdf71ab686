/*
 * Copies show model objects, from a single key frame up to a whole show, by reflection. Clone
 * sends the object through ReflectionVisitorBase.Visit, which picks the Visit overload for its
 * runtime type. Each overload creates a new instance, lets CopyFrom copy every ClonableField
 * field, then visits the children and reconnects back-references such as track, layer and show.
 * CopyFrom relies on GetFields to reach private fields of all base types and on CloneValue to copy
 * lists, ICloneable values and ClonableType objects recursively.
 */
using System;
using System.Collections;
using System.Reflection;


namespace WelveRel.SelraZo.Gui.Model
{
	public class CloneVisitor : ReflectionVisitorBase
	{
		/// <summary>
		/// When false, Visit(Show) puts the source show's own Layer and Resource objects into the
		/// new show instead of copies.
		/// </summary>
		private bool _independentClone = false;
		/// <summary>
		/// When true, CopyFrom skips fields whose ClonableField attribute has IsId set, so each
		/// clone keeps the id its constructor gave it.
		/// </summary>
		private bool _createNewIds = true;

		#region Constructors

		public CloneVisitor()
		{}

		public CloneVisitor(bool independentClone, bool createNewIds)
		{
			_independentClone = independentClone;
			_createNewIds = createNewIds;
		}
		#endregion Constructors

		public ShowObjectBase Clone(ShowObjectBase obj, bool initializeClone)
		{
			// Visit yields null when no overload fits the runtime type, and the as cast yields
			// null for a non-ShowObjectBase result; Initialize is then skipped and null returned.
			ShowObjectBase target = Visit(obj) as ShowObjectBase;
			if (initializeClone && target != null)
			{
				target.Initialize();
			}
			return target;
		}

		public KeyFrame CloneKeyFrame(KeyFrame keyFrame, bool initializeClone)
		{
			return Clone(keyFrame, initializeClone) as KeyFrame;
		}

		public Animation CloneAnimation(Animation animation, bool initializeClone)
		{
			return Clone(animation, initializeClone) as Animation;
		}
		
		public MediaObject CloneMediaObject(MediaObject mediaObject, bool initializeClone)
		{
			return Clone(mediaObject, initializeClone) as MediaObject;
		}

		public Chapter CloneChapter(Chapter chapter, bool initializeClone)
		{
			return Clone(chapter, initializeClone) as Chapter;
		}

		public Show CloneShow(Show show, bool initializeClone)
		{
			return Clone(show, initializeClone) as Show;
		}

		/// <summary>
		/// Copies into an existing target: fields via CopyFrom, then the same Track reference, then
		/// copies of only those source animations whose parameter name the target also has.
		/// </summary>
		public void CopyMediaObject(MediaObject target, MediaObject source, bool initializeTarget)
		{
			CopyFrom(target, source);
			target.Track = source.Track;

			if ((target is IAnimatableMediaObject) && (source is IAnimatableMediaObject))
			{
				IAnimatableMediaObject sourceAnimatableObj = (source as IAnimatableMediaObject);
				IAnimatableMediaObject targetAnimatableObj = (target as IAnimatableMediaObject);
				foreach (Animation animation in sourceAnimatableObj.Animations)
				{
					if (targetAnimatableObj.GetParameterByName(animation.Parameter.Name) != null)
					{
						targetAnimatableObj.AddAnimation(Visit(animation));
					}
				}
            }

			if (initializeTarget && target != null)
			{
				target.Initialize();
			}
		}

		public MediaObjectGroup CloneMediaObjectGroup(MediaObjectGroup group, bool initializeClone)
		{
			return Clone(group, initializeClone) as MediaObjectGroup;
		}

		public Show Visit(Show show)
		{
			// clone layers and resources from show
			Show target = new Show();
			// Layers and resources are filled in before the chapters so the layer lookup further
			// down finds them in the new show's list.
			CopyFrom(target, show);
			foreach (Layer layer in show.LayerList.Layers)
			{
				if (_independentClone)
				{
					target.LayerList.AddLayer(Visit(layer));
				}
				else
				{
					target.LayerList.AddLayer(layer);
				}
			}
			foreach (Resource resource in show.ResourceList.Resources)
			{
				if (_independentClone)
				{
					target.ResourceList.AddResource(Visit(resource));
				}
				else
				{
					target.ResourceList.AddResource(resource);
				}
			}

			// clone chapters and get references to layers
			foreach (Chapter chapter in show.Chapters)
			{
				Chapter chapterClone = Visit(chapter);
				target.AddChapter(chapterClone);
				foreach (Track track in chapterClone.Tracks)
				{
					// Chapter copies still point at the source show's layers; this rebinds each
					// track to the new show's layer with the same Id, which is the copied layer
					// when _independentClone is set.
					track.Layer = target.LayerList.GetLayer(track.Layer.Id);
				}
			}
			return target;
		}

		public Layer Visit(Layer layer)
		{
			Layer target = new Layer();
			CopyFrom(target, layer);
			return target;
		}

		public Resource Visit(Resource resource)
		{
			Resource target = Activator.CreateInstance(resource.GetType()) as Resource;
			CopyFrom(target, resource);
			return target;
		}

		public Chapter Visit(Chapter chapter)
		{
			Chapter target = new Chapter();
			CopyFrom(target, chapter);
			// The chapter copy points to the source chapter's show; during Visit(Show), AddChapter
			// then places it in the new show.
			target.SetShow(chapter.ShowObj);
			
			foreach (Bookmark bookmark in chapter.Bookmarks)
			{
				target.AddBookmark(Visit(bookmark));
			}
			foreach (Trigger trigger in chapter.Triggers)
			{
				target.AddTrigger(Visit(trigger));
			}
			foreach (ExternalCommand externalCommand in chapter.ExternalCommands)
			{
				target.AddExternalCommand(Visit(externalCommand));
			}
			foreach (Track track in chapter.Tracks)
			{
				Track trackClone = Visit(track);
				target.AddTrack(trackClone);
				trackClone.Layer = track.Layer;
			}
			foreach (MediaObjectGroup group in chapter.MediaObjectGroups)
			{
				target.AddMediaObjectGroup(Visit(group));
			}
			return target;
		}

		public Bookmark Visit(Bookmark bookmark)
		{
			Bookmark target = new Bookmark();
			CopyFrom(target, bookmark);
			return target;
		}

		public Trigger Visit(Trigger trigger)
		{
			Trigger target = new Trigger();
			CopyFrom(target, trigger);
			return target;
		}

		public ExternalCommand Visit(ExternalCommand externalCommand)
		{
			ExternalCommand target = new ExternalCommand();
			CopyFrom(target, externalCommand);
			return target;
		}

		public Track Visit(Track track)
		{
			Track target = new Track();
			CopyFrom(target, track);
			
			foreach (object mediaObj in track.MediaObjects)
			{
				// mediaObj is typed object, so this goes through the reflection dispatcher, which
				// uses the overload for the runtime type or its nearest base class that has one.
				MediaObject mediaObject = Visit(mediaObj) as MediaObject;
				mediaObject.Track = target;
				target.AddMediaObject(mediaObject);
			}
			return target;
		}

		public MediaObject Visit(MediaObject mediaObject)
		{
			MediaObject target = Activator.CreateInstance(mediaObject.GetType()) as MediaObject;
			CopyFrom(target, mediaObject);
			return target;
		}

		public MediaObjectGroup Visit(MediaObjectGroup group)
		{
			MediaObjectGroup target = Activator.CreateInstance(group.GetType()) as MediaObjectGroup;
			CopyFrom(target, group);

			// The group copy gets one Member entry per source media object, holding only that
			// object's id, not a reference to it.
			IList list = target.XmlMember;
			foreach (MediaObject mediaObject in group.MediaObjects)
			{
				list.Add(new MediaObjectGroup.Member(mediaObject.Id));
			}

			return target;
		}

		public AnimatableMediaObjectBase Visit(AnimatableMediaObjectBase animatable)
		{
			// Activator keeps the runtime subtype, which needs a public parameterless constructor.
			AnimatableMediaObjectBase target = Activator.CreateInstance(animatable.GetType()) as AnimatableMediaObjectBase;
			CopyFrom(target, animatable);
			
			foreach (Animation anim in animatable.Animations)
			{
				target.AddAnimation(Visit(anim));
			}
			return target;
		}

		public ExternalDevice Visit(ExternalDevice external)
		{
			ExternalDevice target = new ExternalDevice();
			CopyFrom(target, external);
			target.Resource = external.Resource;
			
			foreach (Animation anim in external.Animations)
			{
				target.AddAnimation(Visit(anim));
			}
			return target;
		}

		public Animation Visit(Animation animation)
		{
			Animation target = new Animation();
			CopyFrom(target, animation);
			foreach (KeyFrame key in animation.KeyFrames)
			{
				target.AddKeyFrame(Visit(key));
			}
			return target;
		}

		public KeyFrame Visit(KeyFrame key)
		{
			KeyFrame target = new KeyFrame();
			CopyFrom(target, key);
			return target;
		}

		private void CopyFrom(object target, object source)
		{
			// Walks the target's fields and copies each one that is marked ClonableField and has a
			// same-named field on the source; fields the source lacks are skipped, so source and
			// target may differ in type.
			Hashtable targetFields = GetFields(target.GetType());
			Hashtable sourceFields = GetFields(source.GetType());
			foreach( FieldInfo targetField in targetFields.Values )
			{
				FieldInfo sourceField = sourceFields[targetField.Name] as FieldInfo;
				if (sourceField == null)
				{
					continue;
				}

				// A LineSet's _lines is skipped here and rebuilt by CopyLines after the loop.
				if ((source is LineSet) && (sourceField.Name == "_lines"))
				{
					continue;
				}

				object[] attr = targetField.GetCustomAttributes(typeof(ClonableFieldAttribute), true);
				if( attr != null && attr.Length > 0 )
				{
					ClonableFieldAttribute cloneAttr = attr[0] as ClonableFieldAttribute;
					if (_createNewIds && cloneAttr.IsId)
					{
						continue;
					}
					CopyField(targetField, sourceField, cloneAttr, target, source);
				}
			}

			if (source is LineSet)
			{
				CopyLines(source as LineSet, target as LineSet);
			}
		}
		
		private void CopyField(FieldInfo targetField, FieldInfo sourceField, ClonableFieldAttribute cloneAttr, object target, object source)
		{
			if( sourceField != null )
			{
				object value = sourceField.GetValue(source);
				if( cloneAttr.CloneOfValueAllowed )
				{
					value = CloneValue(value);
				}
				targetField.SetValue(target, value);
			}
		}
		
		private void CopyProperty(PropertyInfo targetProp, ClonableFieldAttribute cloneAttr, object target, object source)
		{
			PropertyInfo sourceProp = source.GetType().GetProperty(targetProp.Name);
			if( sourceProp != null && sourceProp.CanRead )
			{
				object value = sourceProp.GetValue(source, null);
				if( cloneAttr.CloneOfValueAllowed )
				{
					value = CloneValue(value);
				}
				targetProp.SetValue(target, value, null);
			}
		}

		private object CloneValue(object sourceValue)
		{
			if (sourceValue == null)
			{
				return null;
			}

			Type sourceValueType = sourceValue.GetType();
			object value = sourceValue;
			// Example: an ArrayList holding two ClonableType objects becomes a new ArrayList
			// holding two new objects, each filled by CopyFrom; the list type needs a public
			// parameterless constructor.
			if (CloneUtil.IsIList(sourceValueType))
			{
				// clone the list by copying the content element by element
				IList listValue = Activator.CreateInstance(sourceValueType) as IList;
				foreach (object item in (sourceValue as IList))
				{
					listValue.Add(CloneValue(item));
				}
				value = listValue;
			}
			else if( CloneUtil.IsCloneable(sourceValueType) )
			{
				value = (sourceValue as ICloneable).Clone();
			}
			else
			{
				// Values matching none of the cases, such as numbers, strings or plain references,
				// are returned as they are; the attribute is looked up without inheritance.
				object[] attr = sourceValueType.GetCustomAttributes(typeof(ClonableTypeAttribute), false);
				if( attr != null && attr.Length > 0)
				{
					value = sourceValueType.GetConstructor(Type.EmptyTypes).Invoke(new object[] {});
					CopyFrom(value, sourceValue);
				}
			}
			return value;
		}

		// this method collects all instance fields from the type and its base types
		private Hashtable GetFields(Type type)
		{
			// Base types are inserted at the front, so the list runs from the topmost base down to
			// the given type and a name found at several levels maps to the most derived field.
			// Each level is queried separately because reflection on a derived type does not
			// return its bases' private fields.
			IList list = new ArrayList();
			for (Type t = type; t != typeof(object); t = t.BaseType)
			{
				list.Insert(0, t);
			}

			Hashtable result = new Hashtable();
			foreach (Type t in list)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance))
				{
					// Delegate-typed fields, such as event backing fields, are left out so a clone
					// does not take over the source's event handlers.
					if (field.FieldType.IsSubclassOf(typeof(Delegate)))
					{ 
						continue;
					}
					result[field.Name] = field;
				}
			}
			return result;
		}

		private void CopyLines(LineSet source, LineSet target)
		{
			// Lines already in the target are dropped, then each source line is rebuilt as a new
			// Line with its start and end azimuth and height and its name.
			target.Lines.Clear();

			foreach (Line line in source.Lines)
			{
				Line lineCopy = new Line();
				lineCopy.StartAzimuth = line.StartAzimuth;
				lineCopy.StartHeight = line.StartHeight;
				lineCopy.EndAzimuth = line.EndAzimuth;
				lineCopy.EndHeight = line.EndHeight;
				lineCopy.Name = line.Name;
				target.Lines.Add(lineCopy);
			}
		}
	}
}
