using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Dialog for the user to choose the parameter of a media object that is to be animated.
	/// On OK it offers a new animation of the chosen parameter that spans the whole media
	/// object.
	/// </summary>
	public class ParameterSelectionDialog : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Label labelInfo;
		private System.Windows.Forms.ListBox listBoxParameters;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// The media object whose parameter is chosen.
		/// </summary>
		private IAnimatableMediaObject _mediaObject;

		/// <summary>
		/// Construct a new parameter selection dialog.
		/// </summary>
		/// <param name="availableParameters">The parameters (<see cref="Parameter"/>) to choose from</param>
		/// <param name="controller">The controller of the application (not needed by the dialog)</param>
		/// <param name="mediaObject">The media object to be animated</param>
		public ParameterSelectionDialog(IList availableParameters, Controller controller, IAnimatableMediaObject mediaObject)
		{
			InitializeComponent();
			try
			{
				// If the application icon cannot be obtained, the dialog falls back to the default
				// form icon instead of failing to open.
				this.Icon = App.Icon;
			}
			catch (Exception)
			{
				this.Icon = null;
			}

			_mediaObject = mediaObject;

			foreach (Parameter parameter in availableParameters)
			{
				this.listBoxParameters.Items.Add(new ParameterItem(parameter));
			}
			if (this.listBoxParameters.Items.Count > 0)
			{
				this.listBoxParameters.SelectedIndex = 0;
			}
			UpdateButtonOK();
		}

		/// <summary>
		/// The parameter chosen, or null.
		/// </summary>
		private Parameter SelectedParameter
		{
			get
			{
				ParameterItem item = this.listBoxParameters.SelectedItem as ParameterItem;
				return item == null ? null : item.Parameter;
			}
		}

		/// <summary>
		/// A new animation of the chosen parameter, starting at the beginning of the media
		/// object and lasting as long as it, or null if no parameter is chosen. It is not yet
		/// added to the media object.
		/// </summary>
		public Animation AnimationFromSelectedParameter
		{
			get
			{
				Parameter parameter = SelectedParameter;
				if (parameter == null)
				{
					return null;
				}
				Animation animation = new Animation();
				animation.Parameter = parameter;
				animation.StartTime = TimeSpan.Zero;
				if (_mediaObject != null)
				{
					animation.Duration = _mediaObject.Duration;
				}
				return animation;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// OK is only possible with a parameter chosen.
		/// </summary>
		private void UpdateButtonOK()
		{
			this.buttonOK.Enabled = (this.listBoxParameters.SelectedItem != null);
		}

		private void OnListBoxParametersSelectedIndexChanged(object sender, System.EventArgs e)
		{
			UpdateButtonOK();
		}

		private void OnListBoxParametersDoubleClick(object sender, System.EventArgs e)
		{
			if (this.listBoxParameters.SelectedItem != null)
			{
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.panelTop = new System.Windows.Forms.Panel();
			this.listBoxParameters = new System.Windows.Forms.ListBox();
			this.labelInfo = new System.Windows.Forms.Label();
			this.panelBottom.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.buttonOK);
			this.panelBottom.Controls.Add(this.buttonCancel);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.Location = new System.Drawing.Point(0, 229);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(282, 40);
			this.panelBottom.TabIndex = 1;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonOK.Location = new System.Drawing.Point(62, 9);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonCancel.Location = new System.Drawing.Point(145, 9);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// panelTop
			// 
			this.panelTop.Controls.Add(this.listBoxParameters);
			this.panelTop.Controls.Add(this.labelInfo);
			this.panelTop.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTop.DockPadding.All = 5;
			this.panelTop.Location = new System.Drawing.Point(0, 0);
			this.panelTop.Name = "panelTop";
			this.panelTop.Size = new System.Drawing.Size(282, 229);
			this.panelTop.TabIndex = 0;
			// 
			// listBoxParameters
			// 
			this.listBoxParameters.Dock = System.Windows.Forms.DockStyle.Fill;
			this.listBoxParameters.IntegralHeight = false;
			this.listBoxParameters.Location = new System.Drawing.Point(5, 28);
			this.listBoxParameters.Name = "listBoxParameters";
			this.listBoxParameters.Size = new System.Drawing.Size(272, 196);
			this.listBoxParameters.Sorted = true;
			this.listBoxParameters.TabIndex = 0;
			this.listBoxParameters.SelectedIndexChanged += new System.EventHandler(this.OnListBoxParametersSelectedIndexChanged);
			this.listBoxParameters.DoubleClick += new System.EventHandler(this.OnListBoxParametersDoubleClick);
			// 
			// labelInfo
			// 
			this.labelInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelInfo.Location = new System.Drawing.Point(5, 5);
			this.labelInfo.Name = "labelInfo";
			this.labelInfo.Size = new System.Drawing.Size(272, 23);
			this.labelInfo.TabIndex = 1;
			this.labelInfo.Text = "Please choose the parameter to animate:";
			this.labelInfo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ParameterSelectionDialog
			// 
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(282, 269);
			this.Controls.Add(this.panelTop);
			this.Controls.Add(this.panelBottom);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ParameterSelectionDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Add Parameter";
			this.panelBottom.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// A list entry showing a parameter by its localized name.
		/// </summary>
		private class ParameterItem
		{
			private Parameter _parameter;

			public ParameterItem(Parameter parameter)
			{
				_parameter = parameter;
			}

			public Parameter Parameter
			{
				get { return _parameter; }
			}

			public override string ToString()
			{
				return _parameter.LocalizedName;
			}
		}
	}
}
