using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using log4net;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
	/// <summary>
	/// Das Schüsselbild einer Animation, die einer MedienObjekt-Eigenschaft zugewiesen ist.
	/// (Eine andere mögliche Bezeichnung wäre auch "Keyframe".)
	/// </summary>
	[Serializable]
	[ClonableType]
	public class KeyFrame : ShowObjectBase
	{
		#region Konstanten

		/// <summary>
		/// Der Name der Eigenschaft <see cref="Key"/>.
		/// </summary>
		public const string PROPERTY_KEY = "Key";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="KeyTime"/>.
		/// </summary>
		public const string PROPERTY_KEY_TIME = "KeyTime";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="KeyTimeInMediaObject"/>.
		/// </summary>
		public const string PROPERTY_KEY_TIME_IN_MEDIAOBJECT = "KeyTimeInMediaObject";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="KeyTimeInChapter"/>.
		/// </summary>
		public const string PROPERTY_KEY_TIME_IN_CHAPTER = "KeyTimeInChapter";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="KeyTimeInShow"/>.
		/// </summary>
		public const string PROPERTY_KEY_TIME_IN_SHOW = "KeyTimeInShow";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="Position"/>.
		/// </summary>
		public const string PROPERTY_POSITION = "Position";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="Translation"/>.
		/// </summary>
		public const string PROPERTY_TRANSLATION = "Translation";

		/// <summary>
		/// Der Name der Eigenschaft <see cref="Value"/>.
		/// </summary>
		public const string PROPERTY_VALUE = "Value";

		#endregion

		#region Felder

		private Animation _animation = null;

		[ClonableField]
		private double _key;

		[ClonableField]
		private object _value;

		[ClonableField]
		private string _xmlValue;
		#endregion

		#region Eigenschaften

		/// <summary>
		/// Der Zeitpunkt innerhalb der Dauer der zugewiesenen Animation als Prozentwert.
		/// </summary>
		[PropertyGridUtils.GlobalizedPropertyAttribute(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", DisplayNameId = "model.keyFrame.key.DisplayName", DescriptionId = "model.keyFrame.key.Description")]
		[System.Xml.Serialization.XmlAttribute("key")]
		public double Key
		{
			get { return _key; }
			set
			{
				double newKey = value;
				// Equal values return before the constraint check, so re-assigning the current key
				// never raises ShowConstraintException.
				if (_key != newKey)
				{
					// The new key is validated before it is stored, so a rejected value leaves
					// _key and listeners untouched and the setter throws instead.
					ShowConstraintResult result = ShowConstraints.KeyFrameKeyChangePossible(this, newKey);
					if (result == ShowConstraintResult.OK)
					{
						double oldKey = _key;
						_key = newKey;
						FirePropertyChangedEvent(PROPERTY_KEY, oldKey);
					}
					else
					{
						// An unrecognised constraint result leaves the cause empty, but the
						// exception is still thrown with the result code.
						string cause = "";
						if (result == ShowConstraintResult.KeyFrameIntersection)
							cause = App.I18nHelper.GetString("model.keyFrame.key.change.invalid.intersection", new object[] {"\r\n"});
						else if (result == ShowConstraintResult.KeyFrameKeyLessZero)
							cause = App.I18nHelper.GetString("model.keyFrame.key.change.invalid.less.zero", new object[] {"\r\n"});
						else if (result == ShowConstraintResult.KeyFrameKeyGreaterOne)
							cause = App.I18nHelper.GetString("model.keyFrame.key.change.invalid.greater.one", new object[] {"\r\n"});
						throw new ShowConstraintException(cause, result);
					}
				}	
			}
		}
		[System.Xml.Serialization.XmlIgnore]
		[PropertyGridUtils.GlobalizedPropertyAttribute(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", DisplayNameId = "model.keyFrame.keyTime.DisplayName", DescriptionId = "model.keyFrame.keyTime.Description"),
			TypeConverter(typeof(TimeSpanTypeConverter))]
		public TimeSpan KeyTime
		{
			get	
			{ 
				// Key is a fraction of the animation duration, e.g. a duration of 4000 ms and key
				// 0.25 give 1000 ms. This needs an assigned Animation, because _animation is
				// dereferenced without a null check.
				return TimeSpan.FromMilliseconds(_animation.Duration.TotalMilliseconds * _key); 
			}
			set
			{
				// Times outside the animation are clamped to 0 or 1, so the KeyFrameKeyLessZero
				// and KeyFrameKeyGreaterOne rejections cannot come from here. Overlap with another
				// keyframe can still throw.
				if (value.Ticks > _animation.Duration.Ticks)
					Key = 1;
				else if (value.Ticks < 0)
					Key = 0;				
				else
					Key = value.TotalMilliseconds / _animation.Duration.TotalMilliseconds;
			}
		}
		[System.Xml.Serialization.XmlIgnore]
		[PropertyGridUtils.GlobalizedPropertyAttribute(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", DisplayNameId = "model.keyFrame.keyTimeInMediaObject.DisplayName", DescriptionId = "model.keyFrame.keyTimeInMediaObject.Description"),
		TypeConverter(typeof(TimeSpanTypeConverter))]
		public TimeSpan KeyTimeInMediaObject
		{
			get
			{
				// Without an animation there is no duration, so the time is zero.
				if (Animation == null)
					return TimeSpan.Zero;

				// Example: an animation starting at 2 s with the key at 1 s gives 3 s relative to
				// the media object.
				return KeyTime.Add(Animation.StartTime);
			}
			set
			{
				// Each level subtracts its own offset and delegates downward, so setting in
				// media-object time ends in the clamping of KeyTime.
				if (Animation != null)
					KeyTime = value.Subtract(Animation.StartTime);
				else
					KeyTime = value;

			}
		}
		[System.Xml.Serialization.XmlIgnore]
		[PropertyGridUtils.GlobalizedPropertyAttribute(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", DisplayNameId = "model.keyFrame.keyTimeInChapter.DisplayName", DescriptionId = "model.keyFrame.keyTimeInChapter.Description"),
		TypeConverter(typeof(TimeSpanTypeConverter))]
		public TimeSpan KeyTimeInChapter
		{
			get
			{
				// Chapter time adds the media object's StartTime only when the animation belongs
				// to a MediaObject. For any other owner, chapter time equals media-object time.
				if (Animation != null && Animation.MediaObject is MediaObject)
					return KeyTimeInMediaObject.Add((Animation.MediaObject as MediaObject).StartTime);				
				
				return KeyTimeInMediaObject;
			}
			set
			{
				if (Animation != null && Animation.MediaObject is MediaObject)
					KeyTimeInMediaObject = value.Subtract((Animation.MediaObject as MediaObject).StartTime);
				else
					KeyTimeInMediaObject = value;

			}
		}
		[System.Xml.Serialization.XmlIgnore]
		[PropertyGridUtils.GlobalizedPropertyAttribute(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.temporal", DisplayNameId = "model.keyFrame.keyTimeInShow.DisplayName", DescriptionId = "model.keyFrame.keyTimeInShow.Description"),
		TypeConverter(typeof(TimeSpanTypeConverter))]
		public TimeSpan KeyTimeInShow
		{
			get
			{
				// Show time adds the chapter's absolute start. Each link from Animation to Chapter
				// must be present, or the offset is skipped and chapter time is returned
				// unchanged.
				if (Animation != null && Animation.MediaObject is MediaObject && (Animation.MediaObject as MediaObject).Track != null && (Animation.MediaObject as MediaObject).Track.Chapter != null)
					return KeyTimeInChapter.Add((Animation.MediaObject as MediaObject).Track.Chapter.AbsoluteStartTime);
				
				return KeyTimeInChapter;
			}
			set
			{
				// This must mirror the getter's condition, so that a set followed by a get
				// round-trips through the same offsets.
				if (Animation != null && Animation.MediaObject is MediaObject && (Animation.MediaObject as MediaObject).Track != null && (Animation.MediaObject as MediaObject).Track.Chapter != null)
					KeyTimeInChapter = value.Subtract((Animation.MediaObject as MediaObject).Track.Chapter.AbsoluteStartTime);
				else
					KeyTimeInChapter = value;

			}
		}

		/// <summary>
		/// Der Wert der Position, falls <see cref="TypeOfValue"/> vom Typ <see cref="Position"/> ist,
		/// ansonsten null.
		/// </summary>
		[PropertyGridUtils.GlobalizedPropertyAttribute(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.keyFrame.position.DisplayName", DescriptionId = "model.keyFrame.position.Description"),
			TypeConverter(typeof(PositionTypeConverter)),
			Editor(typeof(PositionPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.Xml.Serialization.XmlElement("Position")]
		public Position Position	
		{
			get { return _value as Position; }
			set
			{
				// Reference inequality alone is not enough, because a Position equal by value but
				// held in a separate instance must not raise a change.
				if (_value != value)
				{
					// When the current value is not a Position, any new value counts as a change.
					// Position.Equals is only used when both sides can be compared.
					if (!(_value is Position) || !(_value as Position).Equals(value))
					{
						Position oldPosition = _value as Position;
						// Unlike Value, this does not refresh _xmlValue. The position is written
						// as its own XML element rather than as the value attribute.
						_value = value;
						FirePropertyChangedEvent(PROPERTY_POSITION, oldPosition);	
					}
				}
			}
		}

		/// <summary>
		/// Der Wert der Translation, falls <see cref="TypeOfValue"/> vom Typ <see cref="Translation"/> ist,
		/// ansonsten null.
		/// </summary>
		[PropertyGridUtils.GlobalizedPropertyAttribute(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize", DisplayNameId = "model.keyFrame.translation.DisplayName", DescriptionId = "model.keyFrame.translation.Description"),
			TypeConverter(typeof(TranslationTypeConverter)),
			Editor(typeof(TranslationPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.Xml.Serialization.XmlElement("Translation")]
		public Translation Translation
		{
			get { return _value as Translation; }
			set
			{
				if (_value != value)
				{
					// This comparison is made against Position, not Translation. When the current
					// value is a Translation, the first clause is always true, so every reference
					// change fires.
					if (!(_value is Position) || !(_value as Position).Equals(value))
					{
						Translation oldTranslation = _value as Translation;
						// This also does not refresh _xmlValue; the translation is serialised
						// through its own element.
						_value = value;
						FirePropertyChangedEvent(PROPERTY_TRANSLATION, oldTranslation);	
					}
				}
			}
		}


		/// <summary>
		/// Der Wert zum angegebenen Zeitpunkt
		/// </summary>
		///<remarks>
		/// Der Wert wird in einer geeigneten XML-Repräsentation abgelegt (siehe auch Eigenschaft
		/// <see cref="XmlValue"/>).
		/// </remarks>
		[XmlIgnore]
		public object Value
		{
			get { return _value; }
			set
			{
				// The comparison is by reference, so boxed value types such as double or Color
				// always count as changed, even when they are numerically equal.
				if (_value != value)
				{
					object oldValue = _value;
					_value = value;
					// The XML text is updated before listeners run, so handlers that serialise see
					// the new value.
					SetXmlValue(_value);					
					FirePropertyChangedEvent(PROPERTY_VALUE, oldValue);
				}
			}
		}

		#region Einträge in den Undo-Stack beeinflussende Eigenschaften

		/// <summary>
		/// Das Animations-Objekt, zudem das KeyFrame-Objekt gehört.
		/// </summary>
		[XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public Animation Animation	
		{
			get	{ return _animation; }
			// This changes no undo state and fires no event. The time conversions and TypeOfValue
			// depend on it being set before use.
			set { _animation = value; }			
		}

		#endregion
		#region Einträge in den Undo-Stack nicht beeinflussende Eigenschaften

		/// <summary>
		/// Das Show-Objekt, dem die Animation zugeordnet ist, die zu diesem KeyFrame gehört.
		/// Falls kein Animations-Objekt zugeordnet ist (<see cref="Animation"/>), ist dieser Wert
		/// null.
		/// </summary>
		[XmlIgnore]
		[System.ComponentModel.Browsable(false)]
		public override Show ShowObj
		{
			get	
			{ 
				if(_animation != null)
					return _animation.ShowObj;
				else 
					return null;
			}			
		}


		/// <summary>
		/// Der Wert in einer geeigneten XML-Repräsentation.
		/// </summary>
		///<remarks>
		/// Der Wert wird in einer geeigneten XML-Repräsentation abgelegt (siehe auch Eigenschaft
		/// <see cref="Value"/>).
		/// </remarks>
		[System.Xml.Serialization.XmlAttribute("value")]
		[System.ComponentModel.Browsable(false)]
		public string XmlValue
		{
			get 
			{
				// The getter computes from _value and never returns _xmlValue. The setter only
				// stores raw text for Initialize to parse after deserialisation.
				if (_value == null)
					return null;
				else if (_value is Color)
					return SerializationHelper.ColorToString((Color) _value);
				else if (_value is TimeSpan)
					return SerializationHelper.TimeSpanToString((TimeSpan) _value);
				else if (_value is float)
					return SerializationHelper.FloatToXmlString((float) _value);
				else if (_value is double)
					return SerializationHelper.DoubleToXmlString((double) _value);			
				else if (_value is Position)
					return null; //Wird im Objekt-Knoten gespeichert
				else
					return _value.ToString();
				
			}
			set { _xmlValue = value; }
		}
		
		#endregion
		#endregion

		#region Methoden
		/// <summary>
		/// Die Methode wird nach der Deserialisierung des Objekts aufgerufen, setzt die
		/// aus dem XML-Format bestehende Eigenschaft <see cref="XmlValue"/> bzw. die
		/// Eigenschaften <see cref="Position"/> und <see cref="Translation"/> in die eigentlichen Laufzeit-
		/// repräsentierenden Werte in <see cref="Value"/> um.
		/// </summary>
		public override void Initialize()
		{
			// With no animation, the parameter type is unknown, so the stored text stays unparsed
			// and _value keeps its previous content.
			if (_animation == null || _xmlValue == null)
				return;	

			// Parsing is chosen by the animation parameter's type, not by the text. Bool and int
			// use the invariant Parse, which throws on malformed text. A type that is not listed
			// leaves _value unchanged.
			if (TypeOfValue == typeof(System.Boolean))
				_value = System.Boolean.Parse(_xmlValue);
			else if (TypeOfValue == typeof(System.Int32))
				_value = System.Int32.Parse(_xmlValue);
			else if (TypeOfValue == typeof(System.Single))
				_value = SerializationHelper.XmlStringToFloat(_xmlValue);
			else if (TypeOfValue == typeof(System.Double))
				_value = SerializationHelper.XmlStringToDouble(_xmlValue);
			else if (TypeOfValue == typeof(System.Drawing.Color))
				_value = SerializationHelper.ColorFromString(_xmlValue);			
			else if (TypeOfValue == typeof(System.TimeSpan))
				_value = SerializationHelper.TimeSpanFromString(_xmlValue);			
			//Tritt nur beim Initialisieren auf!
			else if (TypeOfValue == typeof(Position))
				_value = SerializationHelper.PositionFromString(_xmlValue);
			//Tritt nur beim Initialisieren auf!
			else if (TypeOfValue == typeof(Translation))
				_value = SerializationHelper.TranslationFromString(_xmlValue);
			else if (TypeOfValue == typeof(string))//Nur wegen der Ressource!!!
				_value = _xmlValue;
		}
		/// <summary>
		/// This must stay in step with the XmlValue getter's type dispatch, or saved text and
		/// computed text diverge. A null value leaves the old XML text in place.
		/// </summary>
		private void SetXmlValue(object _value)
		{	
			if (_value == null)
				return;				
			else if (_value is Color)
				XmlValue = SerializationHelper.ColorToString((Color) _value);
			else if (_value is TimeSpan)
				XmlValue = SerializationHelper.TimeSpanToString((TimeSpan) _value);
			else if (_value is float)
				XmlValue = SerializationHelper.FloatToXmlString((float) _value);
			else if (_value is double)
				XmlValue = SerializationHelper.DoubleToXmlString((double) _value);	
			else if (_value is Position)
				return; //Wird im Objekt-Knoten gespeichert
			else
				XmlValue = _value.ToString();
		}

		/// <summary>
		/// Der Typ des Wertes, der der Eigenschaft des MedienObjekts übergeben wird.
		/// Falls keine Eigenschaft zugewiesen ist, ist der Typ null.
		/// </summary>
		public System.Type TypeOfValue
		{
			// This is null whenever either the animation or its parameter is missing. Initialize
			// then matches no type branch.
			get
			{
				if (_animation != null && _animation.Parameter != null)
					return _animation.Parameter.Type;
				else
					return null;
			}
		}

		#endregion
		#region Konstruktoren

		/// <summary>
		/// Parameterloser Standard-Konstruktor, notwendig für die XML-Serialisierung.
		/// </summary>
		public KeyFrame() : base()
		{
			
		}
		#endregion

	}
}
