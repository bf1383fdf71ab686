// Stand-in for the SharpUI toolbar collections: typed lists that tie their items to their owner
// (a band's tools go on its strip, a manager's bands and tool windows go on its Parent).
using System;
using System.Collections;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars
{
	/// <summary>The bands of a manager.</summary>
	public class BandCollection : CollectionBase
	{
		private UiToolbarManager _owner;

		/// <summary>Creates the list of the given manager.</summary>
		internal BandCollection(UiToolbarManager owner)
		{
			_owner = owner;
		}

		/// <summary>The band at an index.</summary>
		public Band this[int index]
		{
			get { return (Band)List[index]; }
		}

		/// <summary>The band with a name, or null.</summary>
		public Band this[string name]
		{
			get
			{
				foreach (Band band in List)
				{
					if (band.Name == name)
					{
						return band;
					}
				}
				return null;
			}
		}

		/// <summary>Adds a band.</summary>
		public void Add(Band band)
		{
			if (!List.Contains(band))
			{
				List.Add(band);
			}
		}

		/// <summary>Adds bands.</summary>
		public void AddRange(Band[] bands)
		{
			foreach (Band band in bands)
			{
				Add(band);
			}
		}

		/// <summary>Removes a band.</summary>
		public void Remove(Band band)
		{
			if (List.Contains(band))
			{
				List.Remove(band);
			}
		}

		/// <summary>Ties an added band to the manager.</summary>
		protected override void OnInsertComplete(int index, object value)
		{
			_owner.OnBandAdded((Band)value);
		}

		/// <summary>Unties a removed band.</summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			_owner.OnBandRemoved((Band)value);
		}

		/// <summary>Unties every band before the list empties.</summary>
		protected override void OnClear()
		{
			foreach (Band band in InnerList)
			{
				_owner.OnBandRemoved(band);
			}
		}
	}

	/// <summary>The commands of a manager, or a list of found commands.</summary>
	public class CommandCollection : CollectionBase
	{
		private UiToolbarManager _owner;

		/// <summary>Creates the list of the given manager (null for a plain list).</summary>
		internal CommandCollection(UiToolbarManager owner)
		{
			_owner = owner;
		}

		/// <summary>The command at an index.</summary>
		public Command this[int index]
		{
			get { return (Command)List[index]; }
		}

		/// <summary>The command with a name, or null.</summary>
		public Command this[string name]
		{
			get
			{
				foreach (Command command in List)
				{
					if (command.Name == name)
					{
						return command;
					}
				}
				return null;
			}
		}

		/// <summary>Adds a command.</summary>
		public void Add(Command command)
		{
			if (!List.Contains(command))
			{
				List.Add(command);
			}
		}

		/// <summary>Adds commands.</summary>
		public void AddRange(Command[] commands)
		{
			foreach (Command command in commands)
			{
				Add(command);
			}
		}

		/// <summary>Removes a command.</summary>
		public void Remove(Command command)
		{
			if (List.Contains(command))
			{
				List.Remove(command);
			}
		}

		/// <summary>The commands that have a shortcut equal to the given one.</summary>
		public CommandCollection CommandsByShortcut(ShortcutKey key)
		{
			CommandCollection found = new CommandCollection(null);
			foreach (Command command in List)
			{
				foreach (ShortcutKey shortcut in command.Shortcuts)
				{
					if (shortcut.Equals(key))
					{
						found.Add(command);
						break;
					}
				}
			}
			return found;
		}

		/// <summary>The first command with a shortcut for the given key data, or null.</summary>
		internal Command CommandForKey(Keys keyData)
		{
			foreach (Command command in List)
			{
				foreach (ShortcutKey shortcut in command.Shortcuts)
				{
					if (shortcut.ToKeyData() == keyData)
					{
						return command;
					}
				}
			}
			return null;
		}

		/// <summary>Ties an added command to the manager.</summary>
		protected override void OnInsertComplete(int index, object value)
		{
			if (_owner != null)
			{
				((Command)value).UiToolbarManager = _owner;
			}
		}

		/// <summary>Unties a removed command.</summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			Command command = (Command)value;
			if (_owner != null && command.UiToolbarManager == _owner)
			{
				command.UiToolbarManager = null;
			}
		}
	}

	/// <summary>The tools of a band, in order.</summary>
	public class ToolCollection : CollectionBase
	{
		private Band _owner;

		/// <summary>Creates the list of the given band.</summary>
		internal ToolCollection(Band owner)
		{
			_owner = owner;
		}

		/// <summary>The tool at an index.</summary>
		public Tool this[int index]
		{
			get { return (Tool)List[index]; }
		}

		/// <summary>Adds a tool at the end.</summary>
		public void Add(Tool tool)
		{
			List.Add(tool);
		}

		/// <summary>Adds tools at the end.</summary>
		public void AddRange(Tool[] tools)
		{
			foreach (Tool tool in tools)
			{
				List.Add(tool);
			}
		}

		/// <summary>Whether the tool is on the band.</summary>
		public bool Contains(Tool tool)
		{
			return List.Contains(tool);
		}

		/// <summary>Removes a tool.</summary>
		public void Remove(Tool tool)
		{
			if (List.Contains(tool))
			{
				List.Remove(tool);
			}
		}

		/// <summary>Puts an added tool on the band.</summary>
		protected override void OnInsertComplete(int index, object value)
		{
			((Tool)value).ParentBand = _owner;
			_owner.Refresh();
		}

		/// <summary>Takes a removed tool off the band.</summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			Tool tool = (Tool)value;
			if (tool.ParentBand == _owner)
			{
				tool.ParentBand = null;
			}
			_owner.Refresh();
		}

		/// <summary>Unties every tool before the list empties.</summary>
		protected override void OnClear()
		{
			foreach (Tool tool in InnerList)
			{
				if (tool.ParentBand == _owner)
				{
					tool.ParentBand = null;
				}
			}
		}

		/// <summary>Empties the strip after the list empties.</summary>
		protected override void OnClearComplete()
		{
			_owner.Refresh();
		}
	}

	/// <summary>The tool windows of a manager.</summary>
	public class ToolWindowCollection : CollectionBase
	{
		private UiToolbarManager _owner;

		/// <summary>Creates the list of the given manager.</summary>
		internal ToolWindowCollection(UiToolbarManager owner)
		{
			_owner = owner;
		}

		/// <summary>Adds a tool window.</summary>
		public void Add(ToolWindow window)
		{
			if (!List.Contains(window))
			{
				List.Add(window);
			}
		}

		/// <summary>Adds tool windows.</summary>
		public void AddRange(ToolWindow[] windows)
		{
			foreach (ToolWindow window in windows)
			{
				Add(window);
			}
		}

		/// <summary>Whether the tool window is in the list.</summary>
		public bool Contains(ToolWindow window)
		{
			return List.Contains(window);
		}

		/// <summary>Removes a tool window.</summary>
		public void Remove(ToolWindow window)
		{
			if (List.Contains(window))
			{
				List.Remove(window);
			}
		}

		/// <summary>Shows an added tool window on the manager's Parent.</summary>
		protected override void OnInsertComplete(int index, object value)
		{
			((ToolWindow)value).UiToolbarManager = _owner;
		}

		/// <summary>Takes a removed tool window off the Parent.</summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			ToolWindow window = (ToolWindow)value;
			if (window.UiToolbarManager == _owner)
			{
				window.UiToolbarManager = null;
			}
		}
	}

	/// <summary>The shortcut keys of a command.</summary>
	public class ShortcutKeyCollection : CollectionBase
	{
		private Command _owner;

		/// <summary>Creates the list of the given command.</summary>
		internal ShortcutKeyCollection(Command owner)
		{
			_owner = owner;
		}

		/// <summary>The shortcut at an index.</summary>
		public ShortcutKey this[int index]
		{
			get { return (ShortcutKey)List[index]; }
		}

		/// <summary>Adds a shortcut.</summary>
		public void Add(ShortcutKey key)
		{
			List.Add(key);
		}

		/// <summary>Shows the change on the command's tools.</summary>
		protected override void OnInsertComplete(int index, object value)
		{
			_owner.UpdateTools();
		}

		/// <summary>Shows the change on the command's tools.</summary>
		protected override void OnRemoveComplete(int index, object value)
		{
			_owner.UpdateTools();
		}
	}
}
