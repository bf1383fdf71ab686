// Stand-in for the SharpUI tab view (DataDynamics.SharpUI.Panels.UiTabView and UiTabPage): a Windows Forms
// TabControl with the members 006 calls; ShowTabs None hides the tab headers.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataDynamics.Shared;

namespace DataDynamics.SharpUI.Panels
{
	/// <summary>A page of a UiTabView.</summary>
	public class UiTabPage : TabPage
	{
		private int _largeDisableImageIndex = -1;
		private int _largeHoverImageIndex = -1;
		private int _largeImageIndex = -1;
		private int _smallDisableImageIndex = -1;
		private int _smallHoverImageIndex = -1;

		/// <summary>Image of the disabled tab (large icons).</summary>
		public int LargeDisableImageIndex
		{
			get { return _largeDisableImageIndex; }
			set { _largeDisableImageIndex = value; }
		}

		/// <summary>Image of the hovered tab (large icons).</summary>
		public int LargeHoverImageIndex
		{
			get { return _largeHoverImageIndex; }
			set { _largeHoverImageIndex = value; }
		}

		/// <summary>Image of the tab (large icons).</summary>
		public int LargeImageIndex
		{
			get { return _largeImageIndex; }
			set { _largeImageIndex = value; }
		}

		/// <summary>Image of the disabled tab (small icons).</summary>
		public int SmallDisableImageIndex
		{
			get { return _smallDisableImageIndex; }
			set { _smallDisableImageIndex = value; }
		}

		/// <summary>Image of the hovered tab (small icons).</summary>
		public int SmallHoverImageIndex
		{
			get { return _smallHoverImageIndex; }
			set { _smallHoverImageIndex = value; }
		}

		/// <summary>Image of the tab (small icons): the tab's image index.</summary>
		public int SmallImageIndex
		{
			get { return ImageIndex; }
			set { ImageIndex = value; }
		}
	}

	/// <summary>The pages of a UiTabView.</summary>
	public class UiTabPageCollection : IEnumerable
	{
		private TabControl.TabPageCollection _pages;

		/// <summary>Creates the view of a tab control's pages.</summary>
		internal UiTabPageCollection(TabControl.TabPageCollection pages)
		{
			_pages = pages;
		}

		/// <summary>Adds a page at the end.</summary>
		public void Add(UiTabPage page)
		{
			if (!_pages.Contains(page))
			{
				_pages.Add(page);
			}
		}

		/// <summary>Removes every page.</summary>
		public void Clear()
		{
			_pages.Clear();
		}

		/// <summary>Index of a page, or -1.</summary>
		public int IndexOf(UiTabPage page)
		{
			return _pages.IndexOf(page);
		}

		/// <summary>Inserts a page at an index.</summary>
		public void Insert(int index, UiTabPage page)
		{
			_pages.Insert(index, page);
		}

		/// <summary>Removes a page.</summary>
		public void Remove(UiTabPage page)
		{
			_pages.Remove(page);
		}

		/// <summary>Removes the page at an index.</summary>
		public void RemoveAt(int index)
		{
			_pages.RemoveAt(index);
		}

		/// <summary>Enumerates the pages.</summary>
		public IEnumerator GetEnumerator()
		{
			return new ArrayList(_pages).GetEnumerator();
		}
	}

	/// <summary>Tabbed pages.</summary>
	public class UiTabView : TabControl, ISupportInitialize
	{
		private UiTabPageCollection _tabPages;
		private UiFlatStyle _flatStyle = UiFlatStyle.Standard;
		private ShowTabOptions _showTabs = ShowTabOptions.OnPage;
		private Size _shownItemSize;
		private bool _hideInactiveText;
		private bool _hoverSelect;
		private bool _largeIcons;
		private ImageList _largeImageList;
		private int _leftAngle;
		private int _rightAngle;
		private bool _multiLineLayout;
		private bool _rotateVertical;
		private RoundedCornerFlags _roundedCorners;
		private object _styleManager;
		private UiTabViewStyle _styles;
		private TabButtons _tabButtons;
		private TabPosition _tabPosition;
		private int _tabSpacing;
		private TabStyle _tabStyle;
		private TabsAlignment _tabsAlignment;
		private TextAlignType _textAlign;

		/// <summary>Creates an empty tab view.</summary>
		public UiTabView()
		{
			_tabPages = new UiTabPageCollection(base.TabPages);
			_shownItemSize = ItemSize;
		}

		/// <summary>The pages.</summary>
		public new UiTabPageCollection TabPages
		{
			get { return _tabPages; }
		}

		/// <summary>The page shown.</summary>
		public new UiTabPage SelectedTab
		{
			get { return base.SelectedTab as UiTabPage; }
			set { base.SelectedTab = value; }
		}

