/*
 * Models a live video source as a VideoResource whose load-on-demand flag and preroll are fixed
 * off and hidden from the property grid and XML. Its URL stays editable and is serialized as the
 * "url" attribute, while width and height are passed through to the base but hidden and read-only.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;

using log4net;


using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class LiveVideoResource : VideoResource
	{
        [Browsable(false)]
        [XmlIgnore]
        public override bool LoadOnDemand
        {
            // Always false, and the setter discards any value, so loading is never deferred.
            get { return false; }
            set {}
        }

        [XmlIgnore]
        [Browsable(false)]
        public override double Preroll
        {
            // Pinned at zero; assignments are ignored.
            get { return 0; }
            set {}
        }

        [ReadOnly(false)]
        [GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.file", DisplayNameId="model.loadableResource.url.DisplayName", DescriptionId="model.loadableResource.url.Description")]
		[XmlAttribute("url")]
        public override string URL 
        { 
            get
            {
                return base.URL;
            }
            set
            {
                base.URL = value;
            }
        }

	    [Browsable(false)]
        [ReadOnly(true)]
        [XmlIgnore]
        public override int Width 
        {
            get { return base.Width; }
            set { base.Width = value; }
        }

        [ReadOnly(true)]
        [Browsable(false)]
        [XmlIgnore]
        public override int Height 
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

		#region ToString override
		public override string ToString()
		{
			// Falls back to Id when no URL has been set.
			if (URL == null)
			{
				return this.Id;
			}
			else
			{
				return URL;
			}
		}
		#endregion

       /// <summary>
       /// Left empty, so the base media check never runs for this type.
       /// </summary>
       public override void CheckMediaInfo()
        {
        }

	}
}
