/*
 * A scrollable user control that turns the Windows horizontal and vertical scroll messages it
 * receives into ScrollHorizontal and ScrollVertical events. WndProc lets the base class scroll
 * first. It then maps the message's scroll code to a ScrollEventType through a fixed table and
 * reports the scroll offset as a positive distance from the origin.
 */
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View
{
	/// <summary>
	/// User control that raises events when it is scrolled horizontally or vertically.
	/// </summary>
	public class ScrollEventControl : UserControl
	{
		
		/// <summary>
		/// Indexed by the scroll code from the message's low word. The entries follow the order of
		/// the Win32 SB_ codes named beside them, starting at zero.
		/// </summary>
		private static readonly ScrollEventType[] _eventTypeMap = new ScrollEventType[] {
		                                                                                	ScrollEventType.SmallDecrement,      // SB_LINEUP/SB_LINELEFT
		                                                                                	ScrollEventType.SmallIncrement,      // SB_LINEDOWN/SB_LINERIGHT
		                                                                                	ScrollEventType.LargeDecrement,      // SB_PAGEUP/SB_PAGELEFT
		                                                                                	ScrollEventType.LargeIncrement,      // SB_PAGEDOWN/SB_PAGERIGHT
		                                                                                	ScrollEventType.ThumbPosition,       // SB_THUMBPOSITION
		                                                                                	ScrollEventType.ThumbTrack,          // SB_THUMBTRACK
		                                                                                	ScrollEventType.First,               // SB_TOP/SB_LEFT
		                                                                                	ScrollEventType.Last,                // SB_BOTTOM/SB_RIGHT
		                                                                                	ScrollEventType.EndScroll            // SB_ENDSCROLL
		                                                                                };

		private const int WM_HSCROLL             = 0x0114;
		private const int WM_VSCROLL             = 0x0115;
		private const int SB_HORZ                = 0x00;
		private const int SB_VERT                = 0x01;
		
		public event ScrollEventHandler ScrollHorizontal;
		public event ScrollEventHandler ScrollVertical;

		
		public ScrollEventControl()
		{
			// AutoScroll gives the control its own scrollbars, which are the source of the scroll
			// messages handled below.
			AutoScroll = true;
		}

		public bool IsVerticalScrollbarVisible {
            get {
				return VScroll;
			}
		}		
		public bool IsHorizontalScrollbarVisible {
			get {
                return HScroll;
			}
		}
		
		
		
		/// <summary>
		/// AutoScrollPosition reads as negative offsets, so negating gives the distance scrolled:
		/// scrolled 120 pixels right, X is -120 and 120 is returned. Orientations other than
		/// Horizontal and Vertical return -1.
		/// </summary>
		public int GetScrollBoxPosition(ScrollBars orientation)
		{
            switch (orientation){
			case ScrollBars.Horizontal:
				return -AutoScrollPosition.X;
			case ScrollBars.Vertical:
				return -AutoScrollPosition.Y;
			default:
                return -1;
			}
		}
		
		protected override void WndProc(ref Message m)
		{
			// The base runs first so that the position reported in the event is the one after this
			// scroll has been applied.
			base.WndProc (ref m);

            if (m.Msg == WM_HSCROLL){
                if (ScrollHorizontal != null){
                    uint wParam = (uint) m.WParam.ToInt32();
                    // Only the low 16 bits carry the scroll code; the high word is dropped.
                    uint loWord = wParam & 0xffff;

                    ScrollHorizontal(this, new ScrollEventArgs(GetEventType(loWord), GetScrollBoxPosition(ScrollBars.Horizontal)));
                }

            }else{
			
                if (m.Msg == WM_VSCROLL){
                    if (ScrollVertical != null){

                        uint wParam = (uint) m.WParam.ToInt32();
                        uint loWord = wParam & 0xffff;

                        ScrollVertical(this, new ScrollEventArgs(GetEventType(loWord), GetScrollBoxPosition(ScrollBars.Vertical)));
                    }
                }
			
            }
				
		}
		
		private ScrollEventType GetEventType(uint wParam) {
			// Codes beyond the table are reported as EndScroll rather than indexing past its end.
			if (wParam < _eventTypeMap.Length) {
				return _eventTypeMap[wParam];
			}
			return ScrollEventType.EndScroll;
		}
		
	}
}
