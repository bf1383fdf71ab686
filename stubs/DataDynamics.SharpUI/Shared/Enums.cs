// Stand-in for DataDynamics.Shared (part of the SharpUI library): the look enums the controls share.
using System;

namespace DataDynamics.Shared
{
	/// <summary>Drawing style of a control; mapped onto System.Windows.Forms.FlatStyle.</summary>
	public enum UiFlatStyle
	{
		/// <summary>Flat look.</summary>
		Flat = 0,
		/// <summary>Standard 3D look.</summary>
		Standard = 1,
		/// <summary>Look drawn by the system.</summary>
		System = 2,
		/// <summary>Reduced flat look.</summary>
		Simplified = 3
	}

	/// <summary>Where an image sits inside a control.</summary>
	public enum ImageAlignment
	{
		/// <summary>Top left.</summary>
		TopLeft = 0,
		/// <summary>Top centre.</summary>
		TopCenter = 1,
		/// <summary>Top right.</summary>
		TopRight = 2,
		/// <summary>Middle left.</summary>
		MiddleLeft = 3,
		/// <summary>Middle centre.</summary>
		MiddleCenter = 4,
		/// <summary>Middle right.</summary>
		MiddleRight = 5,
		/// <summary>Bottom left.</summary>
		BottomLeft = 6,
		/// <summary>Bottom centre.</summary>
		BottomCenter = 7,
		/// <summary>Bottom right.</summary>
		BottomRight = 8
	}

	/// <summary>Corners drawn rounded.</summary>
	[Flags]
	public enum RoundedCornerFlags
	{
		/// <summary>No rounded corner.</summary>
		None = 0,
		/// <summary>Top left corner.</summary>
		TopLeft = 1,
		/// <summary>Top right corner.</summary>
		TopRight = 2,
		/// <summary>Bottom left corner.</summary>
		BottomLeft = 4,
		/// <summary>Bottom right corner.</summary>
		BottomRight = 8,
		/// <summary>All corners.</summary>
		All = 15
	}

	/// <summary>Maps the library's styles onto Windows Forms values.</summary>
	internal sealed class StyleMap
	{
		private StyleMap()
		{
		}

		/// <summary>The Windows Forms flat style for a library flat style.</summary>
		public static System.Windows.Forms.FlatStyle ToFlatStyle(UiFlatStyle style)
		{
			switch (style)
			{
				case UiFlatStyle.Flat:
					return System.Windows.Forms.FlatStyle.Flat;
				case UiFlatStyle.Simplified:
					return System.Windows.Forms.FlatStyle.Popup;
				case UiFlatStyle.System:
					return System.Windows.Forms.FlatStyle.System;
				default:
					return System.Windows.Forms.FlatStyle.Standard;
			}
		}

		/// <summary>The content alignment for a library image alignment (same 3 x 3 order).</summary>
		public static System.Drawing.ContentAlignment ToContentAlignment(ImageAlignment align)
		{
			int i = (int)align;
			if (i < 0 || i > 8)
			{
				i = 4;
			}
			return (System.Drawing.ContentAlignment)(1 << ((i / 3) * 4 + (i % 3)));
		}
	}
}
