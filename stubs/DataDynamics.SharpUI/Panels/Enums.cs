// Stand-in for the SharpUI library (DataDynamics.SharpUI.Panels): the enums the code names or casts from int and resources.
using System;

namespace DataDynamics.SharpUI.Panels
{
	/// <summary>Alignment of text.</summary>
	public enum AlignType
	{
		/// <summary>Near.</summary>
		Near = 0,
		/// <summary>Center.</summary>
		Center = 1,
		/// <summary>Far.</summary>
		Far = 2
	}

	/// <summary>How a list bar switches groups.</summary>
	public enum AnimationType
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Slide.</summary>
		Slide = 1
	}

	/// <summary>Direction of a list bar.</summary>
	public enum ButtonBarOrientation
	{
		/// <summary>Vertical.</summary>
		Vertical = 0,
		/// <summary>Horizontal.</summary>
		Horizontal = 1
	}

	/// <summary>What an item shows.</summary>
	public enum DisplayStyle
	{
		/// <summary>ImageAndText.</summary>
		ImageAndText = 0,
		/// <summary>ImageOnly.</summary>
		ImageOnly = 1,
		/// <summary>TextOnly.</summary>
		TextOnly = 2
	}

	/// <summary>What dragging an item does.</summary>
	public enum DragOption
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Move.</summary>
		Move = 1,
		/// <summary>Copy.</summary>
		Copy = 2
	}

	/// <summary>Where an item's image sits.</summary>
	public enum ImagePosition
	{
		/// <summary>Left.</summary>
		Left = 0,
		/// <summary>Top.</summary>
		Top = 1,
		/// <summary>Right.</summary>
		Right = 2,
		/// <summary>Bottom.</summary>
		Bottom = 3
	}

	/// <summary>How a hovered item is drawn.</summary>
	public enum ItemHighlightStyle
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Flat.</summary>
		Flat = 1,
		/// <summary>Raised.</summary>
		Raised = 2
	}

	/// <summary>Direction items flow in.</summary>
	public enum LayoutType
	{
		/// <summary>Vertical.</summary>
		Vertical = 0,
		/// <summary>Horizontal.</summary>
		Horizontal = 1
	}

	/// <summary>Look of the scroll bar.</summary>
	public enum ScrollbarStyle
	{
		/// <summary>Standard.</summary>
		Standard = 0,
		/// <summary>Flat.</summary>
		Flat = 1,
		/// <summary>Buttons.</summary>
		Buttons = 2
	}

	/// <summary>How many items can be selected.</summary>
	public enum SelectionType
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Single.</summary>
		Single = 1,
		/// <summary>Multiple.</summary>
		Multiple = 2
	}

	/// <summary>When a tab view shows its tabs.</summary>
	public enum ShowTabOptions
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>OnPage.</summary>
		OnPage = 1,
		/// <summary>Always.</summary>
		Always = 2
	}

	/// <summary>Buttons shown beside the tabs.</summary>
	[Flags]
	public enum TabButtons
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Close.</summary>
		Close = 1,
		/// <summary>Scroll.</summary>
		Scroll = 2,
		/// <summary>DropDown.</summary>
		DropDown = 4
	}

	/// <summary>Side the tabs are on.</summary>
	public enum TabPosition
	{
		/// <summary>Top.</summary>
		Top = 0,
		/// <summary>Bottom.</summary>
		Bottom = 1,
		/// <summary>Left.</summary>
		Left = 2,
		/// <summary>Right.</summary>
		Right = 3
	}

	/// <summary>Look of a tab.</summary>
	public enum TabStyle
	{
		/// <summary>Normal.</summary>
		Normal = 0,
		/// <summary>Flat.</summary>
		Flat = 1,
		/// <summary>Buttons.</summary>
		Buttons = 2
	}

	/// <summary>Alignment of the tabs along their side.</summary>
	public enum TabsAlignment
	{
		/// <summary>Near.</summary>
		Near = 0,
		/// <summary>Center.</summary>
		Center = 1,
		/// <summary>Far.</summary>
		Far = 2
	}

	/// <summary>Alignment of text or an image.</summary>
	public enum TextAlignType
	{
		/// <summary>Left.</summary>
		Left = 0,
		/// <summary>Center.</summary>
		Center = 1,
		/// <summary>Right.</summary>
		Right = 2
	}

	/// <summary>Style flags of an items view.</summary>
	[Flags]
	public enum UiItemsViewStyle
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>NoBorder.</summary>
		NoBorder = 1
	}

	/// <summary>Style flags of a list bar.</summary>
	[Flags]
	public enum UiListBarStyle
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>NoBorder.</summary>
		NoBorder = 1
	}

	/// <summary>Style flags of a tab view.</summary>
	[Flags]
	public enum UiTabViewStyle
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>NoBorder.</summary>
		NoBorder = 1
	}

	/// <summary>What is shown while dragging.</summary>
	public enum VisualDragOption
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Highlight.</summary>
		Highlight = 1,
		/// <summary>InsertionMark.</summary>
		InsertionMark = 2
	}
}
