/*
 * Hosts a dialog that edits the animations of one animatable media object. Each animation becomes
 * an AnimatableParameterControl row inside a scroll panel, and rows are grouped by parameter base
 * name. The rows, the time line and the zoom control share one ZoomTimeManager, which converts
 * between time and pixels. The constructor wraps the media object, wires events and builds one row
 * per existing animation; later representation events add or remove rows, and each change rebuilds
 * the whole row list through InsertParameterControls. Zoom changes resize every row and shift the
 * scroll position to keep the view centre; the visible range is stored in the user configuration
 * as fractions of the duration and restored on load. Selection events switch between the animation
 * and key frame editors, and closing with OK is refused while an animation has no key frames or a
 * key frame has a null value.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.Drawing;
using WelveRel.SelraZo.Gui.View.ModelRepresentation;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using System.Text;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
	/// <summary>
	/// Every horizontal pixel position in the layout is derived from _widthRegionParameterName, the
	/// width of the group panel plus its splitter, and _marginHorizontal. When any of these
	/// changes, CalcWidthParameterName and UpdateAllParameterControlLocations must run again so
	/// that the header, the time line and the rows stay aligned.
	/// </summary>
	public class AnimationEditorDialog : Form
	{
		/// <summary>
		/// default height of every SimpleParameterControl.
		/// </summary>
		static public int HEIGHT_PER_PARAMETER = 30;
		/// <summary>
		/// This maximum width (in pixel) of the region containing the name of an animatable parameter is different
		/// from the constant value of AnimatableParameterControl.MAX_WIDTH_PARAMETER_NAME. It defines the maximum
		/// width (in pixel) that this region can expand in width  in order to display long parameter names.
		/// </summary>
		static public int MAX_WIDTH_PARAMETER_NAME = 300;
		
		/// <summary>
		/// Owns the tool tip and the button image list, and is disposed in Dispose only when
		/// disposing is true.
		/// </summary>
		private IContainer components;

		/// <summary>
		/// A single instance is handed to the time line, the zoom control and every row. One
		/// TimePerPixel change therefore rescales all of them, and its events reach this dialog
		/// through RegisterEventHandlers.
		/// </summary>
		private ZoomTimeManager		_zoomTimeManager			= new ZoomTimeManager();
		private int					_spaceBetweenControls		= 5;			// vertical space between AnimatableParameterControls
		/// <summary>
		/// Counted once in MediaObjectStartPixelWithinParameterControl and subtracted again in
		/// MaxFittingWidthMediaObject, so changing it moves the rows and shrinks the fitting width
		/// at the same time.
		/// </summary>
		private int					_marginHorizontal			= 5;			// horizontal margin for 'Animations' and the panel 'parameter groups'
		private Panel panelBack;
		/// <summary>
		/// Distinct parameter base names of the current rows, kept sorted. InsertParameterControls
		/// rebuilds it and UpdateAllParameterControlLocations reads it to size the group controls;
		/// an empty base name is listed here but gets no group control.
		/// </summary>
		private ArrayList			_baseNames					= new ArrayList();
		/// <summary>
		/// Widest measured caption or parameter name plus 20 pixels of padding. Only
		/// CalcWidthParameterName sets it, and it then copies the value into each row's
		/// WidthParameterName.
		/// </summary>
		private int					_widthRegionParameterName;
		private AnimationEditorController						_animationEditorController;
		private AnimatableMediaObjectRepresentation				_animatableObject;
		private ToolTip toolTip;
		/// <summary>
		/// The row under the mouse pointer, set on MouseEnter and cleared on MouseLeave.
		/// OnUserTimePositionChanged uses it to add a progress percentage to the status bar.
		/// </summary>
		private AnimatableParameterControl						_currentParameterControl;
		/// <summary>
		/// Stays false until OnLoad has restored the zoom, so scroll and zoom events raised during
		/// construction and the initial restore do not overwrite the stored visible range.
		/// </summary>
		private bool                                            _updateZoomAndScrollEnabled = false;
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="mediaObject">The currently edited IAnimatableMediaObject object</param>
		public AnimationEditorDialog(Controller controller, IAnimatableMediaObject mediaObject)
		{
			// Must run first, because every control used below is created here.
			InitializeComponent();

			// If App.Icon throws, the dialog shows no icon instead of failing to open.
			try { this.Icon = App.Icon; }
			catch (Exception) { this.Icon = null; }
			this.Text = App.ApplicationTitle + " | " + this.Text;

			// The media object is passed in as a ShowObjectBase; its animation list below drives
			// the initial set of rows.
			_animatableObject			= new AnimatableMediaObjectRepresentation(mediaObject as ShowObjectBase, null);
			_animationEditorController	= new AnimationEditorController(controller);
			keyFrameEditControl.Controller		= controller;
			animationPropertyEditControl.Controller	= controller;

			// Handlers are attached before the rows are built, so events raised while building,
			// such as the selection made in OnAnimationRepresentationAdded, are already handled.
			RegisterEventHandlers();

			UpdateUndoRedoButtonStates();
			// Must be set before the row loop, because each new row copies this margin into
			// MarginKeys; the rows and the time line then share the same time-zero offset.
			_timeLine.MarginLeft = 10;
			_timeLine.ZoomTimeManager			= _zoomTimeManager;
			_timeLine.ZoomControl				= _zoomControl;
			_zoomControl.ZoomTimeManager		= _zoomTimeManager;

			// Existing animations are replayed through the same handler used for later additions,
			// with idx as the insertion position. Each call rebuilds all rows, so n animations
			// cause n rebuilds.
			for (int idx = 0; idx < _animatableObject.AnimationRepresentationList.Count; idx++)
			{
				AnimationRepresentation animationRepresentation = _animatableObject.AnimationRepresentationList[idx] as AnimationRepresentation;
				OnAnimationRepresentationAdded(_animatableObject, idx, animationRepresentation);
			}

			// The caption labels must hold their text before CalcWidthParameterName measures them.
			SetMediaObjectCaptionText();
			CalcWidthParameterName();
		}
		/// <summary>
		/// Destructor.
		/// </summary>
		~AnimationEditorDialog()
		{
			// Also called from OnClosed and Dispose. Removing a delegate that is not subscribed
			// does nothing, so repeated calls leave the events unchanged.
			UnregisterEventHandlers();
		}
		private Panel panelContent;
		private AnimationEditorStatusBar statusBar;
		private System.Windows.Forms.Panel panelTop;
		private System.Windows.Forms.Panel panelLeft;
		private System.Windows.Forms.Label labelMediaObjectName;
		private System.Windows.Forms.Label labelMediaObjectType;
		private TimeLine _timeLine;
		private System.Windows.Forms.Panel panelRight;
		private ZoomControl _zoomControl;
		private System.Windows.Forms.Panel panelToolbar;
		private System.Windows.Forms.Panel panelToolbarTop;
		private System.Windows.Forms.ToolBar toolBar;
		private System.Windows.Forms.ToolBarButton toolBarButtonUndo;
		private System.Windows.Forms.ToolBarButton toolBarButtonRedo;
		private System.Windows.Forms.ToolBarButton toolBarSeparator;
		private System.Windows.Forms.ToolBarButton toolBarButtonAdd;
		private System.Windows.Forms.ToolBarButton toolBarButtonRemove;
		private System.Windows.Forms.ImageList buttonImages;
		private Panel panelCloseButton;
		private AnimatableParameterControl						_draggingParameterControl;
		/// <summary>
		/// Returns the width of panelParameterGroups and splitterParameterGroups.
		/// </summary>
		public int WidthPanelGroupsAndSplitter
		{
			// Used as the left offset of every row, because the group panel and its splitter sit
			// to the left of the rows inside the scroll panel.
			get { return panelParameterGroups.Width + splitterParameterGroups.Width; }
		}
		/// <summary>
		/// Returns the max. pixels that a media object can be expanded in order to fit in the visible range
		/// between m_panelLeft.Right and m_timeSpanRuler.Right.
		/// </summary>
		public int MaxFittingWidthMediaObject
		{
			// Visible pixels left for the media object once the fixed start offset, the margin and
			// a 10 pixel minimum are removed. Example: panel 800, start 235, margin 5 gives 800 -
			// 235 - 5 - 10 = 550. A narrow panel can make this zero or negative, and
			// SetMaxTimePerPixel checks for that.
			get
			{
				// the extra space defines an amount of pixel that a user wants to decenter the media object within
				// the remaining drawing area by having it not to fit right to the right side of the time line
				int extra = _scrollPanel.Width;
				extra -= MediaObjectStartPixelWithinParameterControl;	// remove extra space left of ST [-> F], is constant distance

				// remove width from more right starting components, used for defining the width of ST
				extra -= _marginHorizontal;
				extra -= 10;						// remove min width size of ST, enhaltene MEDIA _muss_ zu sehen sein
				return extra;
			}
		}
		/// <summary>
		/// Returns the beginning of MediaObject in pixels within the control designed
		/// for showing animated parameters (AnimatableParameterControl.MediaObjectStartPixel).
		/// </summary>
		public int MediaObjectStartPixelWithinParameterControl
		{
			get
			{
				// Example: name width 120, group panel plus splitter 100, then 10 and a margin of
				// 5 gives a start pixel of 235.
				int start = _widthRegionParameterName;
				start += WidthPanelGroupsAndSplitter;
				start += 10;	// hair line view between panelParameterGroups and the splitter to the right of it
				start += _marginHorizontal;
				return start;
			}
		}
		/// <summary>
		/// Returns the ending of MediaObject in pixels within the control designed
		/// for showing animated parameters (AnimatableParameterControl.MediaObjectEndPixel).
		/// </summary>
		public int MediaObjectEndPixelWithinParameterControl
		{
			get
			{
				// The media duration converted to pixels at the current zoom, shifted by the same
				// start offset the rows use.
				int end = _zoomTimeManager.TimeToPixel(_animatableObject.RepresentedAnimatableMediaObject.Duration);
				end += MediaObjectStartPixelWithinParameterControl;
				return end;
			}
		}
		/// <summary>
		/// Returns the current width of the mediaobject for the appropriable zoom factor.
		/// </summary>
		public int MediaObjectWidth
		{
			// The start offset cancels out, so this is the duration in pixels at the current zoom.
			get { return MediaObjectEndPixelWithinParameterControl - MediaObjectStartPixelWithinParameterControl; }
		}
		/// <summary>
		/// Returns an ArrayList containing all AnimatableParameterControls.
		/// </summary>
		private ArrayList AnimatableParameterControlList
		{
			// Builds a new list on every call by filtering _scrollPanel.Controls by type. This
			// skips the splitter and the group panel, which also live in the scroll panel. The
			// order is the order of Controls, which InsertParameterControls sets.
			get
			{
				ArrayList apcl = new ArrayList();;
				foreach (System.Windows.Forms.Control control in _scrollPanel.Controls)
				{
					if (control is AnimatableParameterControl)
						apcl.Add(control);
				}
				return apcl;
			}
		}
		/// <summary>
		/// Returns the width for AnimatableParameterControl.
		/// </summary>
		public int WidthAnimatableParameterControls
		{
			get
			{
				// Example: a 10 s duration at 100 ms per pixel gives 100, plus 20, plus a name
				// width of 120, for a row 240 pixels wide.
				int width = _zoomTimeManager.TimeToPixel(_animatableObject.RepresentedAnimatableMediaObject.Duration);
				width += 20;	// panel [animation keyframes] includes also space for parameter group panel
				width += _widthRegionParameterName;
				return width;
			}
		}
		/// <summary>
		/// Updates the maximum time per pixel whenever the dialog is resized.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnResize(EventArgs e)
		{
			// The time per pixel limit is recomputed from the new fitting width before the base
			// class raises Resize.
			SetMaxTimePerPixel();
			base.OnResize(e);
		}
		/// <summary>
		/// Enables the zooming on the animation view. Zooming is assured to be disabled on resizing the window before.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnLoad(EventArgs e)
		{
			// Persisting is switched off while InitializeZoomAndScroll changes zoom and scroll,
			// and switched on only afterwards. With no rows, the restore is skipped and the
			// default zoom is kept.
			_updateZoomAndScrollEnabled = false;
			if (AnimatableParameterControlList.Count > 0)
				InitializeZoomAndScroll();
			_updateZoomAndScrollEnabled = true;
			base.OnLoad (e);
		}
		/// <summary>
		/// Checks the current window settings before the window will be closed.
		/// </summary>
		/// <param name="e">CancelEventArgs</param>
		protected override void OnClosing(CancelEventArgs e)
		{
			// show a dialog if there are any animations with no keyframes; closing is cancelled then
			if (this.DialogResult == DialogResult.OK)
			{
				// Only a close with DialogResult OK is checked; Cancel closes even if animations
				// are incomplete.
				if (!this.CheckValidityOnClosing())
					e.Cancel = true;
			}

			base.OnClosing(e);
		}
		/// <summary>
		/// Unregisters all registered event handlers to ensure that the <see cref="OnTimePerPixelChanged"> event will
		/// not be invoked by reason of a change of the current zoom factor resulting in a new width of the multifunctional time line.
		/// </summary>
		protected override void OnClosed(EventArgs e)
		{
			// Detaches from the zoom manager and the controllers, so zoom changes after closing no
			// longer reach this form.
			UnregisterEventHandlers();
			base.OnClosed(e);
		}

		protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
		{
			// Shortcuts are handled only while the animation editor controller reports focus. Tab
			// and Shift+Tab are swallowed so focus stays in place. Delete acts only on a single
			// selected animation or key frame, but the key is consumed in every case.
			if (_animationEditorController.Focus)
			{

				switch (keyData)
				{
					case (Keys.Tab):															// tab [switch to next component on screen]
						return true;
					case (Keys.Delete):															// delete selected
						if ((_animationEditorController.IsSingleSelectedOfType(typeof(Animation)))
							|| (_animationEditorController.IsSingleSelectedOfType(typeof(KeyFrame))))
						{
							_animationEditorController.OnDeleteSelected();
						}
						return true;
					case (Keys.Control | Keys.Z):												// 'ctrl' + 'z' [= Undo()]
						// Routes to the same undo and redo of the main controller that the toolbar
						// buttons use.
						_animationEditorController.MainController.Undo();
						return true;
					case (Keys.Control | Keys.Y):												// 'ctrl' + 'y' [= Redo()]
						_animationEditorController.MainController.Redo();
						return true;
					case (Keys.Shift | Keys.Tab):												// 'shift' + 'tab' [switch to previous component on screen]
						return true;
				}
			}
			
			return base.ProcessCmdKey (ref msg, keyData);
		}
		/// <summary>
		/// Updates the zoomed CurrUserTime on every mouse move event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParameterControlMouseMove(object sender, MouseEventArgs e)
		{
			// Each row converts its own client x coordinate into a time, so the row's name column
			// offset is accounted for by the row.
			_zoomTimeManager.UserTimePosition = (sender as AnimatableParameterControl).GetUserTimePosition(e.X);
		}
		/// <summary>
		/// Adapts the region above splitterParameterGroups and below m_splitterToolbarPanel to the current width ot the
		/// first produced AnimableParameterControl.
		/// </summary>
		private void OnParameterControlLocationChanged(object sender, EventArgs e)
		{
			int newLeft = (sender as System.Windows.Forms.Control).Left - _marginHorizontal - WidthPanelGroupsAndSplitter;
			int widthDiff = panelLeft.Left - newLeft;
			panelLeft.Left = newLeft;
			_timeLine.Left = newLeft + panelLeft.Width;
			_timeLine.Width += widthDiff;
		}
		/// <summary>
		/// Updates the zoomed CurrUserTime on every mouse move event.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnScrollEventControlMouseMove(object sender, MouseEventArgs e)
		{
			// The point goes through screen coordinates into time line coordinates, so the scroll
			// panel and the time line use one x-to-time mapping. Times past the media duration
			// become the invalid marker, which clears the status text.
			Point screenPos = (sender as ScrollEventControl).PointToScreen(new Point(e.X, e.Y));
			Point timeLinePos = _timeLine.PointToClient(screenPos);
			TimeSpan userTimePosition = _timeLine.GetUserTimePosition(timeLinePos.X);
			if (userTimePosition > _animatableObject.RepresentedAnimatableMediaObject.Duration)
				userTimePosition = ZoomTimeManager.INVALID_USER_TIME_POSITION;
			
			_zoomTimeManager.UserTimePosition = userTimePosition;
		}
		/// <summary>
		/// Ensures to deselect an already selected <see cref="KeyFrame"> or <see cref="Animation"> if this control was
		/// clicked and the click event was not assigned to the parent controls of this event.
		/// Manual deselation is necessary if the last parameter control was removed and so there are no parent
		/// controls left. For this reason the user cannot click directly on a parent control of this control.
		/// </summary>
		private void OnScrollEventControlMouseUp(object sender, MouseEventArgs e)
		{
			// Clicking empty space in the scroll panel clears the selection, even when no row is
			// left to click on.
			if (_animationEditorController != null)
				_animationEditorController.DeselectObjects();
		}
		/// <summary>
		/// The following ensures to unregister an unloaded AnimatableParameterControl
		/// from every event handler to prevent the case that every reloading creates the need to register additional event handler.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnParameterControlDisposed(object sender, EventArgs e)
		{
			// Detaches the dialog's handlers from a disposed row. The LocationChanged handler is
			// removed only while that row is still first in the list.
			AnimatableParameterControl animatableParameterControl = sender as AnimatableParameterControl;
			// avoid disconnected events delegated from removed parameter control sender
			animatableParameterControl.MouseMove -= new MouseEventHandler(this.OnParameterControlMouseMove);
			animatableParameterControl.KeyFrameDragOperationBegins -= new KeyFrameDragOperationDelegate(OnKeyFrameDragOperationBegins);
			animatableParameterControl.KeyFrameDragOperationEnds -= new KeyFrameDragOperationDelegate(OnKeyFrameDragOperationEnds);
			animatableParameterControl.Disposed -= new EventHandler(OnParameterControlDisposed);
			// if there was registered an eventhandler for location changed of the first control in the panel scrollControl it must be removed
			if ((AnimatableParameterControlList.Count > 0) && (AnimatableParameterControlList[0] == animatableParameterControl))
				animatableParameterControl.LocationChanged -= OnParameterControlLocationChanged;
		}

		private void OnParameterControlMouseEnter(object sender, EventArgs e)
		{
			_currentParameterControl = sender as AnimatableParameterControl;
		}

		private void OnParameterControlMouseLeave(object sender, EventArgs e)
		{
			_currentParameterControl = null;
		}
		/// <summary>
		/// Adds a new <see cref="Parameter"> to the currently selected <see cref="IAnimatableMediaObject">
		/// the user can choose out of a given list or cancel the adding process by clicking on the close buttton of the dialog window.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnToolBarButtonClicked(object sender, ToolBarButtonClickEventArgs e)
		{
			// Undo and Redo from the toolbar refresh the button states right away; Add and Remove
			// go through AddParameter and RemoveSelectedParameter.
			if (e.Button == toolBarButtonAdd)
				this.AddParameter();
			else if (e.Button == toolBarButtonRemove)
				this.RemoveSelectedParameter();
			else if (e.Button == toolBarButtonUndo)
			{
				_animationEditorController.MainController.Undo();
				UpdateUndoRedoButtonStates();
			}
			else if (e.Button == toolBarButtonRedo)
			{
				_animationEditorController.MainController.Redo();
				UpdateUndoRedoButtonStates();
			}
		}
		/// <summary>
		/// Ensure the right margin of first overview panel in this dialog containig group names of
		/// <see cref="AnimatableParameterControl">s.
		/// </summary>
		private void OnParameterGroupControlResize(object sender, EventArgs e)
		{
			// Dragging the group splitter changes WidthPanelGroupsAndSplitter, so the widths are
			// recomputed before the rows are moved to the new offset.
			this.CalcWidthParameterName();
        	this.UpdateAllParameterControlLocations();
        }
		/// <summary>
		/// Adjust the ClientRectangle of m_timeLine in steps of a new considered parameter control.
		/// </summary>
		private void OnPanelTopResize(object sender, EventArgs e)
		{
			// The time line fills panelTop from the right edge of panelLeft to the panel's right
			// edge.
			_timeLine.Width = panelTop.Width - panelLeft.Right;
		}

		private void OnScrollPanelScrollHorizontal(object sender, ScrollEventArgs e)
		{
			// Each horizontal scroll stores the newly visible range in the user configuration,
			// once OnLoad has enabled this.
			this.UpdateUserConfigTimeLineZooming();
		}

		private void OnShowObjectPropertyChanged(ShowObjectBase sender, WelveRel.SelraZo.Gui.Model.PropertyDescriptor propDesc)
		{
			UpdateUndoRedoButtonStates();
		}

		/// <summary>
		/// Handles the propagation of a zoom operation on the time line to all animations and key frames
		/// considered in this dialog.
		/// </summary>
		/// <param name="sender">ZoomTimeManager</param>
		/// <param name="integer">oldValueTimePerPixel</param>
		private void OnTimePerPixelChanged(ZoomTimeManager sender, TimeSpan oldValueTimePerPixel)
		{
			// update of all AnimatableParameterControls indirectly updates all AnimationControl and KeyFrameControls
			// because removing of the old AnimatableParameterControls and replacing them with new ones isn't efficient
			// the zoom factor is used to adjust the width...
			foreach (AnimatableParameterControl animatableParameterControl in this.AnimatableParameterControlList)
				animatableParameterControl.Width = this.WidthAnimatableParameterControls;

			// did not depend this estimation on the status bar user time because this is deprecated for SpringLayouts;
			// it will be used the zoom factor instead in order to recalc the new horizontal scrolling position to
			// preserve the middle of the visible mediaobject scope across zooming actions
			int centerWidth = (_scrollPanel.Width / 2) - _scrollPanel.AutoScrollPosition.X - this.MediaObjectStartPixelWithinParameterControl;
			TimeSpan oldTimePos = _zoomTimeManager.PixelToTime(centerWidth, oldValueTimePerPixel);
			TimeSpan newTimePos = _zoomTimeManager.PixelToTime(centerWidth);
			int width = _zoomTimeManager.TimeToPixel(newTimePos.Subtract(oldTimePos));
			// save actual scroll position in DurationAnimationEditorScrollX
			Point autoScrollPosition = _scrollPanel.AutoScrollPosition;
			// The AutoScrollPosition getter returns negative offsets while the setter takes
			// positive ones, so both axes are negated before the new value is written back.
			autoScrollPosition.X *= -1;
			autoScrollPosition.Y *= -1;
			autoScrollPosition.X -= width;
			_scrollPanel.AutoScrollPosition = autoScrollPosition;
			
			this.UpdateUserConfigTimeLineZooming();
		}

		private void OnUserTimePositionChanged(object sender, TimeSpan newTimePosition, TimeSpan oldTimePosition)
		{
			// show actual position +- time offset on status bar
			if (newTimePosition == ZoomTimeManager.INVALID_USER_TIME_POSITION)
				statusBar.UserTimeText = string.Empty;
			else
			{
				string text = ZoomTimeManager.TimeToString(newTimePosition, true, true);
				Animation animation = null;
				// Attention: this is a hack!
				// If the problem is that both user times (the current and the old one) are visible during a dragging action, the resulting flickering shouldn't be soforth put on the screen.
				// The solution recognizes a dragging action and still adds the progress in percent;
				// As soon as the dragging action ends no progress in % will be added to the user time.
				if (_currentParameterControl != null)
					animation = _currentParameterControl.Animation;
				else if (_draggingParameterControl != null)
					animation = _draggingParameterControl.Animation;
				// The percentage is added only when the time falls inside the animation of the
				// hovered row, or of the dragged row if none is hovered. Example: start 2 s,
				// duration 4 s, time 3 s gives 0.25, shown as "( 025% )" because "d3" pads to
				// three digits.
				if ((animation != null) && (newTimePosition >= animation.StartTime) && (newTimePosition <= animation.EndTime))
				{
					// Attention: calculate this value how many percents of the appropriable animation has been passed already
					TimeSpan difference = newTimePosition - animation.StartTime;
					double progressInPercent = difference.Ticks / (double) animation.Duration.Ticks;
					int progressInPercentInt = (int) Math.Round(progressInPercent * 100);
					text += "  ( " + progressInPercentInt.ToString("d3") + "% )";
				}
				statusBar.UserTimeText = text;
			}
		}
		/// <summary>
		/// Event handler that gets notified about animation selection. Sets the animation edit control accordingly.
		/// </summary>
		/// <param name="sender">The sender of the event.</param>
		/// <param name="selectedObjects">The current list of selected objects.</param>
		/// <param name="prevSelectedObjects">The previous list of selected objects.</param>
		/// <param name="changedObject">The object that was added or removed.</param>
		private void OnShowObjectSelected(EditorControllerBase sender, IList selectedObjects, IList prevSelectedObjects, ShowObjectBase changedObject)
		{
			// Unless exactly one object is selected, the handler returns early and the editors and
			// status bar keep their content.
			if (!_animationEditorController.IsSingleSelected())
				return;	// don't react on multiple selections (show nothing)

			ShowObjectBase showObject = _animationEditorController.FirstSelectedShowObject;
			// The remove button is enabled for a selected key frame too, but
			// RemoveSelectedParameter acts only on a single selected animation.
			toolBarButtonRemove.Enabled = (showObject != null);
			// show type name for a selected animation or key frame by modifying the status bar
			if (showObject is Animation)
			{
				string text = showObject.TypeName;
				string id = (showObject as Animation).Id;
				// The animation id is appended in quotes only when it is not empty.
				if ((id != null) && (id.Length > 0))
					text += ": '" + id + "'";
				statusBar.SelectedText = text;
			}
			else if (showObject is KeyFrame)
			{
				statusBar.SelectedText = null;
				// A key frame is named in the status bar only if one of the rows contains it;
				// otherwise the field stays empty.
				foreach (AnimatableParameterControl animatableParameterControl in AnimatableParameterControlList)
					if (animatableParameterControl.ContainsAnimationOrKey(showObject))
					{
						statusBar.SelectedText = showObject.TypeName + " " + (showObject as KeyFrame).KeyTime;
						break;
					}
			}
			else
				statusBar.SelectedText = null;
			// start modifying the AnimationEditorDialog
			if (showObject is Animation)
			{
				// Only one of the two editors is visible at a time, and the hidden one is given
				// null so it no longer holds the previous object. The final branch shows an empty
				// animation editor.
				keyFrameEditControl.Visible = false;
				keyFrameEditControl.SetKeyFrame(null);
				animationPropertyEditControl.SetAnimation(showObject as Animation);
				animationPropertyEditControl.Visible = true;
			}
			else if (showObject is KeyFrame)
			{
				animationPropertyEditControl.Visible = false;
				animationPropertyEditControl.SetAnimation(null);
				keyFrameEditControl.SetKeyFrame(showObject as KeyFrame);
				keyFrameEditControl.Visible = true;
			}
			else
			{
				animationPropertyEditControl.SetAnimation(null);
				animationPropertyEditControl.Visible = true;
				keyFrameEditControl.Visible = false;
				keyFrameEditControl.SetKeyFrame(null);
			}
		}

		private void OnAnimationRepresentationAdded(AnimatableMediaObjectRepresentation sender, int idx, AnimationRepresentation newAnimation)
		{
			// Key frame changes of this animation refresh the undo and redo buttons. These
			// subscriptions are removed in OnAnimationRepresentationRemoved or swapped in
			// OnAnimationRepresentationReplaced.
			newAnimation.KeyFrameRepresentationAdded += OnKeyFrameRepresentationAdded;
			newAnimation.KeyFrameRepresentationRemoved += OnKeyFrameRepresentationRemoved;
			newAnimation.KeyFrameRepresentationReplaced += OnKeyFrameRepresentationReplaced;

			// insert a new simple parameter control into panelFrame corresponding to the inserted animation
			AnimatableParameterControl animatableParameterControl = new AnimatableParameterControl(_animationEditorController, _animatableObject, newAnimation.RepresentedAnimation, this._zoomTimeManager);
			animatableParameterControl.Height					= AnimationEditorDialog.HEIGHT_PER_PARAMETER;
			animatableParameterControl.Width					= this.WidthAnimatableParameterControls;
			animatableParameterControl.MarginKeys				= _timeLine.MarginLeft;
			animatableParameterControl.MouseMove				+= new MouseEventHandler(OnParameterControlMouseMove);
			animatableParameterControl.KeyFrameDragOperationBegins += new KeyFrameDragOperationDelegate(OnKeyFrameDragOperationBegins);
			animatableParameterControl.KeyFrameDragOperationEnds += new KeyFrameDragOperationDelegate(OnKeyFrameDragOperationEnds);
			animatableParameterControl.Disposed					+= new EventHandler(OnParameterControlDisposed);
			animatableParameterControl.MouseEnter				+= new EventHandler(this.OnParameterControlMouseEnter);
			animatableParameterControl.MouseLeave				+= new EventHandler(this.OnParameterControlMouseLeave);
			// Only a row created while no rows exist gets the LocationChanged handler that keeps
			// the header aligned with the first row.
			if (this.AnimatableParameterControlList.Count == 0)
				animatableParameterControl.LocationChanged		+= OnParameterControlLocationChanged;
			// The new row is inserted at idx in a copy of the row list, and the whole set is
			// rebuilt. InsertParameterControls then orders rows by sorted base name and keeps the
			// idx order only within each group.
			ArrayList copyList = new ArrayList(this.AnimatableParameterControlList);
			copyList.Insert(idx, animatableParameterControl);
			this.InsertParameterControls(copyList);

			// A newly added animation becomes the selection, which opens it in the animation
			// property editor.
			_animationEditorController.SelectObject(newAnimation.RepresentedAnimation, true);
		}

		private void OnAnimationRepresentationRemoved(AnimatableMediaObjectRepresentation sender, int originalIdx, AnimationRepresentation removedAnimation)
		{
			removedAnimation.KeyFrameRepresentationAdded -= OnKeyFrameRepresentationAdded;
			removedAnimation.KeyFrameRepresentationRemoved -= OnKeyFrameRepresentationRemoved;
			removedAnimation.KeyFrameRepresentationReplaced -= OnKeyFrameRepresentationReplaced;

			int animationIndex;
			// Starts from the removed row's index; the increment points at the row after it.
			AnimatableParameterControl animatableParameterControl = GetControlByAnimationRepresentation(removedAnimation, out animationIndex);
			++animationIndex;
			if (animatableParameterControl != null)
			{
				IList list = this.AnimatableParameterControlList;
				if (list.Count > animationIndex)
				{
					AnimatableParameterControl nextControl = list[animationIndex] as AnimatableParameterControl;
					// If the removed row was first (index 0, now 1), the row after it becomes
					// first and takes over the LocationChanged handler that aligns the header.
					if (animationIndex == 1)
						nextControl.LocationChanged			+= OnParameterControlLocationChanged;
				}
				animatableParameterControl.MouseMove			-= new MouseEventHandler(OnParameterControlMouseMove);
				animatableParameterControl.KeyFrameDragOperationBegins -= new KeyFrameDragOperationDelegate(OnKeyFrameDragOperationBegins);
				animatableParameterControl.KeyFrameDragOperationEnds -= new KeyFrameDragOperationDelegate(OnKeyFrameDragOperationEnds);
				animatableParameterControl.Disposed				-= new EventHandler(OnParameterControlDisposed);
				animatableParameterControl.MouseEnter			-= new EventHandler(this.OnParameterControlMouseEnter);
				animatableParameterControl.MouseLeave			-= new EventHandler(this.OnParameterControlMouseLeave);
				// The remaining rows are rebuilt without the removed one, which also regroups and
				// re-measures the name column.
				ArrayList copyList = new ArrayList(this.AnimatableParameterControlList);
				copyList.Remove(animatableParameterControl);
				this.InsertParameterControls(copyList);
			}
		}

		/// <summary>
		/// A replacement only moves the key frame subscriptions from the old representation to the
		/// new one; the rows are left as they are.
		/// </summary>
		private void OnAnimationRepresentationReplaced(AnimatableMediaObjectRepresentation sender, int idx, AnimationRepresentation oldAnimation, AnimationRepresentation newAnimation)
		{
			newAnimation.KeyFrameRepresentationAdded += OnKeyFrameRepresentationAdded;
			newAnimation.KeyFrameRepresentationRemoved += OnKeyFrameRepresentationRemoved;
			newAnimation.KeyFrameRepresentationReplaced += OnKeyFrameRepresentationReplaced;

			// drop event registration of old animation
			oldAnimation.KeyFrameRepresentationAdded -= OnKeyFrameRepresentationAdded;
			oldAnimation.KeyFrameRepresentationRemoved -= OnKeyFrameRepresentationRemoved;
			oldAnimation.KeyFrameRepresentationReplaced -= OnKeyFrameRepresentationReplaced;
		}

		/// <summary>
		/// Any key frame change can add an undo step, so the button states are refreshed.
		/// </summary>
		private void OnKeyFrameRepresentationAdded(AnimationRepresentation sender, int idx, KeyFrameRepresentation newKeyFrame)
		{
			UpdateUndoRedoButtonStates();
		}

		private void OnKeyFrameRepresentationRemoved(AnimationRepresentation sender, int originalIdx, KeyFrameRepresentation removedKeyFrame)
		{
			UpdateUndoRedoButtonStates();
		}

		private void OnKeyFrameRepresentationReplaced(AnimationRepresentation sender, int idx, KeyFrameRepresentation oldKeyFrame, KeyFrameRepresentation newKeyFrame)
		{
			UpdateUndoRedoButtonStates();
		}

		private void OnKeyFrameDragOperationBegins(AnimatableParameterControl sender, KeyFrame draggedKeyFrame)
		{
			// The dragged row is kept so the progress percentage still refers to it when the
			// pointer leaves the row during the drag. The user time turns bold until the drag
			// ends.
			_draggingParameterControl = sender;
			statusBar.UserTimeFontBold = true;
		}

		private void OnKeyFrameDragOperationEnds(AnimatableParameterControl sender, KeyFrame draggedKeyFrame)
		{
			_draggingParameterControl = null;
			statusBar.UserTimeFontBold = false;
		}

		private void OnShowModificationStateChanged(object sender, EventArgs e)
		{
			UpdateUndoRedoButtonStates();
		}

		/// <summary>
		/// Sets the label for the appropriable media object. Displays the name (if available) and the slice.
		/// </summary>
		private void SetMediaObjectCaptionText()
		{
			// The name is the resource id for resource-backed objects, otherwise the Id of a
			// ShowObjectWithId, otherwise empty. The type label shows the type name in square
			// brackets.
			string name = "";
			if (_animatableObject.RepresentedMediaObject is IMediaObjectWithResource)
				name = (_animatableObject.RepresentedMediaObject as IMediaObjectWithResource).Resource.Id;
			else if (_animatableObject.RepresentedAnimatableMediaObject is ShowObjectWithId)
				name = (_animatableObject.RepresentedAnimatableMediaObject as ShowObjectWithId).Id;
			labelMediaObjectName.Text = name;
			if (_animatableObject.RepresentedAnimatableMediaObject is ShowObjectBase)
				labelMediaObjectType.Text = "[" + (_animatableObject.RepresentedAnimatableMediaObject as ShowObjectBase).TypeName + "]";
		}
		/// <summary>
		/// Calculates the width for panelParameterNames containing parameter names.
		/// </summary>
		private void CalcWidthParameterName()
		{
			// Measures both caption labels and every row's localized parameter name with the same
			// Graphics. The widest width is rounded up and padding is added. Example: a widest
			// text of 97.3 pixels gives 98 + 5 + 15 = 118.
			int maxWidth = 0;
			SizeF measureSize;
			using (Graphics g = this.CreateGraphics())
			{
				// calc label width
				measureSize = g.MeasureString(labelMediaObjectName.Text, labelMediaObjectName.Font);
				maxWidth = (int) Math.Ceiling(measureSize.Width);

				measureSize = g.MeasureString(labelMediaObjectType.Text, labelMediaObjectType.Font);
				maxWidth = (int) Math.Max(Math.Ceiling(measureSize.Width), maxWidth);

				// calc animated parameter width
				foreach (AnimatableParameterControl animatableParameterControl in this.AnimatableParameterControlList)
				{
					measureSize = g.MeasureString(animatableParameterControl.Parameter.LocalizedName, DrawingUtils.Fonts.AnimatedParameterName);
					int width = (int) Math.Ceiling(measureSize.Width);
					maxWidth = Math.Max(maxWidth, width);
				}
			}
			maxWidth += 5 + 15; // space on the left for +/- and right for the horizontal padding between text and the media object representation
			// Despite its name, this holds how much the name column grows, the new width minus the
			// previous one. Example: 100 to 118 gives 18.
			int oldWidth = maxWidth - _widthRegionParameterName;
            
			// adjust the current parameter name represantation and the appropriable parameter control
			_widthRegionParameterName = maxWidth;
			// The new width goes to every row, and panelLeft and the time line are moved to match.
			// The maximum time per pixel is recomputed because the start offset, and with it the
			// fitting width, has changed.
			foreach (AnimatableParameterControl animatableParameterControl in AnimatableParameterControlList)
				animatableParameterControl.WidthParameterName = _widthRegionParameterName;
			// adjust the knowledge about media object presentation inside each parameter control
			panelLeft.Width			= _widthRegionParameterName + _marginHorizontal + this.WidthPanelGroupsAndSplitter;
			_timeLine.Left			= panelLeft.Right;
			_timeLine.Width			= panelTop.Width - panelLeft.Right;
			this.SetMaxTimePerPixel();
			// show already settled complete width, m_widthPanelGroups and m_widthRegionParameterName were enhanced
			this.FitMediaObjectToWidth(this.MediaObjectWidth - oldWidth);
		}

		private void FitMediaObjectToWidth()
		{
			this.FitMediaObjectToWidth(this.MaxFittingWidthMediaObject);
		}

		/// <summary>
		/// Duration ticks are divided by width, so a width that is not positive leaves the zoom
		/// unchanged, as does a scroll panel no wider than the start offset.
		/// </summary>
		private void FitMediaObjectToWidth(int width)
		{
			// Example: a 10 s duration is 100,000,000 ticks; a width of 500 gives 200,000 ticks,
			// which is 20 ms per pixel. Integer division drops any remainder.
			if ((_animatableObject != null) && (_scrollPanel.Width > this.MediaObjectStartPixelWithinParameterControl) && (width > 0))
				_zoomTimeManager.TimePerPixel = new TimeSpan(_animatableObject.RepresentedAnimatableMediaObject.Duration.Ticks / width);
		}

		/// <summary>
		/// Example: a 10 s duration and a fitting width of 535 give 100,000,000 / 535 = 186,915
		/// ticks, about 18.7 ms per pixel, as the coarsest allowed zoom.
		/// </summary>
		private void SetMaxTimePerPixel()
		{
			// The largest time per pixel is the zoom at which the whole duration fits into
			// MaxFittingWidthMediaObject. With no fitting width left the maximum is left unchanged.
			if ((_animatableObject != null) && (this.MaxFittingWidthMediaObject > 0))
				_zoomTimeManager.MaxTimePerPixel = new TimeSpan(_animatableObject.RepresentedAnimatableMediaObject.Duration.Ticks / this.MaxFittingWidthMediaObject);
		}

		private void UpdateAllParameterControlLocations()
		{
			// Rows are stacked from the scrolled top, each one _spaceBetweenControls below the
			// previous Bottom. Both start coordinates add the negative AutoScrollPosition, so they
			// are client positions of scrolled content. Example: heights of 30 and no scroll give
			// tops 5, 40 and 75.
			int ypos	= _spaceBetweenControls + _scrollPanel.AutoScrollPosition.Y;
			int xpos	= _marginHorizontal + WidthPanelGroupsAndSplitter + _scrollPanel.AutoScrollPosition.X;
			foreach (AnimatableParameterControl animatableParameterControl in this.AnimatableParameterControlList)
			{
				animatableParameterControl.Location = new Point(xpos, ypos);
				ypos = animatableParameterControl.Bottom + _spaceBetweenControls;
			}

			// Each group control spans from the top of its first row to the bottom of its last
			// row. This relies on rows of one base name being contiguous, which
			// InsertParameterControls ensures. An empty base name has no group control and is
			// skipped.
			foreach (string baseName in _baseNames)
			{
				ArrayList animatableParameterControlArrayList = this.GetControlsByBaseName(this.AnimatableParameterControlList, baseName);

				if (animatableParameterControlArrayList.Count > 0)
				{
					AnimatableParameterControl animatableParameterControlFirst = animatableParameterControlArrayList[0] as AnimatableParameterControl;
					AnimatableParameterControl animatableParameterControlEnd = animatableParameterControlArrayList[animatableParameterControlArrayList.Count - 1] as AnimatableParameterControl;

					ParameterGroupControl parameterGroupControl = GetParameterGroupControl(baseName);
					if (parameterGroupControl != null)
					{
						parameterGroupControl.Top = animatableParameterControlFirst.Top;
						parameterGroupControl.Height = animatableParameterControlEnd.Bottom - animatableParameterControlFirst.Top;
					}
				}
			}
		}

		private void AddParameter()
		{
			// Starts from the object's animatable parameters and removes those that cannot be
			// offered before showing the selection dialog.
			IList availableParameters = _animatableObject.RepresentedAnimatableMediaObject.AnimatableParameters;

			// if it is a billboard or a panorama or a dome or a spehre (image-based), remove the audio volume parameter from the selection
			bool isImageBased = false;
			// A Billboard, Panorama, Dome or Sphere whose resource is an ImageResource does not
			// offer the "audioVolume" parameter.
			if ((_animatableObject.RepresentedAnimatableMediaObject is Billboard)
				&& ((_animatableObject.RepresentedAnimatableMediaObject as Billboard).Resource is ImageResource))
				isImageBased = true;
			else if ((_animatableObject.RepresentedAnimatableMediaObject is Panorama)
				&& ((_animatableObject.RepresentedAnimatableMediaObject as Panorama).Resource is ImageResource))
				isImageBased = true;
			else if ((_animatableObject.RepresentedAnimatableMediaObject is Dome)
				&& ((_animatableObject.RepresentedAnimatableMediaObject as Dome).Resource is ImageResource))
				isImageBased = true;
			else if ((_animatableObject.RepresentedAnimatableMediaObject is Sphere)
				&& ((_animatableObject.RepresentedAnimatableMediaObject as Sphere).Resource is ImageResource))
				isImageBased = true;
			if (isImageBased)
			{
				// Iterates backwards so RemoveAt does not skip the item that moves into the freed
				// index.
				for (int i = availableParameters.Count - 1; i >= 0; i--)
				{
					if ((availableParameters[i] as Parameter).Name == "audioVolume")
						availableParameters.RemoveAt(i);
				}
			}

			// remove the already available parameters from the available parameters list
			foreach (AnimatableParameterControl animatableParameterControl in AnimatableParameterControlList)
			{
				// Drops every parameter that already has a row, matched by Name; only the first
				// match is removed for each row.
				for (int i = 0; i < availableParameters.Count; i++)
				{
					if ((availableParameters[i] as Parameter).Name == animatableParameterControl.Parameter.Name)
					{
						availableParameters.RemoveAt(i);
						break;
					}
				}
			}

			// create the dialog and show it
			using (ParameterSelectionDialog dlg = new ParameterSelectionDialog(availableParameters, _animationEditorController.MainController, _animatableObject.RepresentedAnimatableMediaObject))
			{
				DialogResult dlgResult = dlg.ShowDialog();
				// Proceeds only on OK with a selected animation; cancelling adds nothing.
				if (dlgResult == DialogResult.OK && dlg.AnimationFromSelectedParameter != null)
				{
					// The undo count taken before the change tells the failure path whether
					// anything was recorded that must be undone.
					int undoChangesCountSum = _animationEditorController.MainController.NumUndoChangesAvailable;
					try
					{
						// link any following undo changes to the current parameter insertion
						_animationEditorController.MainController.SetUndoLinking(true);

						// add the animation to the visual feedback of the animation editor dialog
						Animation animationAdded = dlg.AnimationFromSelectedParameter;
						_animatableObject.RepresentedAnimatableMediaObject.AddAnimation(animationAdded);
						// add default keyframes: first [key = 0; value = currentParameterValue], second [key = 1; value = currentParameterValue]
						animationAdded.KeyFrames.Clear();
						KeyFrame keyFrameFirst	= new KeyFrame();						
						KeyFrame keyFrameSecond = new KeyFrame();
						keyFrameFirst.Key			= 0;
						keyFrameFirst.Value			= animationAdded.Parameter.Value;
						keyFrameSecond.Key			= 1;
						keyFrameSecond.Value		= animationAdded.Parameter.Value;
						animationAdded.AddKeyFrame(keyFrameFirst);
						animationAdded.AddKeyFrame(keyFrameSecond);
						
						// remove linking of any following undo changes
						_animationEditorController.MainController.SetUndoLinking(false);
					}
					catch (Exception)
					{
						// remove linking of any following undo changes
						_animationEditorController.MainController.SetUndoLinking(false);
                    
						// undo transaction if something went wrong
						if (undoChangesCountSum < _animationEditorController.MainController.NumUndoChangesAvailable)
							_animationEditorController.MainController.Undo();
					}
				}
			}
		}

		private void RemoveSelectedParameter()
		{
			// Only a single selected animation is deleted; a selected key frame or a multiple
			// selection leaves everything unchanged.
			if (_animationEditorController.IsSingleSelectedOfType(typeof(Animation)))
				_animationEditorController.DeleteSelectedObjects();
		}
		/// <summary>
		/// Searches a <see cref="AnimationRepresentation"> by iteration over all existing <see cref="AnimatableParameterControl">
		/// and returns it together with the index at which this <see cref="AnimationRepresentation"> was found.
		/// </summary>
		/// <param name="animationRepresentation">The <see cref="AnimationRepresentation"> that is to find out in the
		/// loaded <see cref="AnimatableParameterControl"> s</param>
		/// <param name="index">Returns the index at which this animatableParameterControl was located, otherwise -1.</param>
		/// <returns>
		/// Returns the <see cref="AnimatableParameterControl"> that contains the <see cref="AnimationRepresentation">
		/// <i>animationRepresentation</i>; if there is no such control, null will be returned.
		/// </returns>
		private AnimatableParameterControl GetControlByAnimationRepresentation(AnimationRepresentation animationRepresentation, out int index)
		{
			// Starts at -1, so the out parameter stays -1 when no row matches.
			index = -1;

			foreach (AnimatableParameterControl animatableParameterControl in AnimatableParameterControlList)
			{
				if (animatableParameterControl.AnimationRepresentation == animationRepresentation)
				{
					// The index comes from a newly built list, whose order matches the one being
					// iterated.
					index = AnimatableParameterControlList.IndexOf(animatableParameterControl);
					return animatableParameterControl;
				}
			}
			return null;
		}

		private void ClearParameterControls()
		{
			// Removes only the rows; the splitter and the group panel stay in the scroll panel.
			foreach (AnimatableParameterControl animationControl in this.AnimatableParameterControlList)
				_scrollPanel.Controls.Remove(animationControl);
		}

		private void InsertParameterControls(ArrayList controls)
		{
			// Layout is suspended while all rows and group controls are removed and added again.
			// Example: rows with base names "b", "a", "b" come back as a, b, b, with group
			// controls for "a" and "b". Positions and the name width are recomputed before layout
			// resumes.
			_scrollPanel.SuspendLayout();
			ClearParameterControls();
			panelParameterGroups.Controls.Clear();
			_baseNames.Clear();
			foreach (AnimatableParameterControl animatableParameterControl in controls)
			{
				if (!_baseNames.Contains(animatableParameterControl.Parameter.BaseName))
					_baseNames.Add(animatableParameterControl.Parameter.BaseName);
			}

			// ArrayList.Sort uses the default string comparer, which decides the group order from
			// top to bottom.
			_baseNames.Sort();

			ArrayList result = new ArrayList(controls.Count);
			foreach (string baseName in _baseNames)
			{
				ArrayList localControls = GetControlsByBaseName(controls, baseName);
				result.AddRange(localControls);

				if (baseName != String.Empty)
				{
					ParameterGroupControl parameterGroupControl = new ParameterGroupControl(baseName);
					// Group controls take the panel's width and keep to its right edge when the
					// splitter resizes the panel; their top and height are set later in
					// UpdateAllParameterControlLocations.
					parameterGroupControl.Anchor = AnchorStyles.Top | AnchorStyles.Right;
					parameterGroupControl.Width = panelParameterGroups.Width;
					panelParameterGroups.Controls.Add(parameterGroupControl);
				}
			}

			foreach (System.Windows.Forms.Control parameterControl in result)
				_scrollPanel.Controls.Add(parameterControl);
			
			// update locations of animation boxes
			this.UpdateAllParameterControlLocations();

			// calculate new width for region of parameter names
			this.CalcWidthParameterName();
			_scrollPanel.ResumeLayout();
		}

		private ArrayList GetControlsByBaseName(ArrayList controls, string baseName)
		{
			// Keeps the input order, so rows within a group stay in the order of the list passed
			// in.
			ArrayList result = new ArrayList();

			foreach (AnimatableParameterControl animationControl in controls)
			{
				if (animationControl.Parameter.BaseName == baseName)
				{
					result.Add(animationControl);
				}
			}

			return result;
		}

		private ParameterGroupControl GetParameterGroupControl(string baseName)
		{
			// Returns the first group control whose GroupName equals the base name, or null when
			// there is none, as for the empty base name.
			foreach (ParameterGroupControl parameterGroup in panelParameterGroups.Controls)
			{
				if (parameterGroup.GroupName == baseName)
				{
					return parameterGroup;
				}
			}
			return null;
		}

		/// <summary>
		/// Register event handlers at set up time of this class.
		/// </summary>
		private void RegisterEventHandlers()
		{
			// Each subscription here has a matching removal in UnregisterEventHandlers, so the two
			// methods must be changed together. Deselection uses the same handler as selection, so
			// the editors and status bar refresh in both cases.
			if (_zoomTimeManager != null)
			{
				_zoomTimeManager.TimePerPixelChanged += new TimePerPixelChangedHandler(OnTimePerPixelChanged);
				_zoomTimeManager.UserTimePositionChanged += new UserTimePositionChangedHandler(OnUserTimePositionChanged);
			}
			if (_animationEditorController != null)
			{
				_animationEditorController.MainController.ShowModificationStateChanged += new EventHandler(OnShowModificationStateChanged);
				_animationEditorController.MainController.ShowObjectPropertyChanged += OnShowObjectPropertyChanged;
				_animationEditorController.ShowObjectSelected += OnShowObjectSelected;
				_animationEditorController.ShowObjectDeselected += OnShowObjectSelected;
			}
			if (_scrollPanel != null)
			{
				_scrollPanel.MouseUp += new MouseEventHandler(OnScrollEventControlMouseUp);
				_scrollPanel.MouseMove += new MouseEventHandler(OnScrollEventControlMouseMove);
				_scrollPanel.ScrollHorizontal += new ScrollEventHandler(OnScrollPanelScrollHorizontal);
			}
			if (_animatableObject != null)
			{
				_animatableObject.AnimationRepresentationAdded += OnAnimationRepresentationAdded;
				_animatableObject.AnimationRepresentationRemoved += OnAnimationRepresentationRemoved;
				_animatableObject.AnimationRepresentationReplaced += OnAnimationRepresentationReplaced;
			}
		}
		/// <summary>
		/// Unregister all event handlers previously attached to the current instance of this class.
		/// </summary>
		private void UnregisterEventHandlers()
		{
			// Removing a delegate that is not subscribed does nothing, so calls from OnClosed,
			// Dispose and the finalizer can repeat safely for these events. The two property
			// editors detach their own handlers as well.
			if (_zoomTimeManager != null)
			{
				_zoomTimeManager.TimePerPixelChanged -= new TimePerPixelChangedHandler(OnTimePerPixelChanged);
				_zoomTimeManager.UserTimePositionChanged -= new UserTimePositionChangedHandler(OnUserTimePositionChanged);
			}
			if (_animationEditorController != null)
			{
				_animationEditorController.MainController.ShowModificationStateChanged -= new EventHandler(OnShowModificationStateChanged);
				_animationEditorController.MainController.ShowObjectPropertyChanged -= OnShowObjectPropertyChanged;
				_animationEditorController.ShowObjectSelected -= OnShowObjectSelected;
				_animationEditorController.ShowObjectDeselected -= OnShowObjectSelected;
			}
			if (_scrollPanel != null)
			{
				_scrollPanel.MouseUp -= new MouseEventHandler(OnScrollEventControlMouseUp);
				_scrollPanel.MouseMove -= new MouseEventHandler(OnScrollEventControlMouseMove);
				_scrollPanel.ScrollHorizontal -= new ScrollEventHandler(OnScrollPanelScrollHorizontal);
			}
			if (_animatableObject != null)
			{
				_animatableObject.AnimationRepresentationAdded -= OnAnimationRepresentationAdded;
				_animatableObject.AnimationRepresentationRemoved -= OnAnimationRepresentationRemoved;
				_animatableObject.AnimationRepresentationReplaced -= OnAnimationRepresentationReplaced;
			}
			animationPropertyEditControl.UnregisterEventHandlers();
			keyFrameEditControl.UnregisterEventHandlers();
		}
		/// <summary>
		/// Enables or disables the undo changes menu item and the redo changes menu item dependent on the current
		/// availability of any undo or redo changes.
		/// </summary>
		private void UpdateUndoRedoButtonStates()
		{
			// Mirrors the main controller's undo and redo availability on the toolbar buttons.
			toolBarButtonUndo.Enabled = _animationEditorController.MainController.UndoChangesAvailable;
			toolBarButtonRedo.Enabled = _animationEditorController.MainController.RedoChangesAvailable;
		}
		/// <summary>
		/// Check the animation editor dialog not to contain any animations without any keyframes and invalid key frames in which its
		/// value is null since closing the animation editor and returning in the playlist shows the error
		/// 'playlist integrity error: animation not defined well' when trying to save the playlist.
		/// </summary>
		private bool CheckValidityOnClosing()
		{
			// Collects empty animations and key frames with null values, lists both in one error
			// message and returns false so that OnClosing cancels the close. Key positions are
			// printed with three decimals.
			IList wrongAnimations = GetEmptyAnimations();
			IList wrongKeyFrames = GetInvalidKeyFrames();
			if ((wrongAnimations.Count > 0) || (wrongKeyFrames.Count > 0))
			{
				StringBuilder s = new StringBuilder();
				s.Append(App.I18nHelper.GetString("animationEditor.cannot.close"));
				s.Append("\r\n");
				s.Append("\r\n");
				if (wrongAnimations.Count > 0)
				{
					s.Append("  ");
					s.Append(App.I18nHelper.GetString("animationEditor.empty.animations.on.closing"));
					s.Append("\r\n");
					s.Append("\r\n");
					foreach (WelveRel.SelraZo.Gui.Model.Animation animation in wrongAnimations)
					{
						s.Append("    - ");
						s.Append(animation.Parameter.TypeName);
						s.Append(": ");
						s.Append(animation.Parameter.LocalizedName);
						s.Append("\r\n");
					}
					s.Append("\r\n");
				}
				if (wrongKeyFrames.Count > 0)
				{
					s.Append("  ");
					s.Append(App.I18nHelper.GetString("animationEditor.invalid.keyframe.values.on.closing"));
					s.Append("\r\n");
					s.Append("\r\n");
					foreach (WelveRel.SelraZo.Gui.Model.KeyFrame keyFrame in wrongKeyFrames)
					{
						s.Append("    - ");
						s.Append(keyFrame.Animation.Parameter.TypeName);
						s.Append(": ");
						s.Append(keyFrame.Animation.Parameter.LocalizedName);
						s.Append("; ");
						s.Append(keyFrame.TypeName);
						s.Append(": ");
						s.Append(keyFrame.Key.ToString("f3"));
						s.Append("\r\n");
					}
				}
				string message = s.ToString();
				string caption = App.I18nHelper.GetString("messageBox.title.error");
				MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
				return false;
			}
			return true;
		}
		/// <summary>
		/// Returns an <see cref="IList"> containing all animations that doesn't contain any keyframes.
		/// </summary>
		private IList GetEmptyAnimations()
		{
			// Walks the model's animations, not the rows, so every animation of the object is
			// checked.
			IList result = new ArrayList();
			foreach (WelveRel.SelraZo.Gui.Model.Animation animation in _animatableObject.RepresentedAnimatableMediaObject.Animations)
			{
				if (animation.KeyFrames.Count == 0)
					result.Add(animation);
			}
			return result;
		}
		/// <summary>
		/// Returns an <see cref="IList"> containing all key frames whose value is null.
		/// </summary>
		private IList GetInvalidKeyFrames()
		{
			IList result = new ArrayList();
			foreach (WelveRel.SelraZo.Gui.Model.Animation animation in _animatableObject.RepresentedAnimatableMediaObject.Animations)
			{
				foreach (WelveRel.SelraZo.Gui.Model.KeyFrame keyFrame in animation.KeyFrames)
				{
					if (keyFrame.Value == null)
						result.Add(keyFrame);
				}
			}
			return result;
		}
		/// <summary>
		/// Updates the current content of the UserConfiguration with respect to the actual zooming control settings
		/// concerning zooming window in the animation editor dialog.
		/// </summary>
		private void UpdateUserConfigTimeLineZooming()
		{
			// Converts the scroll offset into the visible start time and the fitting width into
			// the visible span, and stores both as fractions of the duration. Example: 10 s
			// duration, 20 ms per pixel, scroll 100 and fitting width 535 give 2 s and 12.7 s,
			// stored as 0.2 and 1.27. Values above 1 are kept.
			if (_updateZoomAndScrollEnabled)
			{
				double zoomingBeginning = 0;
				double zoomingEnd = 1;
				TimeSpan beginningTimeSpan = _zoomTimeManager.PixelToTime(-_scrollPanel.AutoScrollPosition.X);
				zoomingBeginning = beginningTimeSpan.TotalMilliseconds / _animatableObject.RepresentedAnimatableMediaObject.Duration.TotalMilliseconds;
				TimeSpan endingTimeSpan = _zoomTimeManager.PixelToTime(this.MaxFittingWidthMediaObject);
				TimeSpan endOfCurrentRange = endingTimeSpan + beginningTimeSpan;
				zoomingEnd = endOfCurrentRange.TotalMilliseconds / _animatableObject.RepresentedAnimatableMediaObject.Duration.TotalMilliseconds;
				_animationEditorController.MainController.UserConfiguration.ZoomingAnimationEditorBeginning = zoomingBeginning;
				_animationEditorController.MainController.UserConfiguration.ZoomingAnimationEditorEnd = zoomingEnd;
			}
		}
		/// <summary>
		/// Initializes zoom and scroll values for the current media object, which is assigned to the animation editor dialog.
		/// </summary>
		private void InitializeZoomAndScroll()
		{
			// get beginning and end of zooming range from user configuration and calculate time per pixel from this information
			double begin = _animationEditorController.MainController.UserConfiguration.ZoomingAnimationEditorBeginning;
			double end = _animationEditorController.MainController.UserConfiguration.ZoomingAnimationEditorEnd;
			// Example: begin 0.2 and end 0.6 of a 10 s duration give a 4000 ms span. Over a
			// fitting width of 500 that is 8 ms per pixel, and the start of 2000 ms becomes a
			// scroll position of 250 pixels.
			double distance = end - begin;
			double distanceMilliseconds = distance * _animatableObject.RepresentedAnimatableMediaObject.Duration.TotalMilliseconds;
			double distanceTimePerPixel = distanceMilliseconds / this.MaxFittingWidthMediaObject;
			_zoomTimeManager.TimePerPixel = TimeSpan.FromMilliseconds(distanceTimePerPixel);
			// restore horizontal scroll bar position
			double newPositionBeginning = begin * _animatableObject.RepresentedAnimatableMediaObject.Duration.TotalMilliseconds;
			int newPositionBeginningX = _zoomTimeManager.TimeToPixel(TimeSpan.FromMilliseconds(newPositionBeginning));
			// save actual scroll position in DurationAnimationEditorScrollX
			Point autoScrollPosition = _scrollPanel.AutoScrollPosition;
			// The setter takes a positive offset, so the computed pixel value is used directly,
			// and the Y value read as negative is flipped.
			autoScrollPosition.X = newPositionBeginningX;
			autoScrollPosition.Y *= -1;
			_scrollPanel.AutoScrollPosition = autoScrollPosition;
		}

		/// <summary>
		/// Unregister event handlers before disposing the class instance.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Handlers are detached before the controls are disposed; components is disposed only
			// on an explicit Dispose.
			this.UnregisterEventHandlers();
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Builds the control tree and reads nearly every property from the form's resources. Three
		/// handlers are attached here: the group panel Resize, the panelTop Resize and the toolbar
		/// ButtonClick. The OK and Cancel buttons set DialogResult, which closes the form and lets
		/// OnClosing check the OK path.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(AnimationEditorDialog));
			this.panelBack = new System.Windows.Forms.Panel();
			this.splitterToolbarPanel = new System.Windows.Forms.Splitter();
			this.panelContent = new System.Windows.Forms.Panel();
			this._scrollPanel = new WelveRel.SelraZo.Gui.View.ScrollEventControl();
			this.splitterParameterGroups = new System.Windows.Forms.Splitter();
			this.panelParameterGroups = new System.Windows.Forms.Panel();
			this.panelCloseButton = new System.Windows.Forms.Panel();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.statusBar = new WelveRel.SelraZo.Gui.View.TimelineEditor.AnimationEditorStatusBar();
			this.panelTop = new System.Windows.Forms.Panel();
			this._timeLine = new WelveRel.SelraZo.Gui.View.TimeLine();
			this.panelLeft = new System.Windows.Forms.Panel();
			this.labelMediaObjectName = new System.Windows.Forms.Label();
			this.labelMediaObjectType = new System.Windows.Forms.Label();
			this.panelRight = new System.Windows.Forms.Panel();
			this._zoomControl = new WelveRel.SelraZo.Gui.View.ZoomControl();
			this.panelToolbar = new System.Windows.Forms.Panel();
			this.panelLeftCenter = new System.Windows.Forms.Panel();
			this.panelPropertyControls = new System.Windows.Forms.Panel();
			this.animationPropertyEditControl = new WelveRel.SelraZo.Gui.View.TimelineEditor.AnimationPropertyEditControl();
			this.keyFrameEditControl = new WelveRel.SelraZo.Gui.View.TimelineEditor.KeyFrameEditControl();
			this.panelBottomLeft = new System.Windows.Forms.Panel();
			this.toolBar = new System.Windows.Forms.ToolBar();
			this.toolBarButtonAdd = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRemove = new System.Windows.Forms.ToolBarButton();
			this.toolBarSeparator = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonUndo = new System.Windows.Forms.ToolBarButton();
			this.toolBarButtonRedo = new System.Windows.Forms.ToolBarButton();
			this.buttonImages = new System.Windows.Forms.ImageList(this.components);
			this.panelToolbarTop = new System.Windows.Forms.Panel();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.panelBack.SuspendLayout();
			this.panelContent.SuspendLayout();
			this._scrollPanel.SuspendLayout();
			this.panelCloseButton.SuspendLayout();
			this.panelTop.SuspendLayout();
			this.panelLeft.SuspendLayout();
			this.panelRight.SuspendLayout();
			this.panelToolbar.SuspendLayout();
			this.panelLeftCenter.SuspendLayout();
			this.panelPropertyControls.SuspendLayout();
			this.SuspendLayout();
			// 
			// panelBack
			// 
			this.panelBack.AccessibleDescription = resources.GetString("panelBack.AccessibleDescription");
			this.panelBack.AccessibleName = resources.GetString("panelBack.AccessibleName");
			this.panelBack.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelBack.Anchor")));
			this.panelBack.AutoScroll = ((bool)(resources.GetObject("panelBack.AutoScroll")));
			this.panelBack.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelBack.AutoScrollMargin")));
			this.panelBack.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelBack.AutoScrollMinSize")));
			this.panelBack.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelBack.BackgroundImage")));
			this.panelBack.Controls.Add(this.splitterToolbarPanel);
			this.panelBack.Controls.Add(this.panelContent);
			this.panelBack.Controls.Add(this.panelToolbar);
			this.panelBack.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelBack.Dock")));
			this.panelBack.Enabled = ((bool)(resources.GetObject("panelBack.Enabled")));
			this.panelBack.Font = ((System.Drawing.Font)(resources.GetObject("panelBack.Font")));
			this.panelBack.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelBack.ImeMode")));
			this.panelBack.Location = ((System.Drawing.Point)(resources.GetObject("panelBack.Location")));
			this.panelBack.Name = "panelBack";
			this.panelBack.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelBack.RightToLeft")));
			this.panelBack.Size = ((System.Drawing.Size)(resources.GetObject("panelBack.Size")));
			this.panelBack.TabIndex = ((int)(resources.GetObject("panelBack.TabIndex")));
			this.panelBack.Text = resources.GetString("panelBack.Text");
			this.toolTip.SetToolTip(this.panelBack, resources.GetString("panelBack.ToolTip"));
			this.panelBack.Visible = ((bool)(resources.GetObject("panelBack.Visible")));
			// 
			// splitterToolbarPanel
			// 
			this.splitterToolbarPanel.AccessibleDescription = resources.GetString("splitterToolbarPanel.AccessibleDescription");
			this.splitterToolbarPanel.AccessibleName = resources.GetString("splitterToolbarPanel.AccessibleName");
			this.splitterToolbarPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitterToolbarPanel.Anchor")));
			this.splitterToolbarPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitterToolbarPanel.BackgroundImage")));
			this.splitterToolbarPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.splitterToolbarPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitterToolbarPanel.Dock")));
			this.splitterToolbarPanel.Enabled = ((bool)(resources.GetObject("splitterToolbarPanel.Enabled")));
			this.splitterToolbarPanel.Font = ((System.Drawing.Font)(resources.GetObject("splitterToolbarPanel.Font")));
			this.splitterToolbarPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitterToolbarPanel.ImeMode")));
			this.splitterToolbarPanel.Location = ((System.Drawing.Point)(resources.GetObject("splitterToolbarPanel.Location")));
			this.splitterToolbarPanel.MinExtra = ((int)(resources.GetObject("splitterToolbarPanel.MinExtra")));
			this.splitterToolbarPanel.MinSize = ((int)(resources.GetObject("splitterToolbarPanel.MinSize")));
			this.splitterToolbarPanel.Name = "splitterToolbarPanel";
			this.splitterToolbarPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitterToolbarPanel.RightToLeft")));
			this.splitterToolbarPanel.Size = ((System.Drawing.Size)(resources.GetObject("splitterToolbarPanel.Size")));
			this.splitterToolbarPanel.TabIndex = ((int)(resources.GetObject("splitterToolbarPanel.TabIndex")));
			this.splitterToolbarPanel.TabStop = false;
			this.toolTip.SetToolTip(this.splitterToolbarPanel, resources.GetString("splitterToolbarPanel.ToolTip"));
			this.splitterToolbarPanel.Visible = ((bool)(resources.GetObject("splitterToolbarPanel.Visible")));
			// 
			// panelContent
			// 
			this.panelContent.AccessibleDescription = resources.GetString("panelContent.AccessibleDescription");
			this.panelContent.AccessibleName = resources.GetString("panelContent.AccessibleName");
			this.panelContent.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelContent.Anchor")));
			this.panelContent.AutoScroll = ((bool)(resources.GetObject("panelContent.AutoScroll")));
			this.panelContent.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelContent.AutoScrollMargin")));
			this.panelContent.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelContent.AutoScrollMinSize")));
			this.panelContent.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelContent.BackgroundImage")));
			this.panelContent.Controls.Add(this._scrollPanel);
			this.panelContent.Controls.Add(this.panelCloseButton);
			this.panelContent.Controls.Add(this.statusBar);
			this.panelContent.Controls.Add(this.panelTop);
			this.panelContent.Controls.Add(this.panelRight);
			this.panelContent.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelContent.Dock")));
			this.panelContent.Enabled = ((bool)(resources.GetObject("panelContent.Enabled")));
			this.panelContent.Font = ((System.Drawing.Font)(resources.GetObject("panelContent.Font")));
			this.panelContent.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelContent.ImeMode")));
			this.panelContent.Location = ((System.Drawing.Point)(resources.GetObject("panelContent.Location")));
			this.panelContent.Name = "panelContent";
			this.panelContent.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelContent.RightToLeft")));
			this.panelContent.Size = ((System.Drawing.Size)(resources.GetObject("panelContent.Size")));
			this.panelContent.TabIndex = ((int)(resources.GetObject("panelContent.TabIndex")));
			this.panelContent.Text = resources.GetString("panelContent.Text");
			this.toolTip.SetToolTip(this.panelContent, resources.GetString("panelContent.ToolTip"));
			this.panelContent.Visible = ((bool)(resources.GetObject("panelContent.Visible")));
			// 
			// _scrollPanel
			// 
			this._scrollPanel.AccessibleDescription = resources.GetString("_scrollPanel.AccessibleDescription");
			this._scrollPanel.AccessibleName = resources.GetString("_scrollPanel.AccessibleName");
			this._scrollPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_scrollPanel.Anchor")));
			this._scrollPanel.AutoScroll = ((bool)(resources.GetObject("_scrollPanel.AutoScroll")));
			this._scrollPanel.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_scrollPanel.AutoScrollMargin")));
			this._scrollPanel.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_scrollPanel.AutoScrollMinSize")));
			this._scrollPanel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_scrollPanel.BackgroundImage")));
			this._scrollPanel.Controls.Add(this.splitterParameterGroups);
			this._scrollPanel.Controls.Add(this.panelParameterGroups);
			this._scrollPanel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_scrollPanel.Dock")));
			this._scrollPanel.Enabled = ((bool)(resources.GetObject("_scrollPanel.Enabled")));
			this._scrollPanel.Font = ((System.Drawing.Font)(resources.GetObject("_scrollPanel.Font")));
			this._scrollPanel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_scrollPanel.ImeMode")));
			this._scrollPanel.Location = ((System.Drawing.Point)(resources.GetObject("_scrollPanel.Location")));
			this._scrollPanel.Name = "_scrollPanel";
			this._scrollPanel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_scrollPanel.RightToLeft")));
			this._scrollPanel.Size = ((System.Drawing.Size)(resources.GetObject("_scrollPanel.Size")));
			this._scrollPanel.TabIndex = ((int)(resources.GetObject("_scrollPanel.TabIndex")));
			this.toolTip.SetToolTip(this._scrollPanel, resources.GetString("_scrollPanel.ToolTip"));
			this._scrollPanel.Visible = ((bool)(resources.GetObject("_scrollPanel.Visible")));
			// 
			// splitterParameterGroups
			// 
			this.splitterParameterGroups.AccessibleDescription = resources.GetString("splitterParameterGroups.AccessibleDescription");
			this.splitterParameterGroups.AccessibleName = resources.GetString("splitterParameterGroups.AccessibleName");
			this.splitterParameterGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("splitterParameterGroups.Anchor")));
			this.splitterParameterGroups.BackColor = System.Drawing.SystemColors.ControlLight;
			this.splitterParameterGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("splitterParameterGroups.BackgroundImage")));
			this.splitterParameterGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("splitterParameterGroups.Dock")));
			this.splitterParameterGroups.Enabled = ((bool)(resources.GetObject("splitterParameterGroups.Enabled")));
			this.splitterParameterGroups.Font = ((System.Drawing.Font)(resources.GetObject("splitterParameterGroups.Font")));
			this.splitterParameterGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("splitterParameterGroups.ImeMode")));
			this.splitterParameterGroups.Location = ((System.Drawing.Point)(resources.GetObject("splitterParameterGroups.Location")));
			this.splitterParameterGroups.MinExtra = ((int)(resources.GetObject("splitterParameterGroups.MinExtra")));
			this.splitterParameterGroups.MinSize = ((int)(resources.GetObject("splitterParameterGroups.MinSize")));
			this.splitterParameterGroups.Name = "splitterParameterGroups";
			this.splitterParameterGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("splitterParameterGroups.RightToLeft")));
			this.splitterParameterGroups.Size = ((System.Drawing.Size)(resources.GetObject("splitterParameterGroups.Size")));
			this.splitterParameterGroups.TabIndex = ((int)(resources.GetObject("splitterParameterGroups.TabIndex")));
			this.splitterParameterGroups.TabStop = false;
			this.toolTip.SetToolTip(this.splitterParameterGroups, resources.GetString("splitterParameterGroups.ToolTip"));
			this.splitterParameterGroups.Visible = ((bool)(resources.GetObject("splitterParameterGroups.Visible")));
			// 
			// panelParameterGroups
			// 
			this.panelParameterGroups.AccessibleDescription = resources.GetString("panelParameterGroups.AccessibleDescription");
			this.panelParameterGroups.AccessibleName = resources.GetString("panelParameterGroups.AccessibleName");
			this.panelParameterGroups.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelParameterGroups.Anchor")));
			this.panelParameterGroups.AutoScroll = ((bool)(resources.GetObject("panelParameterGroups.AutoScroll")));
			this.panelParameterGroups.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelParameterGroups.AutoScrollMargin")));
			this.panelParameterGroups.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelParameterGroups.AutoScrollMinSize")));
			this.panelParameterGroups.BackColor = System.Drawing.SystemColors.Control;
			this.panelParameterGroups.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelParameterGroups.BackgroundImage")));
			this.panelParameterGroups.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelParameterGroups.Dock")));
			this.panelParameterGroups.Enabled = ((bool)(resources.GetObject("panelParameterGroups.Enabled")));
			this.panelParameterGroups.Font = ((System.Drawing.Font)(resources.GetObject("panelParameterGroups.Font")));
			this.panelParameterGroups.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelParameterGroups.ImeMode")));
			this.panelParameterGroups.Location = ((System.Drawing.Point)(resources.GetObject("panelParameterGroups.Location")));
			this.panelParameterGroups.Name = "panelParameterGroups";
			this.panelParameterGroups.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelParameterGroups.RightToLeft")));
			this.panelParameterGroups.Size = ((System.Drawing.Size)(resources.GetObject("panelParameterGroups.Size")));
			this.panelParameterGroups.TabIndex = ((int)(resources.GetObject("panelParameterGroups.TabIndex")));
			this.panelParameterGroups.Text = resources.GetString("panelParameterGroups.Text");
			this.toolTip.SetToolTip(this.panelParameterGroups, resources.GetString("panelParameterGroups.ToolTip"));
			this.panelParameterGroups.Visible = ((bool)(resources.GetObject("panelParameterGroups.Visible")));
			this.panelParameterGroups.Resize += new System.EventHandler(this.OnParameterGroupControlResize);
			// 
			// panelCloseButton
			// 
			this.panelCloseButton.AccessibleDescription = resources.GetString("panelCloseButton.AccessibleDescription");
			this.panelCloseButton.AccessibleName = resources.GetString("panelCloseButton.AccessibleName");
			this.panelCloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelCloseButton.Anchor")));
			this.panelCloseButton.AutoScroll = ((bool)(resources.GetObject("panelCloseButton.AutoScroll")));
			this.panelCloseButton.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelCloseButton.AutoScrollMargin")));
			this.panelCloseButton.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelCloseButton.AutoScrollMinSize")));
			this.panelCloseButton.BackColor = System.Drawing.SystemColors.Control;
			this.panelCloseButton.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelCloseButton.BackgroundImage")));
			this.panelCloseButton.Controls.Add(this.buttonOK);
			this.panelCloseButton.Controls.Add(this.buttonCancel);
			this.panelCloseButton.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelCloseButton.Dock")));
			this.panelCloseButton.DockPadding.All = 5;
			this.panelCloseButton.Enabled = ((bool)(resources.GetObject("panelCloseButton.Enabled")));
			this.panelCloseButton.Font = ((System.Drawing.Font)(resources.GetObject("panelCloseButton.Font")));
			this.panelCloseButton.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelCloseButton.ImeMode")));
			this.panelCloseButton.Location = ((System.Drawing.Point)(resources.GetObject("panelCloseButton.Location")));
			this.panelCloseButton.Name = "panelCloseButton";
			this.panelCloseButton.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelCloseButton.RightToLeft")));
			this.panelCloseButton.Size = ((System.Drawing.Size)(resources.GetObject("panelCloseButton.Size")));
			this.panelCloseButton.TabIndex = ((int)(resources.GetObject("panelCloseButton.TabIndex")));
			this.panelCloseButton.Text = resources.GetString("panelCloseButton.Text");
			this.toolTip.SetToolTip(this.panelCloseButton, resources.GetString("panelCloseButton.ToolTip"));
			this.panelCloseButton.Visible = ((bool)(resources.GetObject("panelCloseButton.Visible")));
			// 
			// buttonOK
			// 
			this.buttonOK.AccessibleDescription = resources.GetString("buttonOK.AccessibleDescription");
			this.buttonOK.AccessibleName = resources.GetString("buttonOK.AccessibleName");
			this.buttonOK.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonOK.Anchor")));
			this.buttonOK.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonOK.BackgroundImage")));
			this.buttonOK.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonOK.Dock")));
			this.buttonOK.Enabled = ((bool)(resources.GetObject("buttonOK.Enabled")));
			this.buttonOK.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonOK.FlatStyle")));
			this.buttonOK.Font = ((System.Drawing.Font)(resources.GetObject("buttonOK.Font")));
			this.buttonOK.Image = ((System.Drawing.Image)(resources.GetObject("buttonOK.Image")));
			this.buttonOK.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.ImageAlign")));
			this.buttonOK.ImageIndex = ((int)(resources.GetObject("buttonOK.ImageIndex")));
			this.buttonOK.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonOK.ImeMode")));
			this.buttonOK.Location = ((System.Drawing.Point)(resources.GetObject("buttonOK.Location")));
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonOK.RightToLeft")));
			this.buttonOK.Size = ((System.Drawing.Size)(resources.GetObject("buttonOK.Size")));
			this.buttonOK.TabIndex = ((int)(resources.GetObject("buttonOK.TabIndex")));
			this.buttonOK.Text = resources.GetString("buttonOK.Text");
			this.buttonOK.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonOK.TextAlign")));
			this.toolTip.SetToolTip(this.buttonOK, resources.GetString("buttonOK.ToolTip"));
			this.buttonOK.Visible = ((bool)(resources.GetObject("buttonOK.Visible")));
			// 
			// buttonCancel
			// 
			this.buttonCancel.AccessibleDescription = resources.GetString("buttonCancel.AccessibleDescription");
			this.buttonCancel.AccessibleName = resources.GetString("buttonCancel.AccessibleName");
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("buttonCancel.Anchor")));
			this.buttonCancel.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("buttonCancel.BackgroundImage")));
			this.buttonCancel.Cursor = System.Windows.Forms.Cursors.Default;
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("buttonCancel.Dock")));
			this.buttonCancel.Enabled = ((bool)(resources.GetObject("buttonCancel.Enabled")));
			this.buttonCancel.FlatStyle = ((System.Windows.Forms.FlatStyle)(resources.GetObject("buttonCancel.FlatStyle")));
			this.buttonCancel.Font = ((System.Drawing.Font)(resources.GetObject("buttonCancel.Font")));
			this.buttonCancel.Image = ((System.Drawing.Image)(resources.GetObject("buttonCancel.Image")));
			this.buttonCancel.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.ImageAlign")));
			this.buttonCancel.ImageIndex = ((int)(resources.GetObject("buttonCancel.ImageIndex")));
			this.buttonCancel.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("buttonCancel.ImeMode")));
			this.buttonCancel.Location = ((System.Drawing.Point)(resources.GetObject("buttonCancel.Location")));
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("buttonCancel.RightToLeft")));
			this.buttonCancel.Size = ((System.Drawing.Size)(resources.GetObject("buttonCancel.Size")));
			this.buttonCancel.TabIndex = ((int)(resources.GetObject("buttonCancel.TabIndex")));
			this.buttonCancel.Text = resources.GetString("buttonCancel.Text");
			this.buttonCancel.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("buttonCancel.TextAlign")));
			this.toolTip.SetToolTip(this.buttonCancel, resources.GetString("buttonCancel.ToolTip"));
			this.buttonCancel.Visible = ((bool)(resources.GetObject("buttonCancel.Visible")));
			// 
			// statusBar
			// 
			this.statusBar.AccessibleDescription = resources.GetString("statusBar.AccessibleDescription");
			this.statusBar.AccessibleName = resources.GetString("statusBar.AccessibleName");
			this.statusBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusBar.Anchor")));
			this.statusBar.AutoScroll = ((bool)(resources.GetObject("statusBar.AutoScroll")));
			this.statusBar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("statusBar.AutoScrollMargin")));
			this.statusBar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("statusBar.AutoScrollMinSize")));
			this.statusBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusBar.BackgroundImage")));
			this.statusBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("statusBar.Dock")));
			this.statusBar.Enabled = ((bool)(resources.GetObject("statusBar.Enabled")));
			this.statusBar.Font = ((System.Drawing.Font)(resources.GetObject("statusBar.Font")));
			this.statusBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusBar.ImeMode")));
			this.statusBar.Location = ((System.Drawing.Point)(resources.GetObject("statusBar.Location")));
			this.statusBar.MarginRight = 5;
			this.statusBar.Name = "statusBar";
			this.statusBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("statusBar.RightToLeft")));
			this.statusBar.SelectedText = "      ";
			this.statusBar.Size = ((System.Drawing.Size)(resources.GetObject("statusBar.Size")));
			this.statusBar.TabIndex = ((int)(resources.GetObject("statusBar.TabIndex")));
			this.toolTip.SetToolTip(this.statusBar, resources.GetString("statusBar.ToolTip"));
			this.statusBar.UserTimeFontBold = false;
			this.statusBar.UserTimeText = "      ";
			this.statusBar.Visible = ((bool)(resources.GetObject("statusBar.Visible")));
			// 
			// panelTop
			// 
			this.panelTop.AccessibleDescription = resources.GetString("panelTop.AccessibleDescription");
			this.panelTop.AccessibleName = resources.GetString("panelTop.AccessibleName");
			this.panelTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelTop.Anchor")));
			this.panelTop.AutoScroll = ((bool)(resources.GetObject("panelTop.AutoScroll")));
			this.panelTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelTop.AutoScrollMargin")));
			this.panelTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelTop.AutoScrollMinSize")));
			this.panelTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelTop.BackgroundImage")));
			this.panelTop.Controls.Add(this._timeLine);
			this.panelTop.Controls.Add(this.panelLeft);
			this.panelTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelTop.Dock")));
			this.panelTop.Enabled = ((bool)(resources.GetObject("panelTop.Enabled")));
			this.panelTop.Font = ((System.Drawing.Font)(resources.GetObject("panelTop.Font")));
			this.panelTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelTop.ImeMode")));
			this.panelTop.Location = ((System.Drawing.Point)(resources.GetObject("panelTop.Location")));
			this.panelTop.Name = "panelTop";
			this.panelTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelTop.RightToLeft")));
			this.panelTop.Size = ((System.Drawing.Size)(resources.GetObject("panelTop.Size")));
			this.panelTop.TabIndex = ((int)(resources.GetObject("panelTop.TabIndex")));
			this.panelTop.Text = resources.GetString("panelTop.Text");
			this.toolTip.SetToolTip(this.panelTop, resources.GetString("panelTop.ToolTip"));
			this.panelTop.Visible = ((bool)(resources.GetObject("panelTop.Visible")));
			this.panelTop.Resize += new System.EventHandler(this.OnPanelTopResize);
			// 
			// _timeLine
			// 
			this._timeLine.AccessibleDescription = resources.GetString("_timeLine.AccessibleDescription");
			this._timeLine.AccessibleName = resources.GetString("_timeLine.AccessibleName");
			this._timeLine.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_timeLine.Anchor")));
			this._timeLine.AutoScroll = ((bool)(resources.GetObject("_timeLine.AutoScroll")));
			this._timeLine.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_timeLine.AutoScrollMargin")));
			this._timeLine.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_timeLine.AutoScrollMinSize")));
			this._timeLine.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_timeLine.BackgroundImage")));
			this._timeLine.BorderBottomVisible = false;
			this._timeLine.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this._timeLine.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_timeLine.Dock")));
			this._timeLine.DrawUserPosition = true;
			this._timeLine.Enabled = ((bool)(resources.GetObject("_timeLine.Enabled")));
			this._timeLine.Font = ((System.Drawing.Font)(resources.GetObject("_timeLine.Font")));
			this._timeLine.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_timeLine.ImeMode")));
			this._timeLine.InvalidateOnZooming = true;
			this._timeLine.Location = ((System.Drawing.Point)(resources.GetObject("_timeLine.Location")));
			this._timeLine.MarginLeft = 0;
			this._timeLine.MouseMoveEventHandlingEnabled = true;
			this._timeLine.Name = "_timeLine";
			this._timeLine.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_timeLine.RightToLeft")));
			this._timeLine.Size = ((System.Drawing.Size)(resources.GetObject("_timeLine.Size")));
			this._timeLine.StretchOnZooming = false;
			this._timeLine.TabIndex = ((int)(resources.GetObject("_timeLine.TabIndex")));
			this._timeLine.Text = resources.GetString("_timeLine.Text");
			this.toolTip.SetToolTip(this._timeLine, resources.GetString("_timeLine.ToolTip"));
			this._timeLine.Visible = ((bool)(resources.GetObject("_timeLine.Visible")));
			this._timeLine.ZoomTimeManager = null;
			// 
			// panelLeft
			// 
			this.panelLeft.AccessibleDescription = resources.GetString("panelLeft.AccessibleDescription");
			this.panelLeft.AccessibleName = resources.GetString("panelLeft.AccessibleName");
			this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelLeft.Anchor")));
			this.panelLeft.AutoScroll = ((bool)(resources.GetObject("panelLeft.AutoScroll")));
			this.panelLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelLeft.AutoScrollMargin")));
			this.panelLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelLeft.AutoScrollMinSize")));
			this.panelLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLeft.BackgroundImage")));
			this.panelLeft.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelLeft.Controls.Add(this.labelMediaObjectName);
			this.panelLeft.Controls.Add(this.labelMediaObjectType);
			this.panelLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelLeft.Dock")));
			this.panelLeft.Enabled = ((bool)(resources.GetObject("panelLeft.Enabled")));
			this.panelLeft.Font = ((System.Drawing.Font)(resources.GetObject("panelLeft.Font")));
			this.panelLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelLeft.ImeMode")));
			this.panelLeft.Location = ((System.Drawing.Point)(resources.GetObject("panelLeft.Location")));
			this.panelLeft.Name = "panelLeft";
			this.panelLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelLeft.RightToLeft")));
			this.panelLeft.Size = ((System.Drawing.Size)(resources.GetObject("panelLeft.Size")));
			this.panelLeft.TabIndex = ((int)(resources.GetObject("panelLeft.TabIndex")));
			this.panelLeft.Text = resources.GetString("panelLeft.Text");
			this.toolTip.SetToolTip(this.panelLeft, resources.GetString("panelLeft.ToolTip"));
			this.panelLeft.Visible = ((bool)(resources.GetObject("panelLeft.Visible")));
			// 
			// labelMediaObjectName
			// 
			this.labelMediaObjectName.AccessibleDescription = resources.GetString("labelMediaObjectName.AccessibleDescription");
			this.labelMediaObjectName.AccessibleName = resources.GetString("labelMediaObjectName.AccessibleName");
			this.labelMediaObjectName.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMediaObjectName.Anchor")));
			this.labelMediaObjectName.AutoSize = ((bool)(resources.GetObject("labelMediaObjectName.AutoSize")));
			this.labelMediaObjectName.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMediaObjectName.Dock")));
			this.labelMediaObjectName.Enabled = ((bool)(resources.GetObject("labelMediaObjectName.Enabled")));
			this.labelMediaObjectName.Font = ((System.Drawing.Font)(resources.GetObject("labelMediaObjectName.Font")));
			this.labelMediaObjectName.Image = ((System.Drawing.Image)(resources.GetObject("labelMediaObjectName.Image")));
			this.labelMediaObjectName.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMediaObjectName.ImageAlign")));
			this.labelMediaObjectName.ImageIndex = ((int)(resources.GetObject("labelMediaObjectName.ImageIndex")));
			this.labelMediaObjectName.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMediaObjectName.ImeMode")));
			this.labelMediaObjectName.Location = ((System.Drawing.Point)(resources.GetObject("labelMediaObjectName.Location")));
			this.labelMediaObjectName.Name = "labelMediaObjectName";
			this.labelMediaObjectName.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMediaObjectName.RightToLeft")));
			this.labelMediaObjectName.Size = ((System.Drawing.Size)(resources.GetObject("labelMediaObjectName.Size")));
			this.labelMediaObjectName.TabIndex = ((int)(resources.GetObject("labelMediaObjectName.TabIndex")));
			this.labelMediaObjectName.Text = resources.GetString("labelMediaObjectName.Text");
			this.labelMediaObjectName.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMediaObjectName.TextAlign")));
			this.toolTip.SetToolTip(this.labelMediaObjectName, resources.GetString("labelMediaObjectName.ToolTip"));
			this.labelMediaObjectName.Visible = ((bool)(resources.GetObject("labelMediaObjectName.Visible")));
			// 
			// labelMediaObjectType
			// 
			this.labelMediaObjectType.AccessibleDescription = resources.GetString("labelMediaObjectType.AccessibleDescription");
			this.labelMediaObjectType.AccessibleName = resources.GetString("labelMediaObjectType.AccessibleName");
			this.labelMediaObjectType.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("labelMediaObjectType.Anchor")));
			this.labelMediaObjectType.AutoSize = ((bool)(resources.GetObject("labelMediaObjectType.AutoSize")));
			this.labelMediaObjectType.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("labelMediaObjectType.Dock")));
			this.labelMediaObjectType.Enabled = ((bool)(resources.GetObject("labelMediaObjectType.Enabled")));
			this.labelMediaObjectType.Font = ((System.Drawing.Font)(resources.GetObject("labelMediaObjectType.Font")));
			this.labelMediaObjectType.Image = ((System.Drawing.Image)(resources.GetObject("labelMediaObjectType.Image")));
			this.labelMediaObjectType.ImageAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMediaObjectType.ImageAlign")));
			this.labelMediaObjectType.ImageIndex = ((int)(resources.GetObject("labelMediaObjectType.ImageIndex")));
			this.labelMediaObjectType.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("labelMediaObjectType.ImeMode")));
			this.labelMediaObjectType.Location = ((System.Drawing.Point)(resources.GetObject("labelMediaObjectType.Location")));
			this.labelMediaObjectType.Name = "labelMediaObjectType";
			this.labelMediaObjectType.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("labelMediaObjectType.RightToLeft")));
			this.labelMediaObjectType.Size = ((System.Drawing.Size)(resources.GetObject("labelMediaObjectType.Size")));
			this.labelMediaObjectType.TabIndex = ((int)(resources.GetObject("labelMediaObjectType.TabIndex")));
			this.labelMediaObjectType.Text = resources.GetString("labelMediaObjectType.Text");
			this.labelMediaObjectType.TextAlign = ((System.Drawing.ContentAlignment)(resources.GetObject("labelMediaObjectType.TextAlign")));
			this.toolTip.SetToolTip(this.labelMediaObjectType, resources.GetString("labelMediaObjectType.ToolTip"));
			this.labelMediaObjectType.Visible = ((bool)(resources.GetObject("labelMediaObjectType.Visible")));
			// 
			// panelRight
			// 
			this.panelRight.AccessibleDescription = resources.GetString("panelRight.AccessibleDescription");
			this.panelRight.AccessibleName = resources.GetString("panelRight.AccessibleName");
			this.panelRight.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelRight.Anchor")));
			this.panelRight.AutoScroll = ((bool)(resources.GetObject("panelRight.AutoScroll")));
			this.panelRight.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelRight.AutoScrollMargin")));
			this.panelRight.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelRight.AutoScrollMinSize")));
			this.panelRight.BackColor = System.Drawing.SystemColors.Control;
			this.panelRight.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelRight.BackgroundImage")));
			this.panelRight.Controls.Add(this._zoomControl);
			this.panelRight.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelRight.Dock")));
			this.panelRight.Enabled = ((bool)(resources.GetObject("panelRight.Enabled")));
			this.panelRight.Font = ((System.Drawing.Font)(resources.GetObject("panelRight.Font")));
			this.panelRight.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelRight.ImeMode")));
			this.panelRight.Location = ((System.Drawing.Point)(resources.GetObject("panelRight.Location")));
			this.panelRight.Name = "panelRight";
			this.panelRight.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelRight.RightToLeft")));
			this.panelRight.Size = ((System.Drawing.Size)(resources.GetObject("panelRight.Size")));
			this.panelRight.TabIndex = ((int)(resources.GetObject("panelRight.TabIndex")));
			this.panelRight.Text = resources.GetString("panelRight.Text");
			this.toolTip.SetToolTip(this.panelRight, resources.GetString("panelRight.ToolTip"));
			this.panelRight.Visible = ((bool)(resources.GetObject("panelRight.Visible")));
			// 
			// _zoomControl
			// 
			this._zoomControl.AccessibleDescription = resources.GetString("_zoomControl.AccessibleDescription");
			this._zoomControl.AccessibleName = resources.GetString("_zoomControl.AccessibleName");
			this._zoomControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("_zoomControl.Anchor")));
			this._zoomControl.AutoScroll = ((bool)(resources.GetObject("_zoomControl.AutoScroll")));
			this._zoomControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("_zoomControl.AutoScrollMargin")));
			this._zoomControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("_zoomControl.AutoScrollMinSize")));
			this._zoomControl.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(150)), ((System.Byte)(236)), ((System.Byte)(233)), ((System.Byte)(216)));
			this._zoomControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("_zoomControl.BackgroundImage")));
			this._zoomControl.BorderBottom = true;
			this._zoomControl.BorderLeft = true;
			this._zoomControl.BorderRight = false;
			this._zoomControl.BorderTop = false;
			this._zoomControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("_zoomControl.Dock")));
			this._zoomControl.Enabled = ((bool)(resources.GetObject("_zoomControl.Enabled")));
			this._zoomControl.Font = ((System.Drawing.Font)(resources.GetObject("_zoomControl.Font")));
			this._zoomControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("_zoomControl.ImeMode")));
			this._zoomControl.Location = ((System.Drawing.Point)(resources.GetObject("_zoomControl.Location")));
			this._zoomControl.Name = "_zoomControl";
			this._zoomControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("_zoomControl.RightToLeft")));
			this._zoomControl.Size = ((System.Drawing.Size)(resources.GetObject("_zoomControl.Size")));
			this._zoomControl.TabIndex = ((int)(resources.GetObject("_zoomControl.TabIndex")));
			this.toolTip.SetToolTip(this._zoomControl, resources.GetString("_zoomControl.ToolTip"));
			this._zoomControl.Visible = ((bool)(resources.GetObject("_zoomControl.Visible")));
			this._zoomControl.ZoomTimeManager = null;
			// 
			// panelToolbar
			// 
			this.panelToolbar.AccessibleDescription = resources.GetString("panelToolbar.AccessibleDescription");
			this.panelToolbar.AccessibleName = resources.GetString("panelToolbar.AccessibleName");
			this.panelToolbar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelToolbar.Anchor")));
			this.panelToolbar.AutoScroll = ((bool)(resources.GetObject("panelToolbar.AutoScroll")));
			this.panelToolbar.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelToolbar.AutoScrollMargin")));
			this.panelToolbar.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelToolbar.AutoScrollMinSize")));
			this.panelToolbar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelToolbar.BackgroundImage")));
			this.panelToolbar.Controls.Add(this.panelLeftCenter);
			this.panelToolbar.Controls.Add(this.panelBottomLeft);
			this.panelToolbar.Controls.Add(this.toolBar);
			this.panelToolbar.Controls.Add(this.panelToolbarTop);
			this.panelToolbar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelToolbar.Dock")));
			this.panelToolbar.Enabled = ((bool)(resources.GetObject("panelToolbar.Enabled")));
			this.panelToolbar.Font = ((System.Drawing.Font)(resources.GetObject("panelToolbar.Font")));
			this.panelToolbar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelToolbar.ImeMode")));
			this.panelToolbar.Location = ((System.Drawing.Point)(resources.GetObject("panelToolbar.Location")));
			this.panelToolbar.Name = "panelToolbar";
			this.panelToolbar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelToolbar.RightToLeft")));
			this.panelToolbar.Size = ((System.Drawing.Size)(resources.GetObject("panelToolbar.Size")));
			this.panelToolbar.TabIndex = ((int)(resources.GetObject("panelToolbar.TabIndex")));
			this.panelToolbar.Text = resources.GetString("panelToolbar.Text");
			this.toolTip.SetToolTip(this.panelToolbar, resources.GetString("panelToolbar.ToolTip"));
			this.panelToolbar.Visible = ((bool)(resources.GetObject("panelToolbar.Visible")));
			// 
			// panelLeftCenter
			// 
			this.panelLeftCenter.AccessibleDescription = resources.GetString("panelLeftCenter.AccessibleDescription");
			this.panelLeftCenter.AccessibleName = resources.GetString("panelLeftCenter.AccessibleName");
			this.panelLeftCenter.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelLeftCenter.Anchor")));
			this.panelLeftCenter.AutoScroll = ((bool)(resources.GetObject("panelLeftCenter.AutoScroll")));
			this.panelLeftCenter.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelLeftCenter.AutoScrollMargin")));
			this.panelLeftCenter.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelLeftCenter.AutoScrollMinSize")));
			this.panelLeftCenter.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelLeftCenter.BackgroundImage")));
			this.panelLeftCenter.Controls.Add(this.panelPropertyControls);
			this.panelLeftCenter.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelLeftCenter.Dock")));
			this.panelLeftCenter.Enabled = ((bool)(resources.GetObject("panelLeftCenter.Enabled")));
			this.panelLeftCenter.Font = ((System.Drawing.Font)(resources.GetObject("panelLeftCenter.Font")));
			this.panelLeftCenter.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelLeftCenter.ImeMode")));
			this.panelLeftCenter.Location = ((System.Drawing.Point)(resources.GetObject("panelLeftCenter.Location")));
			this.panelLeftCenter.Name = "panelLeftCenter";
			this.panelLeftCenter.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelLeftCenter.RightToLeft")));
			this.panelLeftCenter.Size = ((System.Drawing.Size)(resources.GetObject("panelLeftCenter.Size")));
			this.panelLeftCenter.TabIndex = ((int)(resources.GetObject("panelLeftCenter.TabIndex")));
			this.panelLeftCenter.Text = resources.GetString("panelLeftCenter.Text");
			this.toolTip.SetToolTip(this.panelLeftCenter, resources.GetString("panelLeftCenter.ToolTip"));
			this.panelLeftCenter.Visible = ((bool)(resources.GetObject("panelLeftCenter.Visible")));
			// 
			// panelPropertyControls
			// 
			this.panelPropertyControls.AccessibleDescription = resources.GetString("panelPropertyControls.AccessibleDescription");
			this.panelPropertyControls.AccessibleName = resources.GetString("panelPropertyControls.AccessibleName");
			this.panelPropertyControls.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelPropertyControls.Anchor")));
			this.panelPropertyControls.AutoScroll = ((bool)(resources.GetObject("panelPropertyControls.AutoScroll")));
			this.panelPropertyControls.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelPropertyControls.AutoScrollMargin")));
			this.panelPropertyControls.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelPropertyControls.AutoScrollMinSize")));
			this.panelPropertyControls.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelPropertyControls.BackgroundImage")));
			this.panelPropertyControls.Controls.Add(this.animationPropertyEditControl);
			this.panelPropertyControls.Controls.Add(this.keyFrameEditControl);
			this.panelPropertyControls.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelPropertyControls.Dock")));
			this.panelPropertyControls.Enabled = ((bool)(resources.GetObject("panelPropertyControls.Enabled")));
			this.panelPropertyControls.Font = ((System.Drawing.Font)(resources.GetObject("panelPropertyControls.Font")));
			this.panelPropertyControls.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelPropertyControls.ImeMode")));
			this.panelPropertyControls.Location = ((System.Drawing.Point)(resources.GetObject("panelPropertyControls.Location")));
			this.panelPropertyControls.Name = "panelPropertyControls";
			this.panelPropertyControls.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelPropertyControls.RightToLeft")));
			this.panelPropertyControls.Size = ((System.Drawing.Size)(resources.GetObject("panelPropertyControls.Size")));
			this.panelPropertyControls.TabIndex = ((int)(resources.GetObject("panelPropertyControls.TabIndex")));
			this.panelPropertyControls.Text = resources.GetString("panelPropertyControls.Text");
			this.toolTip.SetToolTip(this.panelPropertyControls, resources.GetString("panelPropertyControls.ToolTip"));
			this.panelPropertyControls.Visible = ((bool)(resources.GetObject("panelPropertyControls.Visible")));
			// 
			// animationPropertyEditControl
			// 
			this.animationPropertyEditControl.AccessibleDescription = resources.GetString("animationPropertyEditControl.AccessibleDescription");
			this.animationPropertyEditControl.AccessibleName = resources.GetString("animationPropertyEditControl.AccessibleName");
			this.animationPropertyEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("animationPropertyEditControl.Anchor")));
			this.animationPropertyEditControl.Animation = null;
			this.animationPropertyEditControl.AutoScroll = ((bool)(resources.GetObject("animationPropertyEditControl.AutoScroll")));
			this.animationPropertyEditControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("animationPropertyEditControl.AutoScrollMargin")));
			this.animationPropertyEditControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("animationPropertyEditControl.AutoScrollMinSize")));
			this.animationPropertyEditControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("animationPropertyEditControl.BackgroundImage")));
			this.animationPropertyEditControl.Controller = null;
			this.animationPropertyEditControl.DisplayCaption = false;
			this.animationPropertyEditControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("animationPropertyEditControl.Dock")));
			this.animationPropertyEditControl.DockPadding.All = 5;
			this.animationPropertyEditControl.Enabled = ((bool)(resources.GetObject("animationPropertyEditControl.Enabled")));
			this.animationPropertyEditControl.Font = ((System.Drawing.Font)(resources.GetObject("animationPropertyEditControl.Font")));
			this.animationPropertyEditControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("animationPropertyEditControl.ImeMode")));
			this.animationPropertyEditControl.Location = ((System.Drawing.Point)(resources.GetObject("animationPropertyEditControl.Location")));
			this.animationPropertyEditControl.Name = "animationPropertyEditControl";
			this.animationPropertyEditControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("animationPropertyEditControl.RightToLeft")));
			this.animationPropertyEditControl.Size = ((System.Drawing.Size)(resources.GetObject("animationPropertyEditControl.Size")));
			this.animationPropertyEditControl.TabIndex = ((int)(resources.GetObject("animationPropertyEditControl.TabIndex")));
			this.toolTip.SetToolTip(this.animationPropertyEditControl, resources.GetString("animationPropertyEditControl.ToolTip"));
			this.animationPropertyEditControl.Visible = ((bool)(resources.GetObject("animationPropertyEditControl.Visible")));
			// 
			// keyFrameEditControl
			// 
			this.keyFrameEditControl.AccessibleDescription = resources.GetString("keyFrameEditControl.AccessibleDescription");
			this.keyFrameEditControl.AccessibleName = resources.GetString("keyFrameEditControl.AccessibleName");
			this.keyFrameEditControl.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("keyFrameEditControl.Anchor")));
			this.keyFrameEditControl.AutoScroll = ((bool)(resources.GetObject("keyFrameEditControl.AutoScroll")));
			this.keyFrameEditControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("keyFrameEditControl.AutoScrollMargin")));
			this.keyFrameEditControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("keyFrameEditControl.AutoScrollMinSize")));
			this.keyFrameEditControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("keyFrameEditControl.BackgroundImage")));
			this.keyFrameEditControl.Controller = null;
			this.keyFrameEditControl.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("keyFrameEditControl.Dock")));
			this.keyFrameEditControl.DockPadding.All = 5;
			this.keyFrameEditControl.Enabled = ((bool)(resources.GetObject("keyFrameEditControl.Enabled")));
			this.keyFrameEditControl.Font = ((System.Drawing.Font)(resources.GetObject("keyFrameEditControl.Font")));
			this.keyFrameEditControl.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("keyFrameEditControl.ImeMode")));
			this.keyFrameEditControl.Location = ((System.Drawing.Point)(resources.GetObject("keyFrameEditControl.Location")));
			this.keyFrameEditControl.Name = "keyFrameEditControl";
			this.keyFrameEditControl.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("keyFrameEditControl.RightToLeft")));
			this.keyFrameEditControl.Size = ((System.Drawing.Size)(resources.GetObject("keyFrameEditControl.Size")));
			this.keyFrameEditControl.TabIndex = ((int)(resources.GetObject("keyFrameEditControl.TabIndex")));
			this.toolTip.SetToolTip(this.keyFrameEditControl, resources.GetString("keyFrameEditControl.ToolTip"));
			this.keyFrameEditControl.Visible = ((bool)(resources.GetObject("keyFrameEditControl.Visible")));
			// 
			// panelBottomLeft
			// 
			this.panelBottomLeft.AccessibleDescription = resources.GetString("panelBottomLeft.AccessibleDescription");
			this.panelBottomLeft.AccessibleName = resources.GetString("panelBottomLeft.AccessibleName");
			this.panelBottomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelBottomLeft.Anchor")));
			this.panelBottomLeft.AutoScroll = ((bool)(resources.GetObject("panelBottomLeft.AutoScroll")));
			this.panelBottomLeft.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelBottomLeft.AutoScrollMargin")));
			this.panelBottomLeft.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelBottomLeft.AutoScrollMinSize")));
			this.panelBottomLeft.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelBottomLeft.BackgroundImage")));
			this.panelBottomLeft.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelBottomLeft.Dock")));
			this.panelBottomLeft.Enabled = ((bool)(resources.GetObject("panelBottomLeft.Enabled")));
			this.panelBottomLeft.Font = ((System.Drawing.Font)(resources.GetObject("panelBottomLeft.Font")));
			this.panelBottomLeft.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelBottomLeft.ImeMode")));
			this.panelBottomLeft.Location = ((System.Drawing.Point)(resources.GetObject("panelBottomLeft.Location")));
			this.panelBottomLeft.Name = "panelBottomLeft";
			this.panelBottomLeft.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelBottomLeft.RightToLeft")));
			this.panelBottomLeft.Size = ((System.Drawing.Size)(resources.GetObject("panelBottomLeft.Size")));
			this.panelBottomLeft.TabIndex = ((int)(resources.GetObject("panelBottomLeft.TabIndex")));
			this.panelBottomLeft.Text = resources.GetString("panelBottomLeft.Text");
			this.toolTip.SetToolTip(this.panelBottomLeft, resources.GetString("panelBottomLeft.ToolTip"));
			this.panelBottomLeft.Visible = ((bool)(resources.GetObject("panelBottomLeft.Visible")));
			// 
			// toolBar
			// 
			this.toolBar.AccessibleDescription = resources.GetString("toolBar.AccessibleDescription");
			this.toolBar.AccessibleName = resources.GetString("toolBar.AccessibleName");
			this.toolBar.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("toolBar.Anchor")));
			this.toolBar.Appearance = ((System.Windows.Forms.ToolBarAppearance)(resources.GetObject("toolBar.Appearance")));
			this.toolBar.AutoSize = ((bool)(resources.GetObject("toolBar.AutoSize")));
			this.toolBar.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("toolBar.BackgroundImage")));
			this.toolBar.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.toolBar.Buttons.AddRange(new System.Windows.Forms.ToolBarButton[] {
																					   this.toolBarButtonAdd,
																					   this.toolBarButtonRemove,
																					   this.toolBarSeparator,
																					   this.toolBarButtonUndo,
																					   this.toolBarButtonRedo});
			this.toolBar.ButtonSize = ((System.Drawing.Size)(resources.GetObject("toolBar.ButtonSize")));
			this.toolBar.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("toolBar.Dock")));
			this.toolBar.DropDownArrows = ((bool)(resources.GetObject("toolBar.DropDownArrows")));
			this.toolBar.Enabled = ((bool)(resources.GetObject("toolBar.Enabled")));
			this.toolBar.Font = ((System.Drawing.Font)(resources.GetObject("toolBar.Font")));
			this.toolBar.ImageList = this.buttonImages;
			this.toolBar.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("toolBar.ImeMode")));
			this.toolBar.Location = ((System.Drawing.Point)(resources.GetObject("toolBar.Location")));
			this.toolBar.Name = "toolBar";
			this.toolBar.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("toolBar.RightToLeft")));
			this.toolBar.ShowToolTips = ((bool)(resources.GetObject("toolBar.ShowToolTips")));
			this.toolBar.Size = ((System.Drawing.Size)(resources.GetObject("toolBar.Size")));
			this.toolBar.TabIndex = ((int)(resources.GetObject("toolBar.TabIndex")));
			this.toolBar.TextAlign = ((System.Windows.Forms.ToolBarTextAlign)(resources.GetObject("toolBar.TextAlign")));
			this.toolTip.SetToolTip(this.toolBar, resources.GetString("toolBar.ToolTip"));
			this.toolBar.Visible = ((bool)(resources.GetObject("toolBar.Visible")));
			this.toolBar.Wrappable = ((bool)(resources.GetObject("toolBar.Wrappable")));
			this.toolBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.OnToolBarButtonClicked);
			// 
			// toolBarButtonAdd
			// 
			this.toolBarButtonAdd.Enabled = ((bool)(resources.GetObject("toolBarButtonAdd.Enabled")));
			this.toolBarButtonAdd.ImageIndex = ((int)(resources.GetObject("toolBarButtonAdd.ImageIndex")));
			this.toolBarButtonAdd.Text = resources.GetString("toolBarButtonAdd.Text");
			this.toolBarButtonAdd.ToolTipText = resources.GetString("toolBarButtonAdd.ToolTipText");
			this.toolBarButtonAdd.Visible = ((bool)(resources.GetObject("toolBarButtonAdd.Visible")));
			// 
			// toolBarButtonRemove
			// 
			this.toolBarButtonRemove.Enabled = ((bool)(resources.GetObject("toolBarButtonRemove.Enabled")));
			this.toolBarButtonRemove.ImageIndex = ((int)(resources.GetObject("toolBarButtonRemove.ImageIndex")));
			this.toolBarButtonRemove.Text = resources.GetString("toolBarButtonRemove.Text");
			this.toolBarButtonRemove.ToolTipText = resources.GetString("toolBarButtonRemove.ToolTipText");
			this.toolBarButtonRemove.Visible = ((bool)(resources.GetObject("toolBarButtonRemove.Visible")));
			// 
			// toolBarSeparator
			// 
			this.toolBarSeparator.Enabled = ((bool)(resources.GetObject("toolBarSeparator.Enabled")));
			this.toolBarSeparator.ImageIndex = ((int)(resources.GetObject("toolBarSeparator.ImageIndex")));
			this.toolBarSeparator.Style = System.Windows.Forms.ToolBarButtonStyle.Separator;
			this.toolBarSeparator.Text = resources.GetString("toolBarSeparator.Text");
			this.toolBarSeparator.ToolTipText = resources.GetString("toolBarSeparator.ToolTipText");
			this.toolBarSeparator.Visible = ((bool)(resources.GetObject("toolBarSeparator.Visible")));
			// 
			// toolBarButtonUndo
			// 
			this.toolBarButtonUndo.Enabled = ((bool)(resources.GetObject("toolBarButtonUndo.Enabled")));
			this.toolBarButtonUndo.ImageIndex = ((int)(resources.GetObject("toolBarButtonUndo.ImageIndex")));
			this.toolBarButtonUndo.Text = resources.GetString("toolBarButtonUndo.Text");
			this.toolBarButtonUndo.ToolTipText = resources.GetString("toolBarButtonUndo.ToolTipText");
			this.toolBarButtonUndo.Visible = ((bool)(resources.GetObject("toolBarButtonUndo.Visible")));
			// 
			// toolBarButtonRedo
			// 
			this.toolBarButtonRedo.Enabled = ((bool)(resources.GetObject("toolBarButtonRedo.Enabled")));
			this.toolBarButtonRedo.ImageIndex = ((int)(resources.GetObject("toolBarButtonRedo.ImageIndex")));
			this.toolBarButtonRedo.Text = resources.GetString("toolBarButtonRedo.Text");
			this.toolBarButtonRedo.ToolTipText = resources.GetString("toolBarButtonRedo.ToolTipText");
			this.toolBarButtonRedo.Visible = ((bool)(resources.GetObject("toolBarButtonRedo.Visible")));
			// 
			// buttonImages
			// 
			this.buttonImages.ImageSize = ((System.Drawing.Size)(resources.GetObject("buttonImages.ImageSize")));
			this.buttonImages.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("buttonImages.ImageStream")));
			this.buttonImages.TransparentColor = System.Drawing.Color.Yellow;
			// 
			// panelToolbarTop
			// 
			this.panelToolbarTop.AccessibleDescription = resources.GetString("panelToolbarTop.AccessibleDescription");
			this.panelToolbarTop.AccessibleName = resources.GetString("panelToolbarTop.AccessibleName");
			this.panelToolbarTop.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("panelToolbarTop.Anchor")));
			this.panelToolbarTop.AutoScroll = ((bool)(resources.GetObject("panelToolbarTop.AutoScroll")));
			this.panelToolbarTop.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("panelToolbarTop.AutoScrollMargin")));
			this.panelToolbarTop.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("panelToolbarTop.AutoScrollMinSize")));
			this.panelToolbarTop.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panelToolbarTop.BackgroundImage")));
			this.panelToolbarTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.panelToolbarTop.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("panelToolbarTop.Dock")));
			this.panelToolbarTop.Enabled = ((bool)(resources.GetObject("panelToolbarTop.Enabled")));
			this.panelToolbarTop.Font = ((System.Drawing.Font)(resources.GetObject("panelToolbarTop.Font")));
			this.panelToolbarTop.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("panelToolbarTop.ImeMode")));
			this.panelToolbarTop.Location = ((System.Drawing.Point)(resources.GetObject("panelToolbarTop.Location")));
			this.panelToolbarTop.Name = "panelToolbarTop";
			this.panelToolbarTop.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("panelToolbarTop.RightToLeft")));
			this.panelToolbarTop.Size = ((System.Drawing.Size)(resources.GetObject("panelToolbarTop.Size")));
			this.panelToolbarTop.TabIndex = ((int)(resources.GetObject("panelToolbarTop.TabIndex")));
			this.panelToolbarTop.Text = resources.GetString("panelToolbarTop.Text");
			this.toolTip.SetToolTip(this.panelToolbarTop, resources.GetString("panelToolbarTop.ToolTip"));
			this.panelToolbarTop.Visible = ((bool)(resources.GetObject("panelToolbarTop.Visible")));
			// 
			// AnimationEditorDialog
			// 
			this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
			this.AccessibleName = resources.GetString("$this.AccessibleName");
			this.AutoScaleBaseSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScaleBaseSize")));
			this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
			this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
			this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
			this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
			this.ClientSize = ((System.Drawing.Size)(resources.GetObject("$this.ClientSize")));
			this.Controls.Add(this.panelBack);
			this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
			this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
			this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
			this.MaximumSize = ((System.Drawing.Size)(resources.GetObject("$this.MaximumSize")));
			this.MinimumSize = ((System.Drawing.Size)(resources.GetObject("$this.MinimumSize")));
			this.Name = "AnimationEditorDialog";
			this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
			this.ShowInTaskbar = false;
			this.StartPosition = ((System.Windows.Forms.FormStartPosition)(resources.GetObject("$this.StartPosition")));
			this.Text = resources.GetString("$this.Text");
			this.toolTip.SetToolTip(this, resources.GetString("$this.ToolTip"));
			this.panelBack.ResumeLayout(false);
			this.panelContent.ResumeLayout(false);
			this._scrollPanel.ResumeLayout(false);
			this.panelCloseButton.ResumeLayout(false);
			this.panelTop.ResumeLayout(false);
			this.panelLeft.ResumeLayout(false);
			this.panelRight.ResumeLayout(false);
			this.panelToolbar.ResumeLayout(false);
			this.panelLeftCenter.ResumeLayout(false);
			this.panelPropertyControls.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
		/// <summary>
		/// Holds the group splitter, the group panel and all rows; AnimatableParameterControlList
		/// filters its Controls to find the rows.
		/// </summary>
		private ScrollEventControl _scrollPanel;
		/// <summary>
		/// Holds one ParameterGroupControl for each non-empty base name, and its resize triggers a
		/// width recalculation.
		/// </summary>
		private System.Windows.Forms.Panel panelParameterGroups;
		private System.Windows.Forms.Splitter splitterToolbarPanel;
		private System.Windows.Forms.Splitter splitterParameterGroups;
		private AnimationPropertyEditControl animationPropertyEditControl;
		private KeyFrameEditControl keyFrameEditControl;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Panel panelBottomLeft;
		private System.Windows.Forms.Panel panelLeftCenter;
		private System.Windows.Forms.Panel panelPropertyControls;
	}
}
