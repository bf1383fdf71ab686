// Stand-in for the SharpUI library (DataDynamics.SharpUI.Input): the enums the code names or casts from int and resources.
using System;

namespace DataDynamics.SharpUI.Input
{
	/// <summary>Style flags of a text or combo box.</summary>
	[Flags]
	public enum UiComboBoxStyles
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>NoBorder.</summary>
		NoBorder = 1,
		/// <summary>NoButton.</summary>
		NoButton = 2
	}

	/// <summary>Style flags of a list box.</summary>
	[Flags]
	public enum UiListBoxStyles
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>NoBorder.</summary>
		NoBorder = 1,
		/// <summary>Checkboxes.</summary>
		Checkboxes = 2
	}

	/// <summary>Style flags of a button.</summary>
	[Flags]
	public enum UiSimpleControlStyles
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>NoBorder.</summary>
		NoBorder = 1,
		/// <summary>NoFocusRect.</summary>
		NoFocusRect = 2
	}

	/// <summary>Style flags of a slider.</summary>
	[Flags]
	public enum UiSliderStyles
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>NoBorder.</summary>
		NoBorder = 1,
		/// <summary>NoTicks.</summary>
		NoTicks = 2
	}

	/// <summary>Style flags of a numeric edit box.</summary>
	[Flags]
	public enum UiSpinBoxStyles
	{
		/// <summary>None.</summary>
		None = 0,
		/// <summary>NoBorder.</summary>
		NoBorder = 1,
		/// <summary>NoButtons.</summary>
		NoButtons = 2
	}
}
