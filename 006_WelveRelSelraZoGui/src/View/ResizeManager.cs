/*
 * Sizes a MultiChapterPanel to the space its content needs. When the matching span flag is set, it
 * widens or heightens the panel to fill its parent's client area. The constructor subscribes to
 * the panel's resize, needed-size, margin and parent changes and to the parent's resize. Each
 * handler recomputes the width, the height or both. Width spanning is off and height spanning is
 * on by default.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// Keeps the size of a MultiChapterPanel in line with its needed size and its parent.
	/// </summary>
	public class ResizeManager
	{
		
		/// <summary>
		/// The managed panel; its Parent supplies the client area that spanning fills.
		/// </summary>
		private MultiChapterPanel _parentPanel;
		private bool _spanToParentWidth = false;
		private bool _spanToParentHeight = true;
		
		public ResizeManager(MultiChapterPanel parentPanel)
		{
			_parentPanel = parentPanel;
			_parentPanel.Resize += new EventHandler(OnResize);
			_parentPanel.NeededWidthChanged += new EventHandler(OnNeededWidthChanged);
			_parentPanel.NeededHeightChanged += new EventHandler(OnNeededHeightChanged);
			_parentPanel.MarginHorizontalChanged += new EventHandler(OnMarginHorizontalChanged);
			_parentPanel.MarginVerticalChanged += new EventHandler(OnMarginVerticalChanged);
			_parentPanel.ParentChanged += new EventHandler(OnParentChanged);
			if (_parentPanel.Parent != null) {
				_parentPanel.Parent.Resize += new EventHandler(OnResize);
			}
		}

		public bool SpanToParentWidth {
            get {
				return _spanToParentWidth;
			}
			set {
				if (_spanToParentWidth != value) {
					_spanToParentWidth = value;
					CheckWidth();
				}
			}
		}
		public bool SpanToParentHeight {
            get {
				return _spanToParentHeight;
			}
			set {
				if (_spanToParentHeight != value) {
					_spanToParentHeight = value;
					CheckHeight();
				}
			}
		}
		
		/// <summary>
		/// Write-only; subscribes to the given manager so that each change of time per pixel
		/// recomputes the width.
		/// </summary>
		public ZoomTimeManager ZoomTimeManager {
			set {
				value.TimePerPixelChanged += new TimePerPixelChangedHandler(OnTimePerPixelChanged);
			}
		}
		
		private void OnResize(object sender, EventArgs e) {
			CheckSize();
		}

        private void OnNeededWidthChanged(object sender, EventArgs e) {
			CheckWidth();
		}
		private void OnNeededHeightChanged(object sender, EventArgs e) {
			CheckHeight();
		}
		
		private void OnMarginHorizontalChanged(object sender, EventArgs e) {
			CheckWidth();
		}
		private void OnMarginVerticalChanged(object sender, EventArgs e) {
			CheckHeight();
		}
		
		private void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValueTimePerPixel)
		{
			CheckWidth();
		}
		
		/// <summary>
		/// Hooks the new parent's Resize so its size changes also reach CheckSize, then sizes the
		/// panel against it at once.
		/// </summary>
		private void OnParentChanged(object sender, EventArgs e) {
			if (_parentPanel.Parent != null) {
				_parentPanel.Parent.Resize += new EventHandler(OnResize);
			}
			CheckSize();
		}
		
		public void CheckWidth() {	
			// With chapter repeats shown, the absolute needed width is used instead of the plain
			// one.
			int neededWidth 			= _parentPanel.DisplayChapterRepeats ? _parentPanel.NeededWidthAbsolute : _parentPanel.NeededWidth;
			int useWidth				= neededWidth;
			// The width is never less than what is needed and only grows to the parent's width.
			// Example: needed 300 with a parent client width of 500 gives 500 when spanning and
			// 300 when not. Needed 700 gives 700 either way.
			if (_spanToParentWidth && _parentPanel.Parent != null && neededWidth < _parentPanel.Parent.ClientRectangle.Width) {
				useWidth				= _parentPanel.Parent.ClientRectangle.Width;
			}

			_parentPanel.Width		= useWidth;
		}

		public void CheckHeight() {
			int neededHeight			= _parentPanel.NeededHeight;
			int useHeight				= neededHeight;
			// Same rule for height: the needed height, raised to the parent's client height when
			// spanning and the parent is taller.
			if (_spanToParentHeight && _parentPanel.Parent != null && neededHeight < _parentPanel.Parent.ClientRectangle.Height) {
				useHeight				= _parentPanel.Parent.ClientRectangle.Height;
			}
		
			_parentPanel.Height		= useHeight;
		}
		
		public void CheckSize() {
			// AutoScroll is turned off while resizing so scrollbar appearance does not change the
			// client rectangle between the width and height checks. Turning it off scrolls the
			// parent back to the origin, so its scroll position is put back afterwards.
			Point scrollPosition = Point.Empty;
			if (_parentPanel.Parent is ScrollableControl) {
				scrollPosition = (_parentPanel.Parent as ScrollableControl).AutoScrollPosition;
				(_parentPanel.Parent as ScrollableControl).AutoScroll = false;
			}

			CheckWidth();
			CheckHeight();

			if (_parentPanel.Parent is ScrollableControl) {
				(_parentPanel.Parent as ScrollableControl).AutoScroll = true;
				// AutoScrollPosition is read as negative offsets and set as positive ones.
				(_parentPanel.Parent as ScrollableControl).AutoScrollPosition = new Point(-scrollPosition.X, -scrollPosition.Y);
			}
		}
	}
}
