// Stand-in for the SharpUI docking controls (Dock, Pane, Channel) and NoFocusForm. In this stand-in the
// manager lays the bars and tool windows out itself, so these controls only mark the places the form's
// designer code puts them and tie them to their manager.
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars
{
	/// <summary>A docking area of a form; takes no room of its own here.</summary>
	[Designer("DataDynamics.SharpUI.Toolbars.Design.DockAreaDesigner, DataDynamics.SharpUI.Toolbars.Design")]
	[DesignerSerializer("DataDynamics.SharpUI.Toolbars.Design.DockCodeDomSerializer, DataDynamics.SharpUI.Toolbars.Design", DesignNames.CodeDomSerializer)]
	[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.DockTypeConverter, DataDynamics.SharpUI.Toolbars.Design")]
	[ToolboxItem(false)]
	public class Dock : Control
	{
		private UiToolbarManager _manager;

		/// <summary>Creates an empty docking area.</summary>
		public Dock()
		{
			Size = Size.Empty;
		}

		/// <summary>The manager this area belongs to.</summary>
		public UiToolbarManager UiToolbarManager
		{
			get { return _manager; }
			set { _manager = value; }
		}

		/// <summary>Handles a designer message; false lets the designer handle it.</summary>
		public bool DesignTimeWndProc(ref Message m)
		{
			return false;
		}
	}

	/// <summary>A place tool windows dock into; takes no room of its own here.</summary>
	[Designer("DataDynamics.SharpUI.Toolbars.Design.PaneDesigner, DataDynamics.SharpUI.Toolbars.Design")]
	[DesignerSerializer("DataDynamics.SharpUI.Toolbars.Design.PaneCodeDomSerializer, DataDynamics.SharpUI.Toolbars.Design", DesignNames.CodeDomSerializer)]
	[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.PaneTypeConverter, DataDynamics.SharpUI.Toolbars.Design")]
	[ToolboxItem(false)]
	public class Pane : Control
	{
		private UiToolbarManager _manager;
		private ToolWindow _selectedToolWindow;

		/// <summary>Creates an empty pane.</summary>
		public Pane()
		{
			Size = Size.Empty;
		}

		/// <summary>The manager this pane belongs to.</summary>
		public UiToolbarManager UiToolbarManager
		{
			get { return _manager; }
			set { _manager = value; }
		}

		/// <summary>The tool window shown in front in this pane.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ToolWindow SelectedToolWindow
		{
			get { return _selectedToolWindow; }
			set { _selectedToolWindow = value; }
		}

		/// <summary>Handles a designer message; false lets the designer handle it.</summary>
		public bool DesignTimeWndProc(ref Message m)
		{
			return false;
		}
	}

	/// <summary>A strip auto-hidden tool windows collapse into; takes no room of its own here.</summary>
	[Designer("DataDynamics.SharpUI.Toolbars.Design.ChannelDesigner, DataDynamics.SharpUI.Toolbars.Design")]
	[DesignerSerializer("DataDynamics.SharpUI.Toolbars.Design.ChannelCodeDomSerializer, DataDynamics.SharpUI.Toolbars.Design", DesignNames.CodeDomSerializer)]
	[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.ChannelTypeConverter, DataDynamics.SharpUI.Toolbars.Design")]
	[ToolboxItem(false)]
	public class Channel : Control
	{
		private UiToolbarManager _manager;

		/// <summary>Creates an empty channel.</summary>
		public Channel()
		{
			Size = Size.Empty;
		}

		/// <summary>The manager this channel belongs to.</summary>
		public UiToolbarManager UiToolbarManager
		{
			get { return _manager; }
			set { _manager = value; }
		}

		/// <summary>Handles a designer message; false lets the designer handle it.</summary>
		public bool DesignTimeWndProc(ref Message m)
		{
			return false;
		}
	}

	/// <summary>A pop-up form that does not take the focus when shown.</summary>
	public class NoFocusForm : Form
	{
		/// <summary>Creates a borderless pop-up form.</summary>
		public NoFocusForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
		}

		/// <summary>The form is shown without being activated.</summary>
		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}
	}
}
