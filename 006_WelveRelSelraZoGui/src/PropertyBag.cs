using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing.Design;

namespace WelveRel.SelraZo.Gui
{
	/// <summary>
	/// A custom type descriptor for the property grid: it shows one property per PropertySpec in Properties and
	/// routes reading and writing them through OnGetValue/OnSetValue and the GetValue/SetValue events.
	/// </summary>
	public class PropertyBag : ICustomTypeDescriptor
	{
		private object _associatedObject;
		private PropertySpecCollection _properties = new PropertySpecCollection();

		/// <summary>
		/// Raised when the grid reads a property: a handler sets e.Value.
		/// </summary>
		public event PropertySpecEventHandler GetValue;

		/// <summary>
		/// Raised when the grid writes a property: e.Value is the new value.
		/// </summary>
		public event PropertySpecEventHandler SetValue;

		/// <summary>
		/// Creates an empty bag.
		/// </summary>
		public PropertyBag()
		{
		}

		/// <summary>
		/// Creates an empty bag for the object whose properties it shows.
		/// </summary>
		public PropertyBag(object associatedObject)
		{
			_associatedObject = associatedObject;
		}

		/// <summary>
		/// The object whose properties the bag shows, or null.
		/// </summary>
		public object AssociatedObject
		{
			get { return _associatedObject; }
			set { _associatedObject = value; }
		}

		/// <summary>
		/// The properties shown.
		/// </summary>
		public PropertySpecCollection Properties
		{
			get { return _properties; }
		}

		/// <summary>
		/// Reads a property's value: raises GetValue.
		/// </summary>
		protected virtual void OnGetValue(PropertySpecEventArgs e)
		{
			if (GetValue != null)
			{
				GetValue(this, e);
			}
		}

		/// <summary>
		/// Writes a property's value: raises SetValue.
		/// </summary>
		protected virtual void OnSetValue(PropertySpecEventArgs e)
		{
			if (SetValue != null)
			{
				SetValue(this, e);
			}
		}

		#region ICustomTypeDescriptor

		AttributeCollection ICustomTypeDescriptor.GetAttributes()
		{
			return TypeDescriptor.GetAttributes(this, true);
		}

		string ICustomTypeDescriptor.GetClassName()
		{
			return TypeDescriptor.GetClassName(this, true);
		}

		string ICustomTypeDescriptor.GetComponentName()
		{
			return TypeDescriptor.GetComponentName(this, true);
		}

		TypeConverter ICustomTypeDescriptor.GetConverter()
		{
			return TypeDescriptor.GetConverter(this, true);
		}

		EventDescriptor ICustomTypeDescriptor.GetDefaultEvent()
		{
			return TypeDescriptor.GetDefaultEvent(this, true);
		}

		PropertyDescriptor ICustomTypeDescriptor.GetDefaultProperty()
		{
			foreach (PropertySpec spec in _properties)
			{
				return new PropertySpecDescriptor(spec, this);
			}
			return null;
		}

		object ICustomTypeDescriptor.GetEditor(Type editorBaseType)
		{
			return TypeDescriptor.GetEditor(this, editorBaseType, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents()
		{
			return TypeDescriptor.GetEvents(this, true);
		}

		EventDescriptorCollection ICustomTypeDescriptor.GetEvents(Attribute[] attributes)
		{
			return TypeDescriptor.GetEvents(this, attributes, true);
		}

		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties()
		{
			return ((ICustomTypeDescriptor)this).GetProperties(new Attribute[0]);
		}

		/// <summary>
		/// One descriptor per spec that has all the given attributes (the grid asks for Browsable ones).
		/// </summary>
		PropertyDescriptorCollection ICustomTypeDescriptor.GetProperties(Attribute[] attributes)
		{
			ArrayList descriptors = new ArrayList();
			foreach (PropertySpec spec in _properties)
			{
				PropertySpecDescriptor descriptor = new PropertySpecDescriptor(spec, this);
				if (attributes == null || descriptor.Attributes.Contains(attributes))
				{
					descriptors.Add(descriptor);
				}
			}
			return new PropertyDescriptorCollection((PropertyDescriptor[])descriptors.ToArray(typeof(PropertyDescriptor)));
		}

		object ICustomTypeDescriptor.GetPropertyOwner(PropertyDescriptor pd)
		{
			return this;
		}

		#endregion

		/// <summary>
		/// The grid's view of one spec: its value goes through the bag's OnGetValue and OnSetValue.
		/// </summary>
		private class PropertySpecDescriptor : PropertyDescriptor
		{
			private PropertySpec _spec;
			private PropertyBag _bag;

			public PropertySpecDescriptor(PropertySpec spec, PropertyBag bag)
				: base(spec.Name, BuildAttributes(spec))
			{
				_spec = spec;
				_bag = bag;
			}

			/// <summary>
			/// The spec's attributes with its category and description, and its editor in place of the
			/// property's own when EditorTypeName is set.
			/// </summary>
			private static Attribute[] BuildAttributes(PropertySpec spec)
			{
				ArrayList attributes = new ArrayList();
				foreach (Attribute attribute in spec.Attributes)
				{
					if (spec.EditorTypeName != null && attribute is EditorAttribute)
					{
						continue;
					}
					if ((spec.Category != null && attribute is CategoryAttribute) || (spec.Description != null && attribute is DescriptionAttribute))
					{
						continue;
					}
					attributes.Add(attribute);
				}
				if (spec.EditorTypeName != null)
				{
					attributes.Add(new EditorAttribute(spec.EditorTypeName, typeof(UITypeEditor)));
				}
				if (spec.Category != null)
				{
					attributes.Add(new CategoryAttribute(spec.Category));
				}
				if (spec.Description != null)
				{
					attributes.Add(new DescriptionAttribute(spec.Description));
				}
				return (Attribute[])attributes.ToArray(typeof(Attribute));
			}

			public override Type ComponentType
			{
				get { return _bag.GetType(); }
			}

			public override bool IsReadOnly
			{
				get { return Attributes.Matches(ReadOnlyAttribute.Yes); }
			}

			public override Type PropertyType
			{
				get { return Type.GetType(_spec.TypeName); }
			}

			public override object GetValue(object component)
			{
				PropertySpecEventArgs e = new PropertySpecEventArgs(_spec, null);
				_bag.OnGetValue(e);
				return e.Value;
			}

			public override void SetValue(object component, object value)
			{
				_bag.OnSetValue(new PropertySpecEventArgs(_spec, value));
			}

			/// <summary>
			/// A value that differs from the one the spec was made with can be reset to it.
			/// </summary>
			public override bool CanResetValue(object component)
			{
				if (_spec.DefaultValue == null || IsReadOnly)
				{
					return false;
				}
				return !_spec.DefaultValue.Equals(GetValue(component));
			}

			public override void ResetValue(object component)
			{
				SetValue(component, _spec.DefaultValue);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return CanResetValue(component);
			}
		}
	}
}
