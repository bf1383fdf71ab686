// Stand-in for DataDynamics.SharpUI.Toolbars.UiToolbarManager (SharpUI library, not served by any registry).
// Puts its menubars (MenuStrip), popup menus and tool windows on its Parent control and runs the
// commands' keyboard shortcuts wherever the focus is in the Parent (a message filter sees the keys
// before any control can keep them). Only the members 006 and 007 call are here.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars
{
	/// <summary>Handler of the toolbar events (Command.Executed, ToolWindow.LocationChanged and Resize).</summary>
	public delegate void ToolbarManagerEventHandler(object sender, ToolbarManagerEventArgs e);

	/// <summary>Data of a toolbar event.</summary>
	public class ToolbarManagerEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Holds the bands, commands and tool windows of one form or user control and shows them on
	/// its Parent.
	/// </summary>
	[Designer("DataDynamics.SharpUI.Toolbars.Design.TbmDesigner, DataDynamics.SharpUI.Toolbars.Design")]
	[DesignerSerializer("DataDynamics.SharpUI.Toolbars.Design.TbmCodeDomSerializer, DataDynamics.SharpUI.Toolbars.Design", DesignNames.CodeDomSerializer)]
	public class UiToolbarManager : Component, IMessageFilter
	{
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		private BandCollection _bands;
		private CommandCollection _commands;
		private ToolWindowCollection _toolWindows;
		private EzMdiOptions _ezMdiOptions = new EzMdiOptions();
		private ToolWindowOptions _toolWindowOptions = new ToolWindowOptions();
		private ImageList _customizeImages = new ImageList();
		private Control _parent;
		private ToolWindow _activeToolWindow;
		// Controls this manager put on its Parent, outermost (docked first) first.
		private ArrayList _placed = new ArrayList();
		// One docking area (panel and splitter) for each side tool windows dock to.
		private Hashtable _areas = new Hashtable();
		private bool _arranging;
		private bool _layingOut;

		private bool _adaptiveMenus;
		private int _adaptiveUIThreshold;
		private bool _allowAutoHide;
		private bool _allowCustomize;
		private bool _allowExpandCollapse;
		private Color _backColor = SystemColors.Control;
		private Image _backgroundPicture;
		private bool _displayKeysInTooltips;
		private bool _displayTooltips = true;
		private bool _ezMdiContainer;
		private bool _fillDockingRow;
		private Font _font;
		private Color _foreColor = SystemColors.ControlText;
		private int _fullMenusDelay;
		private Color _highlightColor = SystemColors.Highlight;
		private bool _largeIcons;
		private MenuAnimationTypes _menuAnimation;
		private Font _menuFont;
		private bool _mergeToolbars;
		private bool _showFullMenusAfterDelay;
		private bool _showPopupShadow;
		private bool _smoothIconColors;
		private ToolbarStyles _toolbarStyle;

		/// <summary>Creates an empty manager; set Parent to show it.</summary>
		public UiToolbarManager()
		{
			_bands = new BandCollection(this);
			_commands = new CommandCollection(this);
			_toolWindows = new ToolWindowCollection(this);
		}

		/// <summary>The bands (menubars and popup menus).</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BandCollection Bands
		{
			get { return _bands; }
		}

		/// <summary>The commands; their shortcut keys work while the focus is in the Parent.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public CommandCollection Commands
		{
			get { return _commands; }
		}

		/// <summary>The tool windows.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolWindowCollection ToolWindows
		{
			get { return _toolWindows; }
		}

		/// <summary>Options of the tabbed document area.</summary>
		public EzMdiOptions EzMdiOptions
		{
			get { return _ezMdiOptions; }
		}

		/// <summary>Options of the tool windows.</summary>
		public ToolWindowOptions ToolWindowOptions
		{
			get { return _toolWindowOptions; }
		}

		/// <summary>Images of the customize dialog.</summary>
		public ImageList CustomizeImages
		{
			get { return _customizeImages; }
		}

		/// <summary>The form or control the bands and tool windows are shown on.</summary>
		[DefaultValue(null)]
		public Control Parent
		{
			get { return _parent; }
			set
			{
				if (_parent == value)
				{
					return;
				}
				if (_parent != null)
				{
					Application.RemoveMessageFilter(this);
					_parent.ControlAdded -= new ControlEventHandler(OnParentControlAdded);
					_parent.VisibleChanged -= new EventHandler(OnParentVisibleChanged);
					foreach (Control c in _placed)
					{
						_parent.Controls.Remove(c);
					}
				}
				_parent = value;
				if (_parent != null && !InDesigner)
				{
					Application.AddMessageFilter(this);
					_parent.ControlAdded += new ControlEventHandler(OnParentControlAdded);
					_parent.VisibleChanged += new EventHandler(OnParentVisibleChanged);
					foreach (Control c in _placed)
					{
						_parent.Controls.Add(c);
					}
					Arrange();
					foreach (Band band in _bands)
					{
						SetMainMenu(band);
					}
				}
				foreach (ToolWindow tw in _toolWindows)
				{
					tw.Place();
				}
			}
		}

		/// <summary>The tool window that has the focus.</summary>
		[DefaultValue(null)]
		public ToolWindow ActiveToolWindow
		{
			get { return _activeToolWindow; }
			set
			{
				_activeToolWindow = value;
				if (value != null && value.HostedControl != null && value.HostedControl.CanFocus)
				{
					value.HostedControl.Focus();
				}
			}
		}

		/// <summary>Every band, tool, command and tool window of this manager (the designer deletes them with it).</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICollection SubComponents
		{
			get
			{
				ArrayList all = new ArrayList();
				foreach (Band band in _bands)
				{
					all.Add(band);
					all.AddRange(band.SubComponents);
				}
				foreach (Command command in _commands)
				{
					all.Add(command);
				}
				foreach (ToolWindow tw in _toolWindows)
				{
					all.Add(tw);
				}
				return all;
			}
		}

		/// <summary>Shows the layout editor: a dialog listing the bands, their tools and the commands.</summary>
		public void Customization()
		{
			using (Form dialog = new Form())
			{
				TreeView tree = new TreeView();
				tree.Dock = DockStyle.Fill;
				foreach (Band band in _bands)
				{
					TreeNode node = tree.Nodes.Add(band.Name + " (" + band.GetType().Name + ")");
					foreach (Tool tool in band.Tools)
					{
						node.Nodes.Add(tool.Text + (tool.Command != null ? " -> " + tool.Command.Name : ""));
					}
				}
				TreeNode commands = tree.Nodes.Add("Commands");
				foreach (Command command in _commands)
				{
					commands.Nodes.Add(command.Name);
				}
				tree.ExpandAll();
				dialog.Text = "Layout Designer";
				dialog.Controls.Add(tree);
				dialog.ShowDialog();
			}
		}

		/// <summary>Lays the bands and tool windows out again on the Parent.</summary>
		public void ResumeLayout(bool performLayout)
		{
			foreach (Band band in _bands)
			{
				band.Refresh();
			}
			if (_parent != null)
			{
				Arrange();
				if (performLayout)
				{
					_parent.PerformLayout();
				}
			}
		}

		/// <summary>Automatic hiding of rarely used menu items.</summary>
		public bool AdaptiveMenus
		{
			get { return _adaptiveMenus; }
			set { _adaptiveMenus = value; }
		}

		/// <summary>Use count below which an item counts as rarely used.</summary>
		public int AdaptiveUIThreshold
		{
			get { return _adaptiveUIThreshold; }
			set { _adaptiveUIThreshold = value; }
		}

		/// <summary>Tool windows may auto-hide.</summary>
		public bool AllowAutoHide
		{
			get { return _allowAutoHide; }
			set { _allowAutoHide = value; }
		}

		/// <summary>The user may customize the bars.</summary>
		public bool AllowCustomize
		{
			get { return _allowCustomize; }
			set { _allowCustomize = value; }
		}

		/// <summary>Menus may expand and collapse.</summary>
		public bool AllowExpandCollapse
		{
			get { return _allowExpandCollapse; }
			set { _allowExpandCollapse = value; }
		}

		/// <summary>Background colour of the bars.</summary>
		public Color BackColor
		{
			get { return _backColor; }
			set
			{
				_backColor = value;
				ApplyLook();
			}
		}

		/// <summary>Background picture of the bars.</summary>
		public Image BackgroundPicture
		{
			get { return _backgroundPicture; }
			set { _backgroundPicture = value; }
		}

		/// <summary>Tooltips show the shortcut keys.</summary>
		public bool DisplayKeysInTooltips
		{
			get { return _displayKeysInTooltips; }
			set { _displayKeysInTooltips = value; }
		}

		/// <summary>Tools show tooltips.</summary>
		public bool DisplayTooltips
		{
			get { return _displayTooltips; }
			set
			{
				_displayTooltips = value;
				ApplyLook();
			}
		}

		/// <summary>The Parent holds tabbed documents.</summary>
		public bool EzMdiContainer
		{
			get { return _ezMdiContainer; }
			set { _ezMdiContainer = value; }
		}

		/// <summary>A band fills its docking row.</summary>
		public bool FillDockingRow
		{
			get { return _fillDockingRow; }
			set { _fillDockingRow = value; }
		}

		/// <summary>Font of the toolbars.</summary>
		public Font Font
		{
			get { return _font; }
			set { _font = value; }
		}

		/// <summary>Text colour of the bars.</summary>
		public Color ForeColor
		{
			get { return _foreColor; }
			set
			{
				_foreColor = value;
				ApplyLook();
			}
		}

		/// <summary>Delay before full menus show.</summary>
		public int FullMenusDelay
		{
			get { return _fullMenusDelay; }
			set { _fullMenusDelay = value; }
		}

		/// <summary>Colour of a highlighted tool.</summary>
		public Color HighlightColor
		{
			get { return _highlightColor; }
			set { _highlightColor = value; }
		}

		/// <summary>Tools show large icons.</summary>
		public bool LargeIcons
		{
			get { return _largeIcons; }
			set { _largeIcons = value; }
		}

		/// <summary>How popup menus open.</summary>
		public MenuAnimationTypes MenuAnimation
		{
			get { return _menuAnimation; }
			set { _menuAnimation = value; }
		}

		/// <summary>Font of the menus.</summary>
		public Font MenuFont
		{
			get { return _menuFont; }
			set
			{
				_menuFont = value;
				ApplyLook();
			}
		}

		/// <summary>Bars of child forms merge into these.</summary>
		public bool MergeToolbars
		{
			get { return _mergeToolbars; }
			set { _mergeToolbars = value; }
		}

		/// <summary>Full menus show after a delay.</summary>
		public bool ShowFullMenusAfterDelay
		{
			get { return _showFullMenusAfterDelay; }
			set { _showFullMenusAfterDelay = value; }
		}

		/// <summary>Popup menus cast a shadow.</summary>
		public bool ShowPopupShadow
		{
			get { return _showPopupShadow; }
			set { _showPopupShadow = value; }
		}

		/// <summary>Icons are drawn with smoothed colours.</summary>
		public bool SmoothIconColors
		{
			get { return _smoothIconColors; }
			set { _smoothIconColors = value; }
		}

		/// <summary>Look of the bars.</summary>
		public ToolbarStyles ToolbarStyle
		{
			get { return _toolbarStyle; }
			set { _toolbarStyle = value; }
		}

		/// <summary>
		/// True while a designer hosts the manager: the form then shows the Dock controls, and the
		/// manager's own strips and panels stay off it (they have no site to be serialized with).
		/// </summary>
		internal bool InDesigner
		{
			get { return Site != null && Site.DesignMode; }
		}

		/// <summary>Puts a control on the Parent as the innermost of those this manager placed.</summary>
		internal void AddPlaced(Control control)
		{
			if (_placed.Contains(control))
			{
				return;
			}
			_placed.Add(control);
			if (_parent != null && !InDesigner)
			{
				_parent.Controls.Add(control);
				Arrange();
			}
		}

		/// <summary>Puts a control on the Parent as the outermost of those this manager placed (menubars).</summary>
		internal void AddPlacedOutermost(Control control)
		{
			if (_placed.Contains(control))
			{
				return;
			}
			_placed.Insert(0, control);
			if (_parent != null && !InDesigner)
			{
				_parent.Controls.Add(control);
				Arrange();
			}
		}

		/// <summary>Takes a control this manager placed off the Parent.</summary>
		internal void RemovePlaced(Control control)
		{
			_placed.Remove(control);
			if (control.Parent != null && control.Parent == _parent)
			{
				_parent.Controls.Remove(control);
			}
		}

		/// <summary>Called when a band joins this manager: dockable bands go on the Parent.</summary>
		internal void OnBandAdded(Band band)
		{
			band.UiToolbarManager = this;
			if (band is DockableBand)
			{
				AddPlacedOutermost(band.Strip);
				SetMainMenu(band);
			}
			ApplyLook();
		}

		/// <summary>The first menubar becomes the main menu of a Form parent.</summary>
		private void SetMainMenu(Band band)
		{
			Form form = _parent as Form;
			if (form != null && band is Menubar && form.MainMenuStrip == null && !InDesigner)
			{
				form.MainMenuStrip = (MenuStrip)band.Strip;
			}
		}

		/// <summary>Called when a band leaves this manager.</summary>
		internal void OnBandRemoved(Band band)
		{
			if (band is DockableBand)
			{
				RemovePlaced(band.Strip);
			}
			if (band.UiToolbarManager == this)
			{
				band.UiToolbarManager = null;
			}
		}

		/// <summary>The docking area panel for one side, made on first use.</summary>
		internal Panel GetArea(DockDirections direction)
		{
			Panel area = (Panel)_areas[direction];
			if (area == null)
			{
				area = new Panel();
				area.Name = "toolWindowArea" + direction.ToString();
				area.Dock = ToDockStyle(direction);
				area.Visible = false;
				Splitter splitter = new Splitter();
				splitter.Dock = area.Dock == DockStyle.Fill ? DockStyle.Left : area.Dock;
				splitter.Visible = false;
				area.Tag = splitter;
				area.Resize += new EventHandler(OnAreaResize);
				_areas[direction] = area;
				AddPlaced(area);
				AddPlaced(splitter);
			}
			return area;
		}

		/// <summary>Lays out the docked tool windows of one side: stacked from the top, the last fills.</summary>
		internal void LayoutArea(DockDirections direction)
		{
			Panel area = GetArea(direction);
			ArrayList docked = GetDocked(direction);
			_layingOut = true;
			area.SuspendLayout();
			area.Controls.Clear();
			int width = 0;
			int height = 0;
			for (int i = docked.Count - 1; i >= 0; i--)
			{
				ToolWindow tw = (ToolWindow)docked[i];
				Control panel = tw.DockPanel;
				if (i == docked.Count - 1)
				{
					panel.Dock = DockStyle.Fill;
					area.Controls.Add(panel);
				}
				else
				{
					panel.Dock = DockStyle.Top;
					panel.Height = tw.DockedSize.Height;
					Splitter between = tw.DockSplitter;
					between.Dock = DockStyle.Top;
					area.Controls.Add(between);
					area.Controls.Add(panel);
				}
				width = Math.Max(width, tw.DockedSize.Width);
				height = Math.Max(height, tw.DockedSize.Height);
			}
			if (area.Dock == DockStyle.Left || area.Dock == DockStyle.Right)
			{
				area.Width = width;
			}
			else if (area.Dock != DockStyle.Fill)
			{
				area.Height = height;
			}
			area.Visible = docked.Count > 0;
			((Splitter)area.Tag).Visible = docked.Count > 0 && area.Dock != DockStyle.Fill;
			area.ResumeLayout(true);
			_layingOut = false;
			FitArea(direction);
		}

		/// <summary>The windows shown docked to one side, in the order of ToolWindows.</summary>
		private ArrayList GetDocked(DockDirections direction)
		{
			ArrayList docked = new ArrayList();
			foreach (ToolWindow tw in _toolWindows)
			{
				if (tw.IsDockedIn(direction))
				{
					docked.Add(tw);
				}
			}
			return docked;
		}

		/// <summary>
		/// Gives the stacked windows of one side their docked heights, shared in proportion to the
		/// docked heights of all its windows when the area is too low for them (the last one fills).
		/// </summary>
		private void FitArea(DockDirections direction)
		{
			Panel area = GetArea(direction);
			ArrayList docked = GetDocked(direction);
			if (_layingOut || docked.Count < 2 || area.Dock == DockStyle.Fill)
			{
				return;
			}
			int total = 0;
			int free = area.ClientSize.Height;
			for (int i = 0; i < docked.Count; i++)
			{
				ToolWindow tw = (ToolWindow)docked[i];
				total += tw.DockedSize.Height;
				if (i < docked.Count - 1)
				{
					free -= tw.DockSplitter.Height;
				}
			}
			_layingOut = true;
			for (int i = 0; i < docked.Count - 1; i++)
			{
				ToolWindow tw = (ToolWindow)docked[i];
				tw.LaidOutHeight = total > free && total > 0 ? tw.DockedSize.Height * free / total : tw.DockedSize.Height;
				tw.DockPanel.Height = tw.LaidOutHeight;
			}
			_layingOut = false;
		}

		private void OnAreaResize(object sender, EventArgs e)
		{
			foreach (DictionaryEntry entry in _areas)
			{
				if (entry.Value == sender)
				{
					FitArea((DockDirections)entry.Key);
				}
			}
		}

		/// <summary>True while the docking areas are laid out (sizes then change without the user).</summary>
		internal bool LayingOut
		{
			get { return _layingOut; }
		}

		/// <summary>The Windows Forms dock style for a docking direction.</summary>
		internal static DockStyle ToDockStyle(DockDirections direction)
		{
			switch (direction)
			{
				case DockDirections.Right:
					return DockStyle.Right;
				case DockDirections.Top:
					return DockStyle.Top;
				case DockDirections.Bottom:
					return DockStyle.Bottom;
				case DockDirections.Fill:
					return DockStyle.Fill;
				default:
					return DockStyle.Left;
			}
		}

		/// <summary>Gives the bars the manager's colours and font.</summary>
		private void ApplyLook()
		{
			foreach (Band band in _bands)
			{
				band.Strip.BackColor = _backColor;
				band.Strip.ForeColor = _foreColor;
				band.Strip.ShowItemToolTips = _displayTooltips;
				if (_menuFont != null)
				{
					band.Strip.Font = _menuFont;
				}
			}
		}

		/// <summary>
		/// Keeps the placed controls at the back of the Parent's z-order, outermost last, so they
		/// dock before the Parent's own controls.
		/// </summary>
		private void Arrange()
		{
			if (_parent == null || _arranging)
			{
				return;
			}
			_arranging = true;
			try
			{
				for (int i = _placed.Count - 1; i >= 0; i--)
				{
					Control c = (Control)_placed[i];
					if (c.Parent == _parent)
					{
						_parent.Controls.SetChildIndex(c, _parent.Controls.Count - 1);
					}
				}
			}
			finally
			{
				_arranging = false;
			}
		}

		private void OnParentControlAdded(object sender, ControlEventArgs e)
		{
			if (!_placed.Contains(e.Control))
			{
				Arrange();
			}
		}

		private void OnParentVisibleChanged(object sender, EventArgs e)
		{
			foreach (ToolWindow tw in _toolWindows)
			{
				tw.Place();
			}
		}

		/// <summary>
		/// Runs the command whose shortcut is pressed while the focus is on the Parent or any control
		/// in it, before that control sees the key.
		/// </summary>
		bool IMessageFilter.PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
			{
				return false;
			}
			Control target = Control.FromChildHandle(m.HWnd);
			bool inParent = target != null && (target == _parent || _parent.Contains(target));
			Command command = inParent ? _commands.CommandForKey((Keys)(int)m.WParam | Control.ModifierKeys) : null;
			if (command == null || !command.Enabled)
			{
				return false;
			}
			command.Execute();
			return true;
		}

		/// <summary>Removes the bars and tool windows from the Parent.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Parent = null;
				foreach (ToolWindow tw in _toolWindows)
				{
					tw.CloseFloatingForm();
				}
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>Options of the tabs shown by the manager.</summary>
	public class TabOptions
	{
		private bool _allowTabReorder;
		private bool _isTabAngled;
		private TabPositions _position;
		private bool _showIcons;
		private TabStyles _style;

		/// <summary>Tabs may be dragged to another place.</summary>
		public bool AllowTabReorder
		{
			get { return _allowTabReorder; }
			set { _allowTabReorder = value; }
		}

		/// <summary>Tabs are drawn angled.</summary>
		public bool IsTabAngled
		{
			get { return _isTabAngled; }
			set { _isTabAngled = value; }
		}

		/// <summary>Side the tabs are on.</summary>
		public TabPositions Position
		{
			get { return _position; }
			set { _position = value; }
		}

		/// <summary>Tabs show icons.</summary>
		public bool ShowIcons
		{
			get { return _showIcons; }
			set { _showIcons = value; }
		}

		/// <summary>Look of the tabs.</summary>
		public TabStyles Style
		{
			get { return _style; }
			set { _style = value; }
		}
	}

	/// <summary>Options of the tabbed document area.</summary>
	public class EzMdiOptions
	{
		private OverflowStyles _overflowStyle;
		private TabOptions _tabs = new TabOptions();

		/// <summary>How tabs that do not fit are reached.</summary>
		public OverflowStyles OverflowStyle
		{
			get { return _overflowStyle; }
			set { _overflowStyle = value; }
		}

		/// <summary>The document tabs.</summary>
		public TabOptions Tabs
		{
			get { return _tabs; }
		}
	}

	/// <summary>Options of the tool windows.</summary>
	public class ToolWindowOptions
	{
		private Color _alphaDockColor;
		private double _alphaDockOpacity;
		private bool _enableAlphaDocking;
		private bool _enableDockStickers;
		private bool _enableSplitterTracker;
		private TabOptions _tabs = new TabOptions();

		/// <summary>Colour of the docking preview.</summary>
		public Color AlphaDockColor
		{
			get { return _alphaDockColor; }
			set { _alphaDockColor = value; }
		}

		/// <summary>Opacity of the docking preview.</summary>
		public double AlphaDockOpacity
		{
			get { return _alphaDockOpacity; }
			set { _alphaDockOpacity = value; }
		}

		/// <summary>A transparent preview shows where a window docks.</summary>
		public bool EnableAlphaDocking
		{
			get { return _enableAlphaDocking; }
			set { _enableAlphaDocking = value; }
		}

		/// <summary>Docking stickers show while dragging.</summary>
		public bool EnableDockStickers
		{
			get { return _enableDockStickers; }
			set { _enableDockStickers = value; }
		}

		/// <summary>Splitters show a tracker while dragged.</summary>
		public bool EnableSplitterTracker
		{
			get { return _enableSplitterTracker; }
			set { _enableSplitterTracker = value; }
		}

		/// <summary>The tabs of grouped tool windows.</summary>
		public TabOptions Tabs
		{
			get { return _tabs; }
		}
	}
}
