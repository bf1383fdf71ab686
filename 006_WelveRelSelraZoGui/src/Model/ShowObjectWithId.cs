/*
 * Gives show objects a string identifier held in _id, which is never null. Code sets it through Id
 * and the XML serializer through XmlId ("id" attribute). Each change registers the new value with
 * IdFactory and raises a property-changed event. IdPrefix looks up a localized default name keyed
 * by the class name.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Interface for objects that are identifyable with an unique ID.
	/// </summary>
	public abstract class ShowObjectWithId : ShowObjectBase
	{
		// *** Property names
		public const string PROPERTY_ID = "Id";

		// *** Properties
		[ClonableField(true, true)]
		private string _id = "";

		[XmlIgnore]
		[Browsable(false)]
		public string Id
		{
			get { return _id; }
			set 
			{ 
				if (_id != value)
				{
					string oldVal = _id;
					_id = value == null ? "" : value;
					IdFactory.RegisterAssignedId(_id);
					FirePropertyChangedEvent(PROPERTY_ID, oldVal);
				}
			}
		}

		[XmlIgnore]
		[Browsable(false)] 
		public string IdPrefix
		{
			get 
			{ 
				string fullClassName = GetType().Name;
				string i18nClassName = "model."+char.ToLower(fullClassName[0]) + fullClassName.Substring(1) 
					+ ".default.name";
				return App.I18nHelper.GetStringIfDefined(i18nClassName, fullClassName);
			}
		}

		[Browsable(false)] 
		[XmlAttribute("id")]
		public string XmlId
		{
			get 
			{ 
				// An empty id yields null, so the serializer writes no id attribute.
				if (_id.Length > 0)
					return _id;
				else
					return null;
			}
			set { Id = value; }
		}
	}
}
