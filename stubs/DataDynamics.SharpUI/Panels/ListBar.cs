// Stand-in for the SharpUI items view and list bar (DataDynamics.SharpUI.Panels.UiItemsView, UiItem,
// UiListBar, UiListBarGroup): an items view shows each item as a button and raises ItemClick; a list bar
// shows a header button per group and the selected group's items view below it (an "Outlook bar").
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataDynamics.Shared;

namespace DataDynamics.SharpUI.Panels
{
	/// <summary>Handler of UiItemsView.ItemClick.</summary>
	public delegate void UiItemEventHandler(object sender, UiItemEventArgs e);

	/// <summary>Data of an item event.</summary>
	public class UiItemEventArgs : EventArgs
	{
		private UiItem _item;

		/// <summary>Creates the data for an item.</summary>
		public UiItemEventArgs(UiItem item)
		{
			_item = item;
		}

		/// <summary>The item.</summary>
		public UiItem Item
		{
			get { return _item; }
			set { _item = value; }
		}
	}

	/// <summary>An entry of a UiItemsView.</summary>
	public class UiItem
	{
		private UiItemsView _owner;
		private string _text;
		private string _description;
		private string _tooltipText;
		private bool _enabled = true;
		private bool _visible = true;
		private bool _selected;
		private int _smallImageIndex = -1;
		private int _largeImageIndex = -1;
		private int _hoverSmallImageIndex = -1;
		private int _hoverLargeImageIndex = -1;
		private int _selectedSmallImageIndex = -1;
		private int _selectedLargeImageIndex = -1;
		private int _selectedHoverSmallImageIndex = -1;
		private int _selectedHoverLargeImageIndex = -1;

