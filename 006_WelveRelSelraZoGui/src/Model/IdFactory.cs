/*
 * Hands out string ids of the form prefix_number for show objects, unique among objects of the
 * same kind. AssignNewId keeps a cache of the last issued number, keyed by type name, and picks a
 * matching public FindNextIdNumber overload by reflection. That overload gathers the show's
 * existing objects of the same kind and skips every number already used by them or registered as
 * assigned during loading. All state is static and shared by the whole application, so
 * ClearIdCache must run between shows, and BeginLog/EndLog calls must be paired so issued ids can
 * be recorded for undo.
 */
using System;
using System.Reflection;
using System.Collections;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Collection of static methods to create ids for given show objects.
	/// </summary>
	public abstract class IdFactory
	{
        private static log4net.ILog _log = log4net.LogManager.GetLogger(typeof(IdFactory));

        /// <summary>
        /// Maps a type-name key to the last number issued for it; searches start above this value,
        /// so lower numbers are not reconsidered even after objects are deleted.
        /// </summary>
        private static IDictionary _storedIds = new Hashtable();
        /// <summary>
        /// Ids seen while loading; every candidate id is checked against this whole list, and since
        /// the full id text includes the prefix, different kinds do not clash here.
        /// </summary>
        private static IList _externalExistingIds = new ArrayList(); 
        
        /// <summary>
        /// Abandons all ids from the cache.
        /// Useful when closing the current show.
        /// </summary>
        public static void ClearIdCache()
        {
            // The log stack is left untouched.
            _storedIds.Clear();
            _externalExistingIds.Clear();
        }

        /// <summary>
        /// Open undo logs, innermost on top; only the top log records newly assigned objects.
        /// </summary>
        private static Stack _logStack = new Stack();

        /// <summary>
        /// This methods are used in the undo process.
        /// </summary>
        public static IdFactoryLog BeginLog()
        {
            IdFactoryLog log = new IdFactoryLog();
            _logStack.Push(log);
            return log;
        }

        public static IdFactoryLog EndLog()
        {
            // Pops the innermost log; Stack.Pop throws InvalidOperationException when no log is
            // open, so each call must follow a BeginLog.
            return _logStack.Pop() as IdFactoryLog;
        }
        /// <summary>
        /// Used when loading a show to register ids that are assigned manually.
        /// With this information the id factory can pick an id that is
        /// not taken by the following loaded objects for example.
        /// Skips empty ids and null ids.
        /// </summary>
        public static void RegisterAssignedId(string id)
        {
            // The list is searched linearly, and a duplicate registration is ignored.
            if(id != null && id != string.Empty && !_externalExistingIds.Contains(id))
            {
                _externalExistingIds.Add(id);
            }
        }

        /// <summary>
        /// Creates a valid id for a given show object.
        /// </summary>
        public static string CreateIdText(ShowObjectWithId obj, uint count)
        {
            // The same format is rebuilt in the private FindNextIdNumber when testing candidates,
            // so both must change together.
            return obj.IdPrefix + "_" + count.ToString();
        }
        /// <summary>
        /// Assigns a new id to the given show object. The general rule here is that the ids must be unique
        /// among their equivalent objects.
        /// </summary>
        public static void AssignNewId(ShowObjectWithId obj)
        {
            string objName = obj.GetType().Name;
            // ExternalCommand objects share the cache key Command; other types use their plain
            // class name.
            if(objName == typeof(ExternalCommand).Name)
            {
                objName = "Command";
            }
            uint idNumber = 0;
            if(_storedIds.Contains(objName))
            {
                idNumber = (uint)_storedIds[objName];
            }

            // Looks up a public static overload that accepts the object's runtime type and a uint;
            // types without such an overload fall to the warning branch.
            MethodInfo method = typeof(IdFactory).GetMethod("FindNextIdNumber", new Type[] { obj.GetType(), typeof(uint) });
            if(method != null)
            {
                idNumber = (uint)method.Invoke(null, new object[] { obj, idNumber });
            }
            else
            {
                // In that case idNumber stays at the cached value, so the first object of such a
                // type gets number 0 and later ones repeat the last number.
                _log.Warn("Could not find id handler for object of type " + objName);
            }

            // Stores the chosen number so the next search for this key begins just above it.
            _storedIds[objName] = idNumber;

            obj.Id = CreateIdText(obj, idNumber);

            // Layers also take their id as display name.
            if(objName == "Layer")
            {
                (obj as Layer).Name = obj.Id;
            }
            if (_log.IsDebugEnabled)
            {
                _log.Debug("Id created for an object of type '" + obj.GetType().FullName + "'");
            }
            // Objects created while a log is open are added to the innermost log only.
            if(_logStack.Count > 0)
            {
                (_logStack.Peek() as IdFactoryLog).AddLog(obj);
            }
        }
        /// <summary>
        /// Finds the next highest id in the given other objects.
        /// </summary>
        private static uint FindNextIdNumber(ShowObjectWithId obj, IList otherObjsOfThisType, uint curMaxValue)
        {
            // Tries curMaxValue+1 and upward until a candidate matches neither an id in the given
            // list nor a registered id. Example: with curMaxValue 2, a peer holding P_3 and P_4
            // registered, both 3 and 4 are rejected and 5 is returned.
            uint idNumber = curMaxValue;
            bool done = false;
            do
            {
                ++idNumber;
                string newId = obj.IdPrefix + "_" + idNumber;

                // Here done means the candidate is taken, so the loop repeats while it is true.
                done = false;
                foreach (ShowObjectWithId showObj in otherObjsOfThisType)
                {
                    if (showObj.Id == newId)
                    {
                        done = true;
                        break;
                    }
                }
                if(!done)
                {
                    done = _externalExistingIds.Contains(newId);
                }
            } while (done);

            return idNumber;
        }

        public static uint FindNextIdNumber(Chapter chapter, uint curMaxValue)
        {
            return FindNextIdNumber(chapter, chapter.ShowObj.Chapters, curMaxValue);
        }

        public static uint FindNextIdNumber(Layer layer, uint curMaxValue)
        {
            return FindNextIdNumber(layer, layer.ShowObj.LayerList.Layers, curMaxValue);
        }

        public static uint FindNextIdNumber(Resource resource, uint curMaxValue)
        {
            return FindNextIdNumber(resource, resource.ShowObj.ResourceList.GetResourcesOfType(resource.GetType()), curMaxValue);
        }

        public static uint FindNextIdNumber(MediaObject mediaObject, uint curMaxValue)
        {
            return FindNextIdNumber(mediaObject, GetAllMediaObjects(mediaObject.ShowObj, mediaObject.GetType()), curMaxValue);
        }

        public static uint FindNextIdNumber(Track track, uint curMaxValue)
        {
            return FindNextIdNumber(track, GetAllTrack(track.ShowObj), curMaxValue);
        }

        public static uint FindNextIdNumber(Bookmark bookmark, uint curMaxValue)
        {
            return FindNextIdNumber(bookmark, GetAllBookmarks(bookmark.ShowObj), curMaxValue);
        }

        public static uint FindNextIdNumber(Trigger trigger, uint curMaxValue)
        {
            return FindNextIdNumber(trigger, GetAllTriggers(trigger.ShowObj), curMaxValue);
        }

        public static uint FindNextIdNumber(ExternalCommand externalCommand, uint curMaxValue)
        {
            return FindNextIdNumber(externalCommand, GetAllExternalCommands(externalCommand.ShowObj), curMaxValue);
        }

        public static uint FindNextIdNumber(MediaObjectGroup mediaObjectGroup, uint curMaxValue)
        {
            return FindNextIdNumber(mediaObjectGroup, GetAllMediaObjectGroups(mediaObjectGroup.ShowObj), curMaxValue);
        }


        public static uint FindNextIdNumber(LayerList layerList, uint curMaxValue)
        {
            // Layer and resource lists have no peers to compare with, so only registered ids are
            // avoided.
            return FindNextIdNumber(layerList, new ArrayList(), curMaxValue);
        }


        public static uint FindNextIdNumber(ResourceList resourceList, uint curMaxValue)
        {
            return FindNextIdNumber(resourceList, new ArrayList(), curMaxValue);
        }

        public static uint FindNextIdNumber(Animation animation, uint curMaxValue)
        {
            return FindNextIdNumber(animation, GetAllAnimations(animation.ShowObj), curMaxValue);
        }


		/// <summary>
		/// Helper methods to get all objects of a kind from the show.
		/// </summary>
		private static IList GetAllMediaObjects(Show show, Type type)
		{
			IList objs = new ArrayList();

			foreach(Chapter chapter in show.Chapters)
			{
				foreach(Track track in chapter.Tracks)
				{
					foreach(MediaObject mediaObject in track.MediaObjects)
					{
						// Exact type comparison, so subclasses of the requested type are not
						// gathered as peers.
						if(mediaObject.GetType().Equals(type))
						{
							objs.Add(mediaObject);
						}
						// Labels held by Scale and Ecliptic objects are collected too, so new
						// label ids stay unique among them as well.
						if(mediaObject.GetType().Equals(typeof(Scale)))
						{
							foreach(Label label in (mediaObject as Scale).Labels)
							{
								if(label.GetType().Equals(type))
								{
									objs.Add(label);
								}
							}
						}
                        if (mediaObject.GetType().Equals(typeof(Ecliptic)))
                        {
                            foreach (Label label in (mediaObject as Ecliptic).Labels)
                            {
                                if (label.GetType().Equals(type))
                                {
                                    objs.Add(label);
                                }
                            }
                        }
					}
				}
			}
			return objs;
		}

		private static IList GetAllTrack(Show show)
		{
			// Tracks, bookmarks, triggers, commands and groups are gathered from all chapters, so
			// ids of these kinds are unique across the whole show, not per chapter.
			IList tracks = new ArrayList();

			foreach(Chapter chapter in show.Chapters)
			{
				foreach(Track track in chapter.Tracks)
				{
					tracks.Add(track);
				}
			}

			return tracks;
		}

		private static IList GetAllBookmarks(Show show)
		{
			IList bookmarks = new ArrayList();

			foreach(Chapter chapter in show.Chapters)
			{
				foreach(Bookmark bookmark in chapter.Bookmarks)
				{
					bookmarks.Add(bookmark);
				}
			}

			return bookmarks;
		}

		private static IList GetAllTriggers(Show show)
		{
			IList triggers = new ArrayList();

			foreach(Chapter chapter in show.Chapters)
			{
				foreach(Trigger trigger in chapter.Triggers)
				{
					triggers.Add(trigger);
				}
			}

			return triggers;
		}

		private static IList GetAllExternalCommands(Show show)
		{
			IList externalCommands = new ArrayList();

			foreach(Chapter chapter in show.Chapters)
			{
				foreach(ExternalCommand externalCommand in chapter.ExternalCommands)
				{
					externalCommands.Add(externalCommand);
				}
			}

			return externalCommands;
		}

		private static IList GetAllMediaObjectGroups(Show show)
		{
			IList groups = new ArrayList();

			foreach(Chapter chapter in show.Chapters)
			{
				foreach(MediaObjectGroup group in chapter.MediaObjectGroups)
				{
					groups.Add(group);
				}
			}

			return groups;
		}

		private static IList GetAllAnimations(Show show)
		{
			IList animations = new ArrayList();

			foreach(Chapter chapter in show.Chapters)
			{
				foreach(Track track in chapter.Tracks)
				{
					foreach(MediaObject mediaObject in track.MediaObjects)
					{
						// Animations are gathered from any media object implementing
						// IAnimatableMediaObject, whatever its concrete type.
						if(mediaObject is IAnimatableMediaObject)
						{
							foreach(Animation animation in (mediaObject as IAnimatableMediaObject).Animations)
							{
								animations.Add(animation);
							}
						}
					}
				}
			}

			return animations;
		}
	}
}
