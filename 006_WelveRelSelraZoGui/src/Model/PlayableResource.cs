using System;
using PropertyGridUtils;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// An abstract base class for all resources that are playable, such as images, audio, movies, ... 
	/// Part of the Object Model.
	/// </summary>
	public abstract class PlayableResource : LoadableResource
	{
		#region Properties

		[ClonableField]
		protected bool _loadOnDemand = false;

		public const string PROPERTY_LOAD_ON_DEMAND = "LoadOnDemand";
		/// <summary>
		/// Gets or sets the load on demand setting.
		/// </summary>
		/// <value>
		/// <c>true</c> if loading url-based resources should be made on demand, before a parent track is activated, 
		///  <c>false</c> if urls should be pre-loaded during show preparation.
		/// </value>
		[XmlAttribute("loadOnDemand")]
		[GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.file", DisplayNameId="model.playableResource.loadOnDemand.DisplayName", DescriptionId="model.playableResource.loadOnDemand.Description")]
		public virtual bool LoadOnDemand
		{
			get { return _loadOnDemand; }
			set
			{ 
				if (_loadOnDemand != value)
				{
					bool oldValue = _loadOnDemand;
					_loadOnDemand = value;
					FirePropertyChangedEvent(PROPERTY_LOAD_ON_DEMAND, oldValue);
				}
			}
		}

		[ClonableField]
		protected double _preroll = 2;

		public const string PROPERTY_PREROLL = "Preroll";
		/// <summary>
		/// Gets or sets the preroll time.
		/// </summary>
		/// <value>The preroll time in seconds. Default is 2.</value>
		[XmlAttribute("preroll")]
        [GlobalizedPropertyAttribute(BaseName="resources.Messages", CategoryId="model.propertyCategory.file", DisplayNameId="model.playableResource.preroll.DisplayName", DescriptionId="model.playableResource.preroll.Description")]
		public virtual double Preroll
		{
            get { return _preroll; }
            set
            { 
                if (_preroll != value)
                {
                    double oldValue = _preroll;
                    _preroll = value;
                    FirePropertyChangedEvent(PROPERTY_PREROLL, oldValue);
                }
            }
		}

		#endregion

		#region Implementation of ShowObjectBase (initialize and cleanup will be overwritten in subclasses)

        /// <summary>
        /// Redeclared abstract so every concrete playable resource must supply its own
        /// initialization.
        /// </summary>
        public abstract override void Initialize ();

		#endregion

		public abstract void CheckMediaInfo();
	}
}
