/*
 * Holds a list of Line objects for a line-set media object, plus a line-end distance. Both setters
 * fire property change events with the old value. In XML each entry of Lines is written as a Line
 * element. Initialize extends the base initialization by re-adding the existing lines to the same
 * list in their original order.
 */
using System;
using System.Collections;
using System.ComponentModel;

using PropertyGridUtils;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Model {
	
	/// <summary>
	/// Line set
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(PropertiesDeluxeTypeConverter))]
	[ClonableType]
	public class LineSet : VisualMediaObjectWithSystemAndLineParamsBase {
				
		/// <summary>
		/// Starts as an empty ArrayList. The Lines setter also swaps null for a new empty list.
		/// </summary>
		[ClonableField]
		private IList _lines = new ArrayList();
		
		
		/// <summary>
		/// Gets or sets a list of lines
		/// </summary>
		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.general", 
			                  DisplayNameId = "model.lineset.lines.DisplayName", 
			                  DescriptionId = "model.lineset.lines.Description")]
		[Editor(typeof(WelveRel.SelraZo.Gui.View.TimelineEditor.LineListPropertyEditor), typeof(System.Drawing.Design.UITypeEditor))]	
		[XmlElement("Line", typeof(Line))]
		public IList Lines {
			get { return _lines; }
			set {
				if (_lines != value) {
					IList oldValue = _lines;
					// A null assignment becomes a fresh empty ArrayList, so code reading Lines
					// after it gets a list and not null.
					_lines = (value == null) ? new ArrayList() : value;
					this.FirePropertyChangedEvent(PROPERTY_LINES, oldValue);
				}
			}
		}

		/// <summary>
		/// Starts at 0.0. A change fires PROPERTY_LINE_END_DISTANCE only when the new value differs
		/// exactly.
		/// </summary>
		private double _lineEndDistance;

		[GlobalizedProperty(BaseName = "resources.Messages", 
			                  CategoryId = "model.propertyCategory.visual", 
			                  DisplayNameId = "model.lineset.lineEndDistance.DisplayName", 
			                  DescriptionId = "model.lineset.lineEndDistance.Description")]
		[XmlAttribute("lineEndDistance")]
		public double LineEndDistance {
			get { 
				return _lineEndDistance; 
			}
			set {
				if(_lineEndDistance != value) {
					double oldValue = _lineEndDistance;
					_lineEndDistance = value;
					this.FirePropertyChangedEvent(PROPERTY_LINE_END_DISTANCE, oldValue);
				}
			}
		}

		public override void Initialize() {
			base.Initialize();

			// The snapshot keeps the lines alive across Clear. The loop then adds them back in the
			// same order, so the count and order are unchanged.
			IList tmp = new ArrayList(_lines);
			_lines.Clear();
			foreach (Line l in tmp) {
				_lines.Add(l);
			}
		}

		public const string PROPERTY_LINES = "Lines";
		public const string PROPERTY_LINE_END_DISTANCE = "LineEndDistance";

	}
}
