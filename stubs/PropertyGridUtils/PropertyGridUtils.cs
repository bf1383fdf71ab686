// Stand-in for the outside library PropertyGridUtils, which no package feed serves. It holds only what the GUI's
// model calls: the GlobalizedProperty and PropertyOrder attributes and the PropertiesDeluxeTypeConverter that
// shows a model object's properties in the property grid with the texts of the resource set each attribute
// names, sorted by PropertyOrder.
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Resources;

namespace PropertyGridUtils
{
	/// <summary>
	/// Names the resource set (BaseName, found in the assembly of the class that declares the property) and the
	/// keys in it of the property's category, display name and description in the property grid.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class GlobalizedPropertyAttribute : Attribute
	{
		private string _baseName;
		private string _categoryId;
		private string _displayNameId;
		private string _descriptionId;

		/// <summary>
		/// Creates an attribute whose names are set through its properties.
		/// </summary>
		public GlobalizedPropertyAttribute()
		{
		}

		/// <summary>
		/// Creates an attribute with the resource set's base name and the three keys.
		/// </summary>
		public GlobalizedPropertyAttribute(string baseName, string categoryId, string displayNameId, string descriptionId)
		{
			_baseName = baseName;
			_categoryId = categoryId;
			_displayNameId = displayNameId;
			_descriptionId = descriptionId;
		}

		/// <summary>
		/// The base name of the resource set, e.g. "resources.Messages".
		/// </summary>
		public string BaseName
		{
			get { return _baseName; }
			set { _baseName = value; }
		}

		/// <summary>
		/// The key of the category text.
		/// </summary>
		public string CategoryId
		{
			get { return _categoryId; }
			set { _categoryId = value; }
		}

		/// <summary>
		/// The key of the display name.
		/// </summary>
		public string DisplayNameId
		{
			get { return _displayNameId; }
			set { _displayNameId = value; }
		}

		/// <summary>
		/// The key of the description.
		/// </summary>
		public string DescriptionId
		{
			get { return _descriptionId; }
			set { _descriptionId = value; }
		}
	}

	/// <summary>
	/// The position of a property in the property grid; properties without it come first (order 0).
	/// </summary>
	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public class PropertyOrderAttribute : Attribute
	{
		private int _order;

		/// <summary>
		/// Creates the attribute with the given position.
		/// </summary>
		public PropertyOrderAttribute(int order)
		{
			_order = order;
		}

		/// <summary>
		/// The position; lower comes first.
		/// </summary>
		public int Order
		{
			get { return _order; }
		}
	}

	/// <summary>
	/// An expandable converter whose properties carry the globalized texts of their GlobalizedPropertyAttribute
	/// and come sorted by PropertyOrder, then by display name.
	/// </summary>
	public class PropertiesDeluxeTypeConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// The resource managers already made, by base name and assembly.
		/// </summary>
		private static Hashtable _resourceManagers = new Hashtable();

		/// <summary>
		/// Returns the value's properties, globalized and sorted.
		/// </summary>
		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			PropertyDescriptorCollection properties = base.GetProperties(context, value, attributes);
			ArrayList sorted = new ArrayList();
			foreach (PropertyDescriptor property in properties)
			{
				GlobalizedPropertyAttribute globalized = property.Attributes[typeof(GlobalizedPropertyAttribute)] as GlobalizedPropertyAttribute;
				if (globalized != null && globalized.BaseName != null)
				{
					sorted.Add(new GlobalizedPropertyDescriptor(property, globalized, GetResourceManager(globalized.BaseName, property.ComponentType.Assembly)));
				}
				else
				{
					sorted.Add(property);
				}
			}
			sorted.Sort(new OrderComparer());
			return new PropertyDescriptorCollection((PropertyDescriptor[])sorted.ToArray(typeof(PropertyDescriptor)), true);
		}

		/// <summary>
		/// Returns the one resource manager of the named set in the given assembly.
		/// </summary>
		private static ResourceManager GetResourceManager(string baseName, Assembly assembly)
		{
			string key = baseName + "|" + assembly.FullName;
			lock (_resourceManagers.SyncRoot)
			{
				ResourceManager manager = _resourceManagers[key] as ResourceManager;
				if (manager == null)
				{
					manager = new ResourceManager(baseName, assembly);
					_resourceManagers[key] = manager;
				}
				return manager;
			}
		}

		/// <summary>
		/// Orders by PropertyOrder (0 when missing), then by display name.
		/// </summary>
		private class OrderComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				PropertyDescriptor left = (PropertyDescriptor)x;
				PropertyDescriptor right = (PropertyDescriptor)y;
				int byOrder = GetOrder(left).CompareTo(GetOrder(right));
				if (byOrder != 0)
				{
					return byOrder;
				}
				return String.Compare(left.DisplayName, right.DisplayName, StringComparison.CurrentCulture);
			}

			private static int GetOrder(PropertyDescriptor property)
			{
				PropertyOrderAttribute order = property.Attributes[typeof(PropertyOrderAttribute)] as PropertyOrderAttribute;
				return (order == null ? 0 : order.Order);
			}
		}

		/// <summary>
		/// A property whose category, display name and description come from the resource set; a key that is
		/// missing gives the plain property's text (its name for the display name).
		/// </summary>
		private class GlobalizedPropertyDescriptor : PropertyDescriptor
		{
			private PropertyDescriptor _inner;
			private GlobalizedPropertyAttribute _globalized;
			private ResourceManager _resources;

			public GlobalizedPropertyDescriptor(PropertyDescriptor inner, GlobalizedPropertyAttribute globalized, ResourceManager resources)
				: base(inner)
			{
				_inner = inner;
				_globalized = globalized;
				_resources = resources;
			}

			public override string DisplayName
			{
				get { return Lookup(_globalized.DisplayNameId, _inner.Name); }
			}

			public override string Description
			{
				get { return Lookup(_globalized.DescriptionId, _inner.Description); }
			}

			public override string Category
			{
				get { return Lookup(_globalized.CategoryId, _inner.Category); }
			}

			private string Lookup(string key, string fallback)
			{
				if (key == null)
				{
					return fallback;
				}
				string text = null;
				try
				{
					text = _resources.GetString(key);
				}
				catch (MissingManifestResourceException)
				{
				}
				return (text == null ? fallback : text);
			}

			public override Type ComponentType
			{
				get { return _inner.ComponentType; }
			}

			public override bool IsReadOnly
			{
				get { return _inner.IsReadOnly; }
			}

			public override Type PropertyType
			{
				get { return _inner.PropertyType; }
			}

			public override bool CanResetValue(object component)
			{
				return _inner.CanResetValue(component);
			}

			public override object GetValue(object component)
			{
				return _inner.GetValue(component);
			}

			public override void ResetValue(object component)
			{
				_inner.ResetValue(component);
			}

			public override void SetValue(object component, object value)
			{
				_inner.SetValue(component, value);
			}

			public override bool ShouldSerializeValue(object component)
			{
				return _inner.ShouldSerializeValue(component);
			}

			public override TypeConverter Converter
			{
				get { return _inner.Converter; }
			}

			public override object GetEditor(Type editorBaseType)
			{
				return _inner.GetEditor(editorBaseType);
			}
		}
	}
}
