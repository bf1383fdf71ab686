// Stand-in for DataDynamics.SharpUI.Input (SharpUI library, not served by any registry): the input
// controls as thin subclasses of their Windows Forms counterparts, with the members 006 calls.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DataDynamics.Shared;

namespace DataDynamics.SharpUI.Input
{
	/// <summary>A push button.</summary>
	public class UiButton : Button, ISupportInitialize
	{
		private UiFlatStyle _flatStyle = UiFlatStyle.Standard;
		private ImageAlignment _imageAlign = ImageAlignment.MiddleCenter;
		private UiSimpleControlStyles _styles;
		private bool _isDefault;

		/// <summary>Drawing style.</summary>
		public new UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set
			{
				_flatStyle = value;
				base.FlatStyle = StyleMap.ToFlatStyle(value);
			}
		}

		/// <summary>Where the image sits.</summary>
		public new ImageAlignment ImageAlign
		{
			get { return _imageAlign; }
			set
			{
				_imageAlign = value;
				base.ImageAlign = StyleMap.ToContentAlignment(value);
			}
		}

		/// <summary>The button is its form's accept button (Enter clicks it).</summary>
		public bool IsDefault
		{
			get { return _isDefault; }
			set
			{
				_isDefault = value;
				MakeDefault();
			}
		}

		/// <summary>Style flags.</summary>
		public UiSimpleControlStyles Styles
		{
			get { return _styles; }
			set { _styles = value; }
		}

		/// <summary>Starts initialization.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends initialization.</summary>
		public void EndInit()
		{
			MakeDefault();
		}

