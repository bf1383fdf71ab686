using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[ClonableType]
	public class Parameter : ICloneable
	{
		#region PrivateData, Members

		private PropertyDescriptor _propertyDesc;
		private string _name;
		private object _defaultValue;	// not realy needed for now, but more elegant, as it was beteen the constructor parameters
		private string _declaringType;
		private string _category;	// remark: the 'PropertyGridUtils' can't be used as this all must work _without_ any GUI stuff.

		#endregion PrivateData, Members

		#region Constructors

		public Parameter()
		{
		}


		/// <summary>
		/// declaringType must be fully qualified. I18nIdentifierBase keeps only the part after the
		/// last dot.
		/// </summary>
		public Parameter(Type type, string name, string declaringType, string category, object defaultValue)
		{
			// attention, 'declaringType' is expected to be *fully* *qualified*, unlike the PropertyDesriptor class
			this._propertyDesc = new Model.PropertyDescriptor(type, name, defaultValue);
			this._name = name;
			this._declaringType = declaringType;
			this._category = category;
			this._defaultValue = defaultValue;
		}


		/// <summary>
		/// This constructor never sets _defaultValue, so DefaultValue stays null for parameters
		/// built by reflection.
		/// </summary>
		public Parameter(PropertyInfo propInfo, object value)
		{
			this._propertyDesc = new Model.PropertyDescriptor(propInfo, value);
			this._name = ExtractParameterName(propInfo);
			this._declaringType = ((MemberInfo)propInfo).DeclaringType.FullName;	// fully qualified type name
			this._category = ExtractCategory(propInfo);
		}


		/// <summary>
		/// Copies the descriptor's type, name and current value, but not its NewValue.
		/// </summary>
		public Parameter(Parameter source)
		{
			this._propertyDesc = new Model.PropertyDescriptor(source._propertyDesc);
			this._name = source._name;
			this._declaringType = source._declaringType;
			this._category = source._category;
			this._defaultValue = source._defaultValue;
		}

		#endregion Constructors

		#region Public Properties

		[XmlIgnore]
		public Type Type
		{
			get
			{
				return this._propertyDesc.Type;
			}
			set
			{
				this._propertyDesc.Type = value;
			}
		}
		// is accessed by extended Serialisation
		[XmlAttribute("name")]
		public string Name
		{
			get
			{
				return this._name;
			}
			set
			{
				this._name = value;
			}
		}


		/// <summary>
		/// Example: a name "sun.azimuth" gives "sun". A name with no dot gives an empty string.
		/// </summary>
		public string BaseName
		{
			get
			{
				int dotIndex = Name.LastIndexOf('.');
				if (dotIndex < 0)
				{
					return string.Empty;
				}
				else
				{
					return Name.Substring(0, dotIndex);
				}
			}
		}


		[XmlIgnore]
		public object Value
		{
			get
			{
				return this._propertyDesc.Value;
			}
			set
			{
				this._propertyDesc.Value = value;
			}
		}

		[XmlIgnore]
		public object DefaultValue
		{
			get
			{
				return this._defaultValue;
			}
			set
			{
				this._defaultValue = value;
			}
		}
		[XmlIgnore]
		public string DeclaringType
		{
			get
			{
				return this._declaringType;
			}
			set
			{
				this._declaringType = value;
			}
		}

		[XmlIgnore]
		public string LocalizedName
		{
			get
			{
				return App.I18nHelper.GetStringIfDefined(I18nIdentifierBase + ".DisplayName", Name);
			}
		}


		[XmlIgnore]
		public string LocalizedDescription
		{
			get
			{
				return App.I18nHelper.GetStringIfDefined(I18nIdentifierBase + ".Description", "");
			}
		}


		[XmlIgnore]
		public string LocalizedCategory
		{
			get
			{
				if (this._category != null)
				{
					return App.I18nHelper.GetString(this._category);
				}
				else
				{
					// default category
					return App.I18nHelper.GetString("model.propertyCategory.general");
				}
			}
		}


		/// <summary>
		/// Example: DeclaringType "A.B.Panorama" with Name "OffsetAzimuth" gives
		/// "model.panorama.offsetAzimuth". An all-uppercase name keeps its case.
		/// </summary>
		[XmlIgnore]
		public string I18nIdentifierBase
		{
			get
			{
				// remark: this must work even for resources (although they aren't part of the media object model)
				// note: only the first (tried) value will be returned by the current PropertyGridUtils
				//       so we have to ensure, that the appropriate resource is defined in the actual localized resource files

				// find the localized declaring type
				string dt = DeclaringType.Substring(DeclaringType.LastIndexOf('.') + 1);
				string n = Name.Substring(Name.LastIndexOf('.') + 1);

				// The lookup only resolves types in this assembly and namespace. If the type is
				// not found, or anything throws, the short declaring type name is used unchanged.
				try
				{
					// determine the corresponding media object type (there is no 'OriginalType' property)
					System.Type objType = System.Type.GetType(typeof(Parameter).Namespace + "." + dt);

					// find the first public property that matches the name of the parameter
					bool found = false;
					// Walks up the base types so the key uses the class that actually declares the
					// property. The first match wins, and matching ignores case.
					while ((!found) && (objType != null) && (objType != typeof(object)))
					{
						found = false;
						foreach (PropertyInfo pi in objType.GetProperties())
						{
							if (pi.Name.ToLower().Equals(n.ToLower()))
							{
								dt = pi.DeclaringType.Name;
								found = true;
								break;
							}
						}

						objType = objType.BaseType;
					}
				}
				catch (Exception)
				{
					// something went wrong... use DeclaringType as fall back
				}

				// Throws if either the short type name or the name part is empty.
				dt = char.ToLower(dt[0]) + dt.Substring(1);
				if (!n.ToUpper().Equals(n))
				{
					n = char.ToLower(n[0]) + n.Substring(1);
				}

				return "model." + dt + "." + n;
			}
		}


		/// <summary>
		/// The class name of the particular subclass is determined and (with some internal conversion) used to instruct the I18nHelper
		/// class to return the appropriate display name (not the class name itself).
		/// </summary>
		[XmlIgnore]	// automatically derived
		[Browsable(false)]
		public string TypeName
		{
			get
			{
				// determine actual class name of the particular instance
				// e.g.: Audio => model.audio.typeName
				string className = GetType().Name;
				string typeI18nIdentifier = "model." + char.ToLower(className[0]) + className.Substring(1) + ".typeName";
				return App.I18nHelper.GetStringIfDefined(typeI18nIdentifier, className);
			}
		}

		#endregion Public Properties

		[XmlAttribute("type")]
		public string XmlType
		{
			get
			{
				return this.Type.FullName;
			}
			set
			{
				// Type.GetType returns null for names it cannot resolve, and Equals and
				// GetHashCode then throw on that null Type.
				if (this._propertyDesc == null)
				{
					this._propertyDesc = new Model.PropertyDescriptor(System.Type.GetType(value), this._name, this._defaultValue);
				}
				else
				{
					this.Type = System.Type.GetType(value);
				}
			}
		}

		#region Equality

		/// <summary>
		/// Identity depends only on name and type. Value and category are ignored, so equality and
		/// the hash code stay consistent with each other.
		/// </summary>
		public override bool Equals(object obj)
		{
			if (obj is Parameter)
			{
				Parameter p = obj as Parameter;

				return
					(this._name.Equals(p._name)) &&
						(this.Type.Equals(p.Type));
			}
			return false;
		}


		public override int GetHashCode()
		{
			return (this._name + this.Type.FullName).GetHashCode();
		}

		#endregion Equality

		#region PrivateData, methods

		/// <summary>
		/// An explicit XmlAttribute name takes precedence, so serialized names such as
		/// "audioVolume" become the parameter name.
		/// </summary>
		private string ExtractParameterName(PropertyInfo propertyInfo)
		{
			object[] attributes = propertyInfo.GetCustomAttributes(true);
			foreach (object attribute in attributes)
			{
				if (attribute is XmlAttributeAttribute)
				{
					return (attribute as XmlAttributeAttribute).AttributeName;
				}
			}

			// no name specified, so use the property name
			// (extracted automatically by the reflection API)
			string propName = propertyInfo.Name;
			return char.ToLower(propName[0]) + propName.Substring(1);	// e.g. 'foo' from 'Foo'
		}


		private string ExtractCategory(PropertyInfo propertyInfo)
		{
			object[] attributes = propertyInfo.GetCustomAttributes(true);
			foreach (object attribute in attributes)
			{
				if (attribute is GlobalizedPropertyAttribute)
				{
					return (attribute as GlobalizedPropertyAttribute).CategoryId;
				}
			}

			// really no category specified
			return "model.propertyCategory.general";
		}

		#endregion PrivateData, methods


		#region methods of the ICloneable interface

		/// <summary>
		/// Unlike the copy constructor, the clone does not carry over DefaultValue.
		/// </summary>
		public object Clone()
		{
			Parameter clone = new Parameter();
			clone._propertyDesc = new Model.PropertyDescriptor(this._propertyDesc);
			clone._name = this._name;
			clone._declaringType = this._declaringType;
			clone._category = this._category;
			return clone;
		}

		#endregion methods of the ICloneable interface
	}
}
