// Stand-in for the SharpUI bands (Band, DockableBand, Menubar, PopupBand, PopupMenu): each band is a
// Windows Forms ToolStrip (a MenuStrip for a menubar, a drop-down menu for a popup band) showing its tools.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars
{
	/// <summary>Names of the design-time classes in DataDynamics.SharpUI.Toolbars.Design (loaded by name, by the designer only).</summary>
	internal sealed class DesignNames
	{
		/// <summary>The base type the CodeDom serializers register for.</summary>
		public const string CodeDomSerializer = "System.ComponentModel.Design.Serialization.CodeDomSerializer, System.Design, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

		/// <summary>The base type of the property editors.</summary>
		public const string UITypeEditor = "System.Drawing.Design.UITypeEditor, System.Drawing, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a";

		private DesignNames()
		{
		}
	}

	/// <summary>A bar holding tools.</summary>
	[Designer("DataDynamics.SharpUI.Toolbars.Design.BandDesigner, DataDynamics.SharpUI.Toolbars.Design")]
	[DesignerSerializer("DataDynamics.SharpUI.Toolbars.Design.BandCodeDomSerializer, DataDynamics.SharpUI.Toolbars.Design", DesignNames.CodeDomSerializer)]
	[DefaultEvent("Open")]
	[ToolboxItem(false)]
	public class Band : Component
	{
		private ToolStrip _strip;
		private ToolCollection _tools;
		private UiToolbarManager _manager;
		private Tool _displayTool;
		private string _name;
		private object _tag;
		private Size _size;
		private bool _allowCustomize;
		private bool _allowQuickCustomize;
		private bool _allowReset;
		private bool _autoSize = true;
		private Image _backgroundPicture;
		private CaptionAlignments _captionAlignment;
		private CaptionStyles _captionStyle;
		private int _toolsHPadding;
		private int _toolsHSpacing;
		private ToolOverflowTypes _toolsOverflow;
		private int _toolsVPadding;
		private int _toolsVSpacing;

		/// <summary>Raised when the band opens (a popup band drops down).</summary>
		public event EventHandler Open;

		/// <summary>Creates a band shown by the given strip.</summary>
		internal Band(ToolStrip strip)
		{
			_strip = strip;
			_tools = new ToolCollection(this);
		}

		/// <summary>The Windows Forms strip that shows this band.</summary>
		internal ToolStrip Strip
		{
			get { return _strip; }
		}

		/// <summary>Name of the band (its site's name until set); the band's serializer writes it.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string Name
		{
			get { return _name != null || Site == null ? _name : Site.Name; }
			set
			{
				_name = value;
				_strip.Name = value;
			}
		}

		/// <summary>Caption of the band.</summary>
		public string Text
		{
			get { return _strip.Text; }
			set { _strip.Text = value; }
		}

		/// <summary>User data.</summary>
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		/// <summary>Whether the band's tools can be used.</summary>
		public bool Enabled
		{
			get { return _strip.Enabled; }
			set { _strip.Enabled = value; }
		}

		/// <summary>Size of the band.</summary>
		public Size Size
		{
			get { return _size; }
			set { _size = value; }
		}

		/// <summary>The tools on the band, in order.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ToolCollection Tools
		{
			get { return _tools; }
		}

		/// <summary>The manager holding this band.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UiToolbarManager UiToolbarManager
		{
			get { return _manager; }
			set { _manager = value; }
		}

		/// <summary>The tool that opens this band (for a popup band), or null.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Tool DisplayTool
		{
			get { return _displayTool; }
			set { _displayTool = value; }
		}

		/// <summary>The tools of this band (the designer deletes them with it).</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ICollection SubComponents
		{
			get
			{
				ArrayList all = new ArrayList();
				foreach (Tool tool in _tools)
				{
					all.Add(tool);
				}
				return all;
			}
		}

		/// <summary>Shows the tools again in their current order.</summary>
		public void Refresh()
		{
			_strip.SuspendLayout();
			_strip.Items.Clear();
			for (int i = 0; i < _tools.Count; i++)
			{
				Tool tool = _tools[i];
				if (tool.BeginGroup && i > 0)
				{
					_strip.Items.Add(tool.Separator);
				}
				_strip.Items.Add(tool.Item);
			}
			_strip.ResumeLayout(true);
			_strip.Invalidate();
		}

		/// <summary>Raises Open.</summary>
		protected virtual void OnOpen(EventArgs e)
		{
			if (Open != null)
			{
				Open(this, e);
			}
		}

		/// <summary>Raises Open from the strip.</summary>
		internal void RaiseOpen()
		{
			OnOpen(EventArgs.Empty);
		}

		/// <summary>The user may customize the band.</summary>
		public bool AllowCustomize
		{
			get { return _allowCustomize; }
			set { _allowCustomize = value; }
		}

		/// <summary>The user may add and remove tools quickly.</summary>
		public bool AllowQuickCustomize
		{
			get { return _allowQuickCustomize; }
			set { _allowQuickCustomize = value; }
		}

		/// <summary>The user may reset the band.</summary>
		public bool AllowReset
		{
			get { return _allowReset; }
			set { _allowReset = value; }
		}

		/// <summary>The band sizes itself to its tools.</summary>
		public bool AutoSize
		{
			get { return _autoSize; }
			set { _autoSize = value; }
		}

		/// <summary>Background picture of the band.</summary>
		public Image BackgroundPicture
		{
			get { return _backgroundPicture; }
			set
			{
				_backgroundPicture = value;
				_strip.BackgroundImage = value;
			}
		}

		/// <summary>Alignment of the caption.</summary>
		public CaptionAlignments CaptionAlignment
		{
			get { return _captionAlignment; }
			set { _captionAlignment = value; }
		}

		/// <summary>How the caption is shown.</summary>
		public CaptionStyles CaptionStyle
		{
			get { return _captionStyle; }
			set { _captionStyle = value; }
		}

		/// <summary>Horizontal padding of the tools.</summary>
		public int ToolsHPadding
		{
			get { return _toolsHPadding; }
			set { _toolsHPadding = value; }
		}

		/// <summary>Horizontal space between the tools.</summary>
		public int ToolsHSpacing
		{
			get { return _toolsHSpacing; }
			set { _toolsHSpacing = value; }
		}

		/// <summary>What happens to tools that do not fit.</summary>
		public ToolOverflowTypes ToolsOverflow
		{
			get { return _toolsOverflow; }
			set { _toolsOverflow = value; }
		}

		/// <summary>Vertical padding of the tools.</summary>
		public int ToolsVPadding
		{
			get { return _toolsVPadding; }
			set { _toolsVPadding = value; }
		}

		/// <summary>Vertical space between the tools.</summary>
		public int ToolsVSpacing
		{
			get { return _toolsVSpacing; }
			set { _toolsVSpacing = value; }
		}

		/// <summary>Disposes the strip.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (_manager != null)
				{
					_manager.Bands.Remove(this);
				}
				_strip.Dispose();
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>A band that docks to a side of the manager's Parent.</summary>
	[ToolboxItem(false)]
	public class DockableBand : Band
	{
		private bool _allowDockBottom = true;
		private bool _allowDockLeft = true;
		private bool _allowDockRight = true;
		private bool _allowDockTop = true;
		private bool _allowFloat = true;
		private bool _allowHide = true;
		private Size _defaultDockedSize;
		private Size _defaultFloatSize;
		private DockAreaTypes _dockingArea;
		private int _dockingOffset;
		private int _dockingRow;
		private Point _floatLocation;
		private GrabHandleTypes _grabHandle;
		private bool _locked;
		private bool _showToolbarOptions;
		private bool _stretch;
		private bool _visible = true;

		/// <summary>Creates a dockable band shown by the given strip.</summary>
		internal DockableBand(ToolStrip strip) : base(strip)
		{
			strip.Dock = DockStyle.Top;
		}

		/// <summary>The band may dock at the bottom.</summary>
		public bool AllowDockBottom
		{
			get { return _allowDockBottom; }
			set { _allowDockBottom = value; }
		}

		/// <summary>The band may dock at the left.</summary>
		public bool AllowDockLeft
		{
			get { return _allowDockLeft; }
			set { _allowDockLeft = value; }
		}

		/// <summary>The band may dock at the right.</summary>
		public bool AllowDockRight
		{
			get { return _allowDockRight; }
			set { _allowDockRight = value; }
		}

		/// <summary>The band may dock at the top.</summary>
		public bool AllowDockTop
		{
			get { return _allowDockTop; }
			set { _allowDockTop = value; }
		}

		/// <summary>The band may float.</summary>
		public bool AllowFloat
		{
			get { return _allowFloat; }
			set { _allowFloat = value; }
		}

		/// <summary>The band may be hidden by the user.</summary>
		public bool AllowHide
		{
			get { return _allowHide; }
			set { _allowHide = value; }
		}

		/// <summary>Size when docked.</summary>
		public Size DefaultDockedSize
		{
			get { return _defaultDockedSize; }
			set { _defaultDockedSize = value; }
		}

		/// <summary>Size when floating.</summary>
		public Size DefaultFloatSize
		{
			get { return _defaultFloatSize; }
			set { _defaultFloatSize = value; }
		}

		/// <summary>Side of the Parent the band docks to.</summary>
		public DockAreaTypes DockingArea
		{
			get { return _dockingArea; }
			set
			{
				_dockingArea = value;
				switch (value)
				{
					case DockAreaTypes.Bottom:
						Strip.Dock = DockStyle.Bottom;
						break;
					case DockAreaTypes.Left:
						Strip.Dock = DockStyle.Left;
						break;
					case DockAreaTypes.Right:
						Strip.Dock = DockStyle.Right;
						break;
					default:
						Strip.Dock = DockStyle.Top;
						break;
				}
			}
		}

		/// <summary>Offset within the docking row.</summary>
		public int DockingOffset
		{
			get { return _dockingOffset; }
			set { _dockingOffset = value; }
		}

		/// <summary>Docking row.</summary>
		public int DockingRow
		{
			get { return _dockingRow; }
			set { _dockingRow = value; }
		}

		/// <summary>Location when floating.</summary>
		public Point FloatLocation
		{
			get { return _floatLocation; }
			set { _floatLocation = value; }
		}

		/// <summary>Grip drawn on the band.</summary>
		public GrabHandleTypes GrabHandle
		{
			get { return _grabHandle; }
			set
			{
				_grabHandle = value;
				Strip.GripStyle = value == GrabHandleTypes.None ? ToolStripGripStyle.Hidden : ToolStripGripStyle.Visible;
			}
		}

		/// <summary>The band cannot be moved.</summary>
		public bool Locked
		{
			get { return _locked; }
			set { _locked = value; }
		}

		/// <summary>The band shows its options button.</summary>
		public bool ShowToolbarOptions
		{
			get { return _showToolbarOptions; }
			set { _showToolbarOptions = value; }
		}

		/// <summary>The band stretches over its row.</summary>
		public bool Stretch
		{
			get { return _stretch; }
			set
			{
				_stretch = value;
				Strip.Stretch = value;
			}
		}

		/// <summary>Whether the band is shown.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				Strip.Visible = value;
			}
		}
	}

	/// <summary>The menu bar of a form: a MenuStrip docked to the top.</summary>
	[ToolboxItem(false)]
	public class Menubar : DockableBand
	{
		/// <summary>Creates an empty menu bar.</summary>
		public Menubar() : base(new MenuStrip())
		{
			Strip.Stretch = true;
		}
	}

	/// <summary>A band that drops down from a tool.</summary>
	[ToolboxItem(false)]
	public class PopupBand : Band
	{
		private bool _autoGenerated;
		private bool _detachable;

		/// <summary>Creates a popup band shown by a drop-down menu.</summary>
		internal PopupBand() : base(new ToolStripDropDownMenu())
		{
			((ToolStripDropDown)Strip).Opening += new CancelEventHandler(OnStripOpening);
		}

		/// <summary>The designer made this band for a tool and deletes it with the tool.</summary>
		public bool AutoGenerated
		{
			get { return _autoGenerated; }
			set { _autoGenerated = value; }
		}

		/// <summary>The band may be torn off.</summary>
		public bool Detachable
		{
			get { return _detachable; }
			set { _detachable = value; }
		}

		/// <summary>The drop-down that shows this band.</summary>
		internal ToolStripDropDown DropDown
		{
			get { return (ToolStripDropDown)Strip; }
		}

		private void OnStripOpening(object sender, CancelEventArgs e)
		{
			RaiseOpen();
		}
	}

	/// <summary>A popup menu.</summary>
	[ToolboxItem(false)]
	public class PopupMenu : PopupBand
	{
		/// <summary>Creates an empty popup menu.</summary>
		public PopupMenu()
		{
		}
	}
}
