using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Collections;
using PropertyGridUtils;


using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;



namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Timeline bookmark that carries a device, a trigger type and a time value.
	/// </summary>
	[Serializable, TypeConverter(typeof(PropertiesDeluxeTypeConverter)), ClonableType]
	public class Trigger : Bookmark
	{
		// Constants
		public const string PROPERTY_DEVICE = "Device";
		public const string PROPERTY_VALUE = "Value";
		public const string PROPERTY_TYPE = "Type";
		
		// Fields
		[ClonableField] private string _device;
		/// <summary>
		/// Defaults to "break", the one type that GetStandardValues always offers.
		/// </summary>
		[ClonableField] private string _type = "break";
		[ClonableField] private TimeSpan _value;

		[XmlAttribute("device")]
		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", 
			 DisplayNameId = "model.trigger.device.DisplayName", 
			 DescriptionId = "model.trigger.device.Description")]
		public string Device
		{
			get
			{
				return _device;
			}
			set
			{
				if (_device != value)
				{
					string oldValue = _device;
					_device = value;
					FirePropertyChangedEvent(PROPERTY_DEVICE, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", 
			 DisplayNameId = "model.trigger.type.DisplayName", 
			 DescriptionId = "model.trigger.type.Description")]
		[TypeConverter(typeof(TriggerConverter))]
		[XmlAttribute("type")]
		public string Type
		{
			get
			{
				return _type;
			}
			set
			{
				if (_type != value)
				{
					string oldValue = _type;
					_type = value;
					// Uses the extended event, which also passes the new value along.
					FireExtendedPropertyChangedEvent(PROPERTY_TYPE, oldValue, _type);
				}
			}
		}

		[GlobalizedProperty(BaseName="resources.Messages", CategoryId="model.propertyCategory.general", 
			 DisplayNameId = "model.trigger.value.DisplayName",
			 DescriptionId = "model.trigger.value.Description")]
		[XmlIgnore]
		[TypeConverter(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.TimeSpanTypeConverter))]
		public TimeSpan Value
		{
			get
			{
				return _value;
			}
			set
			{
				if (_value != value)
				{
					TimeSpan oldValue = _value;
					_value = value;
					FirePropertyChangedEvent(PROPERTY_VALUE, oldValue);
				}
			}
		}

		/// <summary>
		/// Carries Value in the XML as a string, because a TimeSpan is marked XmlIgnore.
		/// </summary>
		[Browsable(false)]
		[XmlAttribute("value")]
		public string XmlValue
		{
			get
			{
				return SerializationHelper.TimeSpanToString(Value);
			}

			set
			{
				Value = SerializationHelper.TimeSpanFromString(value);
			}
		}
	}
	/// <summary>
	/// Provides a custom <see cref="StringConverter"/> in order to generate a
	/// drop-down list of available trigger in the properties panel.
	/// </summary>
	public class TriggerConverter : StringConverter
	{
		/// <summary>
		/// Rebuilt on every GetStandardValues call.
		/// </summary>
		private ArrayList entries;

		/// <summary>
		/// Initializes a new instance of the <see cref="TriggerConverter"/> class.
		/// </summary>
		public TriggerConverter() : base()
		{
			entries = new ArrayList();			
		}

		/// <summary>
		/// Determines if the current object represents the same value if it is passed in as the context..
		/// </summary>
		/// <param name="context">Additional information about the value.</param>
		/// <returns></returns>
		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			// Without a timecode reader there is no list, and Type is edited as free text.
			if (Globals.timecodeReaderAvailable)
			{
				return true;	
			}
			return false;
		}

		/// <summary>
		/// Determines if a new value can be added to the set of standard values defined in <see cref="GetStandardValues"/>. 
		/// </summary>
		/// <param name="context">Additional information about the value. </param>
		/// <returns></returns>
		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			// When a reader is present, only the listed values are accepted.
			if (Globals.timecodeReaderAvailable)
			{
				return true;	
			}
			return false;
		}

		/// <summary>
		/// Gets the valid format types for this converter to convert this object to the specified type.
		/// </summary>
		/// <param name="context">Additional information about the value.</param>
		/// <returns></returns>
		public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			entries.Clear();
			
			entries.Add("break");
			
			if (Globals.timecodeReaderAvailable)
			{
				// "SMPTE" is offered only while a timecode reader is available.
				entries.Add("SMPTE");
			}

			return new StandardValuesCollection(entries);
		}
	}
}
