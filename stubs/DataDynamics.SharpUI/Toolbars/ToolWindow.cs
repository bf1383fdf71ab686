// Stand-in for the SharpUI ToolWindow: hosts its HostedControl under a caption, either docked to a side of
// the manager's Parent (windows of one side are stacked, with splitters) or floating in a small form.
// Raises LocationChanged when it docks, floats or moves, and Resize when its size changes.
using System;
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars
{
	/// <summary>A window holding one control, docked to a side of the manager's Parent or floating.</summary>
	[Designer("DataDynamics.SharpUI.Toolbars.Design.ToolWindowDesigner, DataDynamics.SharpUI.Toolbars.Design")]
	[DesignerSerializer("DataDynamics.SharpUI.Toolbars.Design.ToolWindowCodeDomSerializer, DataDynamics.SharpUI.Toolbars.Design", DesignNames.CodeDomSerializer)]
	[ToolboxItem(false)]
	public class ToolWindow : Component
	{
		/// <summary>Stands for "no neighbour" in the windows passed to Dock.</summary>
		public static readonly ToolWindow Empty = new ToolWindow();

		private UiToolbarManager _manager;
		private Control _hostedControl;
		private Panel _panel;
		private Label _caption;
		private Splitter _splitter;
		private Form _floatForm;
		private bool _floating;
		private Size _floatingSize = new Size(250, 300);
		private Point _floatLocation;
		private Size _dockedSize = new Size(200, 200);
		private Size _minimumSize;
		private DockDirections _direction = DockDirections.Left;
		private ToolWindow[] _dockWindows;
		private Edges[] _dockEdges;
		private string _name;
		private object _tag;
		private Image _image;
		private bool _visible = true;
		private bool _selected;
		private bool _pinned = true;
		private bool _locked;
		private bool _allowDockBottom = true;
		private bool _allowDockLeft = true;
		private bool _allowDockRight = true;
		private bool _allowDockTop = true;
		private bool _allowFloat = true;
		private bool _allowHide = true;
		private bool _placing;
		private int _laidOutHeight = -1;

		/// <summary>Raised when the window docks, floats or its floating form moves.</summary>
		public event ToolbarManagerEventHandler LocationChanged;

		/// <summary>Raised when the window's size changes.</summary>
		public event ToolbarManagerEventHandler Resize;

		/// <summary>Creates an empty tool window.</summary>
		public ToolWindow()
		{
			_panel = new Panel();
			_caption = new Label();
			_caption.Dock = DockStyle.Top;
			_caption.Height = 18;
			_caption.BackColor = SystemColors.ActiveCaption;
			_caption.ForeColor = SystemColors.ActiveCaptionText;
			_caption.DoubleClick += new EventHandler(OnCaptionDoubleClick);
			_panel.Controls.Add(_caption);
			_panel.SizeChanged += new EventHandler(OnPanelSizeChanged);
			_splitter = new Splitter();
			_dockWindows = new ToolWindow[] { Empty };
			_dockEdges = new Edges[] { Edges.None };
		}

		/// <summary>The control shown in the window.</summary>
		[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.ToolWindowHostedControlConverter, DataDynamics.SharpUI.Toolbars.Design")]
		public Control HostedControl
		{
			get { return _hostedControl; }
			set
			{
				if (_hostedControl != null && _hostedControl.Parent == _panel)
				{
					_panel.Controls.Remove(_hostedControl);
				}
				_hostedControl = value;
				if (_hostedControl != null)
				{
					_hostedControl.Dock = DockStyle.Fill;
					_panel.Controls.Add(_hostedControl);
					_hostedControl.BringToFront();
				}
			}
		}

		/// <summary>The manager whose Parent shows this window.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UiToolbarManager UiToolbarManager
		{
			get { return _manager; }
			set
			{
				if (_manager == value)
				{
					return;
				}
				UiToolbarManager old = _manager;
				_manager = value;
				if (old != null)
				{
					old.ToolWindows.Remove(this);
					Unplace(old);
				}
				if (_manager != null)
				{
					_manager.ToolWindows.Add(this);
					Place();
				}
			}
		}

		/// <summary>The window floats in a form of its own.</summary>
		public bool Floating
		{
			get { return _floating; }
			set
			{
				if (_floating == value)
				{
					return;
				}
				_floating = value;
				Place();
				OnLocationChanged();
			}
		}

		/// <summary>Size of the floating form.</summary>
		public Size FloatingSize
		{
			get { return _floatingSize; }
			set
			{
				_floatingSize = value;
				if (_floatForm != null)
				{
					_floatForm.Size = value;
				}
			}
		}

		/// <summary>Screen location of the floating form.</summary>
		public Point FloatLocation
		{
			get { return _floatLocation; }
			set
			{
				_floatLocation = value;
				if (_floatForm != null)
				{
					_floatForm.Location = value;
				}
			}
		}

		/// <summary>Size when docked: width of the docking area, height of the window's slot in it.</summary>
		public Size DockedSize
		{
			get { return _dockedSize; }
			set
			{
				_dockedSize = value;
				if (_manager != null && !_floating)
				{
					Place();
				}
			}
		}

		/// <summary>Smallest size of the floating form.</summary>
		public Size MinimumSize
		{
			get { return _minimumSize; }
			set
			{
				_minimumSize = value;
				if (_floatForm != null)
				{
					_floatForm.MinimumSize = value;
				}
			}
		}

		/// <summary>Name of the window (its site's name until set).</summary>
		public string Name
		{
			get { return _name != null || Site == null ? _name : Site.Name; }
			set
			{
				_name = value;
				_panel.Name = value;
			}
		}

		/// <summary>Caption of the window.</summary>
		public string Text
		{
			get { return _caption.Text; }
			set
			{
				_caption.Text = value;
				if (_floatForm != null)
				{
					_floatForm.Text = value;
				}
			}
		}

		/// <summary>User data.</summary>
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		/// <summary>Icon of the window.</summary>
		public Image Image
		{
			get { return _image; }
			set
			{
				_image = value;
				_caption.Image = value;
				_caption.ImageAlign = ContentAlignment.MiddleLeft;
			}
		}

		/// <summary>Whether the window is shown.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				if (_visible == value)
				{
					return;
				}
				_visible = value;
				Place();
			}
		}

		/// <summary>The window is the selected one of its group.</summary>
		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		/// <summary>The window stays open (is not auto-hidden).</summary>
		public bool Pinned
		{
			get { return _pinned; }
			set { _pinned = value; }
		}

		/// <summary>The window cannot be moved.</summary>
		public bool Locked
		{
			get { return _locked; }
			set { _locked = value; }
		}

		/// <summary>The window may dock at the bottom.</summary>
		public bool AllowDockBottom
		{
			get { return _allowDockBottom; }
			set { _allowDockBottom = value; }
		}

		/// <summary>The window may dock at the left.</summary>
		public bool AllowDockLeft
		{
			get { return _allowDockLeft; }
			set { _allowDockLeft = value; }
		}

		/// <summary>The window may dock at the right.</summary>
		public bool AllowDockRight
		{
			get { return _allowDockRight; }
			set { _allowDockRight = value; }
		}

		/// <summary>The window may dock at the top.</summary>
		public bool AllowDockTop
		{
			get { return _allowDockTop; }
			set { _allowDockTop = value; }
		}

		/// <summary>The window may float (double-click on the caption).</summary>
		public bool AllowFloat
		{
			get { return _allowFloat; }
			set { _allowFloat = value; }
		}

		/// <summary>The window may be hidden by the user.</summary>
		public bool AllowHide
		{
			get { return _allowHide; }
			set { _allowHide = value; }
		}

		/// <summary>The control holding the window: its floating form, or its panel when docked.</summary>
		[Browsable(false)]
		public Control ToolWindowContainer
		{
			get
			{
				if (_floating)
				{
					return GetFloatForm();
				}
				return _panel;
			}
		}

		/// <summary>
		/// Docks the window to a side of the manager's Parent. The neighbour windows and their shared
		/// edges are kept for the designer (DockParameters); windows of one side are stacked in order.
		/// </summary>
		public void Dock(DockDirections direction, ToolWindow[] windows, Edges[] edges)
		{
			_direction = direction;
			_dockWindows = windows == null ? new ToolWindow[0] : windows;
			_dockEdges = edges == null ? new Edges[0] : edges;
			Place();
		}

		/// <summary>The arguments of the Dock call that restores the window's docking, as code.</summary>
		public CodeExpression[] DockParameters()
		{
			CodeExpression direction = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(DockDirections)), _direction.ToString());
			CodeArrayCreateExpression windows = new CodeArrayCreateExpression(typeof(ToolWindow));
			foreach (ToolWindow window in _dockWindows)
			{
				if (window == null || window == Empty || window.Site == null)
				{
					windows.Initializers.Add(new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ToolWindow)), "Empty"));
				}
				else
				{
					windows.Initializers.Add(new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), window.Site.Name));
				}
			}
			CodeArrayCreateExpression edges = new CodeArrayCreateExpression(typeof(Edges));
			foreach (Edges edge in _dockEdges)
			{
				edges.Initializers.Add(new CodeCastExpression(typeof(Edges), new CodePrimitiveExpression((int)edge)));
			}
			return new CodeExpression[] { direction, windows, edges };
		}

		/// <summary>The panel shown when docked.</summary>
		internal Panel DockPanel
		{
			get { return _panel; }
		}

		/// <summary>The splitter below the window when another window of its side follows.</summary>
		internal Splitter DockSplitter
		{
			get { return _splitter; }
		}

		/// <summary>The height the layout gave the docked panel; the window system's later report of it is no user resize.</summary>
		internal int LaidOutHeight
		{
			get { return _laidOutHeight; }
			set { _laidOutHeight = value; }
		}

		/// <summary>Whether the window is shown docked to the given side.</summary>
		internal bool IsDockedIn(DockDirections direction)
		{
			return this != Empty && _manager != null && _visible && !_floating && _direction == direction;
		}

		/// <summary>Shows the window where its state says: in its floating form or in its side's docking area.</summary>
		internal void Place()
		{
			if (_manager == null || _manager.Parent == null || _manager.InDesigner || this == Empty || _placing)
			{
				return;
			}
			_placing = true;
			try
			{
				if (_floating)
				{
					Form form = GetFloatForm();
					if (_panel.Parent != form)
					{
						_panel.Dock = DockStyle.Fill;
						form.Controls.Add(_panel);
					}
					LayoutAllAreas(_manager);
					bool show = _visible && _manager.Parent.Visible;
					if (show && !form.Visible)
					{
						form.Show(_manager.Parent.FindForm());
					}
					else if (!show && form.Visible)
					{
						form.Hide();
					}
				}
				else
				{
					if (_floatForm != null)
					{
						_floatForm.Hide();
					}
					LayoutAllAreas(_manager);
				}
			}
			finally
			{
				_placing = false;
			}
		}

		/// <summary>Closes the floating form.</summary>
		internal void CloseFloatingForm()
		{
			if (_floatForm != null)
			{
				_floatForm.FormClosing -= new FormClosingEventHandler(OnFloatFormClosing);
				_floatForm.Close();
				_floatForm = null;
			}
		}

		/// <summary>Raises LocationChanged.</summary>
		protected virtual void OnLocationChanged()
		{
			if (LocationChanged != null)
			{
				LocationChanged(this, new ToolbarManagerEventArgs());
			}
		}

		/// <summary>Raises Resize.</summary>
		protected virtual void OnResize()
		{
			if (Resize != null)
			{
				Resize(this, new ToolbarManagerEventArgs());
			}
		}

		/// <summary>Closes the floating form and leaves the manager.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				CloseFloatingForm();
				UiToolbarManager = null;
			}
			base.Dispose(disposing);
		}

		private void Unplace(UiToolbarManager old)
		{
			if (_panel.Parent != null && !(_panel.Parent is Form))
			{
				_panel.Parent.Controls.Remove(_panel);
			}
			if (_floatForm != null)
			{
				_floatForm.Hide();
			}
			LayoutAllAreas(old);
		}

		private static void LayoutAllAreas(UiToolbarManager manager)
		{
			manager.LayoutArea(DockDirections.Left);
			manager.LayoutArea(DockDirections.Right);
			manager.LayoutArea(DockDirections.Top);
			manager.LayoutArea(DockDirections.Bottom);
		}

		private Form GetFloatForm()
		{
			if (_floatForm == null)
			{
				_floatForm = new Form();
				_floatForm.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				_floatForm.ShowInTaskbar = false;
				_floatForm.StartPosition = FormStartPosition.Manual;
				_floatForm.Text = Text;
				_floatForm.Location = _floatLocation;
				_floatForm.Size = _floatingSize;
				_floatForm.MinimumSize = _minimumSize;
				_floatForm.LocationChanged += new EventHandler(OnFloatFormLocationChanged);
				_floatForm.SizeChanged += new EventHandler(OnFloatFormSizeChanged);
				_floatForm.FormClosing += new FormClosingEventHandler(OnFloatFormClosing);
			}
			return _floatForm;
		}

		private void OnFloatFormLocationChanged(object sender, EventArgs e)
		{
			if (_floatForm.Visible)
			{
				_floatLocation = _floatForm.Location;
				OnLocationChanged();
			}
		}

		private void OnFloatFormSizeChanged(object sender, EventArgs e)
		{
			if (_floatForm.Visible)
			{
				_floatingSize = _floatForm.Size;
				OnResize();
			}
		}

		private void OnFloatFormClosing(object sender, FormClosingEventArgs e)
		{
			if (e.CloseReason == CloseReason.UserClosing)
			{
				e.Cancel = true;
				Visible = false;
			}
		}

		/// <summary>A user resize of the docked window (area splitter or slot splitter) becomes its DockedSize.</summary>
		private void OnPanelSizeChanged(object sender, EventArgs e)
		{
			if (_floating || _placing || _manager == null || _manager.LayingOut || _panel.Parent == null || !_panel.Visible || !_panel.IsHandleCreated)
			{
				return;
			}
			Control area = _panel.Parent;
			int width = (area.Dock == DockStyle.Left || area.Dock == DockStyle.Right) ? area.Width : _dockedSize.Width;
			int height = _panel.Dock == DockStyle.Top && _panel.Height != _laidOutHeight ? _panel.Height : _dockedSize.Height;
			_dockedSize = new Size(width, height);
			OnResize();
		}

		private void OnCaptionDoubleClick(object sender, EventArgs e)
		{
			if (_allowFloat && !_locked)
			{
				Floating = !_floating;
			}
		}
	}
}
