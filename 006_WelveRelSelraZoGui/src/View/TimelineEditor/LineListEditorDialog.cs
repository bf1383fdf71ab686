/*
 * Modal dialog for editing a list of Line objects: a list box on the left names each line, and a
 * property grid on the right edits the selected one through a PropertyBag built by reflection.
 * Loading or adding a line appends it to the internal list and the list box and renames it from
 * its NamePrefix and position. Grid reads and writes go back to the selected line by property
 * name, except font properties, which are left to FontResourceSelectionEditor. Value returns the
 * internal list, which the caller takes on OK.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

using WelveRel.SelraZo.Gui.Model;
using DataDynamics.SharpUI.Input;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	public class LineListEditorDialog : System.Windows.Forms.Form
	{
		#region Eingebettete Eigenschaften
		/// <summary>
		/// Die Zeilen.
		/// </summary>
		public System.Collections.IList Value
		{
			get
			{
				// Returns the dialog's own list, not the one passed to the setter.
				return _lines;
			}
			set
			{
				// Each incoming line is re-added through AddLine, so it is renamed by its
				// position.
				_lines.Clear();
				if(value != null)
				{
					foreach(Line line in value)
					{
						AddLine(line);
					}
				}
			}
		}
		#endregion

		#region private Felder
		/// <summary>
		/// Holds the same Line objects shown in lineListBox, in the order they were added.
		/// </summary>
		private IList _lines = new ArrayList();
		#endregion


		#region Designer-Felder
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Panel panelCaption;
		private System.Windows.Forms.Label labelCaptionListView;
		private System.Windows.Forms.Panel panelAddRemove;
		private System.Windows.Forms.Button buttonAddLine;
		private System.Windows.Forms.ImageList buttonImages;
		private System.Windows.Forms.Button buttonRemoveLine;
		private System.Windows.Forms.Panel panelRight;
		private PropertyGridEx propertyGrid;
		private System.Windows.Forms.Panel panelBottomProperties;
		private System.Windows.Forms.Panel panelCaptionProperties;
		private System.Windows.Forms.Label labelCaptionProperties;
		private System.Windows.Forms.Splitter splitter1;
		private System.Windows.Forms.Panel panelBottom;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.ComponentModel.IContainer components;
		#endregion

		private UiListBox lineListBox;
		#region Designer-generierter Code

		/// <summary>
		/// Lays out the list with add and remove buttons on the left, a splitter, the property grid
		/// on the right, and OK and Cancel at the bottom. Those two buttons carry DialogResult
		/// values that close the modal dialog.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(LineListEditorDialog));
			this.panelLeft = new System.Windows.Forms.Panel();
			this.lineListBox = new DataDynamics.SharpUI.Input.UiListBox();
			this.panelCaption = new System.Windows.Forms.Panel();
			this.labelCaptionListView = new System.Windows.Forms.Label();
			this.panelAddRemove = new System.Windows.Forms.Panel();
			this.buttonAddLine = new System.Windows.Forms.Button();
			this.buttonImages = new System.Windows.Forms.ImageList(this.components);
			this.buttonRemoveLine = new System.Windows.Forms.Button();
			this.panelRight = new System.Windows.Forms.Panel();
			this.propertyGrid = new PropertyGridEx();
			this.panelBottomProperties = new System.Windows.Forms.Panel();
			this.panelCaptionProperties = new System.Windows.Forms.Panel();
			this.labelCaptionProperties = new System.Windows.Forms.Label();
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panelBottom = new System.Windows.Forms.Panel();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.buttonOK = new System.Windows.Forms.Button();
			this.panelLeft.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.lineListBox)).BeginInit();
			this.panelCaption.SuspendLayout();
			this.panelAddRemove.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.panelCaptionProperties.SuspendLayout();
			this.panelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelLeft
			// 
			this.panelLeft.Controls.Add(this.lineListBox);
			this.panelLeft.Controls.Add(this.panelCaption);
			this.panelLeft.Controls.Add(this.panelAddRemove);
			this.panelLeft.Dock = System.Windows.Forms.DockStyle.Left;
			this.panelLeft.DockPadding.All = 5;
			this.panelLeft.Location = new System.Drawing.Point(0, 0);
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.Size = new System.Drawing.Size(184, 493);
			this.panelLeft.TabIndex = 5;
			// 
			// lineListBox
			// 
			this.lineListBox.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lineListBox.FlatStyle = DataDynamics.Shared.UiFlatStyle.Standard;
			this.lineListBox.Location = new System.Drawing.Point(5, 40);
			this.lineListBox.Name = "lineListBox";
			this.lineListBox.Size = new System.Drawing.Size(174, 408);
			this.lineListBox.TabIndex = 4;
			this.lineListBox.Value = -1;
			this.lineListBox.SelectedIndexChanged += new System.EventHandler(this.OnListBoxSelectedIndexChanged);
			// 
			// panelCaption
			// 
			this.panelCaption.Controls.Add(this.labelCaptionListView);
			this.panelCaption.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaption.Location = new System.Drawing.Point(5, 5);
			this.panelCaption.Name = "panelCaption";
			this.panelCaption.Size = new System.Drawing.Size(174, 35);
			this.panelCaption.TabIndex = 3;
			// 
			// labelCaptionListView
			// 
			this.labelCaptionListView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCaptionListView.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelCaptionListView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCaptionListView.Location = new System.Drawing.Point(0, 0);
			this.labelCaptionListView.Name = "labelCaptionListView";
			this.labelCaptionListView.Size = new System.Drawing.Size(174, 35);
			this.labelCaptionListView.TabIndex = 0;
			this.labelCaptionListView.Text = "Lines:";
			this.labelCaptionListView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panelAddRemove
			// 
			this.panelAddRemove.Controls.Add(this.buttonAddLine);
			this.panelAddRemove.Controls.Add(this.buttonRemoveLine);
			this.panelAddRemove.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelAddRemove.Location = new System.Drawing.Point(5, 448);
			this.panelAddRemove.Name = "panelAddRemove";
			this.panelAddRemove.Size = new System.Drawing.Size(174, 40);
			this.panelAddRemove.TabIndex = 1;
			// 
			// buttonAddLine
			// 
			this.buttonAddLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonAddLine.ImageIndex = 0;
			this.buttonAddLine.ImageList = this.buttonImages;
			this.buttonAddLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonAddLine.Location = new System.Drawing.Point(8, 8);
			this.buttonAddLine.Name = "buttonAddLine";
			this.buttonAddLine.Size = new System.Drawing.Size(32, 23);
			this.buttonAddLine.TabIndex = 0;
			this.buttonAddLine.Click += new System.EventHandler(this.OnAddLine);
			// 
			// buttonImages
			// 
			this.buttonImages.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.buttonImages.ImageSize = new System.Drawing.Size(16, 16);
			this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImages.ImageStream")));
			this.buttonImages.TransparentColor = System.Drawing.Color.Yellow;
			// 
			// buttonRemoveLine
			// 
			this.buttonRemoveLine.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.buttonRemoveLine.ImageIndex = 1;
			this.buttonRemoveLine.ImageList = this.buttonImages;
			this.buttonRemoveLine.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonRemoveLine.Location = new System.Drawing.Point(48, 8);
			this.buttonRemoveLine.Name = "buttonRemoveLine";
			this.buttonRemoveLine.Size = new System.Drawing.Size(32, 23);
			this.buttonRemoveLine.TabIndex = 0;
			this.buttonRemoveLine.Click += new System.EventHandler(this.OnRemoveLine);
			// 
			// panelRight
			// 
			this.panelRight.Controls.Add(this.propertyGrid);
			this.panelRight.Controls.Add(this.panelBottomProperties);
			this.panelRight.Controls.Add(this.panelCaptionProperties);
			this.panelRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelRight.DockPadding.All = 5;
			this.panelRight.Location = new System.Drawing.Point(187, 0);
			this.panelRight.Name = "panelRight";
			this.panelRight.Size = new System.Drawing.Size(445, 493);
			this.panelRight.TabIndex = 7;
			// 
			// propertyGrid
			// 
			this.propertyGrid.CommandsVisibleIfAvailable = true;
			this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.propertyGrid.LargeButtons = false;
			this.propertyGrid.LineColor = System.Drawing.SystemColors.ScrollBar;
			this.propertyGrid.Location = new System.Drawing.Point(5, 40);
			this.propertyGrid.Name = "propertyGrid";
			this.propertyGrid.Size = new System.Drawing.Size(435, 408);
			this.propertyGrid.TabIndex = 6;
			this.propertyGrid.Text = "propertyGrid1";
			this.propertyGrid.ViewBackColor = System.Drawing.SystemColors.Window;
			this.propertyGrid.ViewForeColor = System.Drawing.SystemColors.WindowText;
			// 
			// panelBottomProperties
			// 
			this.panelBottomProperties.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottomProperties.Location = new System.Drawing.Point(5, 448);
			this.panelBottomProperties.Name = "panelBottomProperties";
			this.panelBottomProperties.Size = new System.Drawing.Size(435, 40);
			this.panelBottomProperties.TabIndex = 5;
			// 
			// panelCaptionProperties
			// 
			this.panelCaptionProperties.Controls.Add(this.labelCaptionProperties);
			this.panelCaptionProperties.Dock = System.Windows.Forms.DockStyle.Top;
			this.panelCaptionProperties.Location = new System.Drawing.Point(5, 5);
			this.panelCaptionProperties.Name = "panelCaptionProperties";
			this.panelCaptionProperties.Size = new System.Drawing.Size(435, 35);
			this.panelCaptionProperties.TabIndex = 4;
			// 
			// labelCaptionProperties
			// 
			this.labelCaptionProperties.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelCaptionProperties.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.labelCaptionProperties.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.labelCaptionProperties.Location = new System.Drawing.Point(0, 0);
			this.labelCaptionProperties.Name = "labelCaptionProperties";
			this.labelCaptionProperties.Size = new System.Drawing.Size(435, 35);
			this.labelCaptionProperties.TabIndex = 0;
			this.labelCaptionProperties.Text = "Properties:";
			this.labelCaptionProperties.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// splitter1
			// 
			this.splitter1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.splitter1.Location = new System.Drawing.Point(184, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 493);
			this.splitter1.TabIndex = 6;
			this.splitter1.TabStop = false;
			// 
			// panelBottom
			// 
			this.panelBottom.Controls.Add(this.buttonCancel);
			this.panelBottom.Controls.Add(this.buttonOK);
			this.panelBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panelBottom.DockPadding.All = 5;
			this.panelBottom.Location = new System.Drawing.Point(0, 493);
			this.panelBottom.Name = "panelBottom";
			this.panelBottom.Size = new System.Drawing.Size(632, 40);
			this.panelBottom.TabIndex = 4;
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonCancel.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonCancel.Location = new System.Drawing.Point(552, 8);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.TabIndex = 1;
			this.buttonCancel.Text = "Cancel";
			// 
			// buttonOK
			// 
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonOK.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.buttonOK.Location = new System.Drawing.Point(464, 8);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.TabIndex = 0;
			this.buttonOK.Text = "OK";
			// 
			// LineListEditorDialog
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(632, 533);
			this.Controls.Add(this.panelRight);
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.panelLeft);
			this.Controls.Add(this.panelBottom);
			this.Name = "LineListEditorDialog";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LineListEditorDialog";
			this.panelLeft.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.lineListBox)).EndInit();
			this.panelCaption.ResumeLayout(false);
			this.panelAddRemove.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.panelCaptionProperties.ResumeLayout(false);
			this.panelBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#region Konstruktor
		public LineListEditorDialog()
		{
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();

			//Icon setzen
			try
			{
				// If reading the application icon throws, the dialog falls back to no icon instead
				// of failing to open.
				this.Icon = App.Icon;
			}
			catch(Exception)
			{
				this.Icon = null;
			}
			this.Text = App.ApplicationTitle + " | " + this.Text;

			// Captured after InitializeComponent so it holds the designer caption, which
			// UpdateCaptionProperties uses as the fixed prefix.
			_captionPropertiesBeginning = labelCaptionProperties.Text;
		}

		#endregion

		#region private-Methoden
		/// <summary>
		/// Bereinigung aller verwendeten Ressourcen.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void AddLine(Line line)
		{
			// The name number is one-based and taken from the current item count: with two items
			// present, the new line becomes its NamePrefix plus 3.
			int num = lineListBox.Items.Count + 1;
			line.Name = line.NamePrefix + num.ToString();
			_lines.Add(line);
			this.lineListBox.Items.Add(new UiListItem(line.Name, line));
			this.lineListBox.SelectedIndex = num - 1; //einfach Index des neuen Items setzen, damit wird automatisch das neue Item selectiert
		}

		private void RemoveLine(Line line)
		{
			if(line == null) return;

			_lines.Remove(line);
			// If the removed line is the selected one, the grid and caption are cleared before its
			// list item goes.
			Line last = lineListBox.SelectedItem != null ? lineListBox.SelectedItem.ItemData as Line : null;
			if(last == line)
			{
				propertyGrid.SelectedObject = null;
				this.UpdateCaptionProperties(null);
			}

			UiListItem item = null;
			// Finds the list item whose ItemData is this line; nothing is removed from the list
			// box if none matches.
			foreach(UiListItem i in lineListBox.Items)
			{
				if(i.ItemData as Line == line)
				{
					item = i;
					break;
				}
			}

			if(item != null)
			{
				lineListBox.Items.Remove(item);
			}
		}

		private void UpdateCaptionProperties(Line selected)
		{
			// Resets to the stored prefix first so names never pile up; with a line named A1 the
			// caption reads Properties: A1.
			labelCaptionProperties.Text = _captionPropertiesBeginning;
			if(selected != null)
			{
				labelCaptionProperties.Text += " " + selected.Name;
			}
		}

		#endregion

		#region Eventhandler

		private void OnListBoxSelectedIndexChanged(object sender, System.EventArgs e)
		{	
			//NOTE:	Das, was im PropertyGrid angezeigt wird, ist nicht das Objekt
			//select, sondern die Werte in einem Wrapper-Objekt wie im MSDN-Artikel
			//"How to: Create a Custom Type Converter"

			Line l = null;
			if(lineListBox.SelectedItem != null)
				l = lineListBox.SelectedItem.ItemData as Line;

			// An empty bag is shown when nothing is selected, and no value handlers are attached
			// to it.
			PropertyBag bag = new PropertyBag();
			if(l != null)
			{
				foreach(PropertyInfo pi in typeof(Line).GetProperties())
				{
					// Only writable properties not marked Browsable(false) appear in the grid.
					bool visible = true;
					if(!pi.CanWrite)
						visible = false;

					foreach(Attribute a in pi.GetCustomAttributes(true))
					{
						if((a is BrowsableAttribute) && !((a as BrowsableAttribute).Browsable))
						{
							visible = false;
							break;
						}
					}

					if(visible)
					{
						PropertySpec ps = new PropertySpec(pi, pi.GetValue(l, null));
						if(pi.PropertyType == typeof(System.Drawing.Font)) //FontResourceSelectionEditor darf nicht auf rohem Font-Typ arbeiten, damit man noch name ändern kann!!
						{
							ps.TypeName = typeof(FontResource).AssemblyQualifiedName;
							ps.EditorTypeName = typeof(FontResourceSelectionEditor).AssemblyQualifiedName;
						}
						bag.Properties.Add(ps);
					}
				}

				bag.GetValue += new PropertySpecEventHandler(this.OnGetValue);
				bag.SetValue += new PropertySpecEventHandler(this.OnSetValue);
			}
			propertyGrid.SelectedObject = bag;
			
			this.UpdateCaptionProperties(l);
		}

		private void OnAddLine(object sender, System.EventArgs e)
		{
			// The new line is appended and selected, and the caption is updated here as well.
			Line l = new Line();
			AddLine(l);

			this.UpdateCaptionProperties(l);
		}

		private void OnRemoveLine(object sender, System.EventArgs e)
		{
			// Does nothing without a selection; otherwise the grid and caption are cleared after
			// removal.
			if(lineListBox.SelectedItem != null)
			{
				Line l = lineListBox.SelectedItem.ItemData as Line;
				RemoveLine(l);
				propertyGrid.SelectedObject = null;
				this.UpdateCaptionProperties(null);
			}
		}

		private void OnGetValue(object sender, PropertySpecEventArgs evtArgs)
		{			
			// Reads from whichever line is selected at the time of the call, looked up by property
			// name through reflection.
			if(lineListBox.SelectedItem != null)
			{
				Line l = lineListBox.SelectedItem.ItemData as Line;

				if(evtArgs.Property.TypeName == typeof(FontResource).AssemblyQualifiedName)
					return; //NOTE: lass FontResourceSelectionEditor machen bzw. TypeConversion benutzen; sonst behält man immer alten Namen!!

				evtArgs.Value = l.GetType().GetProperty(evtArgs.Property.PropertyName).GetValue(l, null);
			}
		}

		private void OnSetValue(object sender, PropertySpecEventArgs evtArgs)
		{
			if(lineListBox.SelectedItem != null)
			{
				Line l = lineListBox.SelectedItem.ItemData as Line;

				if(evtArgs.Property.TypeName == typeof(FontResource).AssemblyQualifiedName)
					return; //NOTE: lass FontResourceSelectionEditor machen bzw. TypeConversion benutzen; sonst behält man immer alten Namen!!

				// Writes the grid's value straight onto the selected line's property of the same
				// name.
				l.GetType().GetProperty(evtArgs.Property.PropertyName).SetValue(l, evtArgs.Value, null);
			}
		}

		#endregion

		/// <summary>
		/// Caption text as set in the designer; see the constructor.
		/// </summary>
		private string _captionPropertiesBeginning;

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Returning true marks the key handled, so Tab and Shift+Tab never move focus between
			// controls.
			if(Keys.Tab==keyData||(Keys.Shift|Keys.Tab)==keyData)//Ausschalten von Tab und Umschalt+Tab
				return true;
			return base.ProcessCmdKey (ref msg, keyData);
		}
	}
}
