using System;
using System.ComponentModel;
using System.Xml.Serialization;

using log4net;
using PropertyGridUtils;


namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Media object that takes its name from its loadable resource's file name.
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertiesDeluxeTypeConverter)), ClonableType]
	public class Uniview : MediaObject, IMediaObjectWithResource
	{
		// Constants...
		public const string PROPERTY_RESOURCE		= "Resource";
		
		// Fields...
		[ClonableField(false)] private Resource _resource;
		[ClonableField] private string _resourceId;

		[Browsable(false)]
		[XmlAttribute("resourceRef")]
		public virtual string ResourceId
		{
			get
			{
				// Prefers the live resource's id. It falls back to the stored id when there is
				// none or only a NullResource, so it keeps the last loaded id.
				return (_resource != null && !(_resource is NullResource)) ? _resource.Id : _resourceId;
			}
			set
			{
				_resourceId = value;
			}
		}

		[XmlIgnore, Browsable(false)]
		public virtual Resource Resource
		{
			get { return _resource; }
			set
			{
		 		if (_resource != value)
				{
					// Give it old back in case someone needs it.
					Resource oldResource = _resource;

					_resource = value;
					// change name situation Uniview
					LoadableResource l_res = _resource as LoadableResource;
					if (l_res != null && l_res.URL != null)
					{
						string[] helperarray;
						string compareString = l_res.URL;
						// Splits on backslashes to take the last segment; "C:\\a\\b.mpg" gives
						// "b.mpg".
						helperarray = compareString.Split('\\');
						this.Name = helperarray[helperarray.Length - 1];
					}
					// end

					if (oldResource is TextureResource)
					{
						(oldResource as TextureResource).UpdateValidTextureMappings();
					}
					// Both the old and the new texture resource refresh their mappings.
					if (_resource is TextureResource)
					{
						(_resource as TextureResource).UpdateValidTextureMappings();
					}
					FirePropertyChangedEvent(PROPERTY_RESOURCE, oldResource);
				}
			}
		}

		#region Public functions

		/// <summary>
		/// Prepares this instance for usage/playback, loading the mesh for example.
		/// </summary>
		public override void Initialize()
		{
			// Resolves the resource by id from the show's list, then falls back to a NullResource
			// so Resource is never null after this.
			if (Resource == null || Resource is NullResource)
			{
				if (ShowObj != null)
				{
					// In that case a match is attempted to get the resource from the resource list,
					// which for now happens by matching the exact file name.
					Resource = ShowObj.ResourceList.GetResource(ResourceId);
				}
			}
			
			if (Resource == null)
			{
				Resource = new NullResource();
			}

			base.Initialize();
		}
     
		#endregion Public functions


	}
}
