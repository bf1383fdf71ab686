/*
 * Main application window that hosts four switchable views (timeline editor, player, cluster node
 * status and projector) and sends menu, keyboard and drag-drop actions on to a Controller.
 * Assigning the Controller property subscribes the form's handlers and the node status control to
 * the controller's show and cluster events. It also hands sub-controllers to the editor and player
 * and builds a projector control from the configured device type name. Later show events call
 * UpdateTitle and UpdateCommandStates. Window messages for the modal size/move loop become
 * ResizeStarts and ResizeEnded, so listeners get one event pair per user drag that resizes the
 * window.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using WelveRel.SelraZo.Gui.Control;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.Gui.View.TimelineEditor;
using WelveRel.SelraZo.Gui.View.Player;
using WelveRel.SelraZo.Communication.Cluster;

namespace WelveRel.SelraZo.Gui.View {

	public partial class MainForm : Form {
		private log4net.ILog _log = log4net.LogManager.GetLogger(typeof(MainForm));
		/// <summary>
		/// Holds the twelve Command objects added in the constructor.
		/// </summary>
		private IList _commands = new System.Collections.ArrayList();
		/// <summary>
		/// True from the first OnResize inside a user size/move loop until WM_EXITSIZEMOVE arrives.
		/// It makes ResizeStarts fire once per loop rather than for every intermediate resize.
		/// </summary>
		private bool _resizing = false;
		/// <summary>
		/// Set by WM_ENTERSIZEMOVE and cleared by WM_EXITSIZEMOVE. It lets OnResize tell a user
		/// drag of the window frame from a resize that happens outside that loop, such as a Size
		/// assignment.
		/// </summary>
		private bool _enterSizeMoveCaptured = false;
		/// <summary>
		/// Device name looked up when the Controller is assigned. It selects which ProjectorControl
		/// type is built, and whether choosing the projector page also calls
		/// CheckAndOpenSpacegateControl.
		/// </summary>
		private string m_projectorType = null;
		/// <summary>
		/// Set through ShowIsRunning. While it is true and the player's show contains external
		/// commands, the projector page is refused with a message.
		/// </summary>
		private bool m_showIsRunning = false;

		/// <summary>
		/// Windows messages sent when the modal move/resize loop starts and ends, as when the user
		/// drags the caption or border. WndProc handles them.
		/// </summary>
		private const int WM_ENTERSIZEMOVE = 0x231;
		private const int WM_EXITSIZEMOVE = 0x232;

		private Controller _controller;
		private TimelineEditor.EditorControl editorControl;
		private Player.PlayerControl playerControl;
		private System.Windows.Forms.ImageList largeIcons;
		private System.ComponentModel.IContainer components;
		private DataDynamics.SharpUI.Panels.UiItemsView mainItemsView;
		private System.Windows.Forms.Panel showEditorPanel;
		private DataDynamics.SharpUI.Toolbars.UiToolbarManager toolbarManager;
		private DataDynamics.SharpUI.Toolbars.Dock dockTop1;
		private DataDynamics.SharpUI.Toolbars.Dock dockRight1;
		private DataDynamics.SharpUI.Toolbars.Dock dockBottom1;
		private DataDynamics.SharpUI.Toolbars.Dock dockLeft1;
		private DataDynamics.SharpUI.Toolbars.Menubar mainMenubar;
		private DataDynamics.SharpUI.Toolbars.Command cmdNewShow;
		private DataDynamics.SharpUI.Toolbars.Command cmdOpenShow;
		private DataDynamics.SharpUI.Toolbars.Command cmdSaveShow;
		private DataDynamics.SharpUI.Toolbars.Command cmdSaveShowAs;
		private DataDynamics.SharpUI.Toolbars.Command cmdCloseShow;
		private DataDynamics.SharpUI.Toolbars.Command cmdExit;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu1;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu2;
		private DataDynamics.SharpUI.Toolbars.PopupTool fileMenuTool;
		private DataDynamics.SharpUI.Toolbars.Command cmdStartCluster;
		private DataDynamics.SharpUI.Toolbars.Command cmdStopCluster;
		private DataDynamics.SharpUI.Toolbars.PopupTool clusterMenuTool;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu3;
		private DataDynamics.SharpUI.Toolbars.ButtonTool buttonTool7;
		private DataDynamics.SharpUI.Toolbars.ButtonTool buttonTool8;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemNewShow;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemLoadShow;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemSaveShow;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemSaveShowAs;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemCloseShow;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemExit;
		private DataDynamics.SharpUI.Toolbars.Command cmdRevertShowToSaved;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu4;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemRevertToSaved;
		private DataDynamics.SharpUI.Toolbars.PopupTool menuItemLastShows;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu5;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu6;
		private DataDynamics.SharpUI.Toolbars.Command cmdUndo;
		private DataDynamics.SharpUI.Toolbars.Command cmdRedo;
		private DataDynamics.SharpUI.Toolbars.PopupTool editMenuTool;
		private DataDynamics.SharpUI.Toolbars.PopupMenu popupMenu7;
		private DataDynamics.SharpUI.Toolbars.ButtonTool buttonTool1;
		private DataDynamics.SharpUI.Toolbars.ButtonTool buttonTool2;
		private DataDynamics.SharpUI.Toolbars.PopupTool playerCmdMenuTool;
		private DataDynamics.SharpUI.Toolbars.Command cmdOpenMediaFile;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemLoadMediaFile;
		private DataDynamics.SharpUI.Toolbars.Command cmdConsole;
		private DataDynamics.SharpUI.Toolbars.ButtonTool buttonTool3;
		private DataDynamics.SharpUI.Toolbars.Command cmdConfiguration;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemConfiguration;
		private Player.NodeStatusOverviewControl nodeStatusOverviewControl;
		private Player.ProjectorControl projectorControl;
		private DataDynamics.SharpUI.Panels.UiListBar mainListBar;
		private DataDynamics.SharpUI.Toolbars.Command cmdReconnectCluster;
		private DataDynamics.SharpUI.Toolbars.Command cmdOpenShowFromPlayer;
		private DataDynamics.SharpUI.Toolbars.ButtonTool menuItemOpenShowFromPlayer;
		private DataDynamics.SharpUI.Toolbars.PopupTool externalDeviceMenuTool;

		/// <summary>
		/// Raised at the first resize after the user begins dragging the window frame. A pure move
		/// or a resize outside the loop does not raise it.
		/// </summary>
		public event EventHandler ResizeStarts;
		/// <summary>
		/// Raised when the drag loop ends, and only if ResizeStarts was raised during that loop.
		/// </summary>
		public event EventHandler ResizeEnded;
		
		public MainForm() {
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			this.TabStop = false;

			// add commands that enable their state via Enable property of Command
			//
			_commands.Add(this.cmdCloseShow);
			_commands.Add(this.cmdExit);
			_commands.Add(this.cmdNewShow);
			_commands.Add(this.cmdOpenShow);
			_commands.Add(this.cmdRedo);
			_commands.Add(this.cmdRevertShowToSaved);
			_commands.Add(this.cmdSaveShow);
			_commands.Add(this.cmdSaveShowAs);
			_commands.Add(this.cmdStartCluster);
			_commands.Add(this.cmdStopCluster);
			_commands.Add(this.cmdReconnectCluster);
			_commands.Add(this.cmdUndo);
			this.Text = App.ApplicationTitle;

			// init Shortcuts
			InitShortcuts();
		}
		/// <summary>
		/// Assigning a different controller first detaches every handler from the previous one, so
		/// the old controller stops calling into this form, and then attaches them to the new one.
		/// Both lists must name the same delegate targets; a handler added to only one list would
		/// stay attached or run twice after reassignment. Assigning the current value again does
		/// nothing.
		/// </summary>
		public Controller Controller {
			get { return _controller; }
			set {
				if (_controller != value) {
					if (_controller != null) {
						_controller.NewShowCreated -= new Controller.NewShowDelegate(this.OnNewShow);
						_controller.ShowClosed -= new Controller.ShowClosedDelegate(this.OnShowClosed);
						_controller.ShowLoaded -= new Controller.ShowLoadedDelegate(this.OnShowLoaded);
						_controller.ShowSaved -= new Controller.ShowSavedDelegate(this.OnShowSaved);
						_controller.ShowObjectPropertyChanged -= new ShowObjectBase.PropertyChangedDelegate(this.OnShowObjectPropertyChanged);
						_controller.ShowModificationStateChanged -= new EventHandler(this.OnShowModificationStateChanged);
						// The node status control gets cluster, node and performance events
						// straight from the controller rather than through this form.
						_controller.OnClusterStarted -= new EventHandler(this.nodeStatusOverviewControl.OnClusterConnected);
						_controller.OnClusterStopped -= new EventHandler(this.nodeStatusOverviewControl.OnClusterDisconnected);
						_controller.NodeStatusChanged -= new NodeStatusDelegate(this.nodeStatusOverviewControl.OnNodeStatusChanged);
						_controller.PerformanceUpdate -= new PerformanceDelegate(this.nodeStatusOverviewControl.OnPerformanceChanged);
					}
					_controller = value;
					if (_controller != null) {
						_controller.NewShowCreated += new Controller.NewShowDelegate(this.OnNewShow);
						_controller.ShowClosed += new Controller.ShowClosedDelegate(this.OnShowClosed);
						_controller.ShowLoaded += new Controller.ShowLoadedDelegate(this.OnShowLoaded);
						_controller.ShowSaved += new Controller.ShowSavedDelegate(this.OnShowSaved);
						_controller.ShowObjectPropertyChanged += new ShowObjectBase.PropertyChangedDelegate(this.OnShowObjectPropertyChanged);
						_controller.ShowModificationStateChanged += new EventHandler(this.OnShowModificationStateChanged);

						_controller.OnClusterStarted += new EventHandler(this.nodeStatusOverviewControl.OnClusterConnected);
						_controller.OnClusterStopped += new EventHandler(this.nodeStatusOverviewControl.OnClusterDisconnected);
						_controller.NodeStatusChanged += new NodeStatusDelegate(this.nodeStatusOverviewControl.OnNodeStatusChanged);
						_controller.PerformanceUpdate += new PerformanceDelegate(this.nodeStatusOverviewControl.OnPerformanceChanged);

						// Command states are refreshed right after subscribing, so the menus match
						// the new controller before any of its events arrive.
						UpdateCommandStates();
					}
					// The editor and player are pointed at the matching sub-controllers of the new
					// controller.
					editorControl.Controller = _controller.EditorController;
					playerControl.Controller = _controller.PlayerController;
					UpdateTitle();
					UpdatePlayerCommandMenu();

					// External devices are added from the cluster configuration file location
					// before the device lookups by name below and before UpdateExternalDeviceMenu.
					AddExternalDevices(App.ClusterConfigFileLocation);
					
					// The device found under m_projectorType is passed to the matching control
					// type. When the name matches none of the three strings, a plain
					// ProjectorControl is created and the looked-up device is not used.
					AnalogDevice projector = GuiHelper.Instance.GetAnalogDeviceByName(m_projectorType);
					if (m_projectorType == "Spacegate")
					{
						projectorControl = new SpacegateControl(projector as Spacegate);
					}
                    else if (m_projectorType == "Sony")
                    {
                        projectorControl = new SonyControl(projector);
                    }
                    else if (m_projectorType == "Crestron")
                    {
                        projectorControl = new CrestronControl(projector);
                    }
                    else
                    {
                        projectorControl = new ProjectorControl();
                    }
					
					// send a copy of the projectorControl to the player
					_controller.ProjectorControlCopy = projectorControl;

                    //send timecode generator control to timecodegenerator
                    projector = GuiHelper.Instance.GetAnalogDeviceByName("Timecode Generator");
                    // The same local is reused for the timecode generator lookup. Init is given
                    // the device's own fps field, so the device is set up again at the frame rate
                    // it already holds.
                    if (projector != null)
                    {
                        TimeCodeGenerator tc = (projector as TimeCodeGenerator);
                        tc.Init(tc.fps);
                    }

					// A new projector control is created and added to showEditorPanel on each
					// controller change. Its layout and look are then applied from the form's
					// resources, in the same way as designer-generated code.
					showEditorPanel.Controls.Add(projectorControl);

					//
					// projectorControl
					//
					System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(WelveRel.SelraZo.Gui.View.MainForm));
					projectorControl.AccessibleDescription = ((string)(resources.GetObject("projectorControl.AccessibleDescription")));
					projectorControl.AccessibleName = ((string)(resources.GetObject("projectorControl.AccessibleName")));
					projectorControl.Anchor = (System.Windows.Forms.AnchorStyles)(resources.GetObject("projectorControl.Anchor"));
					projectorControl.AutoScroll = ((bool)(resources.GetObject("projectorControl.AutoScroll")));
					projectorControl.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("projectorControl.AutoScrollMargin")));
					projectorControl.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("projectorControl.AutoScrollMinSize")));
					projectorControl.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("projectorControl.BackgroundImage")));
					projectorControl.Dock = (System.Windows.Forms.DockStyle)(resources.GetObject("projectorControl.Dock"));
					// Padding is fixed at 5 on all sides instead of being read from the resources.
					projectorControl.DockPadding.All = 5;
					projectorControl.Enabled = ((bool)(resources.GetObject("projectorControl.Enabled")));
					projectorControl.Font = ((System.Drawing.Font)(resources.GetObject("projectorControl.Font")));
					projectorControl.ImeMode = (System.Windows.Forms.ImeMode)(resources.GetObject("projectorControl.ImeMode"));
					projectorControl.Location = ((System.Drawing.Point)(resources.GetObject("projectorControl.Location")));
					projectorControl.Name = "projectorControl";
					projectorControl.RightToLeft = (System.Windows.Forms.RightToLeft)(resources.GetObject("projectorControl.RightToLeft"));
					projectorControl.Size = ((System.Drawing.Size)(resources.GetObject("projectorControl.Size")));
					projectorControl.TabIndex = ((int)(resources.GetObject("projectorControl.TabIndex")));
					projectorControl.Visible = ((bool)(resources.GetObject("projectorControl.Visible")));

					// update external device menu
					UpdateExternalDeviceMenu();

					// update univiewcontrol
					UniviewControl uvControl = UniviewControl.Instance;
					// The singleton UniviewControl gets the same controller; MainForm_KeyUp later
					// sends it play and pause notices.
					uvControl.Controller = _controller;
				}
			}
		}

		public TimelineEditor.EditorControl EditorControl {
			get { return editorControl; }
		}

		public Player.PlayerControl PlayerControl {
			get { return playerControl; }
		}

		/// <summary>
		/// The getter builds a new list with the editor entries first, then the player entries. The
		/// setter passes the whole combined list to both controls, so each one also receives the
		/// other's entries.
		/// </summary>
		public IList LayoutInfo {
			get {
			    System.Collections.ArrayList result = new System.Collections.ArrayList();
				result.AddRange(EditorControl.LayoutInfo);
				result.AddRange(PlayerControl.LayoutInfo);
				return result;
			}
			set {
				EditorControl.LayoutInfo = value;
				this.playerControl.LayoutInfo = value;
			}
		}

		/// <summary>
		/// In this form it is read only by the projector page check in OnMainItemsViewItemClicked.
		/// </summary>
		public bool ShowIsRunning
		{
			get { return m_showIsRunning; }
			set { m_showIsRunning = value; }
		}
		#region Overrides

		protected override void OnLoad(EventArgs e) {
			// The splash screen is closed before base.OnLoad raises the Load event.
			SplashScreen.Instance.Close();
			base.OnLoad(e);
		}

		protected override void OnResize(EventArgs e) {
			// Only the first resize inside a user size/move loop raises ResizeStarts; later
			// resizes in the same loop find _resizing already set.
			if(_enterSizeMoveCaptured && !_resizing) {
				_resizing = true;
				if(ResizeStarts != null) {
					ResizeStarts(this, EventArgs.Empty);
				}
			}
			// Tooltips are hidden on every resize, including resizes outside a drag loop;
			// OnLocationChanged does the same for moves.
			ToolTipManager.Instance.HideTooltip();
			base.OnResize(e);
		}

		protected override void OnLocationChanged(EventArgs e) {
			ToolTipManager.Instance.HideTooltip();
			base.OnLocationChanged (e);
		}

		private void OnMainItemsViewItemClicked(object sender, DataDynamics.SharpUI.Panels.UiItemEventArgs e) {
            // The view is chosen by the clicked item's Description text, so these strings must
            // match the item descriptions exactly. An unmatched description does nothing.
            switch (e.Item.Description)
            {
                case "Editor":
                    this.ShowEditorView();
                    break;

                case "Player":
                    this.ShowPlayerView();
                    break;

                case "Cluster Status":
                    this.ShowClusterStatusView();
                    break;

                case "Projector Status":
					// The page is refused only when a show is running and the player reports
					// external commands in it. Otherwise the projector view is shown, and for one
					// projector type CheckAndOpenSpacegateControl is also called on the device
					// registered under that name.
					if(m_showIsRunning && this._controller.PlayerController.ShowContainsExternalCommands)
					{
						string messageText = App.I18nHelper.GetStringIfDefined("mainform.projectorpage.not.available", "The Projector Mode page is not available while a show containing ExternalCommands is running. Please send the according command via the External Devices menu.");
						string messageTitle = App.I18nHelper.GetStringIfDefined("messageBox.title.information", "SelraZo - Information");
						MessageBox.Show(messageText, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
					else
					{
						this.ShowProjectorStatusView();
						if(m_projectorType == "Spacegate")
						{
							Spacegate spacegate = GuiHelper.Instance.GetAnalogDeviceByName("Spacegate") as Spacegate;
							spacegate.CheckAndOpenSpacegateControl();
						}
					}
                    break;
            }
		}

		/// <summary>
		/// This handler and the other menu command handlers each make one controller call and read
		/// nothing from the event arguments.
		/// </summary>
		private void OnCmdNewShow(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.NewShow();
		}

		private void OnCmdOpenShow(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.LoadShow();
		}

		private void OnCmdOpenShowFromPlayer(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.LoadShowFromPlayer();
		}

		private void OnCmdOpenMediaFile(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.LoadMediaFile();
		}

		private void OnCmdSaveShow(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.SaveShow();
		}

		private void OnCmdSaveShowAs(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.SaveShowAs();
		}

		private void OnCmdRevertToSaved(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) { 
			_controller.RevertToSavedShow();
		}

		private void OnCmdCloseShow(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.CloseShow();
		}

		private void OnCmdConfiguration(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			// The dialog receives the controller's AppConfiguration and is shown modally with this
			// form as owner. Its dialog result is not used.
			ConfigurationDialog dlg = new ConfigurationDialog(_controller.AppConfiguration);
			dlg.ShowDialog(this);
		}

		/// <summary>
		/// Close runs OnClosing, where the user may cancel; Application.Exit is called only when
		/// the form was actually closed.
		/// </summary>
		private void OnCmdExit(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			// Close disposes a form that was not shown with ShowDialog, so IsDisposed tells
			// whether OnClosing allowed the close to go ahead.
			this.Close();
			if(this.IsDisposed)
				System.Windows.Forms.Application.Exit();
		}

		private void OnCmdUndo(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.Undo();
		}

		private void OnCmdRedo(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.Redo();
		}

		private void OnCmdStartCluster(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.StartCluster();
		}

		private void OnCmdStopCluster(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.StopCluster();
		}

		private void OnCmdReconnectCluster (object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.ReconnectCluster();
		}

		private void OnCmdConsole(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) {
			_controller.ToggleConsole();
		}

		/// <summary>
		/// The clicked Command's Name is passed as the show to load. This is the same two-argument
		/// LoadShow call that OnDragDrop makes with a full file path.
		/// </summary>
		private void OnCmdLoadRecent(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e) { 
			DataDynamics.SharpUI.Toolbars.Command c = (sender as DataDynamics.SharpUI.Toolbars.Command);
			_controller.LoadShow(c.Name, true);
		}

		private void OnCmdExecutePlayerCommand(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			// Player and external device menu entries likewise carry their command string in the
			// Command's Name.
			DataDynamics.SharpUI.Toolbars.Command c = (sender as DataDynamics.SharpUI.Toolbars.Command);
			_controller.ExecutePlayerCommand(c.Name);
		}

		private void OnCmdExecuteExternalDeviceCommand(object sender, DataDynamics.SharpUI.Toolbars.ToolbarManagerEventArgs e)
		{
			DataDynamics.SharpUI.Toolbars.Command c = (sender as DataDynamics.SharpUI.Toolbars.Command);
			_controller.ExecuteExternalDeviceCommand(c.Name);
		}

		/// <summary>
		/// With unsaved changes, Yes saves before closing, No closes without saving and Cancel
		/// keeps the window open. Answering Yes cancels the close if the show is still modified after saving.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e) { 
			// When the show has no unsaved changes, the close goes ahead without a prompt.
			if(_controller.ShowWasModified) {
				String messageText = App.I18nHelper.GetStringIfDefined("controller.show.was.changed", "The currentShow was changed.\r\nDo you want to save it?");
				String messageTitle = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
				DialogResult result = MessageBox.Show(messageText, messageTitle, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question); 
				if(result == DialogResult.Yes)
				{
					_controller.SaveShow();
					// ShowWasModified is read again after SaveShow to decide whether to cancel.
					// Answering No leaves e.Cancel untouched, so the window closes without saving.
					e.Cancel = _controller.ShowWasModified;
				} 
				else if(result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
			}

			// base.OnClosing raises the Closing event carrying the decision made above, so
			// subscribers can still cancel.
			base.OnClosing (e);
		}

		private void OnSync(object sender, EventArgs e) {			
		} 

		#region Event handlers

		/// <summary>
		/// F12 acts only while the editor is visible. The selected timeline tab's first child
		/// control is taken as its ChapterEditControl.
		/// </summary>
		private void MainForm_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e) {

			// Open Animation Editor with F12
			if(e.KeyData == System.Windows.Forms.Keys.F12
			   && this.editorControl.Visible) {
				DataDynamics.SharpUI.Panels.UiTabPage currentPage = EditorControl.TimelineTabView.SelectedTab;
				if (currentPage!=null)
				{
					// The cast uses 'as', so this code depends on each timeline tab holding its
					// chapter editor as child control 0.
					ChapterEditControl chapController = currentPage.Controls[0] as ChapterEditControl;
					// A false return means the animation editor was not opened, and the user then
					// gets the explanatory message.
					bool handled = chapController.ChapterPanel.HandleEditAnimations();
					if (!handled)
					{
						String messageText = App.I18nHelper.GetStringIfDefined("chapterpanel.edit.animations.error", "The Animation Editor can only be opened when exactly one animatable MediaObject is selected.");
						String messageTitle = App.I18nHelper.GetStringIfDefined("messageBox.title.information", "SelraZo - Information");
						MessageBox.Show(messageText, messageTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
					}
				}
			}
            
			// PlayPause for live projection
			if (e.KeyData == System.Windows.Forms.Keys.Add && _controller != null)
			{
				// The numeric keypad plus key switches to the player view and sends PLAY-PAUSE to
				// the controller. It then notifies UniviewControl along with the play cursor
				// position in seconds.
				PerformShowPlayerView();
				_controller.ExecutePlayerCommandDirectly("PLAY-PAUSE");

				// update univiewcontrol
				UniviewControl uvControl = UniviewControl.Instance;
				System.TimeSpan pos = uvControl.PlayCursorCopy.Position.CurrentTimeInChapter;
                // The notice depends on MediaStatus as read at this point: Playing sends
                // PAUSEBUTTON_PRESSED, Paused sends PLAYBUTTON_PRESSED, and any other status sends
                // nothing. A position of 12.5 s gives "PAUSEBUTTON_PRESSED 12.5", with the number
                // formatted in the current culture.
                if (_controller.PlayerController.MediaStatus == MediaStatus.Playing)
                {
					uvControl.ExecutePlayerCommandDirectly("PAUSEBUTTON_PRESSED " + pos.TotalSeconds.ToString());
                }
                else if (_controller.PlayerController.MediaStatus == MediaStatus.Paused)
                {
					uvControl.ExecutePlayerCommandDirectly("PLAYBUTTON_PRESSED " + pos.TotalSeconds.ToString());
                }
            }

		}
		/// <summary>
		/// A copy is allowed only for a single dropped file whose name ends with ".show.xml". The
		/// test is case-sensitive, so "a.SHOW.XML" is refused, as is any drop of two or more files.
		/// Data that is not a file drop leaves Effect unchanged.
		/// </summary>
		protected override void OnDragOver(DragEventArgs drgevent) { 
			if(drgevent.Data.GetDataPresent(DataFormats.FileDrop)) { 
				string[] filenames = (string[]) drgevent.Data.GetData(DataFormats.FileDrop);
				if(filenames.Length == 1 && filenames[0].EndsWith(".show.xml")) {
					drgevent.Effect = DragDropEffects.Copy;
				} else { 
					drgevent.Effect = DragDropEffects.None;
				}
			} 
			base.OnDragOver (drgevent);
		} 

		protected override void OnDragDrop(DragEventArgs drgevent) { 
			if(drgevent.Data.GetDataPresent(DataFormats.FileDrop)) { 
				string[] filenames = (string[]) drgevent.Data.GetData(DataFormats.FileDrop);
				// The check from OnDragOver is repeated on drop, and the path is passed as
				// FileInfo.FullName.
				if(filenames.Length == 1 && filenames[0].EndsWith(".show.xml")) {
					FileInfo fi = new FileInfo(filenames[0]);
					_controller.LoadShow(fi.FullName, true);
				}
			}
			base.OnDragDrop (drgevent);
		} 

		/// <summary>
		/// Closing a show refreshes the title and command states, hides any tooltip and repaints
		/// the form.
		/// </summary>
		public void OnShowClosed(Controller sender, Show closedShow) {
			UpdateTitle();
			UpdateCommandStates();
			ToolTipManager.Instance.HideTooltip();
			this.Refresh();
		}

		/// <summary>
		/// Creating or loading a show also switches to the editor view, so the new show opens there
		/// whichever view was active.
		/// </summary>
		private void OnNewShow(Controller sender, Show oldShow, Show newShow) {
			UpdateTitle();
			UpdateCommandStates();
			ShowEditorView();
			this.Refresh();
		}

		private void OnShowLoaded(Controller sender, Show oldShow, Show newShow, bool idsGenerated) {
			UpdateTitle();
			UpdateCommandStates();
			ShowEditorView();
			this.Refresh();
		}

		private void OnShowSaved(Controller sender, Show show) {
			UpdateTitle();
			UpdateCommandStates();
		}

		/// <summary>
		/// Public so it can be used as a plain EventHandler. The Controller setter subscribes it to
		/// ShowModificationStateChanged.
		/// </summary>
		public void OnShowModificationStateChanged(object sender, EventArgs e) {
			UpdateTitle();
			UpdateCommandStates();
		}

		private void OnShowObjectPropertyChanged(ShowObjectBase sender, WelveRel.SelraZo.Gui.Model.PropertyDescriptor propDesc) {
			// Only a change to the Show's own Name updates the title; property changes on other
			// objects do not.
			if(sender is Show && propDesc.Name == "Name") {
				UpdateTitle();
			}

			// here we check for external devices to send commands directly
			// at the moment, only a light can be changed on the fly
			if(sender is ExternalDevice)
			{
				ExternalDevice dev = sender as ExternalDevice;
				// Only the device whose descriptor id is LIGHTS is sent live. Its last changed
				// parameter and value go out as "parameter:value"; for parameter "3" and value
				// "255" the update string is "3:255".
				if(dev.Descriptor.Id == "LIGHTS")
				{
					WelveRel.SelraZo.Communication.Player.DMXProtocol protocol = new WelveRel.SelraZo.Communication.Player.DMXProtocol();
					// Both strings must be non-null and non-empty; otherwise no protocol is sent.
					if(dev.LastChangedControlParameter != "" && 
						dev.LastChangedControlParameter != null && 
						dev.LastChangedValue != "" &&
						dev.LastChangedValue != null)
					{
						protocol.SetUpdateString(String.Format("{0}:{1}", dev.LastChangedControlParameter, dev.LastChangedValue));
						_controller.SendDMXProtocol(protocol);
					}
				}
			}
		}

		#endregion

		#region WndProc
		/// <summary>
		/// Entering the size/move loop sets _enterSizeMoveCaptured. Leaving the loop without a
		/// resize only clears that flag. Leaving it after OnResize set _resizing clears both flags
		/// and raises ResizeEnded. Every message is still passed to base.WndProc so normal handling
		/// continues.
		/// </summary>
		protected override void WndProc(ref Message m) {
			if(m.Msg == WM_ENTERSIZEMOVE) {
				_enterSizeMoveCaptured = true;
			} else if(m.Msg == WM_EXITSIZEMOVE && !_resizing) { 
				_enterSizeMoveCaptured = false;
			} else if(m.Msg == WM_EXITSIZEMOVE && _resizing) { 
				_enterSizeMoveCaptured = false;
				_resizing = false;

				if(ResizeEnded != null) {
					ResizeEnded(this, EventArgs.Empty);
				}
			}
			base.WndProc (ref m);
		}

		#endregion

		#endregion

		#region Tasks: ShowEditorView, ShowPlayerView, ...
		/// <summary>
		/// Each view has a synchronous form and an async form. The async form queues the switch
		/// with BeginInvoke so it runs later on the UI thread, after the current message has been
		/// handled.
		/// </summary>
		public void ShowEditorView() {
			ShowEditorView(false);
		}

		public void ShowEditorView(bool async) { 
			if(async) { 
				this.BeginInvoke(new ShowViewDelegate(PerformShowEditorView));
				return;
			}
			PerformShowEditorView();
		}

		public void ShowPlayerView() {
			ShowPlayerView(false);
		}

		public void ShowPlayerView(bool async) { 
			if(async) { 
				this.BeginInvoke(new ShowViewDelegate(PerformShowPlayerView));
				return;
			}
			PerformShowPlayerView();
		}

		public void ShowClusterStatusView() {
			ShowClusterStatusView(false);
		}

		public void ShowProjectorStatusView() {
			ShowProjectorStatusView(false);
		}

		public void ShowClusterStatusView(bool async) { 
			if(async) { 
				this.BeginInvoke(new ShowViewDelegate(PerformShowClusterStatusView));
				return;
			}
			PerformShowClusterStatusView();
		}

		public void ShowProjectorStatusView(bool async) { 
			if(async) { 
				return;
			}
			PerformShowProjectorStatusView();
		}

		/// <summary>
		/// Each Perform method makes one of the four view controls visible and enabled and hides
		/// and disables the other three. Disabled controls also cannot take keyboard focus while
		/// they are hidden.
		/// </summary>
		private void PerformShowEditorView() {
			this.editorControl.Visible = true;
			this.editorControl.Enabled = true;
			this.playerControl.Visible = false;
			this.playerControl.Enabled = false;
			this.nodeStatusOverviewControl.Visible = false;
			this.nodeStatusOverviewControl.Enabled = false;
			// projectorControl is the control created by the most recent Controller assignment.
			this.projectorControl.Visible = false;
			this.projectorControl.Enabled = false;
		}

		private void PerformShowPlayerView() {
			this.editorControl.Visible = false;
			this.editorControl.Enabled = false;
			this.playerControl.Visible = true;
			this.playerControl.Enabled = true;
			this.nodeStatusOverviewControl.Visible = false;
			this.nodeStatusOverviewControl.Enabled = false;
			this.projectorControl.Visible = false;
			this.projectorControl.Enabled = false;
		}

		private void PerformShowClusterStatusView() {
			this.editorControl.Visible = false;
			this.editorControl.Enabled = false;
			this.playerControl.Visible = false;
			this.playerControl.Enabled = false;
			this.nodeStatusOverviewControl.Visible = true;
			this.nodeStatusOverviewControl.Enabled = true;
			this.projectorControl.Visible = false;
			this.projectorControl.Enabled = false;
		}

		private void PerformShowProjectorStatusView() {
			this.editorControl.Visible = false;
			this.editorControl.Enabled = false;
			this.playerControl.Visible = false;
			this.playerControl.Enabled = false;
			this.nodeStatusOverviewControl.Visible = false;
			this.nodeStatusOverviewControl.Enabled = false;
			this.projectorControl.Visible = true;
			this.projectorControl.Enabled = true;
		}

		/// <summary>
		/// The cluster configuration is passed straight to the node status control, and the form
		/// keeps no copy of it.
		/// </summary>
		public void UpdateClusterStatusView(ClusterConfig config)
		{
			this.nodeStatusOverviewControl.SetClusterConfig(config);
		}
		#endregion
	}
}