		/// <summary>The page whose tab is at a point (client coordinates), or null.</summary>
		public UiTabPage TabAtPoint(Point p)
		{
			if (_showTabs == ShowTabOptions.None)
			{
				return null;
			}
			for (int i = 0; i < TabCount; i++)
			{
				if (GetTabRect(i).Contains(p))
				{
					return base.TabPages[i] as UiTabPage;
				}
			}
			return null;
		}

		/// <summary>When the tabs are shown; None hides the tab headers.</summary>
		public ShowTabOptions ShowTabs
		{
			get { return _showTabs; }
			set
			{
				if (_showTabs == value)
				{
					return;
				}
				_showTabs = value;
				if (value == ShowTabOptions.None)
				{
					_shownItemSize = ItemSize;
					Appearance = TabAppearance.FlatButtons;
					SizeMode = TabSizeMode.Fixed;
					ItemSize = new Size(0, 1);
				}
				else
				{
					Appearance = TabAppearance.Normal;
					SizeMode = TabSizeMode.Normal;
					ItemSize = _shownItemSize;
				}
			}
		}

		/// <summary>Images of the tabs when SmallImageList is used: the tab control's image list.</summary>
		public ImageList SmallImageList
		{
			get { return ImageList; }
			set { ImageList = value; }
		}

		/// <summary>Tabs wrap into several rows.</summary>
		public bool MultiLine
		{
			get { return Multiline; }
			set { Multiline = value; }
		}

		/// <summary>Side the tabs are on.</summary>
		public TabPosition TabPosition
		{
			get { return _tabPosition; }
			set
			{
				_tabPosition = value;
				Alignment = (TabAlignment)Enum.Parse(typeof(TabAlignment), value.ToString());
			}
		}

		/// <summary>Drawing style.</summary>
		public UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set { _flatStyle = value; }
		}

		/// <summary>Inactive tabs show no text.</summary>
		public bool HideInactiveText
		{
			get { return _hideInactiveText; }
			set { _hideInactiveText = value; }
		}

		/// <summary>Hovering a tab selects it.</summary>
		public bool HoverSelect
		{
			get { return _hoverSelect; }
			set { _hoverSelect = value; }
		}

		/// <summary>Tabs show large icons.</summary>
		public bool LargeIcons
		{
			get { return _largeIcons; }
			set { _largeIcons = value; }
		}

		/// <summary>Large images of the tabs.</summary>
		public ImageList LargeImageList
		{
			get { return _largeImageList; }
			set { _largeImageList = value; }
		}

		/// <summary>Angle of a tab's left edge.</summary>
		public int LeftAngle
		{
			get { return _leftAngle; }
			set { _leftAngle = value; }
		}

		/// <summary>Angle of a tab's right edge.</summary>
		public int RightAngle
		{
			get { return _rightAngle; }
			set { _rightAngle = value; }
		}

		/// <summary>Rows of tabs are laid out evenly.</summary>
		public bool MultiLineLayout
		{
			get { return _multiLineLayout; }
			set { _multiLineLayout = value; }
		}

		/// <summary>Text of vertical tabs is rotated.</summary>
		public bool RotateVertical
		{
			get { return _rotateVertical; }
			set { _rotateVertical = value; }
		}

		/// <summary>Corners drawn rounded.</summary>
		public RoundedCornerFlags RoundedCorners
		{
			get { return _roundedCorners; }
			set { _roundedCorners = value; }
		}

		/// <summary>Shared style source (not used by this stand-in).</summary>
		public object StyleManager
		{
			get { return _styleManager; }
			set { _styleManager = value; }
		}

		/// <summary>Style flags.</summary>
		public UiTabViewStyle Styles
		{
			get { return _styles; }
			set { _styles = value; }
		}

		/// <summary>Buttons beside the tabs.</summary>
		public TabButtons TabButtons
		{
			get { return _tabButtons; }
			set { _tabButtons = value; }
		}

		/// <summary>Space between tabs.</summary>
		public int TabSpacing
		{
			get { return _tabSpacing; }
			set { _tabSpacing = value; }
		}

		/// <summary>Look of the tabs.</summary>
		public TabStyle TabStyle
		{
			get { return _tabStyle; }
			set { _tabStyle = value; }
		}

		/// <summary>Alignment of the tabs along their side.</summary>
		public TabsAlignment TabsAlignment
		{
			get { return _tabsAlignment; }
			set { _tabsAlignment = value; }
		}

		/// <summary>Alignment of the tab text.</summary>
		public TextAlignType TextAlign
		{
			get { return _textAlign; }
			set { _textAlign = value; }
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
}
