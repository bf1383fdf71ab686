using System;
using System.Drawing;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Manager of automatic scrolling during drag and drop
	/// </summary>
	public class DragDropScrollManager
	{
		/// <summary>
		/// Parent panel
		/// </summary>
		private EditableChapterPanel _parentPanel;
		
		/// <summary>
		/// Creates a manager of scroll during drag and drop
		/// </summary>
		/// <param name="parentPanel">Parent panel</param>
		public DragDropScrollManager(EditableChapterPanel parentPanel)
		{
			// The manager hooks the panel's own drag events and stays reachable as long as the
			// panel holds these handlers.
			_parentPanel=parentPanel;
			parentPanel.DragOver += new DragEventHandler(OnDragOver);
			parentPanel.DragDrop += new DragEventHandler(OnDragDrop);
		}
		
		/// <summary>
		/// Drag-Over event handler
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="drgevent">Drag event</param>
		protected void OnDragOver(object sender,DragEventArgs drgevent)
		{
			// Mouse position
			Point mousePosition=new Point(drgevent.X,drgevent.Y);
			// DragEventArgs gives screen coordinates, so they are converted to the panel's client
			// space before any margin test.
			Point mousePositionClient=_parentPanel.PointToClient(mousePosition);
			
			// Has it been scrolled?
			bool needUpdate=false;
			
			// Scroll the parent panel as required
			if (_parentPanel.Parent!=null &&
			    _parentPanel.Parent is ScrollableControl)
			{
				// Auto-scrolling happens only when the panel sits directly in a ScrollableControl.
				// Otherwise the handler changes nothing.
				ScrollableControl scrollParent=(ScrollableControl)(_parentPanel.Parent);
				
				// Mouse position in scroll parent
				Point mousePositionScrollParent=new Point(mousePositionClient.X+
				                                          _parentPanel.Location.X,
				                                          mousePositionClient.Y+
				                                          _parentPanel.Location.Y);
				
				// Scroll parent rectangle
				Rectangle clientRec=scrollParent.ClientRectangle;
				
				// Scroll variables
				bool scrolled=false;
				// AutoScrollPosition reads back negative offsets but is set with positive ones,
				// hence the negations below.
				Point scrollPosition=new Point();
				
				// End of the timeline, possibly extended during the drag
				TimeSpan newEndOfTimeline=_parentPanel.ZoomTimeManager.PixelToTime(mousePositionScrollParent.X);
				
				if (mousePositionScrollParent.X<EditableChapterPanel.AUTO_SCROLL_MARGIN.X)
				{
					if (scrollParent.AutoScrollPosition.X<0)
					{
						scrolled=true;
						int d=EditableChapterPanel.AUTO_SCROLL_MARGIN.X-mousePositionScrollParent.X;
						// Speed grows linearly with how deep the pointer is in the margin. With a
						// margin of 20 and a maximum speed of 10, a pointer 10 pixels into the
						// margin scrolls 5 pixels per event.
						int speed=(int)(EditableChapterPanel.AUTO_SCROLL_MARGIN_MAX_SPEED/
						                (float)EditableChapterPanel.AUTO_SCROLL_MARGIN.X*
						                d);
						// Clamped at 0, so scrolling left or up stops at the start of the content.
						int scrollXTemp=Math.Min(0,scrollParent.AutoScrollPosition.X+speed);
						scrollPosition=new Point(-scrollXTemp,
						                         -scrollParent.AutoScrollPosition.Y);
						needUpdate=true;
					}
				}
				else if (mousePositionScrollParent.X>clientRec.Right-
				         EditableChapterPanel.AUTO_SCROLL_MARGIN.X)
				{
					int d=mousePositionScrollParent.X-(clientRec.Right-
					                                   EditableChapterPanel.AUTO_SCROLL_MARGIN.X);
					int speed=(int)(EditableChapterPanel.AUTO_SCROLL_MARGIN_MAX_SPEED/
					                (float)EditableChapterPanel.AUTO_SCROLL_MARGIN.X*
					                d);
					
					// Test, if we are at the end of the timeline
					TimeSpan totalDuration=_parentPanel.TotalDuration;
					// The timeline grows only near the panel's own right edge. It grows by the
					// time of one speed step beyond the current temporary duration.
					if (mousePositionClient.X>_parentPanel.Width-
					    EditableChapterPanel.AUTO_SCROLL_MARGIN.X)
					{
						// If yes, add small increment
						newEndOfTimeline=_parentPanel.DragDropTemporaryDuration;
						newEndOfTimeline+=_parentPanel.ZoomTimeManager.PixelToTime(speed);
					}
					
					scrollPosition=new Point(-scrollParent.AutoScrollPosition.X+speed,
					                         -scrollParent.AutoScrollPosition.Y);
					
					scrolled=true;
					needUpdate=true;
				}
				
				if (mousePositionScrollParent.Y<EditableChapterPanel.AUTO_SCROLL_MARGIN.Y)
				{
					if (scrollParent.AutoScrollPosition.Y<0)
					{
						scrolled=true;
						int d=EditableChapterPanel.AUTO_SCROLL_MARGIN.Y-mousePositionScrollParent.Y;
						int speed=(int)(EditableChapterPanel.AUTO_SCROLL_MARGIN_MAX_SPEED/
						                (float)EditableChapterPanel.AUTO_SCROLL_MARGIN.Y*
						                d);
						int scrollYTemp=Math.Min(0,scrollParent.AutoScrollPosition.Y+speed);
						scrollPosition=new Point(-scrollParent.AutoScrollPosition.X,
						                         -scrollYTemp);
						needUpdate=true;
					}
				}
				else if (mousePositionScrollParent.Y>clientRec.Bottom-
				         EditableChapterPanel.AUTO_SCROLL_MARGIN.Y)
				{
					int d=mousePositionScrollParent.Y-(clientRec.Bottom-
					                                   EditableChapterPanel.AUTO_SCROLL_MARGIN.Y);
					int speed=(int)(EditableChapterPanel.AUTO_SCROLL_MARGIN_MAX_SPEED/
					                (float)EditableChapterPanel.AUTO_SCROLL_MARGIN.Y*
					                d);
					scrollPosition=new Point(-scrollParent.AutoScrollPosition.X,
					                         -scrollParent.AutoScrollPosition.Y+speed);
					
					scrolled=true;
					needUpdate=true;
				}
				
				// Fix increment of timeline
				if (newEndOfTimeline>_parentPanel.DragDropTemporaryDuration)
				{
					_parentPanel.DragDropTemporaryDuration=newEndOfTimeline;
				}
				
				if (scrolled)
				{
					scrollParent.AutoScrollPosition=scrollPosition;
				}
			}
			
			if (needUpdate)
			{
				// Repaints at once, so the scrolled view is shown before the next DragOver
				// arrives.
				_parentPanel.Update();
			}
		}
		
		/// <summary>
		/// Drag-Drop event handler
		/// </summary>
		/// <param name="sender">The source of the event</param>
		/// <param name="e">Drag event</param>
		private void OnDragDrop(object sender, DragEventArgs e)
		{
			// Drops the extension grown during the drag once the drop completes.
			_parentPanel.DragDropTemporaryDuration=TimeSpan.Zero;
		}
	}
}
