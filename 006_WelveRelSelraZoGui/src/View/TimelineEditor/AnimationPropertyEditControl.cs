using System;
using System.Drawing;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// The panel of the animation editor that shows and edits the properties (start time,
	/// duration, mode, repeats, resize behaviour) of the selected animation.
	/// </summary>
	public class AnimationPropertyEditControl : System.Windows.Forms.UserControl
	{
		private System.Windows.Forms.Label labelCaption;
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
		/// The animation shown, or null.
		/// </summary>
		private Animation _animation = null;

		/// <summary>
		/// Creates an empty panel.
		/// </summary>
		public AnimationPropertyEditControl()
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
		/// The animation shown, or null for an empty panel.
		/// </summary>
		public Animation Animation
		{
			get { return _animation; }
			set { SetAnimation(value); }
		}

		/// <summary>
		/// Shows the caption with the animated parameter above the grid.
		/// </summary>
		public bool DisplayCaption
		{
			get { return this.labelCaption.Visible; }
			set { this.labelCaption.Visible = value; }
		}

		/// <summary>
		/// Shows the given animation, or nothing for null.
		/// </summary>
		/// <param name="animation">The animation to edit</param>
		public void SetAnimation(Animation animation)
		{
			_animation = animation;
			this.propertyGrid.SelectedObject = animation;
			if (animation == null)
			{
				this.labelCaption.Text = string.Empty;
			}
			else if (animation.Parameter == null)
			{
				this.labelCaption.Text = animation.TypeName;
			}
			else
			{
				this.labelCaption.Text = animation.TypeName + ": " + animation.Parameter.LocalizedName;
			}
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
		/// Refreshes the grid when the shown animation has changed, for example by dragging.
		/// </summary>
		private void OnShowObjectPropertyChanged(ShowObjectBase sender, WelveRel.SelraZo.Gui.Model.PropertyDescriptor propDesc)
		{
			if (_animation != null && sender == _animation)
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
			this.labelCaption = new System.Windows.Forms.Label();
			this.propertyGrid = new System.Windows.Forms.PropertyGrid();
			this.SuspendLayout();
			// 
			// labelCaption
			// 
			this.labelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelCaption.Font = new System.Drawing.Font(this.Font, System.Drawing.FontStyle.Bold);
			this.labelCaption.Location = new System.Drawing.Point(0, 0);
			this.labelCaption.Name = "labelCaption";
			this.labelCaption.Size = new System.Drawing.Size(200, 20);
			this.labelCaption.TabIndex = 0;
			this.labelCaption.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// propertyGrid
			// 
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.HelpVisible = true;
			this.propertyGrid.Location = new System.Drawing.Point(0, 20);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(200, 180);
			this.propertyGrid.TabIndex = 1;
			this.propertyGrid.ToolbarVisible = false;
			// 
			// AnimationPropertyEditControl
			// 
			this.Controls.Add(this.propertyGrid);
			this.Controls.Add(this.labelCaption);
			this.Name = "AnimationPropertyEditControl";
			this.Size = new System.Drawing.Size(200, 200);
			this.ResumeLayout(false);
		}
		#endregion
	}
}
