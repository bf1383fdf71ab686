/*
 * Lets the user pick one VirtualMediaType for a media file. The constructor appends the file name
 * to the label's text on a new line and fills the list with one item per given type, showing its
 * EnumDescriptionAttribute text and keeping the enum value as item data. Enter in the list, a
 * double-click or the OK button sets DialogResult to OK. OnClosing cancels any close while nothing
 * is selected, so the dialog stays open until an item is picked, after which callers read the
 * choice through SelectedMediaType.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.Model;
using log4net;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    /// <summary>
    /// Shows a modal dialog box for selecting a media type.
    /// </summary>
    public class VirtualMediaTypeDialog : System.Windows.Forms.Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="VirtualMediaTypeDialog"/> class
        /// using a given file name to show and a list of possible virtual media types.
        /// </summary>
        /// <param name="mediaFileName">Name of the media file.</param>
        /// <param name="possibleTypes">List of possible <see cref="VirtualMediaType"/>s.</param>
        public VirtualMediaTypeDialog(string mediaFileName, IList possibleTypes)
        {
            InitializeComponent();
            this.filenameLabel.Text += "\n" + mediaFileName;

            // Each element is unboxed to VirtualMediaType, so a list holding anything else throws
            // here; an empty list leaves nothing to select, and OnClosing then cancels every
            // close.
            foreach (VirtualMediaType vmType in possibleTypes)
            {
                // The description text is what the list shows, while the enum value travels as
                // item data so SelectedMediaType can return it without parsing text.
                DataDynamics.SharpUI.Input.UiListItem listItem =
                    new DataDynamics.SharpUI.Input.UiListItem(
                        EnumDescriptionAttribute.GetAsString(vmType), vmType);
                this.typeSelectionListBox.Items.Add(listItem);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Form"></see> and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// Gets the selected media type.
        /// </summary>
        /// <value>The selected media type.</value>
        public VirtualMediaType SelectedMediaType
        {
            get
            {
                // NONE stands for no choice, e.g. when read before any item has been picked.
                if (this.typeSelectionListBox.SelectedItem == null)
                {
                    return VirtualMediaType.NONE;
                }
                else
                {
                    return (VirtualMediaType)this.typeSelectionListBox.SelectedItem.ItemData;
                }
            }
        }

        /// <summary>
        /// Prevents closing the dialog while no media type is selected.
        /// </summary>
        /// <param name="e">The <see cref="System.ComponentModel.CancelEventArgs"/> instance containing the event data.</param>
        protected override void OnClosing(CancelEventArgs e)
        {
            // This covers every way of closing, including the OK button and the Enter and
            // double-click handlers, since each of them only sets DialogResult.
            if (this.typeSelectionListBox.SelectedItem == null)
            {
                e.Cancel = true;
                return;
            }
            base.OnClosing (e);
        }

        /// <summary>
        /// Focuses the type selection list when the dialog is loaded.
        /// </summary>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        protected override void OnLoad(EventArgs e)
        {
            // Gives the list keyboard focus at once, so arrow keys and Enter work without a click
            // first.
            this.typeSelectionListBox.Select();
            base.OnLoad (e);
        }

        /// <summary>
        /// Handles the KeyPress event of the type selection list box.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyPressEventArgs"/> instance containing the event data.</param>
        private void OnListBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            // Either line-ending character is treated as Enter.
            if (e.KeyChar == '\n' || e.KeyChar == '\r')
            {
                // Setting DialogResult on a modally shown form starts closing it, which then
                // passes through the check in OnClosing.
                this.DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// Handles the DoubleClick event of the type selection list box.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnListBoxDoubleClick(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private System.Windows.Forms.Panel buttonPanel;
        /// <summary>
        /// Designer code sets its DialogResult to OK, so clicking it closes the dialog the same way
        /// Enter does.
        /// </summary>
        private System.Windows.Forms.Button okButton;
        private System.ComponentModel.Container components = null;
        private System.Windows.Forms.Panel typeSelectionPanel;
        /// <summary>
        /// Holds UiListItem entries whose ItemData is a VirtualMediaType; InitializeComponent wires
        /// its KeyPress and DoubleClick events to the handlers above.
        /// </summary>
        private DataDynamics.SharpUI.Input.UiListBox typeSelectionListBox;
        /// <summary>
        /// Its text comes from resources, and the constructor appends the file name to it.
        /// </summary>
        private System.Windows.Forms.Label filenameLabel;

        /// <remarks>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </remarks>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(VirtualMediaTypeDialog));
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.typeSelectionPanel = new System.Windows.Forms.Panel();
            this.typeSelectionListBox = new DataDynamics.SharpUI.Input.UiListBox();
            this.filenameLabel = new System.Windows.Forms.Label();
            this.buttonPanel.SuspendLayout();
            this.typeSelectionPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.typeSelectionListBox)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.AccessibleDescription = resources.GetString("buttonPanel.AccessibleDescription");
            this.buttonPanel.AccessibleName = resources.GetString("buttonPanel.AccessibleName");
            this.buttonPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonPanel.Anchor")));
            this.buttonPanel.AutoScroll = ((bool)(resources.GetObject("buttonPanel.AutoScroll")));
            this.buttonPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("buttonPanel.AutoScrollMargin")));
            this.buttonPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("buttonPanel.AutoScrollMinSize")));
            this.buttonPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonPanel.BackgroundImage")));
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonPanel.Dock")));
            this.buttonPanel.Enabled = ((bool)(resources.GetObject("buttonPanel.Enabled")));
            this.buttonPanel.Font = ((System.Drawing.Font)(resources.GetObject("buttonPanel.Font")));
            this.buttonPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonPanel.ImeMode")));
            this.buttonPanel.Location = ((System.Drawing.Point)(resources.GetObject("buttonPanel.Location")));
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonPanel.RightToLeft")));
            this.buttonPanel.Size = ((System.Drawing.Size)(resources.GetObject("buttonPanel.Size")));
            this.buttonPanel.TabIndex = ((int)(resources.GetObject("buttonPanel.TabIndex")));
            this.buttonPanel.Text = resources.GetString("buttonPanel.Text");
            this.buttonPanel.Visible = ((bool)(resources.GetObject("buttonPanel.Visible")));
            // 
            // okButton
            // 
            this.okButton.AccessibleDescription = resources.GetString("okButton.AccessibleDescription");
            this.okButton.AccessibleName = resources.GetString("okButton.AccessibleName");
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("okButton.Anchor")));
            this.okButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("okButton.BackgroundImage")));
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("okButton.Dock")));
            this.okButton.Enabled = ((bool)(resources.GetObject("okButton.Enabled")));
            this.okButton.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("okButton.FlatStyle")));
            this.okButton.Font = ((System.Drawing.Font)(resources.GetObject("okButton.Font")));
            this.okButton.Image = ((System.Drawing.Image)(resources.GetObject("okButton.Image")));
            this.okButton.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.ImageAlign")));
            this.okButton.ImageIndex = ((int)(resources.GetObject("okButton.ImageIndex")));
            this.okButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("okButton.ImeMode")));
            this.okButton.Location = ((System.Drawing.Point)(resources.GetObject("okButton.Location")));
            this.okButton.Name = "okButton";
            this.okButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("okButton.RightToLeft")));
            this.okButton.Size = ((System.Drawing.Size)(resources.GetObject("okButton.Size")));
            this.okButton.TabIndex = ((int)(resources.GetObject("okButton.TabIndex")));
            this.okButton.Text = resources.GetString("okButton.Text");
            this.okButton.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("okButton.TextAlign")));
            this.okButton.Visible = ((bool)(resources.GetObject("okButton.Visible")));
            // 
            // typeSelectionPanel
            // 
            this.typeSelectionPanel.AccessibleDescription = resources.GetString("typeSelectionPanel.AccessibleDescription");
            this.typeSelectionPanel.AccessibleName = resources.GetString("typeSelectionPanel.AccessibleName");
            this.typeSelectionPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("typeSelectionPanel.Anchor")));
            this.typeSelectionPanel.AutoScroll = ((bool)(resources.GetObject("typeSelectionPanel.AutoScroll")));
            this.typeSelectionPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("typeSelectionPanel.AutoScrollMargin")));
            this.typeSelectionPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("typeSelectionPanel.AutoScrollMinSize")));
            this.typeSelectionPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("typeSelectionPanel.BackgroundImage")));
            this.typeSelectionPanel.Controls.Add(this.typeSelectionListBox);
            this.typeSelectionPanel.Controls.Add(this.filenameLabel);
            this.typeSelectionPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("typeSelectionPanel.Dock")));
            this.typeSelectionPanel.DockPadding.All = 5;
            this.typeSelectionPanel.Enabled = ((bool)(resources.GetObject("typeSelectionPanel.Enabled")));
            this.typeSelectionPanel.Font = ((System.Drawing.Font)(resources.GetObject("typeSelectionPanel.Font")));
            this.typeSelectionPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("typeSelectionPanel.ImeMode")));
            this.typeSelectionPanel.Location = ((System.Drawing.Point)(resources.GetObject("typeSelectionPanel.Location")));
            this.typeSelectionPanel.Name = "typeSelectionPanel";
            this.typeSelectionPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("typeSelectionPanel.RightToLeft")));
            this.typeSelectionPanel.Size = ((System.Drawing.Size)(resources.GetObject("typeSelectionPanel.Size")));
            this.typeSelectionPanel.TabIndex = ((int)(resources.GetObject("typeSelectionPanel.TabIndex")));
            this.typeSelectionPanel.Text = resources.GetString("typeSelectionPanel.Text");
            this.typeSelectionPanel.Visible = ((bool)(resources.GetObject("typeSelectionPanel.Visible")));
            // 
            // typeSelectionListBox
            // 
            this.typeSelectionListBox.AccessibleDescription = resources.GetString("typeSelectionListBox.AccessibleDescription");
            this.typeSelectionListBox.AccessibleName = resources.GetString("typeSelectionListBox.AccessibleName");
            this.typeSelectionListBox.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("typeSelectionListBox.Anchor")));
            this.typeSelectionListBox.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("typeSelectionListBox.BackgroundImage")));
            this.typeSelectionListBox.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("typeSelectionListBox.Dock")));
            this.typeSelectionListBox.Enabled = ((bool)(resources.GetObject("typeSelectionListBox.Enabled")));
            this.typeSelectionListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Flat;
            this.typeSelectionListBox.Font = ((System.Drawing.Font)(resources.GetObject("typeSelectionListBox.Font")));
            this.typeSelectionListBox.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("typeSelectionListBox.ImeMode")));
            this.typeSelectionListBox.Location = ((System.Drawing.Point)(resources.GetObject("typeSelectionListBox.Location")));
            this.typeSelectionListBox.Name = "typeSelectionListBox";
            this.typeSelectionListBox.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("typeSelectionListBox.RightToLeft")));
            this.typeSelectionListBox.Size = ((System.Drawing.Size)(resources.GetObject("typeSelectionListBox.Size")));
            this.typeSelectionListBox.Styles = ((DataDynamics.SharpUI.Input.UiListBoxStyles)(resources.GetObject("typeSelectionListBox.Styles")));
            this.typeSelectionListBox.TabIndex = ((int)(resources.GetObject("typeSelectionListBox.TabIndex")));
            this.typeSelectionListBox.Value = -1;
            this.typeSelectionListBox.Visible = ((bool)(resources.GetObject("typeSelectionListBox.Visible")));
            this.typeSelectionListBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnListBoxKeyPress);
            this.typeSelectionListBox.DoubleClick += new System.EventHandler(this.OnListBoxDoubleClick);
            // 
            // filenameLabel
            // 
            this.filenameLabel.AccessibleDescription = resources.GetString("filenameLabel.AccessibleDescription");
            this.filenameLabel.AccessibleName = resources.GetString("filenameLabel.AccessibleName");
            this.filenameLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("filenameLabel.Anchor")));
            this.filenameLabel.AutoSize = ((bool)(resources.GetObject("filenameLabel.AutoSize")));
            this.filenameLabel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("filenameLabel.Dock")));
            this.filenameLabel.Enabled = ((bool)(resources.GetObject("filenameLabel.Enabled")));
            this.filenameLabel.Font = ((System.Drawing.Font)(resources.GetObject("filenameLabel.Font")));
            this.filenameLabel.Image = ((System.Drawing.Image)(resources.GetObject("filenameLabel.Image")));
            this.filenameLabel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("filenameLabel.ImageAlign")));
            this.filenameLabel.ImageIndex = ((int)(resources.GetObject("filenameLabel.ImageIndex")));
            this.filenameLabel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("filenameLabel.ImeMode")));
            this.filenameLabel.Location = ((System.Drawing.Point)(resources.GetObject("filenameLabel.Location")));
            this.filenameLabel.Name = "filenameLabel";
            this.filenameLabel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("filenameLabel.RightToLeft")));
            this.filenameLabel.Size = ((System.Drawing.Size)(resources.GetObject("filenameLabel.Size")));
            this.filenameLabel.TabIndex = ((int)(resources.GetObject("filenameLabel.TabIndex")));
            this.filenameLabel.Text = resources.GetString("filenameLabel.Text");
            this.filenameLabel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("filenameLabel.TextAlign")));
            this.filenameLabel.Visible = ((bool)(resources.GetObject("filenameLabel.Visible")));
            // 
            // VirtualMediaTypeDialog
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
            this.ControlBox = false;
            this.Controls.Add(this.typeSelectionPanel);
            this.Controls.Add(this.buttonPanel);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
            this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
            this.Name = "VirtualMediaTypeDialog";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
            this.Text = resources.GetString("$this.Text");
            this.buttonPanel.ResumeLayout(false);
            this.typeSelectionPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.typeSelectionListBox)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
