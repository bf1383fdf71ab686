using System;
using System.ComponentModel;
using System.IO;
using System.Xml.Serialization;
using WelveRel.SelraZo.Gui.Model;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Class representing a resource which will be loaded by the player from an external URL. Part of the Object Model.
	/// </summary>
	public abstract class LoadableResource : Resource
	{
		#region Properties

		public const string PROPERTY_FILEFILTER = "FileFilter";
		/// <summary>
		/// Gets the file filter used for file selection dialogs for this type of resource.
		/// </summary>
		/// <value>The file filter.</value>
		[XmlIgnore]
		[Browsable(false)]
		public string FileFilter
		{
			// Resolved from the runtime type, so each subclass gets its own filter.
			get {return GetFileFilterForResourceType (GetType ());}
		}

        // static so that it may be called without an existing object of this type
		/// <summary>
		/// Gets the file filter associated with a certain type of resource.
		/// </summary>
        /// <param name="resourceType">type of the resource</param>
		/// <returns>the file filter associated with the type of resource</returns>
        public static string GetFileFilterForResourceType(Type resourceType)
        {
            // check whether resource type is a subclass of LoadableResource
            if (!resourceType.IsSubclassOf(typeof(LoadableResource)))
            {
                throw new ArgumentException("Can only determine file filter for loadable resource types");
            }

			string typeName = resourceType.Name;
			// Resource key is built from the type name with a lower-case first letter, for example
			// AudioResource gives model.audioResource.fileFilter; an undefined key falls back to
			// *.*.
			string fileFilterKey = "model." + char.ToLower(typeName[0]) + typeName.Substring(1) + ".fileFilter";
			return Gui.App.I18nHelper.GetStringIfDefined( fileFilterKey, "*.*");
		}

		#endregion

		#region Data Members

		[ClonableField]
		private String _url = null;

		[ClonableField]
		private String _originalUrl = null;

		public const string PROPERTY_URL = "URL";
		[XmlAttribute("url")]
		[ReadOnly(true)]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.file", DisplayNameId="model.loadableResource.url.DisplayName", DescriptionId="model.loadableResource.url.Description")]
		public virtual string URL
		{
			get { return _url; }
			set
			{ 
				// Unlike the other setters this one always fires the change event, even when the
				// value is the same.
				String oldValue = _url;
				_url = value;
				FirePropertyChangedEvent(PROPERTY_URL, oldValue);
			}
		}

        [GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.file", DisplayNameId="model.loadableResource.originalUrl.DisplayName", DescriptionId="model.loadableResource.originalUrl.Description")]
        [XmlIgnore]
		[ReadOnly(true)]
		public String OriginalURL
		{
			get { return _originalUrl; }
			set
			{ 
				_originalUrl = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public String Path
		{
			get 
			{ 
				// A non-empty original URL wins over URL.
				if (_originalUrl != null && _originalUrl.Length > 0)
					return _originalUrl;
				else 
					return _url;
			}
		}

		public override string ToString ()
		{
			// Path parsing can throw on characters that are not allowed in paths, in which case
			// the raw URL is shown.
			try
			{
				string filename = System.IO.Path.GetFileName (URL);
				string dir = System.IO.Path.GetDirectoryName (URL);
				if (dir != null && dir.Length > 0)
					return filename + " (" + dir + ")";
				else
					return filename;
			}
			catch (Exception)
			{
				return URL;
			}
		}

		#endregion

		#region Implementation of Resource

		[XmlIgnore]
        [Browsable(false)]
		public override bool Initialized
        {
            // Counts as initialized as soon as any URL is set.
            get { return _url != null; }
        }

		#endregion
	}
}
