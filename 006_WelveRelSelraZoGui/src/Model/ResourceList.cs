/*
 * Keeps a show's resources in one ArrayList that XML serialization writes as typed elements, and
 * makes every change go through methods that give new resources an id and a back-link to this list
 * and then raise ResourceAdded, ResourceRemoved or ResourceReplaced with the affected index.
 * Initialize rebuilds the list after loading by re-adding each stored resource, so deserialized
 * entries get the same id and back-link handling. Removal and replacement call Cleanup on the
 * outgoing resource first, and clear its back-link only after the event handlers have run.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// A list of resources known to a given show.
	/// </summary>
	[Serializable]
	[ClonableType]
	public class ResourceList : ShowObjectWithId
	{
		/// <summary>
		/// The property name for the resource list, in order to be notified of resource list changes.
		/// </summary>
		public const string PROPERTY_RESOURCES = "Resources";
		/// <summary>
		/// Public method name to programatically add resources.
		/// </summary>
		public const string METHOD_ADD_RESOURCE = "AddResource";

		/// <summary>
		/// The show this list of resources belongs to.
		/// </summary>
		private Show _show;

		/// <summary>
		/// A list of resources shared by cuelists using this ResourceList.
		/// </summary>
		[XmlElement("Font2D", typeof(FontResource))]
		[XmlElement("Audio", typeof(AudioResource))]
		[XmlElement("Image", typeof(ImageResource))]
		[XmlElement("Video", typeof(FixedVideoResource))]
		[XmlElement("LiveVideo", typeof(LiveVideoResource))]
		[XmlElement("Planetarium", typeof(PlanetariumResource))]
		[XmlElement("Uniview", typeof(UniviewResource))]
        [XmlElement("ExternalResource", typeof(ExternalConfigResource))]
        public IList Resources
		{
			get
			{
				// This is the live list, so adding or removing through it skips id assignment,
				// back-links and all three events.
				return _resources;
			}
		}

		/// <summary>
		/// Holds the resources added by cuelists.
		/// </summary>
		private IList _resources = new ArrayList();

		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		[Browsable(false)]
		[XmlIgnore]
		public override Show ShowObj
		{
			get
			{
				return _show; 
			}
		}

        /// <summary>
        /// ShowObj returns whatever was last passed here, and null until this is called.
        /// </summary>
        public void SetShow(Show show)
        {
            _show = show;
        }

		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		public override void Initialize()
		{
			if (this.Id == null || this.Id == String.Empty)
			{
				IdFactory.AssignNewId(this);
			}

            // initialize resources from list
            IList copyList = new ArrayList(_resources);
            // A copy is iterated because AddResource appends to _resources, and changing a list
            // while enumerating it throws; clearing first keeps each resource from appearing
            // twice, and ResourceAdded fires with indexes 0 to n-1.
            this._resources.Clear();
			foreach (Resource r in copyList)
			{
                AddResource(r);
				// Runs after AddResource so the resource already has its list and an id when it
				// initializes.
				r.Initialize();
			}
		}

        #region Public API

        public int NumResources()
        {
            return _resources.Count;
        }

        public Resource GetResource(int idx)
        {
            return (Resource)_resources[idx];
        }
        /// <summary>
        /// Linear search that returns the first resource with a matching id, or null when id is
        /// null or nothing matches.
        /// </summary>
        public Resource GetResource(string id)
        {
            if (id != null)
            {
                foreach (Resource res in _resources)
                {
                    if (res.Id == id)
                    {
                        return res;
                    }
                }
            }
            return null;
        }
        public FontResource GetCorrespondingResource(Font font)
        {
            foreach (Resource res in _resources)
            {
                if (res is FontResource)
                {
                    FontResource fontRes = res as FontResource;
                    // Font resources with no Font are skipped; a match is decided by Font.Equals.
                    if (fontRes.Font != null && fontRes.Font.Equals(font))
                    {
                        return fontRes;
                    }
                }
            }
            return null;
        }
        public bool ContainsResource(Resource resource)
        {
            return _resources.Contains(resource);
        }

        /// <summary>
        /// A null resource is ignored without raising any event; the event index is the new last
        /// position, e.g. adding to a list of two reports index 2.
        /// </summary>
        public void AddResource(Resource resource)
        {
            if (resource == null)
            {
                return;
            }
			resource.ResourceList = this;

            if (resource.Id == null || resource.Id.Length == 0)
            {
                IdFactory.AssignNewId(resource);
            }

			_resources.Add(resource);

			if (ResourceAdded != null)
				ResourceAdded(this, _resources.Count - 1, resource);
        }

		/// <summary>
		/// idx may range from 0 to Count, and Count appends; handlers receive the index the
		/// resource now holds.
		/// </summary>
		public void InsertResource(int idx, Resource resource)
		{
			resource.ResourceList = this;
			
			if (resource.Id == null || resource.Id.Length == 0)
			{
				IdFactory.AssignNewId(resource);
			}

			_resources.Insert(idx, resource);

			if (ResourceAdded != null)
				ResourceAdded(this, idx, resource);
		}
        public void SetResource(int idx, Resource resource)
        {
			Resource origRes = (Resource)_resources[idx];

			// When the new resource equals the current one, nothing changes: no Cleanup, no event.
			if (!origRes.Equals(resource))
			{
				origRes.Cleanup();
				resource.ResourceList = this;
				if (resource.Id == null || resource.Id.Length == 0)
				{
					IdFactory.AssignNewId(resource);
				}
				_resources[idx] = resource;
				
				if (ResourceReplaced != null)
					ResourceReplaced(this, idx, origRes, resource);

				// Detached only after ResourceReplaced, so handlers still see the old resource
				// linked to this list.
				origRes.ResourceList = null;
			}
        }
        public void RemoveResource(int idx)
        {
			Resource removedResource = (Resource)_resources[idx];
			// Cleanup runs while the resource is still in the list; the event then reports the
			// index it occupied before removal.
			removedResource.Cleanup();
            _resources.RemoveAt(idx);

			if (ResourceRemoved != null)
				ResourceRemoved(this, idx, removedResource);

			removedResource.ResourceList = null;
        }
        /// <summary>
        /// A resource not in the list leaves it unchanged and raises no event.
        /// </summary>
        public void RemoveResource(Resource resource)
        {
            int idx = _resources.IndexOf(resource);
            if (idx >= 0)
            {
                RemoveResource(idx);
            }
        }

		public IList GetResourcesOfType(Type type)
		{
			IList resultList = new ArrayList();
			foreach (Resource resource in _resources)
			{
				// Matches the exact runtime type only, so subclasses of the requested type are not
				// returned.
				if (resource.GetType().Equals(type))
				{
					resultList.Add(resource);
				}
			}
			return resultList;
		}
        #endregion

		/// <summary>
		/// Public ResourceList add handler.
		/// </summary>
		public delegate void ResourceAddedDelegate(ResourceList sender, int idx, Resource newResource);

		/// <summary>
		/// Public ResourceList add event.
		/// </summary>
		public event ResourceAddedDelegate ResourceAdded;

		/// <summary>
		/// Public ResourceList delete handler.
		/// </summary>
		public delegate void ResourceRemovedDelegate(ResourceList sender, int originalIdx, Resource removedResource);

		/// <summary>
		/// Public ResourceList delete event.
		/// </summary>
		public event ResourceRemovedDelegate ResourceRemoved;

		/// <summary>
		/// Public ResourceList replace handler.
		/// </summary>
		public delegate void ResourceReplacedDelegate(ResourceList sender, int idx, Resource oldResource, Resource newResource);

		/// <summary>
		/// Public ResourceList replace event.
		/// </summary>
		public event ResourceReplacedDelegate ResourceReplaced;
	}
}
