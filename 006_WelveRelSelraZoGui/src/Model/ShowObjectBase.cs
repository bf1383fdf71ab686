using System;
using System.Reflection;
using System.ComponentModel;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Basic interface for all objects that are part of Show.
	/// </summary>
	public abstract class ShowObjectBase
	{
		// *** Property names
		public const string PROPERTY_SHOW = "Show";
		public const string PROPERTY_TYPENAME = "TypeName";


		// *** PropertyChanged event handling
		public delegate void PropertyChangedDelegate(ShowObjectBase sender, PropertyDescriptor propDesc);
		/// <summary>
		/// This event is being fired when a value of an observable property is changed. The
		/// value of this changed property and it's name could then be retrieved from the
		/// 'PropertyDescriptor' object.
		/// </summary>
		public event PropertyChangedDelegate PropertyChanged;


		// *** Properties
		[XmlIgnore]
		[Browsable(false)]
		public abstract Show ShowObj { get; }

		[XmlIgnore]
		[Browsable(false)]
		public string TypeName 
		{
			get 
			{ 
				// E.g. class "ShowItem" looks up key "model.showItem.typeName" and falls back to
				// "ShowItem".
				string fullClassName = GetType().Name;
				string i18nClassName = "model."+char.ToLower(fullClassName[0]) + fullClassName.Substring(1) + ".typeName";
				return App.I18nHelper.GetStringIfDefined(i18nClassName, fullClassName);
			}
		}

		// *** Methods
		/// <summary>
		/// Called after the XML file was deserialized. Bind all objects, check
		/// the object structure and set all redundant elements.
		/// </summary>
		public virtual void Initialize()
		{}

		/// <summary>
		/// This method is used to clean up a Show that is no longer used.
		/// This is necessary, since there should be no references among objects
		/// from different shows.
		/// </summary>
		public virtual void Cleanup()
		{}

		/// <summary>
		/// Returns all child objects of this object (recursive).
		/// </summary>
		/// <returns></returns>
		public virtual System.Collections.IList GetAllChildObjects()
		{
			return new System.Collections.ArrayList();
		}

		// *** Fire events
		/// <summary>
		/// This handler is being called for each <b>set</b> statement
		/// of each property of each Objects of the Show object to
		/// signal that a property value has been changed.
		/// </summary>
		/// <param name="whichProperty">property name</param>
		/// <param name="oldValue">old property value</param>
		protected void FirePropertyChangedEvent(string whichProperty, 
			object oldValue)
		{
			// GetProperty returns null if no public property of that name exists on the runtime
			// type.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyDescriptor(
					GetType().GetProperty(whichProperty), oldValue));
		}

		/// <summary>
		/// This handler is being called for each <b>set</b> statement
		/// of each property of each Objects of the Show object to
		/// signal that a property value has been changed.
		/// </summary>
		/// <param name="whichProperty">property name</param>
		/// <param name="oldValue">old property value</param>
		/// <param name="newValue">new property value</param>
		protected void FireExtendedPropertyChangedEvent(string whichProperty, 
			object oldValue, object newValue)
		{
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyDescriptor(
					GetType().GetProperty(whichProperty), oldValue, newValue));
		}

		/// <summary>
		/// A specialized version of <code>FirePropertyChangedEvent</code> with explicit
		/// type declaration.
		/// </summary>
		/// <param name="type">source type</param>
		/// <param name="propName">property name</param>
		/// <param name="oldValue">old property value</param>
		protected void FirePropertyChangedEvent(Type type, string propName, object oldValue)
		{
			// Use this overload when the property is looked up on a type other than the runtime
			// type.
			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyDescriptor(type, propName, oldValue));
		}
	}
}
