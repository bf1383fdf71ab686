/*
 * Modal WinForms dialog for editing multi-line text in one text box, with OK and Cancel buttons
 * that close it with the matching DialogResult. Callers set Value before showing it and read Value
 * afterwards. An optional font overrides the text box font. InitializeComponent runs first in
 * every constructor and loads the layout, captions and text box styles from the form's resources.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms.Design;
using DataDynamics.SharpUI.Input;
namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public class MultilineTextEditorDialog : Form
    {
        private Panel buttonPanel;
        private Panel textPanel;
        private Button cancelButton;
        private UiTextBox textBox;
        private Button okButton;
        private System.ComponentModel.Container components = null;

        public MultilineTextEditorDialog()
        {
            InitializeComponent();            
            try
            {
                // If reading App.Icon throws, the dialog gets no icon instead of failing to
                // construct.
                this.Icon = App.Icon;
            }
            catch (Exception)
            {
                this.Icon = null;
            }
        }

        public MultilineTextEditorDialog(Font font)
            : this()
        {
            // A null font keeps the font applied from resources.
            if (font != null)
            {
                textBox.Font = font;
            }
        }

        public string Value
        {
            get
            {
                return textBox.Text;
            }
            set
            {
                textBox.Text = value;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // Focus goes to the text box so the user can type as soon as the dialog opens.
            textBox.Select();
            base.OnLoad(e);
        }

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultilineTextEditorDialog));
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.textPanel = new System.Windows.Forms.Panel();
            this.textBox = new DataDynamics.SharpUI.Input.UiTextBox();
            this.buttonPanel.SuspendLayout();
            this.textPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textBox)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            resources.ApplyResources(this.buttonPanel, "buttonPanel");
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.DockPadding.Bottom = 5;
            this.buttonPanel.DockPadding.Left = 10;
            this.buttonPanel.DockPadding.Right = 10;
            this.buttonPanel.DockPadding.Top = 5;
            this.buttonPanel.Name = "buttonPanel";
            // 
            // okButton
            // 
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Name = "okButton";
            // 
            // cancelButton
            // 
            resources.ApplyResources(this.cancelButton, "cancelButton");
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Name = "cancelButton";
            // 
            // textPanel
            // 
            resources.ApplyResources(this.textPanel, "textPanel");
            this.textPanel.Controls.Add(this.textBox);
            this.textPanel.DockPadding.All = 5;
            this.textPanel.Name = "textPanel";
            // 
            // textBox
            // 
            resources.ApplyResources(this.textBox, "textBox");
            this.textBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Standard;
            this.textBox.Multiline = true;
            this.textBox.Name = "textBox";
            this.textBox.Styles = ((DataDynamics.SharpUI.Input.UiComboBoxStyles)(resources.GetObject("textBox.Styles")));
            // 
            // MultilineTextEditorDialog
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.CancelButton = this.cancelButton;
            this.Controls.Add(this.textPanel);
            this.Controls.Add(this.buttonPanel);
            this.Name = "MultilineTextEditorDialog";
            this.buttonPanel.ResumeLayout(false);
            this.textPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textBox)).EndInit();
            this.ResumeLayout(false);

        }
    }

}
