using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;

using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui
{
	/// <summary>
	/// One property shown by a PropertyBag: its name in the grid, the name of the property it stands for, its
	/// type, editor and attributes, and the value it had when the spec was made (the grid's default, so a
	/// changed value shows bold and can be reset).
	/// </summary>
	public class PropertySpec
	{
		private string _name;
		private string _propertyName;
		private string _typeName;
		private string _editorTypeName;
		private string _category;
		private string _description;
		private object _defaultValue;
		private Attribute[] _attributes;

		/// <summary>
		/// Makes the spec of a property: its texts in the grid come from its GlobalizedProperty keys (else its
		/// name), its attributes (editor, converter, ...) are taken over, and a property that cannot be written
		/// is read-only.
		/// </summary>
		/// <param name="property">The property shown.</param>
		/// <param name="value">Its value now.</param>
		public PropertySpec(PropertyInfo property, object value)
		{
			_propertyName = property.Name;
			_typeName = property.PropertyType.AssemblyQualifiedName;
			_defaultValue = value;

			ArrayList attributes = new ArrayList(property.GetCustomAttributes(true));
			if (!property.CanWrite)
			{
				attributes.Add(ReadOnlyAttribute.Yes);
			}
			_attributes = (Attribute[])attributes.ToArray(typeof(Attribute));

			_name = property.Name;
			foreach (Attribute attribute in _attributes)
			{
				GlobalizedPropertyAttribute globalized = attribute as GlobalizedPropertyAttribute;
				if (globalized != null)
				{
					_name = Lookup(globalized.DisplayNameId, property.Name);
					_category = Lookup(globalized.CategoryId, null);
					_description = Lookup(globalized.DescriptionId, null);
				}
			}
		}

		/// <summary>
		/// The name shown in the grid.
		/// </summary>
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// The name of the property this spec stands for.
		/// </summary>
		public string PropertyName
		{
			get { return _propertyName; }
			set { _propertyName = value; }
		}

		/// <summary>
		/// The assembly-qualified name of the property's type in the grid.
		/// </summary>
		public string TypeName
		{
			get { return _typeName; }
			set { _typeName = value; }
		}

		/// <summary>
		/// The assembly-qualified name of the UITypeEditor used in the grid instead of the property's own.
		/// </summary>
		public string EditorTypeName
		{
			get { return _editorTypeName; }
			set { _editorTypeName = value; }
		}

		/// <summary>
		/// The category text, or null.
		/// </summary>
		internal string Category
		{
			get { return _category; }
		}

		/// <summary>
		/// The description text, or null.
		/// </summary>
		internal string Description
		{
			get { return _description; }
		}

		/// <summary>
		/// The value the property had when the spec was made.
		/// </summary>
		internal object DefaultValue
		{
			get { return _defaultValue; }
		}

		/// <summary>
		/// The property's attributes.
		/// </summary>
		internal Attribute[] Attributes
		{
			get { return _attributes; }
		}

		/// <summary>
		/// The message text of the key, or the fallback when the key is missing.
		/// </summary>
		private static string Lookup(string key, string fallback)
		{
			if (key == null)
			{
				return fallback;
			}
			return App.I18nHelper.GetStringIfDefined(key, fallback);
		}
	}

	/// <summary>
	/// The specs of a PropertyBag, in the order the grid gets them.
	/// </summary>
	public class PropertySpecCollection : CollectionBase
	{
		/// <summary>
		/// Appends a spec.
		/// </summary>
		public void Add(PropertySpec spec)
		{
			List.Add(spec);
		}
	}
}
