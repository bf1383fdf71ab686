/*
 * Edits a list of label objects in a modal form, with the labels in a list box on the left and the
 * selected label in a property grid on the right. The Value setter clears both the list and the
 * list box, then re-adds each label through AddLabel, which keeps _labels and the list box items
 * in step. Selecting an entry builds a PropertyBag for that label, and the bag's get and set
 * handlers read and write the label by reflection, so edits change the label objects themselves. A
 * label added with the plus button takes the first font resource of the controller's show, if the
 * show has one.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

using DataDynamics.SharpUI.Input;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Modal editor for the list of Label objects of a scale, like the LineListEditorDialog: list on the left,
	/// property grid for the selected label on the right. A new label gets the first font resource of the
	/// controller's show.
	/// </summary>
	public class LabelListEditorDialog : Form
	{
		private Controller _controller;
		private IList _labels = new ArrayList();
		/// <summary>
		/// Caption text from InitializeComponent; UpdateCaptionProperties starts from it each time
		/// so label names never pile up.
		/// </summary>
		private string _captionPropertiesBeginning;

		private Panel panelLeft;
		private UiListBox labelListBox;
		private System.Windows.Forms.Label labelCaptionListView;
		private Panel panelAddRemove;
		private Button buttonAddLabel;
		private Button buttonRemoveLabel;
		private Splitter splitter;
		private Panel panelRight;
		private System.Windows.Forms.Label labelCaptionProperties;
		private PropertyGridEx propertyGrid;
		private Panel panelBottom;
		private Button buttonOK;
		private Button buttonCancel;

		/// <summary>
		/// Creates the dialog for the labels of the controller's show.
		/// </summary>
		public LabelListEditorDialog(Controller controller)
		{
			_controller = controller;
			InitializeComponent();
			try
			{
				// A failing icon leaves the dialog without one instead of aborting construction.
				this.Icon = App.Icon;
			}
			catch (Exception)
			{
				this.Icon = null;
			}
			this.Text = App.ApplicationTitle + " | " + this.Text;
			// Must run after InitializeComponent, because it reads the designer's caption text.
			_captionPropertiesBeginning = labelCaptionProperties.Text;
		}

		/// <summary>
		/// The labels. Value returns the dialog's own list, not a copy.
		/// </summary>
		public IList Value
		{
			get
			{
				return _labels;
			}
			set
			{
				_labels.Clear();
				labelListBox.Items.Clear();
				if (value != null)
				{
					foreach (Model.Label label in value)
					{
						AddLabel(label);
					}
				}
			}
		}

		private void InitializeComponent()
		{
			this.panelLeft = new Panel();
			this.labelListBox = new UiListBox();
			this.labelCaptionListView = new System.Windows.Forms.Label();
			this.panelAddRemove = new Panel();
			this.buttonAddLabel = new Button();
			this.buttonRemoveLabel = new Button();
			this.splitter = new Splitter();
			this.panelRight = new Panel();
			this.labelCaptionProperties = new System.Windows.Forms.Label();
			this.propertyGrid = new PropertyGridEx();
			this.panelBottom = new Panel();
			this.buttonOK = new Button();
			this.buttonCancel = new Button();
			((ISupportInitialize)(this.labelListBox)).BeginInit();
			this.SuspendLayout();

			this.labelListBox.Dock = DockStyle.Fill;
			this.labelListBox.SelectedIndexChanged += new EventHandler(this.OnListBoxSelectedIndexChanged);
			this.labelCaptionListView.Dock = DockStyle.Top;
			this.labelCaptionListView.Height = 35;
			this.labelCaptionListView.Text = "Labels:";
			this.labelCaptionListView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.buttonAddLabel.Location = new System.Drawing.Point(8, 8);
			this.buttonAddLabel.Size = new System.Drawing.Size(32, 23);
			this.buttonAddLabel.Text = "+";
			this.buttonAddLabel.Click += new EventHandler(this.OnAddLabel);
			this.buttonRemoveLabel.Location = new System.Drawing.Point(48, 8);
			this.buttonRemoveLabel.Size = new System.Drawing.Size(32, 23);
			this.buttonRemoveLabel.Text = "-";
			this.buttonRemoveLabel.Click += new EventHandler(this.OnRemoveLabel);
			this.panelAddRemove.Dock = DockStyle.Bottom;
			this.panelAddRemove.Height = 40;
			this.panelAddRemove.Controls.Add(this.buttonAddLabel);
			this.panelAddRemove.Controls.Add(this.buttonRemoveLabel);
			this.panelLeft.Dock = DockStyle.Left;
			this.panelLeft.Width = 184;
			this.panelLeft.DockPadding.All = 5;
			this.panelLeft.Controls.Add(this.labelListBox);
			this.panelLeft.Controls.Add(this.labelCaptionListView);
			this.panelLeft.Controls.Add(this.panelAddRemove);

			this.splitter.Location = new System.Drawing.Point(184, 0);
			this.splitter.Width = 3;

			this.labelCaptionProperties.Dock = DockStyle.Top;
			this.labelCaptionProperties.Height = 35;
			this.labelCaptionProperties.Text = "Properties:";
			this.labelCaptionProperties.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.propertyGrid.Dock = DockStyle.Fill;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.panelRight.Dock = DockStyle.Fill;
			this.panelRight.DockPadding.All = 5;
			this.panelRight.Controls.Add(this.propertyGrid);
			this.panelRight.Controls.Add(this.labelCaptionProperties);

			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonOK.DialogResult = DialogResult.OK;
			this.buttonOK.FlatStyle = FlatStyle.System;
			this.buttonOK.Location = new System.Drawing.Point(464, 8);
			this.buttonOK.Text = "OK";
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.buttonCancel.FlatStyle = FlatStyle.System;
			this.buttonCancel.Location = new System.Drawing.Point(552, 8);
			this.buttonCancel.Text = "Cancel";
			this.panelBottom.Dock = DockStyle.Bottom;
			this.panelBottom.Height = 40;
			this.panelBottom.Controls.Add(this.buttonCancel);
			this.panelBottom.Controls.Add(this.buttonOK);

			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(632, 533);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitter);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.panelBottom);
			this.Name = "LabelListEditorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "LabelListEditorDialog";
			((ISupportInitialize)(this.labelListBox)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Lists the label and selects it.
		/// </summary>
		private void AddLabel(Model.Label label)
		{
			_labels.Add(label);
			labelListBox.Items.Add(new UiListItem(label.Text, label));
			// Selecting the new entry lets OnListBoxSelectedIndexChanged show it in the grid.
			labelListBox.SelectedIndex = labelListBox.Items.Count - 1;
		}

		private void UpdateCaptionProperties(Model.Label selected)
		{
			labelCaptionProperties.Text = _captionPropertiesBeginning;
			if (selected != null)
			{
				labelCaptionProperties.Text += " " + selected.Text;
			}
		}

		private Model.Label SelectedLabel
		{
			get
			{
				// Null when nothing is selected or the item data is not a label.
				return (labelListBox.SelectedItem == null ? null : labelListBox.SelectedItem.ItemData as Model.Label);
			}
		}

		/// <summary>
		/// Shows the writable, browsable properties of the selected label in a PropertyBag, as the line dialog
		/// does; the grid reads and writes them on the label.
		/// </summary>
		private void OnListBoxSelectedIndexChanged(object sender, EventArgs e)
		{
			Model.Label label = SelectedLabel;
			// With no selection the bag stays empty and gets no handlers, so the grid offers
			// nothing to edit.
			PropertyBag bag = new PropertyBag(label);
			if (label != null)
			{
				foreach (PropertyInfo pi in typeof(Model.Label).GetProperties())
				{
					// A property is listed only if it is writable and every BrowsableAttribute on
					// it, inherited ones included, allows browsing; a writable property marked
					// Browsable(false) is hidden.
					bool visible = pi.CanWrite;
					foreach (Attribute a in pi.GetCustomAttributes(typeof(BrowsableAttribute), true))
					{
						visible = visible && (a as BrowsableAttribute).Browsable;
					}
					if (visible)
					{
						bag.Properties.Add(new PropertySpec(pi, pi.GetValue(label, null)));
					}
				}
				bag.GetValue += new PropertySpecEventHandler(this.OnGetValue);
				bag.SetValue += new PropertySpecEventHandler(this.OnSetValue);
			}
			propertyGrid.SelectedObject = bag;
			UpdateCaptionProperties(label);
		}

		/// <summary>
		/// Adds a label with the show's first font resource.
		/// </summary>
		private void OnAddLabel(object sender, EventArgs e)
		{
			Model.Label label = new Model.Label();
			// With two labels in the list the new one is numbered 3, e.g. "Label 3" from the
			// fallback format.
			label.Text = App.I18nHelper.GetStringIfDefined("labelListEditorDialog.newLabel.text", "Label {0}", _labels.Count + 1);
			if (_controller != null && _controller.Show != null)
			{
				IList fonts = _controller.Show.ResourceList.GetResourcesOfType(typeof(FontResource));
				if (fonts.Count > 0)
				{
					label.Resource = fonts[0] as FontResource;
				}
			}
			AddLabel(label);
		}

		private void OnRemoveLabel(object sender, EventArgs e)
		{
			Model.Label label = SelectedLabel;
			if (label == null)
			{
				return;
			}
			// The label leaves both the list and the list box, and the grid and caption are
			// cleared since no label is shown.
			_labels.Remove(label);
			labelListBox.Items.Remove(labelListBox.SelectedItem);
			propertyGrid.SelectedObject = null;
			UpdateCaptionProperties(null);
		}

		private void OnGetValue(object sender, PropertySpecEventArgs e)
		{
			Model.Label label = (sender as PropertyBag).AssociatedObject as Model.Label;
			// The spec's property name must match a public Label property, because the value is
			// looked up by that name on the bag's associated label.
			e.Value = label.GetType().GetProperty(e.Property.PropertyName).GetValue(label, null);
		}

		private void OnSetValue(object sender, PropertySpecEventArgs e)
		{
			Model.Label label = (sender as PropertyBag).AssociatedObject as Model.Label;
			label.GetType().GetProperty(e.Property.PropertyName).SetValue(label, e.Value, null);
		}
	}
}
