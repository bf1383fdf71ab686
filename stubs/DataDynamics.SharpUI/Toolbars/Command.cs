// Stand-in for the SharpUI Command and ShortcutKey: a command raises Executed when one of its tools is
// clicked or one of its shortcut keys is pressed, and shows its Text, Enabled, Checked and Image on its tools.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars
{
	/// <summary>An action that tools and shortcut keys run.</summary>
	[DefaultEvent("Executed")]
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class Command : Component
	{
		private ArrayList _tools = new ArrayList();
		private ShortcutKeyCollection _shortcuts;
		private UiToolbarManager _manager;
		private string _name;
		private string _text;
		private bool _enabled = true;
		private bool _checked;
		private bool _autoCheck;
		private Image _image;
		private string _tooltip;
		private string _description;
		private string _category;
		private string _group;
		private int _priority;
		private int _helpContextId;
		private int _autoRepeatTime;

		/// <summary>Raised when the command runs.</summary>
		public event ToolbarManagerEventHandler Executed;

		/// <summary>Creates a command.</summary>
		public Command()
		{
			_shortcuts = new ShortcutKeyCollection(this);
		}

		/// <summary>Creates a command with the given name.</summary>
		public Command(string name) : this()
		{
			_name = name;
		}

		/// <summary>The tools showing this command.</summary>
		internal ArrayList Tools
		{
			get { return _tools; }
		}

		/// <summary>Name of the command (its site's name until set).</summary>
		public string Name
		{
			get { return _name != null || Site == null ? _name : Site.Name; }
			set { _name = value; }
		}

		/// <summary>Caption shown on the command's tools.</summary>
		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				UpdateTools();
			}
		}

		/// <summary>Whether the command can run; shown on its tools.</summary>
		public bool Enabled
		{
			get { return _enabled; }
			set
			{
				_enabled = value;
				UpdateTools();
			}
		}

		/// <summary>Whether the command is checked; shown on its tools.</summary>
		public bool Checked
		{
			get { return _checked; }
			set
			{
				_checked = value;
				UpdateTools();
			}
		}

		/// <summary>Running the command toggles Checked.</summary>
		public bool AutoCheck
		{
			get { return _autoCheck; }
			set { _autoCheck = value; }
		}

		/// <summary>Image shown on tools that have none of their own.</summary>
		public Image Image
		{
			get { return _image; }
			set
			{
				_image = value;
				UpdateTools();
			}
		}

		/// <summary>Tooltip of the command's tools.</summary>
		public string Tooltip
		{
			get { return _tooltip; }
			set
			{
				_tooltip = value;
				UpdateTools();
			}
		}

		/// <summary>Description of the command.</summary>
		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		/// <summary>Category of the command.</summary>
		public string Category
		{
			get { return _category; }
			set { _category = value; }
		}

		/// <summary>Group of the command.</summary>
		public string Group
		{
			get { return _group; }
			set { _group = value; }
		}

		/// <summary>Priority of the command.</summary>
		public int Priority
		{
			get { return _priority; }
			set { _priority = value; }
		}

		/// <summary>Help topic of the command.</summary>
		public int HelpContextId
		{
			get { return _helpContextId; }
			set { _helpContextId = value; }
		}

		/// <summary>Repeat interval while a tool is held down.</summary>
		public int AutoRepeatTime
		{
			get { return _autoRepeatTime; }
			set { _autoRepeatTime = value; }
		}

		/// <summary>The manager holding this command.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public UiToolbarManager UiToolbarManager
		{
			get { return _manager; }
			set { _manager = value; }
		}

		/// <summary>The keys that run this command.</summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.ShortcutKeysConverter, DataDynamics.SharpUI.Toolbars.Design")]
		[Editor("DataDynamics.SharpUI.Toolbars.Design.ShortcutValueEditor, DataDynamics.SharpUI.Toolbars.Design", DesignNames.UITypeEditor)]
		public ShortcutKeyCollection Shortcuts
		{
			get { return _shortcuts; }
		}

		/// <summary>Runs the command if it is enabled: toggles Checked when AutoCheck is set and raises Executed.</summary>
		internal void Execute()
		{
			if (!_enabled)
			{
				return;
			}
			if (_autoCheck)
			{
				Checked = !_checked;
			}
			if (Executed != null)
			{
				Executed(this, new ToolbarManagerEventArgs());
			}
		}

		/// <summary>Shows the command's state on its tools.</summary>
		internal void UpdateTools()
		{
			foreach (Tool tool in _tools)
			{
				tool.UpdateFromCommand();
			}
		}

		/// <summary>Leaves the manager.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && _manager != null)
			{
				_manager.Commands.Remove(this);
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>A key combination that runs a command, e.g. strokes "n" with Control: Ctrl+N.</summary>
	[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.ShortcutKeyConverter, DataDynamics.SharpUI.Toolbars.Design")]
	public class ShortcutKey
	{
		private string _keyStrokes = "";
		private string _text = "";
		private bool _alt;
		private bool _shift;
		private bool _control;

		/// <summary>Creates an empty shortcut.</summary>
		public ShortcutKey()
		{
		}

		/// <summary>Creates a shortcut from its strokes ("n", "F4"; a chord as "K, C"), caption and modifiers.</summary>
		public ShortcutKey(string keyStrokes, string text, bool alt, bool shift, bool control)
		{
			KeyStrokes = keyStrokes;
			Text = text;
			_alt = alt;
			_shift = shift;
			_control = control;
		}

		/// <summary>The Alt key is held.</summary>
		public bool Alt
		{
			get { return _alt; }
			set { _alt = value; }
		}

		/// <summary>The Shift key is held.</summary>
		public bool Shift
		{
			get { return _shift; }
			set { _shift = value; }
		}

		/// <summary>The Control key is held.</summary>
		public bool Control
		{
			get { return _control; }
			set { _control = value; }
		}

		/// <summary>The keys pressed, as key names separated by ", ".</summary>
		public string KeyStrokes
		{
			get { return _keyStrokes; }
			set { _keyStrokes = value == null ? "" : value; }
		}

		/// <summary>Caption of the shortcut.</summary>
		public string Text
		{
			get { return _text; }
			set { _text = value == null ? "" : value; }
		}

		/// <summary>
		/// The shortcut as shown to the user, e.g. "Ctrl+Shift+N" or "F4". A letter, digit or other
		/// typing key without Ctrl or Alt is no shortcut and gives "".
		/// </summary>
		[Browsable(false)]
		public string DisplayText
		{
			get
			{
				if (_keyStrokes.Trim().Length == 0)
				{
					return "";
				}
				string[] strokes = _keyStrokes.Split(',');
				if (!_control && !_alt && IsTypingKey(ToKey(strokes[0].Trim())))
				{
					return "";
				}
				string text = "";
				if (_control)
				{
					text += "Ctrl+";
				}
				if (_shift)
				{
					text += "Shift+";
				}
				if (_alt)
				{
					text += "Alt+";
				}
				for (int i = 0; i < strokes.Length; i++)
				{
					if (i > 0)
					{
						text += ", ";
					}
					string stroke = strokes[i].Trim();
					text += stroke.Length == 1 ? stroke.ToUpper() : stroke;
				}
				return text;
			}
		}

		/// <summary>Empties the shortcut.</summary>
		public void Clear()
		{
			_keyStrokes = "";
			_text = "";
			_alt = false;
			_shift = false;
			_control = false;
		}

		/// <summary>The stroke name of a key ("N", "5", "F4"), or "" for a modifier key or no key.</summary>
		public string GetDescriptionFromKeycode(Keys key)
		{
			Keys code = key & Keys.KeyCode;
			switch (code)
			{
				case Keys.None:
				case Keys.ShiftKey:
				case Keys.ControlKey:
				case Keys.Menu:
				case Keys.LShiftKey:
				case Keys.RShiftKey:
				case Keys.LControlKey:
				case Keys.RControlKey:
				case Keys.LMenu:
				case Keys.RMenu:
				case Keys.LWin:
				case Keys.RWin:
				case Keys.Apps:
				case Keys.CapsLock:
				case Keys.NumLock:
					return "";
			}
			if (code >= Keys.D0 && code <= Keys.D9)
			{
				return ((char)('0' + (code - Keys.D0))).ToString();
			}
			return code.ToString();
		}

		/// <summary>The key data (key and modifiers) of the first stroke, or Keys.None.</summary>
		internal Keys ToKeyData()
		{
			if (_keyStrokes.Trim().Length == 0)
			{
				return Keys.None;
			}
			Keys key = ToKey(_keyStrokes.Split(',')[0].Trim());
			if (key == Keys.None)
			{
				return Keys.None;
			}
			if (_control)
			{
				key |= Keys.Control;
			}
			if (_shift)
			{
				key |= Keys.Shift;
			}
			if (_alt)
			{
				key |= Keys.Alt;
			}
			return key;
		}

		/// <summary>Same modifiers and strokes (letters in any case).</summary>
		public override bool Equals(object obj)
		{
			ShortcutKey other = obj as ShortcutKey;
			if (other == null)
			{
				return false;
			}
			return other._alt == _alt && other._shift == _shift && other._control == _control &&
				string.Compare(other._keyStrokes.Replace(" ", ""), _keyStrokes.Replace(" ", ""), true) == 0;
		}

		/// <summary>Hash of the modifiers and strokes.</summary>
		public override int GetHashCode()
		{
			return _keyStrokes.Replace(" ", "").ToUpper().GetHashCode() ^ (_alt ? 1 : 0) ^ (_shift ? 2 : 0) ^ (_control ? 4 : 0);
		}

		/// <summary>The display text.</summary>
		public override string ToString()
		{
			return DisplayText;
		}

		/// <summary>The key a stroke names: a letter or digit, or a Keys name such as "F4".</summary>
		private static Keys ToKey(string stroke)
		{
			if (stroke.Length == 1)
			{
				char c = char.ToUpper(stroke[0]);
				if (c >= 'A' && c <= 'Z')
				{
					return (Keys)((int)Keys.A + (c - 'A'));
				}
				if (c >= '0' && c <= '9')
				{
					return (Keys)((int)Keys.D0 + (c - '0'));
				}
			}
			try
			{
				return (Keys)Enum.Parse(typeof(Keys), stroke, true);
			}
			catch (ArgumentException)
			{
				return Keys.None;
			}
		}

		/// <summary>Letters, digits and space type text rather than run commands.</summary>
		private static bool IsTypingKey(Keys key)
		{
			return (key >= Keys.A && key <= Keys.Z) || (key >= Keys.D0 && key <= Keys.D9) || key == Keys.Space || key == Keys.None;
		}
	}

	/// <summary>A list item with text and image (used by the design-time list editors).</summary>
	[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.ListItemConverter, DataDynamics.SharpUI.Toolbars.Design")]
	public class ListItem
	{
		private string _text;
		private Image _image;

		/// <summary>Creates an item.</summary>
		public ListItem(string text, Image image)
		{
			_text = text;
			_image = image;
		}

		/// <summary>Text of the item.</summary>
		public string Text
		{
			get { return _text; }
			set { _text = value; }
		}

		/// <summary>Image of the item.</summary>
		public Image Image
		{
			get { return _image; }
			set { _image = value; }
		}

		/// <summary>The text.</summary>
		public override string ToString()
		{
			return _text;
		}
	}
}
