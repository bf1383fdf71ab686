using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Media object that drives a device of an external-device file (its ExternalConfigResource):
	/// the device's parameters are edited in the property grid and animated like other parameters;
	/// the values of the device "LIGHTS" also go out live as DMX while editing.
	/// </summary>
	[Serializable]
	[ClonableType]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class ExternalDevice : AnimatableMediaObjectBase, IMediaObjectWithResource, IHasPropertyBag
	{
		public const string PROPERTY_RESOURCE = "Resource";
		public const string PROPERTY_DEVICE_ID = "DeviceId";
		public const string PROPERTY_PARAMETERS = "Parameters";

		[ClonableField(false)]
		private Resource _resource;
		[ClonableField]
		private string _resourceId;
		[ClonableField]
		private string _deviceId;
		[ClonableField]
		private IList _parameters = new ArrayList();

		private string _lastChangedControlParameter;
		private string _lastChangedValue;
		private PropertyBag _propertyBag;

		/// <summary>
		/// Creates a device object; DeviceId and Resource select the device.
		/// </summary>
		public ExternalDevice()
		{
			_propertyBag = new PropertyBag(this);
			_propertyBag.GetValue += new PropertySpecEventHandler(OnGetPropertyValue);
			_propertyBag.SetValue += new PropertySpecEventHandler(OnSetPropertyValue);
		}

		#region Properties

		[XmlAttribute("resourceRef")]
		[Browsable(false)]
		public string ResourceId
		{
			get
			{
				if (_resource == null || _resource is NullResource)
				{
					return _resourceId;
				}
				return _resource.Id;
			}
			set
			{
				_resourceId = value;
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public Resource Resource
		{
			get
			{
				return _resource;
			}
			set
			{
				if (_resource != value)
				{
					Resource oldValue = _resource;
					_resource = value;
					AddMissingParameters();
					FirePropertyChangedEvent(PROPERTY_RESOURCE, oldValue);
				}
			}
		}

		/// <summary>
		/// Id of the device within the resource's file.
		/// </summary>
		[XmlAttribute("deviceId")]
		[ReadOnly(true)]
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.general",
			DisplayNameId = "model.externalDevice.deviceId.DisplayName", DescriptionId = "model.externalDevice.deviceId.Description")]
		public string DeviceId
		{
			get
			{
				return _deviceId;
			}
			set
			{
				if (_deviceId != value)
				{
					string oldValue = _deviceId;
					_deviceId = value;
					AddMissingParameters();
					FirePropertyChangedEvent(PROPERTY_DEVICE_ID, oldValue);
				}
			}
		}

		/// <summary>
		/// The device's entry in the resource's file, or null while it is not known.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public ExternalDeviceDescriptor Descriptor
		{
			get
			{
				ExternalConfigResource resource = _resource as ExternalConfigResource;
				if (resource == null || resource.Descriptor == null)
				{
					return null;
				}
				return resource.Descriptor.GetDevice(_deviceId);
			}
		}

		/// <summary>
		/// The values of the device's parameters, as ExternalDeviceParameter.
		/// </summary>
		[XmlElement("Parameter", typeof(ExternalDeviceParameter))]
		[Browsable(false)]
		public IList Parameters
		{
			get
			{
				return _parameters;
			}
		}

		/// <summary>
		/// DMX channels of the parameter edited last.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public string LastChangedControlParameter
		{
			get
			{
				return _lastChangedControlParameter;
			}
			set
			{
				_lastChangedControlParameter = value;
			}
		}

		/// <summary>
		/// Value of the parameter edited last.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public string LastChangedValue
		{
			get
			{
				return _lastChangedValue;
			}
			set
			{
				_lastChangedValue = value;
			}
		}

		/// <summary>
		/// The inherited animatable parameters and the device's numeric parameters.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public override IList AnimatableParameters
		{
			get
			{
				IList list = base.AnimatableParameters;
				foreach (ExternalDeviceParameter parameter in _parameters)
				{
					if (parameter.Value is float)
					{
						list.Add(new Parameter(typeof(float), parameter.Name, GetType().FullName,
							"model.propertyCategory.general", parameter.Value));
					}
				}
				return list;
			}
		}

		/// <summary>
		/// The grid's view of this object: its own browsable properties, then one entry per
		/// device parameter, rebuilt with the current values.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public PropertyBag PropertyBag
		{
			get
			{
				InitPropertyBag();
				return _propertyBag;
			}
		}

		#endregion

		#region Public functions

		/// <summary>
		/// The parameter with the given name, or null.
		/// </summary>
		public ExternalDeviceParameter GetParameter(string name)
		{
			foreach (ExternalDeviceParameter parameter in _parameters)
			{
				if (parameter.Name == name)
				{
					return parameter;
				}
			}
			return null;
		}

		/// <summary>
		/// Finds the resource by its id, as Sound does, and completes the parameters from the
		/// device's entry before the animations are bound to them.
		/// </summary>
		public override void Initialize()
		{
			if (Resource == null || Resource is NullResource)
			{
				if (ShowObj != null)
				{
					Resource = ShowObj.ResourceList.GetResource(ResourceId);
				}
			}
			if (Resource == null)
			{
				Resource = new NullResource();
			}
			AddMissingParameters();

			base.Initialize();
		}

		#endregion

		#region Private functions

		/// <summary>
		/// Adds a copy of each parameter of the device's entry that this object has no value for
		/// yet; values read from the show stay.
		/// </summary>
		private void AddMissingParameters()
		{
			ExternalDeviceDescriptor descriptor = Descriptor;
			if (descriptor == null)
			{
				return;
			}
			foreach (ExternalDeviceParameter parameter in descriptor.Parameters)
			{
				if (GetParameter(parameter.Name) == null)
				{
					_parameters.Add(parameter.Copy());
				}
			}
		}

		private void InitPropertyBag()
		{
			_propertyBag.Properties.Clear();
			foreach (PropertyInfo property in GetType().GetProperties())
			{
				bool browsable = property.CanRead && property.GetIndexParameters().Length == 0;
				foreach (Attribute attribute in property.GetCustomAttributes(true))
				{
					if ((attribute is BrowsableAttribute) && !(attribute as BrowsableAttribute).Browsable)
					{
						browsable = false;
					}
				}
				if (browsable)
				{
					_propertyBag.Properties.Add(new PropertySpec(property, property.GetValue(this, null)));
				}
			}

			PropertyInfo valueProperty = typeof(ExternalDeviceParameter).GetProperty("Value");
			foreach (ExternalDeviceParameter parameter in _parameters)
			{
				PropertySpec spec = new PropertySpec(valueProperty, parameter.Value);
				spec.Name = parameter.Name;
				spec.PropertyName = parameter.Name;
				spec.TypeName = parameter.Value.GetType().AssemblyQualifiedName;
				_propertyBag.Properties.Add(spec);
			}
		}

		private void OnGetPropertyValue(object sender, PropertySpecEventArgs e)
		{
			ExternalDeviceParameter parameter = GetParameter(e.Property.PropertyName);
			if (parameter != null)
			{
				e.Value = parameter.Value;
			}
			else
			{
				e.Value = GetType().GetProperty(e.Property.PropertyName).GetValue(this, null);
			}
		}

		/// <summary>
		/// A parameter's new value is remembered as the last change, for the live DMX update that
		/// the property change triggers.
		/// </summary>
		private void OnSetPropertyValue(object sender, PropertySpecEventArgs e)
		{
			ExternalDeviceParameter parameter = GetParameter(e.Property.PropertyName);
			if (parameter != null)
			{
				object oldValue = parameter.Value;
				parameter.Value = e.Value;
				_lastChangedControlParameter = parameter.ControlParameter;
				_lastChangedValue = parameter.XmlValue;
				FirePropertyChangedEvent(PROPERTY_PARAMETERS, oldValue);
			}
			else
			{
				GetType().GetProperty(e.Property.PropertyName).SetValue(this, e.Value, null);
			}
		}

		#endregion
	}
}
