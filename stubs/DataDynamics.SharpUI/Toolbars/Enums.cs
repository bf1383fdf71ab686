// Stand-in for the SharpUI library (DataDynamics.SharpUI.Toolbars): the enums the code names or casts from int and resources.
using System;

namespace DataDynamics.SharpUI.Toolbars
{
	/// <summary>Alignment of a band's caption.</summary>
	public enum CaptionAlignments
	{
		/// <summary>Left.</summary>
		Left = 0,
		/// <summary>Center.</summary>
		Center = 1,
		/// <summary>Right.</summary>
		Right = 2
	}

	/// <summary>How a band shows its caption.</summary>
	public enum CaptionStyles
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Top.</summary>
		Top = 1,
		/// <summary>Left.</summary>
		Left = 2
	}

	/// <summary>Side of the parent a band docks to.</summary>
	public enum DockAreaTypes
	{
		/// <summary>Top.</summary>
		Top = 0,
		/// <summary>Bottom.</summary>
		Bottom = 1,
		/// <summary>Left.</summary>
		Left = 2,
		/// <summary>Right.</summary>
		Right = 3,
		/// <summary>Floating.</summary>
		Floating = 4
	}

	/// <summary>Side a tool window docks to.</summary>
	public enum DockDirections
	{
		/// <summary>Left.</summary>
		Left = 0,
		/// <summary>Right.</summary>
		Right = 1,
		/// <summary>Top.</summary>
		Top = 2,
		/// <summary>Bottom.</summary>
		Bottom = 3,
		/// <summary>Fill.</summary>
		Fill = 4
	}

	/// <summary>Edges a docked tool window shares with its neighbour.</summary>
	[Flags]
	public enum Edges
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Left.</summary>
		Left = 1,
		/// <summary>Top.</summary>
		Top = 2,
		/// <summary>Right.</summary>
		Right = 4,
		/// <summary>Bottom.</summary>
		Bottom = 8
	}

	/// <summary>Grip drawn on a docked band.</summary>
	public enum GrabHandleTypes
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Bar.</summary>
		Bar = 1,
		/// <summary>DoubleBar.</summary>
		DoubleBar = 2
	}

	/// <summary>How popup menus open.</summary>
	public enum MenuAnimationTypes
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Unfold.</summary>
		Unfold = 1,
		/// <summary>Slide.</summary>
		Slide = 2,
		/// <summary>Fade.</summary>
		Fade = 3,
		/// <summary>System.</summary>
		System = 4
	}

	/// <summary>How a tool merges into another band.</summary>
	public enum MergeTypes
	{
		/// <summary>Add.</summary>
		Add = 0,
		/// <summary>Replace.</summary>
		Replace = 1,
		/// <summary>MergeItems.</summary>
		MergeItems = 2,
		/// <summary>Remove.</summary>
		Remove = 3
	}

	/// <summary>How tabs that do not fit are reached.</summary>
	public enum OverflowStyles
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>Buttons.</summary>
		Buttons = 1,
		/// <summary>List.</summary>
		List = 2
	}

	/// <summary>Where tabs are shown.</summary>
	public enum TabPositions
	{
		/// <summary>Default.</summary>
		Default = 0,
		/// <summary>Top.</summary>
		Top = 1,
		/// <summary>Bottom.</summary>
		Bottom = 2
	}

	/// <summary>Look of tabs.</summary>
	public enum TabStyles
	{
		/// <summary>Default.</summary>
		Default = 0,
		/// <summary>Flat.</summary>
		Flat = 1,
		/// <summary>Angled.</summary>
		Angled = 2
	}

	/// <summary>Alignment of a tool's text.</summary>
	public enum ToolAlignTypes
	{
		/// <summary>Left.</summary>
		Left = 0,
		/// <summary>Center.</summary>
		Center = 1,
		/// <summary>Right.</summary>
		Right = 2
	}

	/// <summary>What a tool shows: image, text or both.</summary>
	public enum ToolCaptionStyles
	{
		/// <summary>Default.</summary>
		Default = 0,
		/// <summary>ImageOnly.</summary>
		ImageOnly = 1,
		/// <summary>TextOnly.</summary>
		TextOnly = 2,
		/// <summary>ImageAndText.</summary>
		ImageAndText = 3,
		/// <summary>TextOnlyAlways.</summary>
		TextOnlyAlways = 4,
		/// <summary>TextOnlyInMenus.</summary>
		TextOnlyInMenus = 5
	}

	/// <summary>What a band does with tools that do not fit.</summary>
	public enum ToolOverflowTypes
	{
		/// <summary>Overflow.</summary>
		Overflow = 0,
		/// <summary>Wrap.</summary>
		Wrap = 1,
		/// <summary>Hide.</summary>
		Hide = 2
	}

	/// <summary>Look of the bars.</summary>
	public enum ToolbarStyles
	{
		/// <summary>Standard.</summary>
		Standard = 0,
		/// <summary>Flat.</summary>
		Flat = 1,
		/// <summary>Office2003.</summary>
		Office2003 = 2
	}
}
