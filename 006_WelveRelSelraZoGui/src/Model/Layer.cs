/*
 * Holds one layer of a show: name, comment, enabled flag, type, blend and camera modes, two
 * colors, two opacities and a z-index. Each notifying setter calls FirePropertyChangedEvent with
 * the old value. A layer reaches its Show only through the LayerList that holds it, so ShowObj,
 * Cleanup and GetAllChildObjects depend on that back reference, which LayerList sets and clears.
 * The Type setter consults ShowConstraints before changing anything. ValidLayerTypes caches the
 * list computed by LayerMediaObjectHelper until UpdateValidLayerTypes recomputes it and announces
 * any difference.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Xml.Serialization;
using PropertyGridUtils;

namespace WelveRel.SelraZo.Gui.Model {

	/// <summary>
	/// Properties:
	///  - Cammode:        Specifies camera mode inside of a layer
	///  - Type:           Plain or dome layer
	///  - Blendmode:      Blending of the layer
	///  - Backgroundcolor: color of layer or image
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class Layer : ShowObjectWithId {

		/// <summary>
		/// Back reference to the owning list. It carries no ClonableField mark, unlike the value
		/// fields below. LayerList sets it on add, insert and replace, and sets it to null after
		/// removal or replacement.
		/// </summary>
		private LayerList _parent;
		
		[ClonableField]
		private string _name;
		[ClonableField]
		private string _comment;		
	
		// --- backing fields for properties ---
		[ClonableField]
		private LayerBlendMode _blendMode = LayerBlendMode.AlphaBlend;
		[ClonableField]
		private LayerCameraMode _cameraMode = LayerCameraMode.Global;
		[ClonableField]
		private Color _backgroundColor = Color.Black;
		[ClonableField]
		private Color _modulationColor = Color.White;
		[ClonableField]
		private bool _enabled = true;
		[ClonableField]
		private double _backgroundOpacity = 0.0;
		[ClonableField]
		private double _modulationOpacity = 1.0;
		[ClonableField]
		private LayerType _type = LayerType.Plain;
		[ClonableField]
		private double _zIndex = 0.0;
		/// <summary>
		/// Cache of LayerMediaObjectHelper.GetValidLayerTypes for this layer. It stays null until
		/// ValidLayerTypes is first read or UpdateValidLayerTypes runs, and it has no ClonableField
		/// mark.
		/// </summary>
		private IList _validTypes;
						
		
		// --- constructor ---

		/// <summary>
		/// Constructor used for deserialization
		/// </summary>
		public Layer() {
		
		}

		/// <summary>
		/// Constructor with given id
		/// </summary>
		/// <param name="id">A string with the id to use</param>
		public Layer(string id) {
			// An id given here is kept when the layer is added, because LayerList.AddLayer and
			// InsertLayer assign a new id only when Id is null or empty.
			this.Id = id;
		}

		
		// --- public properties ---

		/// <summary>
		/// Sets/gets the name of the layer
		/// </summary>
		[XmlAttribute("name")]
		[GlobalizedProperty(BaseName = "resources.Messages",
			                  CategoryId = "model.propertyCategory.general", 
			                  DisplayNameId = "model.layer.name.DisplayName", 
			                  DescriptionId = "model.layer.name.Description")]
		public string Name {
			get { return _name; }
			set {
				// The inequality guard stops a repeated assignment of the same value from raising
				// a change event. Every setter in this class that fires an event uses this guard.
				if (_name != value) {
					string oldValue = _name;
					_name = value;
					FirePropertyChangedEvent(PROPERTY_NAME, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.general", 
			                  DisplayNameId = "model.layer.comment.DisplayName", 
			                  DescriptionId = "model.layer.comment.Description")]
		[XmlAttribute("comment")]
		public string Comment {
			get { return _comment; }
			set {
				if (_comment != value) {
					string oldValue = _comment;
					_comment = value;
					FirePropertyChangedEvent(PROPERTY_COMMENT, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.general", 
			                  DisplayNameId = "model.layer.enabled.DisplayName", 
			                  DescriptionId = "model.layer.enabled.Description")]
		[XmlAttribute("enabled")]	
		public bool Enabled {
			get { return _enabled; }
			set {
				if (_enabled != value) {
					bool oldValue = _enabled;
					_enabled = value;
					FirePropertyChangedEvent(PROPERTY_ENABLED, oldValue);
				}
			}
		}

		[XmlAttribute("type")]
		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.general", 
			                  DisplayNameId = "model.layer.type.DisplayName", 
			                  DescriptionId = "model.layer.type.Description")]
		[Editor(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.LayerTypePropertyEditor), typeof(UITypeEditor))]		
		public LayerType Type {
			get { return _type; }
			set {
			  if (_type != value) {				
					// The check runs before any field changes, so a rejected type leaves _type as
					// it was and raises no change event.
					ShowConstraintResult checkResult = ShowConstraints.LayerTypeChangePossible(this, value);										
					if (checkResult == ShowConstraintResult.OK) {
						LayerType oldValue = _type;
						_type = value;
						FirePropertyChangedEvent(PROPERTY_TYPE, oldValue);
					}	else {
						// Only a LayerMediaObjectCombinationInvalid result gets a localized text.
						// Any other non-OK result is thrown with an empty message, still carrying
						// checkResult for callers to inspect.
						string message = "";						
						if (checkResult == ShowConstraintResult.LayerMediaObjectCombinationInvalid) {
							message = App.I18nHelper.GetString("model.layer.layertype.change.invalid");
						}
						throw new ShowConstraintException(message, checkResult);
					}
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.visual", 
			                  DisplayNameId = "model.layer.blendMode.DisplayName", 
			                  DescriptionId = "model.layer.blendMode.Description")]
		[XmlAttribute("blend")]
		public LayerBlendMode BlendMode {
			get { return _blendMode; }
			set {
				if (_blendMode != value) {
					LayerBlendMode oldValue = _blendMode;
					_blendMode = value;
					FirePropertyChangedEvent(PROPERTY_BLEND_MODE, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.locationAndSize", 
			                  DisplayNameId = "model.layer.zIndex.DisplayName", 
			                  DescriptionId = "model.layer.zIndex.Description")]
		[XmlAttribute("zindex")]
		public double ZIndex {
		  get { return _zIndex; }
			set {
				// The comparison is exact, so any different double fires an event, even one that
				// differs only in the last bit.
				if (_zIndex != value) {
					double oldValue = _zIndex;
					_zIndex = value;
					FirePropertyChangedEvent(PROPERTY_Z_INDEX, oldValue);
				}
			}
		}

		/// <summary>
		/// Backed by _backgroundColor, which starts as black. It is XmlIgnore, so XML stores it
		/// only through XmlColor as the color attribute.
		/// </summary>
		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.visual", 
			                  DisplayNameId = "model.layer.color.DisplayName", 
			                  DescriptionId = "model.layer.color.Description")]
		[XmlIgnore]
		public Color Color {
			get { return _backgroundColor; }
			set {
				if (_backgroundColor != value) {
					Color oldValue = _backgroundColor;
					_backgroundColor = value;
					FirePropertyChangedEvent(PROPERTY_COLOR, oldValue);
				}
			}
		}

		/// <summary>
		/// Starts as white. Like Color, it reaches XML only as text, through XmlModulationColor.
		/// </summary>
		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.visual", 
			                  DisplayNameId = "model.layer.modulationColor.DisplayName", 
			                  DescriptionId = "model.layer.modulationColor.Description")]
		[XmlIgnore]
		public Color ModulationColor {
			get { return _modulationColor; }
			set {
				if (_modulationColor != value) {
					Color oldValue = _modulationColor;
					_modulationColor = value;
					FirePropertyChangedEvent(PROPERTY_MODULATION_COLOR, oldValue);
				}
			}
		}

		[XmlAttribute("backgroundOpacity")]
		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.visual", 
			                  DisplayNameId = "model.layer.backgroundOpacity.DisplayName", 
			                  DescriptionId = "model.layer.backgroundOpacity.Description")]
		public double BackgroundOpacity {
			get { return _backgroundOpacity; }
			set {
				if (_backgroundOpacity != value) {
					double oldValue = _backgroundOpacity;
					_backgroundOpacity = value;
					FirePropertyChangedEvent(PROPERTY_BACKGROUND_OPACITY, oldValue);
				}
			}
		}

		/// <summary>
		/// Reads and writes _modulationOpacity, which starts at 1.0. BackgroundOpacity keeps a
		/// separate field that starts at 0.0.
		/// </summary>
		[XmlAttribute("opacity")]
		[GlobalizedProperty(BaseName = "resources.Messages",
			                  CategoryId = "model.propertyCategory.visual",
			                  DisplayNameId = "model.layer.opacity.DisplayName",
			                  DescriptionId = "model.layer.opacity.Description")]
		public double Opacity {
			get { return _modulationOpacity; }
			set {
				if (_modulationOpacity != value) {
					double oldValue = _modulationOpacity;
					_modulationOpacity = value;
					FirePropertyChangedEvent(PROPERTY_OPACITY, oldValue);
				}
			}
		}

		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.visual", 
			                  DisplayNameId = "model.layer.cameraMode.DisplayName", 
			                  DescriptionId = "model.layer.cameraMode.Description")]
		[XmlAttribute("cameraMode")]
		public LayerCameraMode CameraMode {
			get { return _cameraMode; }
			set {
				if (_cameraMode != value) {
					LayerCameraMode oldValue = _cameraMode;
					_cameraMode = value;
					FirePropertyChangedEvent(PROPERTY_CAMERA_MODE, oldValue);
				}
			}
		}

		/// <summary>
		/// Gets valid layer types for this layer
		/// </summary>
		/// <remarks>
		/// If the layer contains media objects that are not compatible with
		/// a layer type in general, only those layer types are returned that are 
		/// compatible with <b>any</b> of the media objects in layer.
		/// <seealso cref="LayerMediaObjectHelper.GetValidLayerTypes"/>
		/// </remarks>
		[Browsable(false)]
		[XmlIgnore]		
		public IList ValidLayerTypes {
			get {
				// Computed on first read, then the same list object is returned. Changes to media
				// objects show up only after UpdateValidLayerTypes replaces the cache.
				if (_validTypes == null) {
					_validTypes = LayerMediaObjectHelper.GetValidLayerTypes(this);
				}
				return _validTypes;
			}
		}

		/// <summary>
		/// Sets/gets the reference to the layer list containing this layer
		/// </summary>
		/// <remarks>
		/// Always use <see cref="LayerList.AddLayer" /> to put a layer into a layer list.
		/// </remarks>
		[Browsable(false)]
		[XmlIgnore]
		public LayerList LayerList {
			get { return _parent; }
			set {
				// Only stores the reference. Adding the layer to a list or removing it from one is
				// done by LayerList itself.
				if (_parent != value) {
					_parent = value;
				}
			}
		}

		[XmlIgnore]
		[Browsable(false)]
		public override Show ShowObj {
			get {
				// A layer that is in no list has no show, so null is returned.
				if (_parent != null) {
					return _parent.ShowObj;
				} else {
					return null;
				}
			}
		}

		[Browsable(false)]
		[XmlAttribute("color")]
		public string XmlColor {
			get {
				// The color is converted to a string by SerializationHelper, and that string is
				// the value the color attribute holds.
				return SerializationHelper.ColorToString(this.Color);
			}
			set {
				// Going through the Color setter means that loading any color other than the
				// default black raises a PROPERTY_COLOR change event.
				this.Color = SerializationHelper.ColorFromString(value);
			}
		}

		[Browsable(false)]
		[XmlAttribute("modulationColor")]
		public string XmlModulationColor {
			get {
				return SerializationHelper.ColorToString(this.ModulationColor);
			}
			set {
				// Like XmlColor, this goes through the notifying setter, so loading any color
				// other than white fires PROPERTY_MODULATION_COLOR.
				this.ModulationColor = SerializationHelper.ColorFromString(value);
			}
		}

		// --- public methods ---

		public override void Cleanup() {
			// Removes every track tied to this layer from every chapter. ShowObj must be non-null,
			// so the layer must sit in a list that has a show. LayerList calls this before it
			// clears the back reference.
			foreach (Chapter c in this.ShowObj.Chapters) {
				IList tracks = c.GetTracksForLayer(this);
				// Each pass takes the first entry, removes that track from the chapter, then
				// removes it from tracks, so the loop ends once tracks is empty.
				while (tracks.Count > 0) {
					c.RemoveTrack(tracks[0] as Track);
					tracks.RemoveAt(0);
				}
			}
		}
			
		/// <summary>		
		/// Returns a list of all child objects.
		/// All children of children are recursively added to the list
		/// </summary>
		/// <returns>A list containing child object references</returns>
		/// <seealso cref="ShowObjectWithId.GetAllChildObjects" />
		public override IList GetAllChildObjects() {						
			// Collects the tracks of this layer across all chapters. Each track's own descendants
			// are added before the track itself: if track T reports [A, B], the result gains A, B,
			// then T.
			ArrayList childs = new ArrayList();
			IList tracks;
			foreach (Chapter c in this.ShowObj.Chapters) {
				tracks = c.GetTracksForLayer(this);
				foreach (Track t in tracks) {
					childs.AddRange(t.GetAllChildObjects());
					childs.Add(t);
				}
			}
			return childs;
		}

		public void UpdateValidLayerTypes() {
			// Recomputes the valid types and raises PROPERTY_VALID_LAYERTYPES only when they
			// differ from the cache.
			IList newTypes = LayerMediaObjectHelper.GetValidLayerTypes(this);
			// With no cache yet, the new list is stored and the event always fires.
			if (_validTypes == null) {
				_validTypes = newTypes;
				FirePropertyChangedEvent(PROPERTY_VALID_LAYERTYPES, _validTypes);
			}	else {
				// compare
				bool changed = false;
				// The lists are compared as sets, ignoring order: equal counts plus containment
				// both ways. A cached [Plain, Dome] against a new [Dome, Plain] fires nothing. A
				// new [Plain] differs in count and fires with the cached list as the old value.
				if (newTypes.Count != _validTypes.Count) {
					changed = true;
				} else {
					foreach (LayerType ltype in newTypes) {
						if (!_validTypes.Contains(ltype)) {
							changed = true;
							break;
						}
					}
					// The reverse pass matters when a list holds a value twice. A cached [Plain,
					// Dome] against a new [Plain, Plain] passes the first loop and is caught here.
					foreach (LayerType ltype in _validTypes) {
						if (!newTypes.Contains(ltype)) {
							changed = true;
							break;
						}
					}
				}
				if (changed) {
					IList oldTypes = _validTypes;
					_validTypes = newTypes;
					FirePropertyChangedEvent(PROPERTY_VALID_LAYERTYPES, oldTypes);
				}
			}
		}
		
		/// <summary>
		/// These names are passed to FirePropertyChangedEvent, and each string equals the name of
		/// the property it reports.
		/// </summary>
		public const string PROPERTY_BLEND_MODE = "BlendMode";
		public const string PROPERTY_CAMERA_MODE = "CameraMode";
		public const string PROPERTY_COLOR = "Color";
		public const string PROPERTY_MODULATION_COLOR = "ModulationColor";
		public const string PROPERTY_ENABLED = "Enabled";
		public const string PROPERTY_OPACITY = "Opacity";
		public const string PROPERTY_BACKGROUND_OPACITY = "BackgroundOpacity";
		public const string PROPERTY_TYPE = "Type";
		public const string PROPERTY_Z_INDEX = "ZIndex";
		public const string PROPERTY_NAME = "Name";
		public const string PROPERTY_COMMENT = "Comment";
		public const string PROPERTY_VALID_LAYERTYPES = "ValidLayerTypes";
	}

}
