// Stand-in for the SharpUI tools (Tool, ButtonTool, PopupTool): each tool is a ToolStripMenuItem on its
// band's strip. A click runs the tool's command; the command's Text, Enabled, Checked and Image show on it.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DataDynamics.SharpUI.Toolbars
{
	/// <summary>An item on a band.</summary>
	[DefaultEvent("Click")]
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class Tool : Component
	{
		private ToolStripMenuItem _item;
		private ToolStripSeparator _separator;
		private Command _command;
		private PopupBand _subBand;
		private Band _parentBand;
		private string _name;
		private string _text;
		private object _tag;
		private Image _image;
		private bool _visible = true;
		private bool _beginGroup;
		private bool _defaultItem;
		private int _adaptiveUICounter;
		private int _mergeOrder;
		private MergeTypes _mergeType;
		private ToolAlignTypes _textAlign;
		private ToolCaptionStyles _captionStyle;

		/// <summary>Raised when the tool is clicked.</summary>
		public event EventHandler Click;

		/// <summary>Creates a tool shown by a menu item.</summary>
		internal Tool()
		{
			_item = new ToolStripMenuItem();
			_item.Click += new EventHandler(OnItemClick);
			_separator = new ToolStripSeparator();
		}

		/// <summary>The menu item that shows this tool.</summary>
		internal ToolStripMenuItem Item
		{
			get { return _item; }
		}

		/// <summary>The separator shown before the tool when it begins a group.</summary>
		internal ToolStripSeparator Separator
		{
			get { return _separator; }
		}

		/// <summary>The command the tool runs; its state shows on the tool.</summary>
		[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.CommandConverter, DataDynamics.SharpUI.Toolbars.Design")]
		public Command Command
		{
			get { return _command; }
			set
			{
				if (_command == value)
				{
					return;
				}
				if (_command != null)
				{
					_command.Tools.Remove(this);
				}
				_command = value;
				if (_command != null)
				{
					_command.Tools.Add(this);
				}
				UpdateFromCommand();
			}
		}

		/// <summary>The band that drops down from this tool, or null.</summary>
		[TypeConverter("DataDynamics.SharpUI.Toolbars.Design.SubBandConverter, DataDynamics.SharpUI.Toolbars.Design")]
		public PopupBand SubBand
		{
			get { return _subBand; }
			set
			{
				if (_subBand != null && _subBand.DisplayTool == this)
				{
					_subBand.DisplayTool = null;
				}
				_subBand = value;
				if (_subBand != null)
				{
					_subBand.DisplayTool = this;
					_item.DropDown = _subBand.DropDown;
				}
				else
				{
					_item.DropDown = new ToolStripDropDownMenu();
				}
			}
		}

		/// <summary>The band holding this tool.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Band ParentBand
		{
			get { return _parentBand; }
			set { _parentBand = value; }
		}

		/// <summary>Name of the tool (its site's name until set).</summary>
		public string Name
		{
			get { return _name != null || Site == null ? _name : Site.Name; }
			set
			{
				_name = value;
				_item.Name = value;
			}
		}

		/// <summary>Caption of the tool; the command's Text is shown instead when it has one.</summary>
		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				UpdateFromCommand();
			}
		}

		/// <summary>User data.</summary>
		public object Tag
		{
			get { return _tag; }
			set { _tag = value; }
		}

		/// <summary>Image of the tool; the command's Image is shown when the tool has none.</summary>
		public Image Image
		{
			get { return _image; }
			set
			{
				_image = value;
				UpdateFromCommand();
			}
		}

		/// <summary>Whether the tool is shown.</summary>
		public bool Visible
		{
			get { return _visible; }
			set
			{
				_visible = value;
				_item.Available = value;
				_separator.Available = value;
			}
		}

		/// <summary>A separator is shown before the tool.</summary>
		public bool BeginGroup
		{
			get { return _beginGroup; }
			set
			{
				_beginGroup = value;
				if (_parentBand != null)
				{
					_parentBand.Refresh();
				}
			}
		}

		/// <summary>The tool is drawn as the default item (bold).</summary>
		public bool DefaultItem
		{
			get { return _defaultItem; }
			set
			{
				_defaultItem = value;
				if (value)
				{
					_item.Font = new Font(_item.Font, FontStyle.Bold);
				}
			}
		}

		/// <summary>Use count for adaptive menus.</summary>
		public int AdaptiveUICounter
		{
			get { return _adaptiveUICounter; }
			set { _adaptiveUICounter = value; }
		}

		/// <summary>Order when bands merge.</summary>
		public int MergeOrder
		{
			get { return _mergeOrder; }
			set
			{
				_mergeOrder = value;
			}
		}

		/// <summary>How the tool merges into another band.</summary>
		public MergeTypes MergeType
		{
			get { return _mergeType; }
			set
			{
				_mergeType = value;
			}
		}

		/// <summary>Alignment of the caption.</summary>
		public ToolAlignTypes TextAlign
		{
			get { return _textAlign; }
			set
			{
				_textAlign = value;
				_item.TextAlign = value == ToolAlignTypes.Center ? ContentAlignment.MiddleCenter : (value == ToolAlignTypes.Right ? ContentAlignment.MiddleRight : ContentAlignment.MiddleLeft);
			}
		}

		/// <summary>Whether the tool shows its image, its text or both.</summary>
		public ToolCaptionStyles CaptionStyle
		{
			get { return _captionStyle; }
			set
			{
				_captionStyle = value;
				switch (value)
				{
					case ToolCaptionStyles.ImageOnly:
						_item.DisplayStyle = ToolStripItemDisplayStyle.Image;
						break;
					case ToolCaptionStyles.TextOnly:
					case ToolCaptionStyles.TextOnlyAlways:
					case ToolCaptionStyles.TextOnlyInMenus:
						_item.DisplayStyle = ToolStripItemDisplayStyle.Text;
						break;
					default:
						_item.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
						break;
				}
			}
		}

		/// <summary>Closes the tool's drop-down if it is open.</summary>
		public void HideDropdown()
		{
			_item.HideDropDown();
		}

		/// <summary>Shows the command's state (text, image, enabled, checked, tooltip, shortcut) on the tool.</summary>
		internal void UpdateFromCommand()
		{
			string text = _text;
			Image image = _image;
			bool enabled = true;
			bool isChecked = false;
			string tooltip = null;
			string keys = null;
			if (_command != null)
			{
				if (_command.Text != null && _command.Text.Length > 0)
				{
					text = _command.Text;
				}
				if (image == null)
				{
					image = _command.Image;
				}
				enabled = _command.Enabled;
				isChecked = _command.Checked;
				tooltip = _command.Tooltip;
				if (_command.Shortcuts.Count > 0)
				{
					keys = _command.Shortcuts[0].Text;
					if (keys == null || keys.Length == 0)
					{
						keys = _command.Shortcuts[0].DisplayText;
					}
				}
			}
			_item.Text = text;
			_item.Image = image;
			_item.Enabled = enabled;
			_item.Checked = isChecked;
			_item.ToolTipText = tooltip;
			_item.ShortcutKeyDisplayString = keys;
			_item.ShowShortcutKeys = keys != null && keys.Length > 0;
		}

		/// <summary>Raises Click.</summary>
		protected virtual void OnClick(EventArgs e)
		{
			if (Click != null)
			{
				Click(this, e);
			}
		}

		/// <summary>A click raises Click and, for a tool that opens no band (none, or one without tools), runs its command.</summary>
		private void OnItemClick(object sender, EventArgs e)
		{
			OnClick(e);
			if (_command != null && !_item.HasDropDownItems)
			{
				_command.Execute();
			}
		}

		/// <summary>Leaves the band and the command.</summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				Command = null;
				if (_parentBand != null && _parentBand.Tools.Contains(this))
				{
					_parentBand.Tools.Remove(this);
				}
			}
			base.Dispose(disposing);
		}
	}

	/// <summary>A tool that runs its command when clicked.</summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class ButtonTool : Tool
	{
		/// <summary>Creates a button tool.</summary>
		public ButtonTool()
		{
		}
	}

	/// <summary>A tool that opens its SubBand.</summary>
	[ToolboxItem(false)]
	[DesignTimeVisible(false)]
	public class PopupTool : Tool
	{
		/// <summary>Creates a popup tool.</summary>
		public PopupTool()
		{
		}
	}
}