		/// <summary>The view showing the item.</summary>
		internal UiItemsView Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>Caption of the item.</summary>
		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				Changed();
			}
		}

		/// <summary>Description of the item.</summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>Tooltip of the item.</summary>
		public string TooltipText
		{
			get { return _tooltipText; }
			set
			{
				_tooltipText = value;
				Changed();
			}
		}

		/// <summary>Whether the item can be clicked.</summary>
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				Changed();
			}
		}

		/// <summary>Whether the item is shown.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				Changed();
			}
		}

		/// <summary>Whether the item is selected.</summary>
		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		/// <summary>Image (small icons).</summary>
		public int SmallImageIndex
		{
			get { return _smallImageIndex; }
			set
			{
				_smallImageIndex = value;
				Changed();
			}
		}

		/// <summary>Image (large icons).</summary>
		public int LargeImageIndex
		{
			get { return _largeImageIndex; }
			set
			{
				_largeImageIndex = value;
				Changed();
			}
		}

		/// <summary>Image when hovered (small icons).</summary>
		public int HoverSmallImageIndex
		{
			get { return _hoverSmallImageIndex; }
			set { _hoverSmallImageIndex = value; }
		}

		/// <summary>Image when hovered (large icons).</summary>
		public int HoverLargeImageIndex
		{
			get { return _hoverLargeImageIndex; }
			set { _hoverLargeImageIndex = value; }
		}

		/// <summary>Image when selected (small icons).</summary>
		public int SelectedSmallImageIndex
		{
			get { return _selectedSmallImageIndex; }
			set { _selectedSmallImageIndex = value; }
		}

		/// <summary>Image when selected (large icons).</summary>
		public int SelectedLargeImageIndex
		{
			get { return _selectedLargeImageIndex; }
			set { _selectedLargeImageIndex = value; }
		}

		/// <summary>Image when selected and hovered (small icons).</summary>
		public int SelectedHoverSmallImageIndex
		{
			get { return _selectedHoverSmallImageIndex; }
			set { _selectedHoverSmallImageIndex = value; }
		}

		/// <summary>Image when selected and hovered (large icons).</summary>
		public int SelectedHoverLargeImageIndex
		{
			get { return _selectedHoverLargeImageIndex; }
			set { _selectedHoverLargeImageIndex = value; }
		}

		private void Changed()
		{
			if (_owner != null)
			{
				_owner.UpdateItem(this);
			}
		}
	}

	/// <summary>The items of a UiItemsView.</summary>
	public class UiItemCollection : IEnumerable
	{
		private UiItemsView _owner;
		private ArrayList _items = new ArrayList();

		/// <summary>Creates the list of a view.</summary>
		internal UiItemCollection(UiItemsView owner)
		{
			_owner = owner;
		}

		/// <summary>The item at an index.</summary>
		public UiItem this[int index]
		{
			get { return (UiItem)_items[index]; }
		}

		/// <summary>Adds an item at the end.</summary>
		public void Add(UiItem item)
		{
			_items.Add(item);
			_owner.AddItem(item);
		}

		/// <summary>Enumerates the items.</summary>
		public IEnumerator GetEnumerator()
		{
			return _items.GetEnumerator();
		}
	}

	/// <summary>A column of items shown as buttons; a click raises ItemClick.</summary>
	public class UiItemsView : Panel, ISupportInitialize
	{
		private UiItemCollection _items;
		private Hashtable _buttons = new Hashtable();
		private ToolTip _toolTip = new ToolTip();
		private bool _allowLabelEdit;
		private DragOption _dragDropOptions;
		private VisualDragOption _dragDropTarget;
		private UiFlatStyle _flatStyle = UiFlatStyle.Flat;
		private ImagePosition _imagePosition = ImagePosition.Top;
		private int _imageTextSpacing;
		private AlignType _itemAlignment;
		private DisplayStyle _itemDisplay;
		private ItemHighlightStyle _itemHighlight;
		private bool _largeIcons = true;
		private ImageList _largeImageList;
		private ImageList _smallImageList;
		private LayoutType _layoutFlow;
		private ScrollbarStyle _scrollbarAppearance;
		private SelectionType _selectionType;
		private bool _showToolTips = true;
		private Point _spacing;
		private UiItemsViewStyle _styles;
		private bool _sunkenImageText;
		private bool _wrapText;

		/// <summary>Raised when an item is clicked.</summary>
		public event UiItemEventHandler ItemClick;

		/// <summary>Creates an empty view.</summary>
		public UiItemsView()
		{
			_items = new UiItemCollection(this);
			AutoScroll = true;
		}

		/// <summary>The items.</summary>
		public UiItemCollection Items
		{
			get { return _items; }
		}

		/// <summary>Adds the button of a new item below the others.</summary>
		internal void AddItem(UiItem item)
		{
			item.Owner = this;
			Button button = new Button();
			button.Dock = DockStyle.Top;
			button.Tag = item;
			button.Click += new EventHandler(OnButtonClick);
			_buttons[item] = button;
			Controls.Add(button);
			// Docking starts at the last index: brought to the front (index 0), the new item is docked last, below the others.
			button.BringToFront();
			UpdateItem(item);
		}

		/// <summary>Shows an item's state on its button.</summary>
		internal void UpdateItem(UiItem item)
		{
			Button button = (Button)_buttons[item];
			if (button == null)
			{
				return;
			}
			button.Text = _itemDisplay == DisplayStyle.ImageOnly ? "" : item.Text;
			button.Enabled = item.Enabled;
			button.Visible = item.Visible;
			button.FlatStyle = StyleMap.ToFlatStyle(_flatStyle);
			ImageList images = _largeIcons ? _largeImageList : _smallImageList;
			int index = _largeIcons ? item.LargeImageIndex : item.SmallImageIndex;
			button.ImageList = _itemDisplay == DisplayStyle.TextOnly ? null : images;
			button.ImageIndex = images != null && index < images.Images.Count ? index : -1;
			button.TextImageRelation = _imagePosition == ImagePosition.Top ? TextImageRelation.ImageAboveText : TextImageRelation.ImageBeforeText;
			button.Height = images != null && button.ImageIndex >= 0 ? images.ImageSize.Height + Font.Height + 12 : Font.Height + 12;
			_toolTip.SetToolTip(button, _showToolTips ? item.TooltipText : null);
		}

		/// <summary>Raises ItemClick.</summary>
		protected virtual void OnItemClick(UiItemEventArgs e)
		{
			if (ItemClick != null)
			{
				ItemClick(this, e);
			}
		}

		private void OnButtonClick(object sender, EventArgs e)
		{
			OnItemClick(new UiItemEventArgs((UiItem)((Button)sender).Tag));
		}

		private void UpdateAll()
		{
			foreach (UiItem item in _items)
			{
				UpdateItem(item);
			}
		}

		/// <summary>Items may be renamed by the user.</summary>
		public bool AllowLabelEdit
		{
			get { return _allowLabelEdit; }
			set { _allowLabelEdit = value; }
		}

		/// <summary>What dragging an item does.</summary>
		public DragOption DragDropOptions
		{
			get { return _dragDropOptions; }
			set { _dragDropOptions = value; }
		}

		/// <summary>What is shown while dragging.</summary>
		public VisualDragOption DragDropTarget
		{
			get { return _dragDropTarget; }
			set { _dragDropTarget = value; }
		}

		/// <summary>Drawing style of the item buttons.</summary>
		public UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set
			{
				_flatStyle = value;
				UpdateAll();
			}
		}

		/// <summary>Where an item's image sits.</summary>
		public ImagePosition ImagePosition
		{
			get { return _imagePosition; }
			set
			{
				_imagePosition = value;
				UpdateAll();
			}
		}

		/// <summary>Space between image and text.</summary>
		public int ImageTextSpacing
		{
			get { return _imageTextSpacing; }
			set { _imageTextSpacing = value; }
		}

		/// <summary>Alignment of the items.</summary>
		public AlignType ItemAlignment
		{
			get { return _itemAlignment; }
			set { _itemAlignment = value; }
		}

		/// <summary>What the items show.</summary>
		public DisplayStyle ItemDisplay
		{
			get { return _itemDisplay; }
			set
			{
				_itemDisplay = value;
				UpdateAll();
			}
		}

		/// <summary>How a hovered item is drawn.</summary>
		public ItemHighlightStyle ItemHighlight
		{
			get { return _itemHighlight; }
			set { _itemHighlight = value; }
		}

		/// <summary>Items show large icons.</summary>
		public bool LargeIcons
		{
			get { return _largeIcons; }
			set
			{
				_largeIcons = value;
				UpdateAll();
			}
		}

		/// <summary>Large images of the items.</summary>
		public ImageList LargeImageList
		{
			get { return _largeImageList; }
			set
			{
				_largeImageList = value;
				UpdateAll();
			}
		}

		/// <summary>Small images of the items (set by the list bar holding the view).</summary>
		internal ImageList SmallImageList
		{
			get { return _smallImageList; }
			set
			{
				_smallImageList = value;
				UpdateAll();
			}
		}

		/// <summary>Direction items flow in.</summary>
		public LayoutType LayoutFlow
		{
			get { return _layoutFlow; }
			set { _layoutFlow = value; }
		}

		/// <summary>Look of the scroll bar.</summary>
		public ScrollbarStyle ScrollbarAppearance
		{
			get { return _scrollbarAppearance; }
			set { _scrollbarAppearance = value; }
		}

		/// <summary>How many items can be selected.</summary>
		public SelectionType SelectionType
		{
			get { return _selectionType; }
			set { _selectionType = value; }
		}

		/// <summary>Items show their tooltips.</summary>
		public bool ShowToolTips
		{
			get { return _showToolTips; }
			set
			{
				_showToolTips = value;
				UpdateAll();
			}
		}

		/// <summary>Space around the items.</summary>
		public Point Spacing
		{
			get { return _spacing; }
			set
			{
				_spacing = value;
				Padding = new Padding(value.X, value.Y, value.X, value.Y);
			}
		}

		/// <summary>Style flags.</summary>
		public UiItemsViewStyle Styles
		{
			get { return _styles; }
			set { _styles = value; }
		}

		/// <summary>Image and text are drawn sunken.</summary>
		public bool SunkenImageText
		{
			get { return _sunkenImageText; }
			set { _sunkenImageText = value; }
		}

		/// <summary>Item text wraps.</summary>
		public bool WrapText
		{
			get { return _wrapText; }
			set { _wrapText = value; }
		}

		/// <summary>Starts initialization.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends initialization.</summary>
		public void EndInit()
		{
		}
	}

	/// <summary>A group of a UiListBar: a header and the items view shown when it is selected.</summary>
	public class UiListBarGroup
	{
		private UiListBar _owner;
		private UiItemsView _hostedControl;
		private string _text;
		private string _tooltipText;
		private bool _visible = true;
		private bool _selected;
		private int _smallImageIndex = -1;
		private int _largeImageIndex = -1;
		private int _hoverSmallImageIndex = -1;
		private int _hoverLargeImageIndex = -1;
		private int _selectedSmallImageIndex = -1;
		private int _selectedLargeImageIndex = -1;

		/// <summary>The list bar holding the group.</summary>
		internal UiListBar Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>The items view shown when the group is selected.</summary>
		public UiItemsView HostedControl
		{
			get { return _hostedControl; }
			set
			{
				_hostedControl = value;
				Changed();
			}
		}

		/// <summary>Caption of the group header.</summary>
		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				Changed();
			}
		}

		/// <summary>Tooltip of the header.</summary>
		public string TooltipText
		{
			get { return _tooltipText; }
			set { _tooltipText = value; }
		}

		/// <summary>Whether the group is shown.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				Changed();
			}
		}

		/// <summary>Whether the group is the selected one.</summary>
		public bool Selected
		{
			get { return _selected; }
			set { _selected = value; }
		}

		/// <summary>Header image (small icons).</summary>
		public int SmallImageIndex
		{
			get { return _smallImageIndex; }
			set { _smallImageIndex = value; }
		}

		/// <summary>Header image (large icons).</summary>
		public int LargeImageIndex
		{
			get { return _largeImageIndex; }
			set { _largeImageIndex = value; }
		}

		/// <summary>Header image when hovered (small icons).</summary>
		public int HoverSmallImageIndex
		{
			get { return _hoverSmallImageIndex; }
			set { _hoverSmallImageIndex = value; }
		}

		/// <summary>Header image when hovered (large icons).</summary>
		public int HoverLargeImageIndex
		{
			get { return _hoverLargeImageIndex; }
			set { _hoverLargeImageIndex = value; }
		}

		/// <summary>Header image when selected (small icons).</summary>
		public int SelectedSmallImageIndex
		{
			get { return _selectedSmallImageIndex; }
			set { _selectedSmallImageIndex = value; }
		}

		/// <summary>Header image when selected (large icons).</summary>
		public int SelectedLargeImageIndex
		{
			get { return _selectedLargeImageIndex; }
			set { _selectedLargeImageIndex = value; }
		}

		private void Changed()
		{
			if (_owner != null)
			{
				_owner.LayoutGroups();
			}
		}
	}

	/// <summary>The groups of a UiListBar.</summary>
	public class UiListBarGroupCollection : IEnumerable
	{
		private UiListBar _owner;
		private ArrayList _groups = new ArrayList();

		/// <summary>Creates the list of a list bar.</summary>
		internal UiListBarGroupCollection(UiListBar owner)
		{
			_owner = owner;
		}

		/// <summary>Number of groups.</summary>
		internal int Count
		{
			get { return _groups.Count; }
		}

		/// <summary>The group at an index.</summary>
		internal UiListBarGroup this[int index]
		{
			get { return (UiListBarGroup)_groups[index]; }
		}

		/// <summary>Adds a group at the end.</summary>
		public void Add(UiListBarGroup group)
		{
			group.Owner = _owner;
			_groups.Add(group);
			_owner.LayoutGroups();
		}

		/// <summary>Enumerates the groups.</summary>
		public IEnumerator GetEnumerator()
		{
			return _groups.GetEnumerator();
		}
	}

	/// <summary>Group headers stacked, with the selected group's items view between them.</summary>
	public class UiListBar : Panel, ISupportInitialize
	{
		private UiListBarGroupCollection _groups;
		private ArrayList _headers = new ArrayList();
		private int _selectedIndex;
		private bool _initializing;
		private bool _allowLabelEdit;
		private AnimationType _animation;
		private bool _expandOnHover;
		private UiFlatStyle _flatStyle = UiFlatStyle.Standard;
		private TextAlignType _imageAlignment;
		private bool _largeIcons = true;
		private ImageList _largeImageList;
		private ImageList _smallImageList;
		private ButtonBarOrientation _orientation;
		private bool _showToolTips = true;
		private Point _spacing;
		private UiListBarStyle _styles;
		private AlignType _textAlignment;
		private bool _wrapText;

		/// <summary>Creates an empty list bar.</summary>
		public UiListBar()
		{
			_groups = new UiListBarGroupCollection(this);
		}

		/// <summary>The groups.</summary>
		public UiListBarGroupCollection Groups
		{
			get { return _groups; }
		}

		/// <summary>Index of the open group.</summary>
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set
			{
				_selectedIndex = value;
				LayoutGroups();
			}
		}

		/// <summary>
		/// Shows the headers of the groups up to the selected one at the top, its items view filling
		/// the middle and the headers of the later groups at the bottom.
		/// </summary>
		internal void LayoutGroups()
		{
			if (_initializing)
			{
				return;
			}
			SuspendLayout();
			Controls.Clear();
			_headers.Clear();
			ArrayList order = new ArrayList();
			UiItemsView open = null;
			for (int i = 0; i < _groups.Count; i++)
			{
				UiListBarGroup group = _groups[i];
				Button header = new Button();
				header.Text = group.Text;
				header.Tag = i;
				header.Visible = group.Visible;
				header.FlatStyle = StyleMap.ToFlatStyle(_flatStyle);
				header.Height = Font.Height + 10;
				header.Dock = i <= _selectedIndex ? DockStyle.Top : DockStyle.Bottom;
				header.Click += new EventHandler(OnHeaderClick);
				_headers.Add(header);
				group.Selected = i == _selectedIndex;
				if (group.Selected && group.HostedControl != null)
				{
					open = group.HostedControl;
					open.Dock = DockStyle.Fill;
					if (_largeImageList != null)
					{
						open.LargeImageList = _largeImageList;
					}
					if (_smallImageList != null)
					{
						open.SmallImageList = _smallImageList;
					}
				}
			}
			// Fill goes in front (docked last); top headers are added first-to-back so the first is
			// highest, bottom headers so the last is lowest.
			if (open != null)
			{
				order.Add(open);
			}
			for (int i = _headers.Count - 1; i >= 0; i--)
			{
				Button header = (Button)_headers[i];
				if (header.Dock == DockStyle.Top)
				{
					order.Add(header);
				}
			}
			for (int i = 0; i < _headers.Count; i++)
			{
				Button header = (Button)_headers[i];
				if (header.Dock == DockStyle.Bottom)
				{
					order.Add(header);
				}
			}
			foreach (Control c in order)
			{
				Controls.Add(c);
			}
			ResumeLayout(true);
		}

		private void OnHeaderClick(object sender, EventArgs e)
		{
			SelectedIndex = (int)((Button)sender).Tag;
		}

		/// <summary>Groups may be renamed by the user.</summary>
		public bool AllowLabelEdit
		{
			get { return _allowLabelEdit; }
			set { _allowLabelEdit = value; }
		}

		/// <summary>How groups switch.</summary>
		public AnimationType Animation
		{
			get { return _animation; }
			set { _animation = value; }
		}

		/// <summary>Hovering a header opens its group.</summary>
		public bool ExpandOnHover
		{
			get { return _expandOnHover; }
			set { _expandOnHover = value; }
		}

		/// <summary>Drawing style of the headers.</summary>
		public UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set
			{
				_flatStyle = value;
				LayoutGroups();
			}
		}

		/// <summary>Alignment of the header images.</summary>
		public TextAlignType ImageAlignment
		{
			get { return _imageAlignment; }
			set { _imageAlignment = value; }
		}

		/// <summary>Items show large icons.</summary>
		public bool LargeIcons
		{
			get { return _largeIcons; }
			set { _largeIcons = value; }
		}

		/// <summary>Large images, handed on to the open group's items view.</summary>
		public ImageList LargeImageList
		{
			get { return _largeImageList; }
			set
			{
				_largeImageList = value;
				LayoutGroups();
			}
		}

		/// <summary>Small images, handed on to the open group's items view.</summary>
		public ImageList SmallImageList
		{
			get { return _smallImageList; }
			set
			{
				_smallImageList = value;
				LayoutGroups();
			}
		}

		/// <summary>Direction of the bar.</summary>
		public ButtonBarOrientation Orientation
		{
			get { return _orientation; }
			set { _orientation = value; }
		}

		/// <summary>Headers show tooltips.</summary>
		public bool ShowToolTips
		{
			get { return _showToolTips; }
			set { _showToolTips = value; }
		}

		/// <summary>Space around the groups.</summary>
		public Point Spacing
		{
			get { return _spacing; }
			set { _spacing = value; }
		}

		/// <summary>Style flags.</summary>
		public UiListBarStyle Styles
		{
			get { return _styles; }
			set { _styles = value; }
		}

		/// <summary>Alignment of the header text.</summary>
		public AlignType TextAlignment
		{
			get { return _textAlignment; }
			set { _textAlignment = value; }
		}

		/// <summary>Header text wraps.</summary>
		public bool WrapText
		{
			get { return _wrapText; }
			set { _wrapText = value; }
		}

		/// <summary>Holds the layout until EndInit.</summary>
		public void BeginInit()
		{
			_initializing = true;
		}

		/// <summary>Lays the groups out.</summary>
		public void EndInit()
		{
			_initializing = false;
			LayoutGroups();
		}
	}
}
