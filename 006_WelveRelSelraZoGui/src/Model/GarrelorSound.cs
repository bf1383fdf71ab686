/*
 * Extends the sound media object with a stage position and a set of integer and boolean playback
 * settings. All of them are written as XML attributes except Position, which is an element. Only
 * Position raises a property-changed event with its old value. The other setters store what they
 * are given directly, with no notification and no range check.
 */
using System;
using System.Xml.Serialization;
using PropertyGridUtils;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Model
{
	[Serializable]
	[ClonableType]
	[System.ComponentModel.TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	public class GarrelorSound : Sound, IPositionableMediaObject
	{
		public const string PROPERTY_POSITION = "Position";
		[ClonableField]
		private Position _position = new Position();
		[GlobalizedProperty(BaseName = "resources.Messages", CategoryId = "model.propertyCategory.locationAndSize",
			DisplayNameId = "model.positionableMediaObject.position.DisplayName", DescriptionId = "model.positionableMediaObject.position.Description")]
		[System.ComponentModel.Editor(typeof(PositionPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]
		[System.ComponentModel.TypeConverter(typeof(PositionTypeConverter))]
		[XmlElement("Position")]
		[Animatable]
		public virtual Position Position
		{
			get
			{
				return _position;
			}
			set
			{
				// Compares first with != and then with Equals, so an event fires only when the new
				// position differs in value, including the case where a null current position is
				// replaced by a non-null one.
				if(_position != value)
				{
					if(_position == null || !_position.Equals(value))
					{
						Position oldValue = _position;
						_position = value;
						FirePropertyChangedEvent(PROPERTY_POSITION, oldValue);
					}
				}
			}
		}

		[ClonableField]
		private int _channel = 0;
		[XmlAttribute("channel")]
		public int Channel
		{
			get
			{
				return _channel;
			}set
			{
				// Unlike Position, no change event fires here or in the setters below, so views
				// that listen for property changes are not told when these values change.
				_channel = value;
			}
		}

		[ClonableField]
		private int _angle = 33333;
		[XmlAttribute("angle")] [Animatable]
		public int Angle
		{
			get
			{
				return _angle;
			}set
			{
				_angle = value;
			}
		}

		[ClonableField]
		private int _loudness = -1280;
		[XmlAttribute("loudness")] [Animatable]
		public int Loudness
		{
			get
			{
				return _loudness;
			}set
			{
				_loudness = value;
			}
		}

		[ClonableField]
		private int _lfeLoudness = 0;
		[XmlAttribute("lfeLoudness")] [Animatable]
		public int LfeLoudness
		{
			get
			{
				return _lfeLoudness;
			}set
			{
				_lfeLoudness = value;
			}
		}

		[ClonableField]
		private bool _planewave = true;
		[XmlAttribute("planewave")]
		public bool Planewave
		{
			get
			{
				return _planewave;
			}set
			{
				_planewave = value;
			}
		}

		[ClonableField]
		private bool _DDL = false;
		[XmlAttribute("DDL")]
		public bool DDL
		{
			get
			{
				return _DDL;
			}set
			{
				_DDL = value;
			}
		}

		[ClonableField]
		private bool _DDD = false;
		[XmlAttribute("DDD")]
		public bool DDD
		{
			get
			{
				return _DDD;
			}set
			{
				_DDD = value;
			}
		}

		[ClonableField]
		private bool _NWD = false;
		[XmlAttribute("NWD")]
		public bool NWD
		{
			get
			{
				return _NWD;
			}set
			{
				_NWD = value;
			}
		}

		public GarrelorSound()
		{
		}
		/// <summary>
		/// Stores the given position as is, without raising a change event; passing null leaves the
		/// position null.
		/// </summary>
		public GarrelorSound(Position initialPosition)
		{
			_position = initialPosition;
		}
	}
}
