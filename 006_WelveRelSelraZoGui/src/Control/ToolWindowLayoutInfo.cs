using System;
using System.Xml.Serialization;

namespace WelveRel.SelraZo.Gui.Control
{
	/// <summary>
	/// The layout of one tool window as kept in the user configuration (a "ToolWindow" element):
	/// whether it floats, and its floating size and place.
	/// </summary>
	[Serializable]
	public class ToolWindowLayoutInfo
	{
		private string _name;
		private bool _isFloating;
		private int _width;
		private int _height;
		private int _x;
		private int _y;

		/// <summary>
		/// The tool window's name with the prefix of its view.
		/// </summary>
		[XmlAttribute("name")]
		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// True when the tool window floats.
		/// </summary>
		[XmlAttribute("floating")]
		public bool IsFloating
		{
			get { return _isFloating; }
			set { _isFloating = value; }
		}

		/// <summary>
		/// Width of the content when floating.
		/// </summary>
		[XmlAttribute("width")]
		public int Width
		{
			get { return _width; }
			set { _width = value; }
		}

		/// <summary>
		/// Height of the content when floating.
		/// </summary>
		[XmlAttribute("height")]
		public int Height
		{
			get { return _height; }
			set { _height = value; }
		}

		/// <summary>
		/// Left edge when floating.
		/// </summary>
		[XmlAttribute("x")]
		public int X
		{
			get { return _x; }
			set { _x = value; }
		}

		/// <summary>
		/// Top edge when floating.
		/// </summary>
		[XmlAttribute("y")]
		public int Y
		{
			get { return _y; }
			set { _y = value; }
		}
	}
}
