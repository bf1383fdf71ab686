using System;
using System.ComponentModel;
using System.Xml.Serialization;
using PropertyGridUtils;



namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Abstract base class for resources. Part of the Object Model.
	/// </summary>
	public abstract class Resource : ShowObjectWithId
	{
		#region Properties

		/// <summary>
		/// Gets the parent resource list.
		/// </summary>
		/// <value>The resource list.</value>
		[Browsable(false)]
		[XmlIgnore]
		public ResourceList ResourceList
		{
			get { return _parent; }
			set 
			{ 
				if (_parent != value)
				{
					_parent = value;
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
				if (_parent != null)
					return _parent.ShowObj;
				else 
					return null;
			}
		}

		#endregion

		#region Data Members

		/// <summary>
		/// The resource's parent resource list.
		/// </summary>
		[ClonableField (false)]
		protected ResourceList _parent = null;

		#endregion

		#region Implemenation of ShowObjectBase

		/// <summary>
		/// Cleans up all usages of this resource in media objects.
		/// </summary> 
		public override void Cleanup()
		{
			// Needs a parent chain up to a Show; with no ResourceList ShowObj is null and this
			// throws.
			foreach (Chapter chapter in ShowObj.Chapters)
			{
				foreach (Track track in chapter.Tracks)
				{
					int i = 0;
          
					// The index only advances when nothing was removed, because removal shifts the
					// following media objects down.
					while (i < track.NumMediaObjects())
					{
						MediaObject mediaObject = track.GetMediaObject(i);
						if (mediaObject is IMediaObjectWithResource && (mediaObject as IMediaObjectWithResource).Resource == this)
						{
							track.RemoveMediaObject (mediaObject, true);
						}
						else
						{
							i++;
						}
					}
				}
			}
		}

		#endregion

        /// <summary>
        /// Checks whether this resource has already been initialized or not.
        /// This may be useful for, e.g., a GUI, to display different icons or
        /// something similar.
        /// </summary>
        public abstract bool Initialized
        {
            get;
        }
	}
}
