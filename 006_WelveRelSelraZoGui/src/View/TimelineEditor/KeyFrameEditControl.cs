using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using log4net;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// The panel of the animation editor that shows and edits the selected key frame: its time
	/// in the animation and the value the animated parameter takes at that time. The value is
	/// shown with the type, converter and editor of the animated media object property.
	/// </summary>
	public class KeyFrameEditControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The logger of this class.
		/// </summary>
		private static readonly ILog _log = LogManager.GetLogger(typeof(KeyFrameEditControl));

		private System.Windows.Forms.PropertyGrid propertyGrid;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The controller whose property change events refresh the grid.
		/// </summary>
		private Controller _controller = null;

		/// <summary>
		/// The key frame shown, or null.
		/// </summary>
		private KeyFrame _keyFrame = null;

		/// <summary>
		/// The bag shown in the grid for the key frame, or null.
		/// </summary>
		private PropertyBag _propertyBag = null;

		/// <summary>
		/// Creates an empty panel.
		/// </summary>
		public KeyFrameEditControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The controller of the application; the grid follows the property changes it reports.
		/// </summary>
		public Controller Controller
		{
			get { return _controller; }
			set
			{
				if (_controller != value)
				{
					UnregisterEventHandlers();
					_controller = value;
					if (_controller != null)
					{
						_controller.ShowObjectPropertyChanged += new ShowObjectBase.PropertyChangedDelegate(OnShowObjectPropertyChanged);
					}
				}
			}
		}

		/// <summary>
		/// Shows the given key frame, or nothing for null.
		/// </summary>
		/// <param name="keyFrame">The key frame to edit</param>
		public void SetKeyFrame(KeyFrame keyFrame)
		{
			ReleasePropertyBag();
			_keyFrame = keyFrame;

			if (keyFrame == null || keyFrame.Animation == null)
			{
				this.propertyGrid.SelectedObject = keyFrame;
				return;
			}

			_propertyBag = new PropertyBag(keyFrame);
			_propertyBag.Properties.Add(new PropertySpec(
				typeof(KeyFrame).GetProperty(KeyFrame.PROPERTY_KEY_TIME), keyFrame.KeyTime));
			PropertyInfo valueProperty = FindParameterProperty(keyFrame.Animation.Parameter);
			if (valueProperty != null)
			{
				PropertySpec valueSpec = new PropertySpec(valueProperty, keyFrame.Value);
				valueSpec.Name = keyFrame.Animation.Parameter.LocalizedName;
				_propertyBag.Properties.Add(valueSpec);
			}
			else
			{
				_log.Warn("No property found for the animated parameter " + keyFrame.Animation.Parameter.Name);
			}
			_propertyBag.GetValue += new PropertySpecEventHandler(OnGetValue);
			_propertyBag.SetValue += new PropertySpecEventHandler(OnSetValue);
			this.propertyGrid.SelectedObject = _propertyBag;
		}

		/// <summary>
		/// Stops following the controller's events.
		/// </summary>
		public void UnregisterEventHandlers()
		{
			if (_controller != null)
			{
				_controller.ShowObjectPropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(OnShowObjectPropertyChanged);
			}
		}

		/// <summary>
		/// The media object property that a parameter animates: the property of the parameter's
		/// declaring type whose name matches the parameter name, ignoring case.
		/// </summary>
		/// <param name="parameter">The animated parameter, may be null</param>
		/// <returns>The property, or null if there is none</returns>
		private static PropertyInfo FindParameterProperty(Parameter parameter)
		{
			if (parameter == null || parameter.DeclaringType == null)
			{
				return null;
			}
			Type declaringType = typeof(Parameter).Assembly.GetType(parameter.DeclaringType);
			if (declaringType == null)
			{
				return null;
			}
			foreach (PropertyInfo property in declaringType.GetProperties())
			{
				if (string.Compare(property.Name, parameter.Name, true) == 0)
				{
					return property;
				}
			}
			return null;
		}

		/// <summary>
		/// Stops listening to the bag shown before.
		/// </summary>
		private void ReleasePropertyBag()
		{
			if (_propertyBag != null)
			{
				_propertyBag.GetValue -= new PropertySpecEventHandler(OnGetValue);
				_propertyBag.SetValue -= new PropertySpecEventHandler(OnSetValue);
				_propertyBag = null;
			}
		}

		/// <summary>
		/// Reads the key time or the value of the key frame for the grid.
		/// </summary>
		private void OnGetValue(object sender, PropertySpecEventArgs e)
		{
			if (_keyFrame == null)
			{
				return;
			}
			if (e.Property.PropertyName == KeyFrame.PROPERTY_KEY_TIME)
			{
				e.Value = _keyFrame.KeyTime;
			}
			else
			{
				e.Value = _keyFrame.Value;
			}
		}

		/// <summary>
		/// Writes the key time or the value edited in the grid to the key frame. A key time
		/// that collides with another key frame throws, and the grid shows the message.
		/// </summary>
		private void OnSetValue(object sender, PropertySpecEventArgs e)
		{
			if (_keyFrame == null)
			{
				return;
			}
			if (e.Property.PropertyName == KeyFrame.PROPERTY_KEY_TIME)
			{
				_keyFrame.KeyTime = (TimeSpan) e.Value;
			}
			else
			{
				_keyFrame.Value = e.Value;
			}
		}

		/// <summary>
		/// Refreshes the grid when the shown key frame or its animation has changed, for example
		/// by dragging or by undo.
		/// </summary>
		private void OnShowObjectPropertyChanged(ShowObjectBase sender, WelveRel.SelraZo.Gui.Model.PropertyDescriptor propDesc)
		{
			if (_keyFrame != null && (sender == _keyFrame || sender == _keyFrame.Animation))
			{
				this.propertyGrid.Refresh();
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				UnregisterEventHandlers();
				ReleasePropertyBag();
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.HelpVisible = true;
			this.propertyGrid.Location = new System.Drawing.Point(0, 0);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(200, 200);
			this.propertyGrid.TabIndex = 0;
			this.propertyGrid.ToolbarVisible = false;
			// 
			// KeyFrameEditControl
			// 
			this.Controls.Add(this.propertyGrid);
			this.Name = "KeyFrameEditControl";
			this.Size = new System.Drawing.Size(200, 200);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
