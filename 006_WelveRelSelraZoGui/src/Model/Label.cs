using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using CommunicationLibrary;
using PropertyGridUtils;
using System.Collections;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// <para>Prizipiell ein Textbereich. 
	/// Es muss ein Knoten für ein zusätzlichen <see cref="Resource"/>-Element, welches eine <see cref="System.Drawing.Font"/>-Instanz 
	/// repräsentiert, hinzugefügt
	/// werden. Außerdem werden zusätzliche Eigenschaften hinzugefügt. Die Farbinformation wird allerdings im Element Resource gespeichert,
	/// ebenso wie Abmessungen und Position, diese Medienobjekt-Klasse orientiert sich, was die Position und Ausrichtung bzw. Ausdehnung im
	/// Raum betrifft entsprechend<see cref="PlanarMediaObject"/> 
	/// </para>
    /// <para>Veraltet: Dient der Anzeige von (simplen) Text, wird aber nicht mehr benutzt,  
	/// stattdessen wird ein <see cref="TextMediaObject"/> verwendet</para>
    /// </summary>
    [Serializable]
    [ClonableType]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class Label : VisualMediaObjectWithResourceAndSystemBase
	{
        #region Konstanten

        /// <summary>
        /// Der Name der Eigenschaft <see cref="Align"/>.
        /// </summary>
        public const string PROPERTY_ALIGN = "Align";

		/// <summary>
        /// Der Name der Eigenschaft <see cref="OffsetAzimuth"/>.
        /// </summary>
        public const string PROPERTY_OFFSET_AZIMUTH = "OffsetAzimuth";

		/// <summary>
        /// Der Name der Eigenschaft <see cref="OffsetHeight"/>.
        /// </summary>
        public const string PROPERTY_OFFSET_HEIGHT = "OffsetHeight";

		/// <summary>
        /// Der Name der Eigenschaft <see cref="Text"/>.
        /// </summary>
        public const string PROPERTY_TEXT = "Text";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="TextKey"/>.
		/// </summary>
		public const string PROPERTY_TEXT_KEY = "TextKey";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="TextAlign"/>.
		/// </summary>
		public const string PROPERTY_TEXT_ALIGN = "TextAlign";

        /// <summary>
        /// Der Name der Eigenschaft <see cref="Planar"/>.
        /// </summary>
        public const string PROPERTY_PLANAR = "Planar";
		
		#endregion
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Standard-Konstruktor.
		/// </summary>
		public Label() : base(new Position(0, 45, 1, 0))
		{
		}

		#endregion
		#region Felder

		[ClonableField]
		private double _offsetAzimuth;

		[ClonableField]
		private double _offsetHeight;

		[ClonableField]
		private string _text;
		
		[ClonableField]
		private string _textKey;

		/// <summary>
		/// None means no highlighting until it is set.
		/// </summary>
		[ClonableField]
		private LabelAlignment _align = LabelAlignment.None;
        
		/// <summary>
		/// Text is centred inside the bounding box by default.
		/// </summary>
		[ClonableField]
		private TextAlignment _textAlign = TextAlignment.Centered;

		/// <summary>
		/// Einstellung, ob das Medienobjekt in der Ebene liegt
		/// </summary>
		[ClonableField]
        private bool _planar = false;
		#endregion
		#region Eigenschaften
		#region Einträge in den Undo-Stack beeinflussende Eigenschaften

		/// <summary>
        /// Verdrehung in Bogenmaß
        /// </summary>
        [XmlAttribute("offsetAzimuth")]	
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.locationAndSize", DisplayNameId="model.label.offsetAzimuth.DisplayName", DescriptionId="model.label.offsetAzimuth.Description")]
        public double OffsetAzimuth
        {
            get { return _offsetAzimuth; }
            set
            {
                // An exact double comparison means that any bit difference raises a change and an
                // undo entry.
                if (_offsetAzimuth != value)
                {
                    double oldOffsetAzimuth = _offsetAzimuth;
                    _offsetAzimuth = value;
                    FirePropertyChangedEvent(PROPERTY_OFFSET_AZIMUTH, oldOffsetAzimuth);
                }
            }
        }
		
        /// <summary>
        /// Winkel nach oben in Bogenmaß
        /// </summary>
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.label.offsetHeight.DisplayName", DescriptionId = "model.label.offsetHeight.Description")]
		[XmlAttribute("offsetHeight")]		
        public double OffsetHeight
        {
            get { return _offsetHeight; }
            set
            {
                if (_offsetHeight != value)
                {
                    double oldOffsetHeight = _offsetHeight;
                    _offsetHeight = value;
                    FirePropertyChangedEvent(PROPERTY_OFFSET_HEIGHT, oldOffsetHeight);
                }
            }
        }

        /// <summary>
		/// Der anzuzeigende Text
		/// </summary>
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.label.text.DisplayName", DescriptionId = "model.label.text.Description")]
		[XmlAttribute("text")]
		[Editor(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.MultilineTextPropertyEditor), typeof(UITypeEditor)), Animatable]
		public string Text
		{
			get { return _text; }
			set
			{
				// The comparison is ordinal string equality, so null and the empty string count as
				// different.
				if (_text != value)
				{
					string oldText = _text;
					_text = value;
					FirePropertyChangedEvent(PROPERTY_TEXT, oldText);
				}
			}
		}

		/// <summary>
		/// Kennung innerhalb der text.xml-Datei
		/// </summary>
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.label.textKey.DisplayName", DescriptionId = "model.label.textKey.Description")]
		[XmlAttribute("textKey")]
		public string TextKey
		{
			get { return _textKey; }
			set
			{
				if (_textKey != value)
				{
					string oldTextKey = _textKey;
					_textKey = value;
					FirePropertyChangedEvent(PROPERTY_TEXT_KEY, oldTextKey);
				}
			}
		}

		/// <summary>
		/// Ausrichtung innerhalb der Bounding-Box
		/// </summary>
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.visual", DisplayNameId = "model.label.textAlign.DisplayName", DescriptionId = "model.label.textAlign.Description")]
		[XmlAttribute("textAlign")]
		public TextAlignment TextAlign
		{
			get { return _textAlign; }
			set
			{
				if (_textAlign != value)
				{
					TextAlignment oldTextAlign = _textAlign;
					_textAlign = value;
					FirePropertyChangedEvent(PROPERTY_TEXT_ALIGN, oldTextAlign);
				}
			}
		}

		/// <summary>
		/// Der Wert der Texthervorhebung
		/// </summary>
        [GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.label.align.DisplayName", DescriptionId="model.label.align.Description")]
        [XmlAttribute("align")]
        public LabelAlignment Align
        {
            get { return _align; }
            set
            {
                if (_align != value)
                {
                    LabelAlignment oldAlign = _align;
                    _align = value;
                    FirePropertyChangedEvent(PROPERTY_ALIGN, oldAlign);
                }
            }
        }
		#endregion
		#region Einträge in den Undo-Stack nicht beeinflussende Eigenschaften

		/// <summary>
		/// Die Schriftart
		/// </summary>
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.visual", DisplayNameId="model.label.font.DisplayName", DescriptionId="model.label.font.Description")]
		[XmlIgnore]
		public System.Drawing.Font Font
		{
			get 
			{ 
				// This assumes that the resource is a FontResource. Any other resource type makes
				// the cast null and throws on .Font.
				if (Resource != null)
				    return (Resource as FontResource).Font;
				else
					return null;
			}
			set
			{
				// The size is rounded to a whole number, e.g. 11.6 becomes 12, so near-identical
				// fonts share one resource. A null value throws here.
				System.Drawing.Font alteredFont = new System.Drawing.Font(value.FontFamily, (float)Math.Round(value.Size), value.Style, value.Unit, value.GdiCharSet, value.GdiVerticalFont);

				// A newly built Font is compared by reference with the stored one, so this is
				// always true when a resource exists. The lookup below prevents duplicate entries.
				if (Resource == null || ((Resource as FontResource).Font != alteredFont))
				{
					FontResource resource = null;
					// An existing matching font resource in the show is reused. Without a ShowObj,
					// a standalone FontResource is created and is not registered in any resource
					// list.
					if (ShowObj != null)
						resource = ShowObj.ResourceList.GetCorrespondingResource(alteredFont) as FontResource;
					if (resource == null)
					{
						resource = new FontResource();
						resource.Font = alteredFont;
						if (ShowObj != null)
							ShowObj.ResourceList.AddResource(resource);
					}
					// No PROPERTY constant is fired here. Any notification comes from the Resource
					// setter in the base class.
					this.Resource = resource;
				}
			}
		}

		/// <summary>
        /// Der Wert der Planar-Eigenschaft: Liegt das Medienobjekt in der Ebene?
        /// </summary>
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.label.planar.DisplayName", DescriptionId = "model.label.planar.Description")]
		[XmlAttribute("planar")]
		public bool Planar
        {
            get { return _planar; }
            set
            {
                // Toggling whether the label lies flat fires a change with the old flag, so undo
                // can restore it.
                if (_planar != value)
                {
                    bool oldPlanar = _planar;
                    _planar = value;
                    FirePropertyChangedEvent(PROPERTY_PLANAR, oldPlanar);
                }
            }
        }
		
		#endregion
		#endregion
    }
}
