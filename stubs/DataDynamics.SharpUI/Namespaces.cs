// Stand-in for the SharpUI library: namespaces that the code only imports with "using" (nothing in them is used).
// Each needs one public type to exist.

namespace DataDynamics.SharpUI
{
	/// <summary>Marks the root namespace of the library stand-in.</summary>
	public sealed class LibraryInfo
	{
		/// <summary>Name of the library this assembly stands in for.</summary>
		public const string Name = "DataDynamics SharpUI (stand-in)";

		private LibraryInfo()
		{
		}
	}
}

namespace DataDynamics.Util
{
	/// <summary>Marks the namespace; nothing in it is used.</summary>
	public sealed class UtilInfo
	{
		private UtilInfo()
		{
		}
	}
}

namespace DataDynamics.SharpUI.Toolbars.SnapLine
{
	/// <summary>Marks the namespace; nothing in it is used.</summary>
	public sealed class SnapLineInfo
	{
		private SnapLineInfo()
		{
		}
	}
}

namespace SharpUI.Panels
{
	/// <summary>Marks the namespace (an older spelling); nothing in it is used.</summary>
	public sealed class PanelsInfo
	{
		private PanelsInfo()
		{
		}
	}
}

namespace SharpUI.Toolbars
{
	/// <summary>Marks the namespace (an older spelling); nothing in it is used.</summary>
	public sealed class ToolbarsInfo
	{
		private ToolbarsInfo()
		{
		}
	}
}

namespace SharpUI.Shared
{
	/// <summary>Marks the namespace (an older spelling); nothing in it is used.</summary>
	public sealed class SharedInfo
	{
		private SharedInfo()
		{
		}
	}
}