		/// <summary>Becomes the accept button once on a form.</summary>
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
			MakeDefault();
		}

		private void MakeDefault()
		{
			Form form = FindForm();
			if (_isDefault && form != null)
			{
				form.AcceptButton = this;
			}
		}
	}

	/// <summary>A drop-down list of colours, each drawn with a swatch.</summary>
	public class UiColorCombo : ComboBox, ISupportInitialize
	{
		private UiFlatStyle _flatStyle = UiFlatStyle.Standard;

		/// <summary>Creates the list of the known web colours.</summary>
		public UiColorCombo()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
			foreach (KnownColor known in Enum.GetValues(typeof(KnownColor)))
			{
				Color color = Color.FromKnownColor(known);
				if (!color.IsSystemColor)
				{
					Items.Add(color);
				}
			}
		}

		/// <summary>Drawing style.</summary>
		public new UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set
			{
				_flatStyle = value;
				base.FlatStyle = StyleMap.ToFlatStyle(value);
			}
		}

		/// <summary>The chosen colour; a colour not in the list is added to it.</summary>
		public Color Value
		{
			get { return SelectedItem is Color ? (Color)SelectedItem : Color.Empty; }
			set
			{
				foreach (object item in Items)
				{
					if (((Color)item).ToArgb() == value.ToArgb())
					{
						SelectedItem = item;
						return;
					}
				}
				SelectedIndex = Items.Add(value);
			}
		}

		/// <summary>Starts initialization.</summary>
		public void BeginInit()
		{
		}

		/// <summary>Ends initialization.</summary>
		public void EndInit()
		{
		}

		/// <summary>Draws a colour swatch and its name.</summary>
		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index >= 0)
			{
				Color color = (Color)Items[e.Index];
				Rectangle swatch = new Rectangle(e.Bounds.X + 2, e.Bounds.Y + 2, 20, e.Bounds.Height - 4);
				using (SolidBrush brush = new SolidBrush(color))
				{
					e.Graphics.FillRectangle(brush, swatch);
				}
				e.Graphics.DrawRectangle(SystemPens.WindowText, swatch);
				TextRenderer.DrawText(e.Graphics, color.Name, e.Font, new Point(e.Bounds.X + 26, e.Bounds.Y + 1), e.ForeColor);
			}
			e.DrawFocusRectangle();
		}
	}

	/// <summary>An entry of a UiListBox: text shown, data kept.</summary>
	public class UiListItem
	{
		private string _text;
		private object _itemData;
		private UiListBox _owner;

		/// <summary>Creates an entry.</summary>
		public UiListItem(string text, object itemData)
		{
			_text = text;
			_itemData = itemData;
		}

		/// <summary>Text shown for the entry.</summary>
		public string Text
		{
			get { return _text; }
			set
			{
				_text = value;
				if (_owner != null)
				{
					_owner.RefreshListItem(this);
				}
			}
		}

		/// <summary>Data kept with the entry.</summary>
		public object ItemData
		{
			get { return _itemData; }
			set { _itemData = value; }
		}

		/// <summary>The list box showing the entry.</summary>
		internal UiListBox Owner
		{
			get { return _owner; }
			set { _owner = value; }
		}

		/// <summary>The text.</summary>
		public override string ToString()
		{
			return _text;
		}
	}

	/// <summary>The entries (or selected entries) of a UiListBox.</summary>
	public class UiListItemCollection : IEnumerable
	{
		private UiListBox _owner;
		private bool _selectedOnly;

		/// <summary>Creates the view of a list box's entries.</summary>
		internal UiListItemCollection(UiListBox owner, bool selectedOnly)
		{
			_owner = owner;
			_selectedOnly = selectedOnly;
		}

		private IList Inner
		{
			get
			{
				if (_selectedOnly)
				{
					return _owner.SelectedObjects;
				}
				return _owner.ObjectItems;
			}
		}

		/// <summary>Number of entries.</summary>
		public int Count
		{
			get { return Inner.Count; }
		}

		/// <summary>The entry at an index.</summary>
		public UiListItem this[int index]
		{
			get { return (UiListItem)Inner[index]; }
		}

		/// <summary>Adds an entry.</summary>
		public void Add(UiListItem item)
		{
			item.Owner = _owner;
			_owner.ObjectItems.Add(item);
		}

		/// <summary>Removes an entry.</summary>
		public void Remove(UiListItem item)
		{
			_owner.ObjectItems.Remove(item);
			if (item.Owner == _owner)
			{
				item.Owner = null;
			}
		}

		/// <summary>Removes every entry.</summary>
		public void Clear()
		{
			_owner.ObjectItems.Clear();
		}

		/// <summary>Enumerates the entries.</summary>
		public IEnumerator GetEnumerator()
		{
			return new ArrayList(Inner).GetEnumerator();
		}
	}

	/// <summary>A list of UiListItem entries.</summary>
	public class UiListBox : ListBox, ISupportInitialize
	{
		private UiListItemCollection _items;
		private UiListItemCollection _selectedItems;
		private UiFlatStyle _flatStyle = UiFlatStyle.Standard;
		private UiListBoxStyles _styles;
		private SortOrder _sortOrder = SortOrder.None;

		/// <summary>Creates an empty list.</summary>
		public UiListBox()
		{
			IntegralHeight = false;
			_items = new UiListItemCollection(this, false);
			_selectedItems = new UiListItemCollection(this, true);
		}

		/// <summary>The entries.</summary>
		public new UiListItemCollection Items
		{
			get { return _items; }
		}

		/// <summary>The selected entries.</summary>
		public new UiListItemCollection SelectedItems
		{
			get { return _selectedItems; }
		}

		/// <summary>The selected entry, or null.</summary>
		public new UiListItem SelectedItem
		{
			get { return base.SelectedItem as UiListItem; }
			set { base.SelectedItem = value; }
		}

		/// <summary>Index of the selected entry; -1 selects none.</summary>
		public int Value
		{
			get { return SelectedIndex; }
			set
			{
				if (value < 0)
				{
					ClearSelected();
				}
				SelectedIndex = value;
			}
		}

		/// <summary>Drawing style.</summary>
		public UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set
			{
				_flatStyle = value;
				BorderStyle = value == UiFlatStyle.Flat ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
			}
		}

		/// <summary>Style flags.</summary>
		public UiListBoxStyles Styles
		{
			get { return _styles; }
			set { _styles = value; }
		}

		/// <summary>Sorting of the entries (by text).</summary>
		public SortOrder SortOrder
		{
			get { return _sortOrder; }
			set
			{
				_sortOrder = value;
				Sorted = value != SortOrder.None;
			}
		}

		/// <summary>The Windows Forms entries.</summary>
		internal ListBox.ObjectCollection ObjectItems
		{
			get { return base.Items; }
		}

		/// <summary>The Windows Forms selected entries.</summary>
		internal IList SelectedObjects
		{
			get { return base.SelectedItems; }
		}

		/// <summary>Shows an entry's new text.</summary>
		internal void RefreshListItem(UiListItem item)
		{
			int index = base.Items.IndexOf(item);
			if (index >= 0)
			{
				RefreshItem(index);
			}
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

	/// <summary>A box for a number (kept as double); ISupportInitialize comes with NumericUpDown.</summary>
	public class UiNumericEditBox : NumericUpDown
	{
		private UiFlatStyle _flatStyle = UiFlatStyle.Standard;
		private UiSpinBoxStyles _styles;

		/// <summary>Creates a box taking any number from -1e9 to 1e9.</summary>
		public UiNumericEditBox()
		{
			base.Minimum = -1000000000m;
			base.Maximum = 1000000000m;
		}

		/// <summary>The number; a fraction shows with three decimals.</summary>
		public new double Value
		{
			get { return (double)base.Value; }
			set
			{
				decimal d = (decimal)value;
				if (d != decimal.Truncate(d) && DecimalPlaces == 0)
				{
					DecimalPlaces = 3;
				}
				base.Value = Math.Max(base.Minimum, Math.Min(base.Maximum, d));
			}
		}

		/// <summary>Largest number.</summary>
		public new double Maximum
		{
			get { return (double)base.Maximum; }
			set { base.Maximum = (decimal)value; }
		}

		/// <summary>Drawing style.</summary>
		public UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set
			{
				_flatStyle = value;
				BorderStyle = value == UiFlatStyle.Flat ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
			}
		}

		/// <summary>Style flags.</summary>
		public UiSpinBoxStyles Styles
		{
			get { return _styles; }
			set { _styles = value; }
		}
	}

	/// <summary>A slider; ISupportInitialize comes with TrackBar.</summary>
	public class UiSlider : TrackBar
	{
		private UiFlatStyle _flatStyle = UiFlatStyle.Standard;
		private UiSliderStyles _styles;

		/// <summary>Drawing style.</summary>
		public UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set { _flatStyle = value; }
		}

		/// <summary>Style flags.</summary>
		public UiSliderStyles Styles
		{
			get { return _styles; }
			set
			{
				_styles = value;
				TickStyle = (value & UiSliderStyles.NoTicks) != 0 ? TickStyle.None : TickStyle.BottomRight;
			}
		}
	}

	/// <summary>A text box.</summary>
	public class UiTextBox : TextBox, ISupportInitialize
	{
		private UiFlatStyle _flatStyle = UiFlatStyle.Standard;
		private UiComboBoxStyles _styles;

		/// <summary>The text.</summary>
		public string Value
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>Drawing style.</summary>
		public UiFlatStyle FlatStyle
		{
			get { return _flatStyle; }
			set
			{
				_flatStyle = value;
				BorderStyle = value == UiFlatStyle.Flat ? BorderStyle.FixedSingle : BorderStyle.Fixed3D;
			}
		}

		/// <summary>Style flags.</summary>
		public UiComboBoxStyles Styles
		{
			get { return _styles; }
			set { _styles = value; }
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
