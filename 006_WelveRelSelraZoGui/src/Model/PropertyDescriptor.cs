/*
 * Records a property's type, name, value and whether it can be written, optionally with a second
 * new value for change events. It can read or write that named property on a target object,
 * through IPropertyContainer when the target implements it and otherwise by reflection on a public
 * property of that name. Equality and hashing use only name and type, so descriptors holding
 * different values still compare equal.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	public class PropertyDescriptor
	{
		#region Constructors

		public PropertyDescriptor()
		{
		}


		public PropertyDescriptor(Type type, string name, object value)
		{
			this._type = type;
			this._name = name;
			// Only this constructor clones an ICloneable value; the PropertyInfo constructors keep
			// the reference they are given.
			this._value = value is ICloneable ? (value as ICloneable).Clone() : value;
			this._canWrite = true;	// no 'PropertyInfo' to check, so be optimistic
		}


		public PropertyDescriptor(PropertyInfo propInfo, object value)
		{
			this._type = propInfo.PropertyType;
			this._name = propInfo.Name;
			this._value = value;
			this._canWrite = propInfo.CanWrite;
		}


		// used in the 'PropertyChangedEventArgs'
		public PropertyDescriptor(PropertyInfo propInfo, object oldValue, object newValue)
		{
			this._type = propInfo.PropertyType;
			this._name = propInfo.Name;
			this._value = oldValue;
			this._newValue = newValue;
			this._canWrite = propInfo.CanWrite;
		}


		public PropertyDescriptor(PropertyDescriptor source)
		{
			this._type = source._type;
			this._name = source._name;
			// NewValue is not copied, so a copy of a change-event descriptor has a null NewValue.
			this._value = source._value;
			this._canWrite = source._canWrite;
		}

		#endregion Constructors


		#region Public Properties

		public Type Type
		{
			get
			{
				return this._type;
			}
			set
			{
				this._type = value;
			}
		}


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


		public object Value
		{
			get
			{
				return this._value;
			}
			set
			{
				this._value = value;
			}
		}

		public object NewValue
		{
			get
			{
				return this._newValue;
			}
			set
			{
				this._newValue = value;
			}
		}

		public bool CanWrite
		{
			get
			{
				return this._canWrite;
			}
		}

		#endregion Public Properties


		#region Equality

		public override bool Equals(object obj)
		{
			if (obj is PropertyDescriptor)
			{
				PropertyDescriptor p = obj as PropertyDescriptor;

				return
					(this._name.Equals(p._name)) &&
						(this._type.Equals(p._type));
			}
			return false;
		}


		public override int GetHashCode()
		{
			// Hashes the name joined to the type's full name, e.g. "Radius" + "System.Double",
			// matching the two fields Equals compares.
			return (this._name + this._type.FullName).GetHashCode();
		}

		#endregion Equality

		#region Dynamic access of the property state

		public object GetValue(object obj)
		{
			if (obj is IPropertyContainer)
			{
				return (obj as IPropertyContainer).GetProperty(this._name);
			}

			// Reflection looks up the name exactly and case-sensitively; if no public property
			// matches, GetProperty returns null and the next line throws.
			PropertyInfo pInfo = obj.GetType().GetProperty(this._name);

			return pInfo.GetValue(obj, null);
		}


		public void SetValue(object obj, object newValue)
		{
			if (obj is IPropertyContainer)
			{
				(obj as IPropertyContainer).SetProperty(this._name, newValue);
				return;
			}

			PropertyInfo pInfo = obj.GetType().GetProperty(this._name);

			pInfo.SetValue(obj, newValue, null);
		}

		#endregion Dynamic access of the property state

		#region PrivateData

		private Type _type;
		private string _name;
		private object _value;
		private object _newValue;	// only the 'MediaObjectChanged' event has set it
		private bool _canWrite;

		#endregion PrivateData
	}
}
