using System;
using System.IO;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Xml;
using System.Timers;
using System.Data;
using System.Runtime;
using System.Windows.Forms;
using System.Collections;
using System.Text;
using System.Threading;
using log4net;
using CommunicationLibrary.source.WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Common;
using WelveRel.SelraZo.Communication.Cluster;
using WelveRel.SelraZo.Communication.Player;
using WelveRel.SelraZo.Gui.Control.Player;
using WelveRel.SelraZo.Gui.Control.TimelineEditor;
using WelveRel.SelraZo.Gui.Model;
using WelveRel.SelraZo.I18n;
using src.WelveRel.SelraZo.Gui.View.TimelineEditor;
using WelveRel.SelraZo.Gui.View;
using WelveRel.SelraZo.Gui.View.Player;
using WelveRel.SelraZo.Gui.View.TimelineEditor;

namespace WelveRel.SelraZo.Gui.Control
{
    /// <summary>
    /// Manages the show and mediates between the view and the model
    /// </summary>
    public partial class Controller
    {
        #region Constants

        /// <summary>
        /// Name of the file which is used to store the user configuration
        /// </summary>
        private const string USER_CONFIG_FILE_NAME = "gui.user.config";

        #endregion

        #region Delegates

        /// <summary>
        /// Signature of the handlers called after a new empty show has been created
        /// </summary>
        public delegate void NewShowDelegate(Controller sender, Show oldShow, Show newShow);

        /// <summary>
        /// Signature of the handlers called after the show has been reloaded from its file
        /// </summary>
        public delegate void RevertedToSavedShowDelegate(Controller sender, Show oldShow, Show newShow);

        /// <summary>
        /// Signature of the handlers called after the show has been closed
        /// </summary>
        public delegate void ShowClosedDelegate(Controller sender, Show closedShow);

        /// <summary>
        /// Signature of the handlers called after the show has been synchronized with the player
        /// </summary>
        public delegate void ShowIsSyncedDelegate(Controller sender);

        /// <summary>
        /// Signature of the handlers called after another show has been loaded
        /// </summary>
        public delegate void ShowLoadedDelegate(Controller sender, Show oldShow, Show newShow, bool idsGenerated);

        /// <summary>
        /// Signature of the handlers called after an object has been deleted
        /// </summary>
        public delegate void ShowObjectRemovedDelegate(Controller sender, ShowObjectBase removedObject);

        /// <summary>
        /// Signature of the handlers called after the show has been saved
        /// </summary>
        public delegate void ShowSavedDelegate(Controller sender, Show show);

        #endregion

        #region Fields

        /// <summary>
        /// The form to which the controller is connected
        /// </summary>
        private MainForm _form;

        /// <summary>
        /// The editor controller
        /// </summary>
        private EditorController _editorController;

        /// <summary>
        /// The player controller
        /// </summary>
        private PlayerController _playerController;

        /// <summary>
        /// The current show
        /// </summary>
        private Show _show;

        /// <summary>
        /// The user-configuration
        /// </summary>
        private UserConfiguration _userConf;

        /// <summary>
        /// The application-configuration
        /// </summary>
        private AppConfiguration _appConf;

        /// <summary>
        /// The serial port of the controller
        /// </summary>
        private ComPort comPort = new ComPort();

        /// <summary>
        /// The projector control used for sending projector commands
        /// </summary>
        private ProjectorControl projectorControlCopy = null;

        #endregion

        #region Events

        /// <summary>
        /// Called after a new empty show has bee created
        /// </summary>
        public event NewShowDelegate NewShowCreated;

        /// <summary>
        /// Called after another show has been loaded
        /// </summary>
        public event ShowLoadedDelegate ShowLoaded;

        /// <summary>
        /// Called after the show has been sychronized with the player
        /// </summary>
        public event ShowIsSyncedDelegate ShowIsSynced;

        /// <summary>
        /// Called after the show has been saved
        /// </summary>
        public event ShowSavedDelegate ShowSaved;

        /// <summary>
        /// Called when the modification state of the current show changed
        /// </summary>
        public event System.EventHandler ShowModificationStateChanged;

        /// <summary>
        /// Called after the show has been closed
        /// </summary>
        public event ShowClosedDelegate ShowClosed;

        /// <summary>
        /// Called after the reloaded from its file 
        /// since it has been changed after its last save operation
        /// </summary>
        public event RevertedToSavedShowDelegate RevertedToSavedShow;

        /// <summary>
        /// Called after an object has been deleted
        /// </summary>
        public event ShowObjectRemovedDelegate ShowObjectRemoved;

        /// <summary>
        /// Called after a property of a show-object has change
        /// </summary>
        public event ShowObjectBase.PropertyChangedDelegate ShowObjectPropertyChanged;

        /// <summary>
        /// Called after a chapter has been added
        /// </summary>
        public event Show.ChapterAddedDelegate ChapterAdded;

        /// <summary>
        /// Called after a chapter has been replaced
        /// </summary>
        public event Show.ChapterReplacedDelegate ChapterReplaced;

        /// <summary>
        /// Called after the order of the chapters has been swapped
        /// </summary>
        public event Show.ChapterSwappedDelegate ChapterSwapped;

        /// <summary>
        /// Called after a chapter has been removed
        /// </summary>
        public event Show.ChapterRemovedDelegate ChapterRemoved;

        /// <summary>
        /// Called after a layer has been added to the layer-list
        /// </summary>
        public event LayerList.LayerAddedDelegate LayerAdded;

        /// <summary>
        /// Called after a layer has been replaced
        /// </summary>
        public event LayerList.LayerReplacedDelegate LayerReplaced;

        /// <summary>
        /// Called after a layer has been removed from the layer-list
        /// </summary>
        public event LayerList.LayerRemovedDelegate LayerRemoved;

        /// <summary>
        /// Called after a resource has been added to the resource-list
        /// </summary>
        public event ResourceList.ResourceAddedDelegate ResourceAdded;

        /// <summary>
        /// Called after a resource has been replaced
        /// </summary>
        public event ResourceList.ResourceReplacedDelegate ResourceReplaced;

        /// <summary>
        /// Called after a layer has been removed from the resource-list
        /// </summary>
        public event ResourceList.ResourceRemovedDelegate ResourceRemoved;

        /// <summary>
        /// Called after a track has been added
        /// </summary>
        public event Chapter.TrackAddedDelegate TrackAdded;

        /// <summary>
        /// Called after a track has been replaced
        /// </summary>
        public event Chapter.TrackReplacedDelegate TrackReplaced;

        /// <summary>
        /// Called after a track has been removed
        /// </summary>
        public event Chapter.TrackRemovedDelegate TrackRemoved;

        /// <summary>
        /// Called after a bookmark media-object has been added
        /// </summary>
        public event Chapter.BookmarkAddedDelegate BookmarkAdded;

        /// <summary>
        /// Called after a bookmark media-object has been replaced
        /// </summary>
        public event Chapter.BookmarkReplacedDelegate BookmarkReplaced;


        /// <summary>
        /// Called after a bookmark media-object has been removed
        /// </summary>
        public event Chapter.BookmarkRemovedDelegate BookmarkRemoved;
        /// <summary>
        /// Called after a Trigger media-object has been added
        /// </summary>
        public event Chapter.TriggerAddedDelegate TriggerAdded;

        /// <summary>
        /// Called after a Trigger media-object has been replaced
        /// </summary>
        public event Chapter.TriggerReplacedDelegate TriggerReplaced;


        /// <summary>
        /// Called after a trigger media-object has been removed
        /// </summary>
        public event Chapter.TriggerRemovedDelegate TriggerRemoved;

        /// <summary>
        /// Called after an External command  media-object has been added
        /// </summary>
        public event Chapter.ExternalCommandAddedDelegate ExternalCommandAdded;

        /// <summary>
        /// Called after an External command  media-object has been replaced
        /// </summary>
        public event Chapter.ExternalCommandReplacedDelegate ExternalCommandReplaced;


        /// <summary>
        /// Called after an External command  media-object has been removed
        /// </summary>
        public event Chapter.ExternalCommandRemovedDelegate ExternalCommandRemoved;

        /// <summary>
        /// Called after a mediaObjectGroup media-object has been added
        /// </summary>
        public event Chapter.MediaObjectGroupAddedDelegate MediaObjectGroupAdded;

        /// <summary>
        /// Called after a mediaObjectGroup media-object has been replaced
        /// </summary>
        public event Chapter.MediaObjectGroupReplacedDelegate MediaObjectGroupReplaced;

        /// <summary>
        /// Called after a mediaObjectGroup media-object has been removed
        /// </summary>
        public event Chapter.MediaObjectGroupRemovedDelegate MediaObjectGroupRemoved;

        /// <summary>
        /// Called after the duration of a chapter has changed
        /// </summary>
        public event Chapter.DurationChangedDelegate ChapterDurationChanged;

        /// <summary>
        /// Called after the start-time or the duration of a media-object has changed
        /// </summary>
        public event MediaObject.TimeChangedDelegate MediaObjectTimeChanged;

        /// <summary>
        /// Called after a media-object has been added
        /// </summary>
        public event Track.MediaObjectAddedDelegate MediaObjectAdded;

        /// <summary>
        /// Called after a media-object has been replaced
        /// </summary>
        public event Track.MediaObjectReplacedDelegate MediaObjectReplaced;

        /// <summary>
        /// Called after a a media-object has been removed
        /// </summary>
        public event Track.MediaObjectRemovedDelegate MediaObjectRemoved;

        /// <summary>
        /// Called after a new animation has been added to a media-object
        /// </summary>
        public event AnimationAddedDelegate AnimationAdded;

        /// <summary>
        /// Called after an animation has been replaced
        /// </summary>
        public event AnimationReplacedDelegate AnimationReplaced;

        /// <summary>
        /// Called after an animation has been removed from a  media-object
        /// </summary>
        public event AnimationRemovedDelegate AnimationRemoved;

        /// <summary>
        /// Called after a new key-frame has been added to an animation
        /// </summary>
        public event Animation.KeyFrameAddedDelegate KeyFrameAdded;

        /// <summary>
        /// Called after a key-frame has been replaced
        /// </summary>
        public event Animation.KeyFrameReplacedDelegate KeyFrameReplaced;

        /// <summary>
        /// Called after a key-frame has been removed from an animation
        /// </summary>
        public event Animation.KeyFrameRemovedDelegate KeyFrameRemoved;

        /// <summary>
        /// Called after a new mediaobject group member has been added to an animation
        /// </summary>
        public event MediaObjectGroup.MemberAddedDelegate MemberAdded;

        /// <summary>
        /// Called after a  mediaobject group member replaced
        /// </summary>
        public event MediaObjectGroup.MemberReplacedDelegate MemberReplaced;

        /// <summary>
        /// Called after a mediaobject group member has been removed from an animation
        /// </summary>
        public event MediaObjectGroup.MemberRemovedDelegate MemberRemoved;

        /// <summary>
        /// Called after a cluster has been successfully started
        /// </summary>
        public event System.EventHandler OnClusterStarted;

        /// <summary>
        /// Called after a cluster has been successfully stopped
        /// </summary>
        public event System.EventHandler OnClusterStopped;

        /// <summary>
        /// Called after a status message form a node arrived
        /// </summary>
        public event NodeStatusDelegate NodeStatusChanged;

        /// <summary>
        /// Called after copy control message from master-node arrived
        /// </summary>
        public event PerformanceDelegate PerformanceUpdate;

        #endregion

        #region IO

        /// <summary>
        /// The logger used for writing log messages
        /// </summary>
        private ILog _log = LogManager.GetLogger(typeof(Controller));

        /// <summary>
        /// Intermediate layer between the controller and the xml-IO
        /// </summary>
        private XmlIO _xmlIO = new XmlIO();

        #endregion

        #region PathResolver

        /// <summary>
        /// Pfad-Der aktuell geloaden Show im Beamer nach einem Shutdown.
        /// </summary>
        private string _showPathOnPlayer = null;

        /// <summary>
        /// The path-resolver
        /// </summary>
        private PathResolver _resolver = new PathResolver();

        #endregion

        #region Undo/Redo

        /// <summary>
        /// The file-info of the currently loaded show 
        /// or 'null' if the show hasn't been saved yet
        /// </summary>
        private FileInfo _showFilePath = null;

        /// <summary>
        /// A flag indicating whether the show has been modified since its last save-operation
        /// </summary>
        private bool _showWasModified = false;

        /// <summary>
        /// The top one is the active handler, i.e. which stores changes related to the current action
        /// </summary>
        private Stack _undoHandlers = new Stack();

        #endregion

        /// <summary>
        /// id's of all currently available audio-renderers
        ///  [id's as strings because they can be TCP/IP-address with '.' and there is no string-tokenizer for '.']
        /// </summary>
        private IList _audioRendererIds = new ArrayList();

        /// <summary>
        /// Intializes show-objects after they have been loaded or created.
        /// </summary>
        private ShowObjectInitializer _showObjectInitializer = new ShowObjectInitializer();

        #region Save-State

        /// <summary>
        /// Hold an abstract representation of the current modification state 
        /// so that we can find out if we're back at the save-point after a redo or undo.
        /// </summary>
        private UndoHandlerSaveState _undoHandlerSaveState = new UndoHandlerSaveState();

        /// <summary>
        /// Container for saving the modification state
        /// </summary>
        private class UndoHandlerSaveState
        {
            /// <summary>
            /// We have to keep a reference to the current undo-handler
            /// because it might change in the course of executing commands.
            /// </summary>
            public UndoHandler CurrentHandler = null;
            /// <summary>
            /// The number of executable undo-operations
            /// </summary>
            public int NumUndoes;
            /// <summary>
            /// The number of operations available for 'redo'-actions
            /// </summary>
            public int NumRedoes;
        }

        #endregion

        #region Cluster

        /// <summary>
        /// Delegate for asynchronous call-back
        /// </summary>
        private delegate void ClusterInterfaceMethod();

        /// <summary>
        /// The configuration of the cluster
        /// </summary>
        private ClusterConfig _clusterConfig = null;

        /// <summary>
        /// The cluster (master+client)
        /// </summary>
        private ICluster _cluster = null;

        /// <summary>
        /// Delegate for asynchronous call-back.
        /// The method has to return 'true' when connjection/reconnect was successfully.
        /// </summary>
        private delegate bool ClusterReconnectMethod();

        /// <summary>
        /// Flag indicating the cluster is locked due to an async-operation that is still in process.
        /// </summary>
        private bool _clusterIsLocked = true;

        #endregion

        #region Constructor

        /// <summary>
        /// Creates the controller
        /// </summary>
        /// <param name="form">The main-form instance which creates the controller and which is its view part</param>
        public Controller(MainForm form)
        {
            // The undo stack must hold a handler before anything calls CurrUndoHandler. NewShow
            // below calls SetUndoObservation, which peeks the stack.
            PushNewUndoHandler();

            // The cluster configuration is read before the form is updated, because
            // UpdateClusterStatusView and the resolver base path below both use _clusterConfig. It
            // stays null when the configuration file is missing or invalid.
            InitCluster();
            _editorController = new EditorController(this);
            _playerController = new PlayerController(this);
            _playerController.Add(form.PlayerControl);
            _playerController.Add(form.EditorControl.PlayerButtonControl);
            _showObjectInitializer.Controller = this;

            _form = form;
            _form.Controller = this;
            _form.UpdateLastShowsList(UserConfiguration.RecentlyOpenedShows);
            _form.UpdateClusterStatusView(_clusterConfig);
            // Set the default duration before NewShow, so objects created from then on get the
            // configured value.
            MediaObject.DEFAULT_DURATION = AppConfiguration.MediaObjectDefaultDuration;
            
            // NewShow runs before the player-controller handlers are wired, so the player is not
            // told about this initial empty show.
            NewShow();

            // wire respective anounce-methods of the player-controller
            NewShowCreated += _playerController.OnNewShow;
            ShowLoaded += _playerController.OnShowLoaded;
            ShowIsSynced += _playerController.OnShowIsSynced;
            ShowClosed += _playerController.OnShowClosed;
            MediaObjectAdded += _playerController.OnMediaObjectAdded;
            MediaObjectRemoved += _playerController.OnMediaObjectRemoved;
            OnClusterStarted += _playerController.OnClusterStarted;
            OnClusterStopped += _playerController.OnClusterStopped;

            if (_clusterConfig != null)
            {
                _resolver.AddBasePath(_clusterConfig.GlobalMediaDirectory);
            }
            TryInitialClusterReconnect();

            InitFileFiltersAndExtensions();

            // Reset the undo history last, so the construction steps above leave nothing to undo
            // and the show reads as unmodified.
            ResetUndoHandlers();
        }

        #endregion

        #region Un-/Load

        /// <summary>
        /// Tidies the controller up.
        /// </summary>
        public void Dispose()
        {
            // The configuration is saved before the controllers and the cluster are disposed.
            SaveConfiguration();

            _editorController.Dispose();
            _playerController.Dispose();

            // The cluster is released last, after the player controller that uses it.
            DisposeCluster();
        }

        #endregion

        #region Dependent Classes

        /// <summary>
        /// The user-configuration
        /// </summary>
        public UserConfiguration UserConfiguration
        {
            get
            {
                if (_userConf == null)
                {
                    LoadConfiguration();
                }
                return _userConf;
            }
        }

        /// <summary>
        /// The application-configuration
        /// </summary>
        public AppConfiguration AppConfiguration
        {
            get
            {
                if (_appConf == null)
                {
                    LoadConfiguration();
                }
                return _appConf; 
            }
        }

        /// <summary>
        /// The path resolver for relative-paths to absolute-paths and vice versa 
        /// </summary>
        public PathResolver PathResolver
        {
            get
            {
                return _resolver;
            }
        }

        /// <summary>
        /// The editor controller
        /// </summary>
        public EditorController EditorController
        {
            get
            {
                return _editorController;
            }
        }

        /// <summary>
        /// The player controller
        /// </summary>
        public PlayerController PlayerController
        {
            get
            {
                return _playerController;
            }
        }

        #endregion

        #region Getter for data-fields

        /// <summary>
        /// Gets a reference of the current show
        /// </summary>
        public Show Show
        {
            get
            {
                return _show;
            }
        }

        /// <summary>
        /// Gets the file-info of the currently loaded show 
        /// or 'null' if the show hasn't been saved yet
        /// </summary>
        public FileInfo ShowFilePath
        {
            get
            {
                return _showFilePath;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether the show has been modified since its last save-operation
        /// </summary>
        public bool ShowWasModified
        {
            get
            {
                return _showWasModified;
            }
        }

        /// <summary>
        /// Gets a flag indicating whether the show is a new created show which has not yet been saved.
        /// </summary>
        public bool IsNewCreatedShow
        {
            get
            {
                // A virtual media show, a saved show or a modified show is not counted as new, so
                // it may be replaced without asking.
                return (_show != null && _showFilePath == null && _show.VirtualMediaType == VirtualMediaType.NONE && !_showWasModified);
            }
        }

        /// <summary>
        /// Gets a flag indicating whether the cluster is running
        /// </summary>
        public bool ClusterIsStarted
        {
            get
            {
                // Without a cluster configuration there is no cluster, and it counts as not
                // started.
                if (_cluster == null) return false;
                return _cluster.IsClusterStarted;
            }
        }
        

        /// <summary>
        /// Get all currently available audio-renderers
        /// </summary>
        public IList AudioRendererIds
        {
            get
            {
                return _audioRendererIds;
            }
        }

        /// <summary>
        /// Gets/sets the projector control used for sending projector commands
        /// </summary>
        public ProjectorControl ProjectorControlCopy
        {
            get
            {
                return projectorControlCopy;
            }
            set
            {
                projectorControlCopy = value;
            }
        }

        #endregion

        #region Shared Methods and Classes

        /// <summary>
        /// Intializes show-objects after they have been loaded or created.
        /// </summary>
        public ShowObjectInitializer ShowObjectInitializer
        {
            get
            {
                return _showObjectInitializer;
            }
        }

        #endregion

        #region Undo/Redo Methods

        /// <summary>
        /// Gets the number of executable undo-operations
        /// </summary>
        public int NumUndoChangesAvailable
        {
            get
            {
                return CurrUndoHandler.NumUndoableChanges;
            }
        }

        /// <summary>
        /// Gets the number of operations available for 'redo'-actions
        /// </summary>
        public int NumRedoChangesAvailable
        {
            get
            {
                return CurrUndoHandler.NumRedoableChanges;
            }
        }

        /// <summary>
        /// Is true if there are changes to undo
        /// </summary>
        public bool UndoChangesAvailable
        {
            get
            {
                return (CurrUndoHandler.NumUndoableChanges > 0);
            }
        }

        /// <summary>
        /// Is true if there are changes to redo
        /// </summary>
        public bool RedoChangesAvailable
        {
            get
            {
                return (CurrUndoHandler.NumRedoableChanges > 0);
            }
        }

        /// <summary>
        /// Gets/sets the currently active undo-handler
        /// </summary>
        private UndoHandler CurrUndoHandler
        {
            get
            {
                // The stack always holds at least one handler, so this is never null.
                return _undoHandlers.Peek() as UndoHandler;
            }
        }

        #endregion
        
        #region Methods

        /// <summary>
        /// Switches the form to the editor view
        /// </summary>
        public void ShowEditorView()
        {
            _form.ShowEditorView();
        }

        /// <summary>
        /// Switches the form to the player view
        /// </summary>
        public void ShowPlayerView()
        {
            _form.ShowPlayerView();
        }

        /// <summary>
        /// Tells the form whether the show is running
        /// </summary>
        /// <param name="running">true if the show is running</param>
        public void SetShowIsRunning(bool running)
        {
            _form.ShowIsRunning = running;
        }

        /// <summary>
        /// Shows the cluster status view of the form
        /// </summary>
        public void ShowClusterStatusView()
        {
            _form.ShowClusterStatusView();
        }

        /// <summary>
        /// Creates an empty show
        /// </summary>
        public void NewShow()
        {
            bool openNewShow = SaveShowIfModified();
            if (openNewShow)
            {
                try
                {
                    // We disable UndoHandling while creating the new show
                    // because otherwise the operation would revealed undesired effects 
                    // if a new show is opened after there were done modifications to the old one.
                    // (e.g. Undo would be too much)
                    SetUndoObservation(false);

                    Show oldShow = _show;
                    Show newShow = new Show();
                    SetNewShow(newShow, true);
                    _showFilePath = null;

                    SetUndoObservation(true);
                    // Reset after observation is back on, so the new show starts with an empty
                    // history and a fresh save-point snapshot.
                    ResetUndoHandlers();
                    SetStatusBarText(Status.NewShowCreated);
                    if (NewShowCreated != null) NewShowCreated(this, oldShow, newShow);
                }
                catch (Exception ex) // if reading of show was cancelled
                {
                    // Observation is switched back on even after a failure. Otherwise the handler
                    // would keep ignoring every later change.
                    SetUndoObservation(true);
                }
            }
        }

        /// <summary>
        /// Shows an open-file dialog so that the user can choose a show-file to load.
        /// </summary>
        public void LoadShow()
        {
            bool loadNewShow = SaveShowIfModified();
            if (loadNewShow)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = UserConfiguration.ShowDirectory;
                    dialog.Filter = Show.FileFilter;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        LoadShow(dialog.FileName, false);
                    }
                }
            }
        }

        /// <summary>
        /// Lädt neu Show die im im Beaber gerade gestartet ist.
        /// </summary>
        public void LoadShowFromPlayer()
        {
            bool loadNewShow = SaveShowIfModified();
            if (loadNewShow)
            {
                // Nothing happens until the player has reported a show path through
                // SetShowPathOnPlayer.
                if (_showPathOnPlayer != null)
                {
                    LoadShow(_showPathOnPlayer, false);
                    ShowIsSynced(this);
                }
            }
        }

        /// <summary>
        /// Loads the specified show file
        /// </summary>
        /// <param name="path">The path of the show-file to load</param>
        /// <param name="askForSave">Flag indicating whether to ask for saving if the currently loaded show is changed</param>
        public void LoadShow(string path, bool askForSave)
        {
            // With askForSave false the caller has already asked, or asking is not wanted, and any
            // unsaved changes in the current show are discarded.
            if (askForSave && !SaveShowIfModified()) return;

            FileInfo fileInfo = new FileInfo(path);
            if (!fileInfo.Exists)
            {
                string message = App.I18nHelper.GetString("controller.loading.show.file.not.existing", fileInfo.FullName);
                string title = App.I18nHelper.GetString("messageBox.title.warning");
                MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The directory is remembered even if parsing fails below, so the next open dialog
            // starts there.
            UserConfiguration.ShowDirectory = fileInfo.DirectoryName;

            try
            {
                // show an hour-glass while loading the show
                _form.Cursor = Cursors.WaitCursor;

                SetUndoObservation(false);
                Show oldShow = _show;
                Show newShow = null;

                // Detach the old show first and announce the close, so views drop it before the
                // new file is parsed. If parsing then fails, no show is left loaded.
                SetNewShow(null, true);
                _showFilePath = null;
                if (ShowClosed != null) ShowClosed(this, oldShow);
                
                // redraw form to clear the old stuff
                _form.Refresh();

                // load the new show
                bool idsGenerated;
                newShow = _xmlIO.ReadShowFromXmlFile(fileInfo.FullName, AppConfiguration.ValidateXml, _showObjectInitializer, out idsGenerated);
                // Texture media info is checked right after parsing and before the show is wired.
                // Any panorama height that had to be recalculated marks the show as modified.
                bool textureResourceWasUpdated = InitializeTextureResources(newShow);

                // The working directory follows the show file, so relative paths are resolved
                // against the show's folder.
                Directory.SetCurrentDirectory(fileInfo.DirectoryName);

                // closeOldShow is false because the old show was already detached and announced as
                // closed above.
                SetNewShow(newShow, false);
                if (textureResourceWasUpdated)
                {
                    // This follows SetNewShow, which always clears the modified flag. Setting it
                    // earlier would be lost.
                    SetShowWasModified(true);
                }

                _showFilePath = fileInfo;

                // Reset before observation is switched on, so nothing from the load itself is in
                // the history.
                ResetUndoHandlers();
                SetUndoObservation(true);
                // Generated ids exist only in memory, so the show is flagged as modified and the
                // user is asked to save it.
                if (idsGenerated)
                {
                    // id's are generated on the fly.
                    // We must save the loaded file directly.
                    SetShowWasModified(true);
                }
                // The status bar text is set only when there are subscribers to ShowLoaded.
                if (ShowLoaded != null)
                {
                    SetStatusBarText(Status.ShowLoaded);          
                    ShowLoaded(this, oldShow, newShow, idsGenerated);
                }
            }
            catch (Exception e)
            {
                _log.Error("Error while loading the show " + path, e);
                // The message box is skipped for exceptions with an empty message, for example a
                // load cancelled by the user. The error is still logged.
                if (e.Message != null && e.Message != string.Empty)
                {
                    string message = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error while loading the show:");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                    message = message + "\r\n\r\n" + e.Message;
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                // Restore observation after a failed load. The controller then has no show (it was
                // set to null above).
                SetUndoObservation(true);
            }
            finally
            {
                _form.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Gets the object which offers de-/serialization of the show-model with XML-technology
        /// </summary>
        /// <returns></returns>
        public XmlIO GetXmlIO()
        {
            return _xmlIO;
        }

        /// <summary>
        /// Gets the object which initializes show-objects fter they have been loaded or created.
        /// </summary>
        /// <returns></returns>
        public ShowObjectInitializer GetShowObjectInitializer()
        {
            return _showObjectInitializer;
        }

        /// <summary>
        /// Shows an open-media-file dialog so that the user can choose a media-file to load.
        /// </summary>
        public void LoadMediaFile()
        {
            bool loadNewShow = SaveShowIfModified();
            if (loadNewShow)
            {
                using (OpenFileDialog dialog = new OpenFileDialog())
                {
                    dialog.InitialDirectory = UserConfiguration.MediaDirectory;
                    // The filter combines image, video, audio and generic entries, built in
                    // InitFileFiltersAndExtensions.
                    dialog.Filter = _allFilesFilter;
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        try
                        {
                            SetUndoObservation(false);
                            Show oldShow = _show;
                            Show newShow = CreateVirtualShow(dialog.FileName);
                            // Resources are initialized relative to the media file's folder before
                            // the show is set.
                            _showObjectInitializer.InitializeShowResources(newShow, Path.GetDirectoryName(dialog.FileName));

                            SetNewShow(newShow, true);
                            _showFilePath = null;

                            ResetUndoHandlers();
                            SetUndoObservation(true);
                            if (ShowLoaded != null)
                            {
                                SetStatusBarText(Status.ShowLoaded);
                                ShowLoaded(this, oldShow, newShow, false);
                            }
                            // The media folder is remembered only after a successful load.
                            UserConfiguration.MediaDirectory = new FileInfo(dialog.FileName).DirectoryName;
                        }
                        catch (Exception)
                        {
                            SetUndoObservation(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Ask for saving the show when the 'ShowWasModified'-flag is true
        /// </summary>
        /// <returns>false when the user has clicked the 'cancel'-button or saving failed, otherwise true</returns>
        public bool SaveShowIfModified()
        {
            // Yes saves and returns the result of the save, No discards changes and continues, and
            // Cancel aborts.
            if (ShowWasModified)
            {
                string message = App.I18nHelper.GetStringIfDefined("controller.show.was.changed", "The current show was changed.\r\nDo you want to save it?");
                string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    return SaveShow();
                }
                else if (result == DialogResult.Cancel)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Saves the currently loaded show
        /// </summary>
        /// <returns>False if saving failed, otherwise true</returns>
        public bool SaveShow()
        {
            if (!CheckShowIsValid(_show)) return false;
            // An unsaved show is always saved, even if it is unchanged, so that it gets a file
            // path.
            if (ShowWasModified || ShowFilePath == null)
            {
                // The player controller is told which show it is synchronised with before the file
                // is written.
                PlayerController.SynchronizedShow = Show;
                if (ShowFilePath == null)
                {
                    // SaveShowAs calls back into SaveShow with the new path set. If the user
                    // cancels the dialog or saving fails, the path stays unset and false is returned.
                    SaveShowAs();
                    if (ShowFilePath == null) return false;
                }
                else
                {
                    // Stamp the running application version into the show before writing it.
                    _show.Version = App.ApplicationVersion;
                    if (!CanWriteFile(_showFilePath))
                    {
                        // With AutoSaveForSync set, the read-only and hidden attributes are
                        // cleared without asking, so a save before syncing does not block on a
                        // dialog.
                        if (!AppConfiguration.AutoSaveForSync)
                        {
                            string message = App.I18nHelper.GetString("controller.file.save.readOnly.or.hidden.ask.remove.protection", "\r\n");
                            string title = App.I18nHelper.GetString("messageBox.title.question");
                            DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.Yes)
                            {
                                // Clearing the attributes makes the file writable for
                                // WriteShowToXmlFile.
                                _showFilePath.Attributes &= ~FileAttributes.ReadOnly;
                                _showFilePath.Attributes &= ~FileAttributes.Hidden;
                            }
                            else
                            {
                                return false;
                            }
                        }
                        else
                        {
                            _showFilePath.Attributes &= ~FileAttributes.ReadOnly;
                            _showFilePath.Attributes &= ~FileAttributes.Hidden;
                        }
                    }
                    _xmlIO.WriteShowToXmlFile(_show, _showFilePath.FullName, AppConfiguration.XmlEncoding);
                    
                    // Clear the flag and snapshot the undo state only after a successful write, so
                    // undo or redo back to this point reads as unmodified.
                    SetShowWasModified(false);

                    SetStatusBarText(Status.ShowSaved);

                    FreezeUndoHandlerState();
                    if (ShowSaved != null) ShowSaved(this, _show);
                }
            }
            return true;
        }

        /// <summary>
        /// Checks if a file is Read only or Hiddn
        /// </summary>
        /// <param name="file"></param>
        /// <returns>true if file doesn't exist or is neither Read only nor Hidden, otherwise false</returns>
        private bool CanWriteFile(FileInfo file)
        {
            // A file that does not exist yet counts as writable.
            return !file.Exists || (!IsHidden(file.Attributes) && !IsReadOnly(file.Attributes));
        }

        /// <summary>
        /// Checks if a file is Read only
        /// </summary>
        /// <param name="fileAttrs"></param>
        /// <returns>true if file is Read only, otherwise false</returns>
        private bool IsReadOnly(FileAttributes fileAttrs)
        {
            return ((fileAttrs & FileAttributes.ReadOnly) == 0) ? false : true;
        }

        /// <summary>
        /// Checks if a file is Hidden
        /// </summary>
        /// <param name="fileAttrs"></param>
        /// <returns>true if file is Hidden, otherwise false</returns>
        private bool IsHidden(FileAttributes fileAttrs)
        {
            return ((fileAttrs & FileAttributes.Hidden) == 0) ? false : true;
        }


        /// <summary>
        /// Lets the user specify a new show-path for saving.
        /// </summary>
        public void SaveShowAs()
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.InitialDirectory = UserConfiguration.ShowDirectory;
                dialog.Filter = Show.FileFilter;
                dialog.AddExtension = false;
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    string fileName = dialog.FileName;
                    // if the given file-name was not typed with the given extension, add the extension right now
                    if (!fileName.EndsWith(".show.xml"))
                    {
                        fileName += ".show.xml";
                        // if an a file with this name exists already, ask for overwriting it
                        if (System.IO.File.Exists(fileName))
                        {
                            string message = App.I18nHelper.GetString("controller.confirm.overwrite", fileName);
                            string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                            DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            if (result == DialogResult.No) return;
                        }
                    }

                    FileInfo oldShowFilePath = _showFilePath;

                    _showFilePath = new FileInfo(fileName);
                    // Force a write on the next SaveShow, even if nothing changed since the last
                    // save.
                    _showWasModified = true; // it must be saved in the next save-operation
                    UserConfiguration.ShowDirectory = _showFilePath.DirectoryName;

                    // make file-paths relative

                    foreach (Resource aRes in _show.ResourceList.Resources)
                    {
                        // Live video resources have no file, so their URL is not made relative.
                        if (aRes is LoadableResource  && !(aRes is LiveVideoResource)) // if it has an url..
                        {
                            LoadableResource res = aRes as LoadableResource;
                            if (res.OriginalURL != null && res.OriginalURL.Length > 0)
                            {
                                // make the url of the resource relative to the show-file path
                                res.URL = _resolver.ResolveToRelative(res.OriginalURL, _showFilePath.DirectoryName);
                            }
                        }
                    }

                    bool saveOk = SaveShow();
                    if (saveOk == false)
                    {
                        // On failure, return to the previous path. The URLs already rebased above
                        // are not restored.
                        _showFilePath = oldShowFilePath;
                    }
                    _form.EditorControl.UpdateResourcesView();
                    _form.EditorControl.UpdatePropertiesView();
                }
            }
        }

        /// <summary>
        /// Reloads the current show from its last-saved version.
        /// </summary>
        public void RevertToSavedShow()
        {
            // A show that was never saved has no file to revert to, so nothing happens.
            if (_showFilePath != null)
            {
                if (ShowWasModified)
                {
                    string message = App.I18nHelper.GetString("controller.confirm.revert.to.saved", "\r\n");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.No) return;
                }

                try
                {
                    // show an hour-glass while loading the show
                    _form.Cursor = Cursors.WaitCursor;

                    SetUndoObservation(false);
                    Show oldShow = _show;

                    bool idsGenerated;
                    Show newShow = _xmlIO.ReadShowFromXmlFile(_showFilePath.FullName, AppConfiguration.ValidateXml, _showObjectInitializer, out idsGenerated);
                    // closeOldShow is false, so the old show is unwired without going through
                    // CloseShow and the player is not blanked.
                    SetNewShow(newShow, false);

                    SetUndoObservation(true);

                    ResetUndoHandlers();
                    if (RevertedToSavedShow != null)
                    {
                        SetStatusBarText(Status.RevertedToSaved);
                        RevertedToSavedShow(this, oldShow, newShow);
                    }
                }
                catch (Exception e)
                {
                    _log.Error("Error while reverting to show " + _showFilePath.FullName, e);
                    if (e.Message != null && e.Message != string.Empty)
                    {
                        string message = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error while loading the show:");
                        string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                        message = message + "\r\n\r\n" + e.Message;
                        MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    SetUndoObservation(true);
                }
                finally
                {
                    _form.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Closes the current show if wanted by the user
        /// </summary>
        public void CloseShow()
        {
            CloseShow(false);
        }

        /// <summary>
        /// Closes the current show if wanted by the user
        /// </summary>
        /// <param name="skipModificationCheck">indicates whether to skip checking the modification-state of the show.</param>
        public void CloseShow(bool skipModificationCheck)
        {
            // With the check skipped, unsaved changes are discarded.
            bool closeShow = (skipModificationCheck ? true : SaveShowIfModified());

            if (closeShow)
            {
                //  Elemente im Player werden entfernt 
                ExecutePlayerCommand_ColorBlack();

                Show oldShow = _show;
                // SetNewShow(null, true) does not call CloseShow again, because that path needs
                // both shows to be non-null.
                SetNewShow(null, true);
                _showFilePath = null;
                if (ShowClosed != null)
                {
                    SetStatusBarText(Status.ShowClosed);
                    ShowClosed(this, oldShow);
                }
            }
        }

        /// <summary>
        /// Starts the handling of another series of undoable operations
        /// </summary>
        public void PushNewUndoHandler()
        {
            // Only the top handler may listen to the controller's change events. Otherwise one
            // change would be recorded by every stacked handler.
            if (_undoHandlers.Count > 0)
            {
               UndoHandler prevUndoHandler = _undoHandlers.Peek() as UndoHandler;
               WireUndoHandler(prevUndoHandler, false);
            }

            UndoHandler undoHandler = new UndoHandler();
            _undoHandlers.Push(undoHandler);
            WireUndoHandler(undoHandler, true);
        }

        /// <summary>
        /// Ends the handling of the last undoable operations
        /// </summary>
        /// <param name="copyChangesToUnderlayingHandler">Indicates whether the changes of the removed handler shall be transfered to the handler which will be active subsequentially.</param>
        public void PopLastUndoHandler(bool copyChangesToUnderlayingHandler)
        {
            // The bottom handler is never popped, so the stack always keeps at least one handler
            // for CurrUndoHandler.
            if (_undoHandlers.Count > 1)
            {
                UndoHandler undoHandler = _undoHandlers.Pop() as UndoHandler;
                // Switch linking off before unwiring so the popped handler does not keep an open
                // linked group.
                undoHandler.UndoLinking = false;
                WireUndoHandler(undoHandler, false);

                UndoHandler prevHandler = _undoHandlers.Peek() as UndoHandler;
                // Rewire the underlying handler before copying changes into it, so it becomes the
                // only listener again.
                WireUndoHandler(prevHandler, true);
                if (copyChangesToUnderlayingHandler)
                {
                    // Merging the popped handler's changes lets the whole nested operation be
                    // undone as part of the underlying history.
                    prevHandler.CopyHandler(undoHandler);
                }
            }
        }

        /// <summary>
        /// Enables or disables the observation of undoable changes
        /// </summary>
        /// <param name="observationOn">True to enable observation, false to disable.</param>
        public void SetUndoObservation(bool observationOn)
        {
            // While observation is off, model events are not recorded, for example during loading.
            CurrUndoHandler.IgnoringEvents = !observationOn;
        }

        /// <summary>
        /// Turns the handling of linked events on or off.
        /// </summary>
        /// <param name="linkingOn">True to activate linking, false to de-activate.</param>
        public void SetUndoLinking(bool linkingOn)
        {
            CurrUndoHandler.UndoLinking = linkingOn;
        }

        /// <summary>
        /// Gets the current state of the handling of linked events.
        /// </summary>
        /// <returns>The current linking state.</returns>
        public bool GetUndoLinkingState()
        {
            return CurrUndoHandler.UndoLinking;
        }

        /// <summary>
        /// Undo the changes that happened in the most recent scope.
        /// </summary>
        public void Undo()
        {
            try
            {
                CurrUndoHandler.Undo();
            }
            catch (Exception e)
            {
                _log.Error("Error during the undo-operation: " + e.Message, e);
                if (e.Message != null && e.Message != string.Empty)
                {
                    string message = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error during the undo-operation:");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                    message = message + "\r\n\r\n" + e.Message;
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Command states and the modified flag are updated even when undo threw, because the
            // history may have changed partly.
            _form.UpdateCommandStates();
            UpdateModificationStateAfterUndoRedo();

        }

        /// <summary>
        /// Redo the most recently undone changes.
        /// </summary>
        public void Redo()
        {
            try
            {
                CurrUndoHandler.Redo();
            }
            catch (Exception e)
            {
                _log.Error("Error during the undo-operation: " + e.Message, e);
                if (e.Message != null && e.Message != string.Empty)
                {
                    string message = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error during the redo-operation:");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                    message = message + "\r\n\r\n" + e.Message;
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            // Updated after redo as after undo, including after a failure.
            _form.UpdateCommandStates();
            UpdateModificationStateAfterUndoRedo();
        }

        /// <summary>
        /// Deletes all entries from the redo-stack.
        /// </summary>
        /// <remarks>
        /// Is typically called immediately before a new undo-able change is added to the current undo-handler
        /// because a new change shadows all previous undone changes
        /// because otherwise redo would be possible and doesn't make sense.
        /// </remarks>
        public void ClearRedoStack()
        {
            CurrUndoHandler.ClearRedoStack();
        }

        #endregion

        #region Cluster / Player Methods



        /// <summary>
        /// Sends the given player-message.
        /// </summary>
        /// <param name="commandIdx">the index ofthe player-command configured in the AppConfiguration file</param>
        public void ExecutePlayerCommand(string commandIdx)
        {
            // commandIdx must be a decimal index into the configured PlayerCommands. A non-numeric
            // string throws FormatException and an index outside the list throws.
            PlayerCommand command = AppConfiguration.PlayerCommands[Int32.Parse(commandIdx)] as PlayerCommand;
            if (command.Command == "UNIVIEW-HIDE" || command.Command == "UNIVIEW-SHOW")
            {
                // These two commands go over a direct TCP connection to the cluster master, not
                // through the cluster. The cluster does not need to be started for this.
                if (_clusterConfig == null) return;
                Socket univiewSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                int port = 22000;
                IPAddress univiewIpAddress = IPAddress.Parse(_clusterConfig.MasterAddress);
                IPEndPoint remoteEP = new IPEndPoint(univiewIpAddress, port);
                try
                {
                    univiewSocket.Connect(remoteEP);
                }
                catch (Exception)
                {
                    // If the connection fails, the command is dropped silently.
                    return;
                }

                if (command.Command == "UNIVIEW-HIDE")
                {
                    if (univiewSocket != null)
                    {
                        byte[] byteArray = Encoding.ASCII.GetBytes("system.hidewindow");
                        try
                        {
                            univiewSocket.Send(byteArray);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                else if (command.Command == "UNIVIEW-SHOW")
                {
                    if (univiewSocket != null)
                    {
                        byte[] byteArray = Encoding.ASCII.GetBytes("system.showwindow");
                        try
                        {
                            univiewSocket.Send(byteArray);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }

                // The socket is closed on every path after a successful connect.
                univiewSocket.Close();
            }
            else
            {


                // Other commands are dropped silently when there is no cluster or it is not
                // running.
                if (_cluster != null && _cluster.IsClusterStarted)
                {
                    bool okOrYes = true;
                    if (command.Parameters.Count > 0)
                    {
                        using (ParameterDialog parameterDialog = new ParameterDialog(command.DisplayName,command)) 
                        {
                            // Commands with parameters are sent only if the user confirms the
                            // dialog. The command string is sent as configured; the parameter
                            // dialog is given the command object itself.
                            okOrYes = (DialogResult.OK == parameterDialog.ShowDialog());
                        }
                    }
                    if (okOrYes)
                    {
                        _cluster.ProcessStringCommand(command.Command);
                    }
                }
            }
        }

        public void ExecuteExternalDeviceCommand(string commandIndex)
        {
            int offsetToHandle = 4;
            int commandIndexTemp = -1;
            if (commandIndex.IndexOf("command") != -1)
            {
                // Accepts either a plain zero-based index or a one-based "commandN" form. For
                // example, "command3" takes the text after the 7-character prefix, 3, and uses
                // index 2, while "2" is used as index 2 directly.
                commandIndexTemp = System.Convert.ToInt32(commandIndex.Substring(7, commandIndex.Length - 7)) - 1;
            }
            else
            {
                commandIndexTemp = System.Convert.ToInt32(commandIndex);
            }
            Cmd command = Globals.externalDeviceCommands[commandIndexTemp] as Cmd;
            string displayName = command.DisplayName;
            // The display name has the form "device|command name". The first part selects the
            // device and the second is used for dialog text and the "Load File ..." check.
            string[] parsedString = displayName.TrimStart('_').Split('|');
            if (parsedString.Length > 2) parsedString = new string[] { parsedString[1], parsedString[2] };
            string device = parsedString[0];
            AnalogDevice device_ = Globals.analogDevices[GetIndexOfDevice(device)] as WelveRel.SelraZo.Gui.Model.AnalogDevice;

            if (command.HasParameter)
            {
                EnterParameterDialog enterParameter = new EnterParameterDialog();
                enterParameter.SetLabel(GetDialogText(device_, parsedString[0], parsedString[1]));
                if (parsedString[1] == "Load File ...")
                {
                    enterParameter.parameterText.Width = 360;
                    enterParameter.openFileButton.Visible = true;
                }

                enterParameter.ShowDialog();
                if (enterParameter.DialogResult == DialogResult.OK)
                {
                    command.Parameter = enterParameter.GetParameter();
                }
                else
                {
                    return;
                }
            }

            // When the port was already open it is left open after sending. Only a port opened
            // here is closed at the end.
            bool openCloseCOM = true;
            if (device_.Port != "")
            {
                if (device_.comPort.Opened)
                {
                    openCloseCOM = false;
                }
                else
                {
                    device_.comPort.Open(device_.Port, device_.Settings);
                }
            }
            else if (device_.Addresses != "" && !this.projectorControlCopy.Visible)
            {
                if (!device_.OpenTCPConnections())
                {
                    return;
                }              
            }

            if (device_.Device == "Timecode Generator" && command.Id.IndexOf("FPS") > -1)
            {
                // The frame rate is read from the last two characters of the command id. For
                // example, an id ending in "25" sets fps to 25.
                int fps = Convert.ToInt32(command.Id.Substring(command.Id.Length - 2, 2));
                ((TimeCodeGenerator)device_).fps = fps;
            }

            if (command.Command != null)
            {
                string commandToSend = null;
                if (device != "Crestron")
                {
                    if (device == "Universarium" && command.Command == "F_L")
                    {
                        // For this device's load command, the cue-file extension is cut off the
                        // parameter. For example, "intro.cue" becomes "intro". Only the all-lower
                        // or all-upper spellings are matched.
                        if (command.Parameter.IndexOf(".cue") > -1)
                        {
                            command.Parameter = command.Parameter.Substring(0, command.Parameter.IndexOf(".cue"));
                        }
                        else if (command.Parameter.IndexOf(".CUE") > -1)
                        {
                            command.Parameter = command.Parameter.Substring(0, command.Parameter.IndexOf(".CUE"));
                        }
                    }
                    if (command.HasParameter)
                    {
                        // A parameter is appended after a single space.
                        commandToSend = command.Command + ' ' + command.Parameter;
                    }
                    else
                    {
                        commandToSend = command.Command;
                    }
                    if (device_.CrlfRequired == "true")
                    {
                        commandToSend = commandToSend + "\r\n";
                    }
                    device_.comPort.SendOverCOM(commandToSend);

                }
                else if (device == "Crestron")
                {
                    if (command.HasParameter)
                    {
                        // For this device the parameterised command is sent six times, once for
                        // each number from 1 to 6. The number replaces the text from the first '0'
                        // in the configured command. For example, a command "X0" with parameter
                        // "p" sends "X1 p]" through "X6 p]".
                        for (int i = 1; i <= 6; i++)
                        {
                            commandToSend = string.Format("{0}{1} {2}]", command.Command.Substring(0, command.Command.IndexOf('0')), i, command.Parameter);
                            device_.comPort.SendOverCOM(commandToSend);
                        }
                    }
                    else
                    {
                        commandToSend = command.Command;
                        device_.comPort.SendOverCOM(commandToSend);
                    }
                }
            }
            else if (command.ByteCommand != null)
            {
                bool sendCommand = true;
                if (command.HasParameter)
                {
                    if (device_.Device == "Spacegate")
                    {
                        //Lautstärke
                        int volume = 0;
                        try
                        {
                            volume = System.Convert.ToInt32(command.Parameter);
                            // The volume is clamped to 0..100 before being written into the
                            // command bytes. For example, 150 is sent as 100 and -5 as 0.
                            if (volume < 0)
                            {
                                volume = 0;
                            }
                            if (volume > 100)
                            {
                                volume = 100;
                            }
                            command.ByteCommand[5] = System.Convert.ToByte(volume);
                        }
                        catch (Exception)
                        {
                            string message = App.I18nHelper.GetString("externaldevice.projectionsystem.invalid.parameter");
                            string title = App.I18nHelper.GetString("messageBox.title.warning");
                            MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            sendCommand = false;
                        }

                        if (sendCommand)
                        {
                            Spacegate spacegate = device_ as Spacegate;
                            // The checksum byte is recomputed after the volume byte is changed, so
                            // it covers the new value.
                            command.ByteCommand[6] = spacegate.CalcSpacegateChecksum(command.ByteCommand);
                        }
                    }
                    else if (device_.Device == "Timecode Generator")
                    {
                        TimeCodeGenerator timeCodeGenerator = device_ as TimeCodeGenerator;
                        sendCommand = timeCodeGenerator.IncludeTimeInByteStream(command);
                    }
                    else if (device_.Device == "Sony")
                    {
                        //Helligkeit
                        SonyHandler sonyHandler = new SonyHandler();
                        // A brightness command is rebuilt from the percentage. While the projector
                        // control is visible, it is written there and nothing is sent directly.
                        if (command.ByteCommand[SonyHandler.INDEX_GROUP] == SonyHandler.GROUP_PICTURE && command.ByteCommand[SonyHandler.INDEX_SUBGROUP] == 0x00 && command.ByteCommand[SonyHandler.INDEX_ITEM] == SonyHandler.ITEM_BRIGHTNESS)
                        {
                            int brightnessPercentage = System.Convert.ToInt32(command.Parameter);
                            command.ByteCommand = sonyHandler.GetBrightnessCommand(brightnessPercentage);
                            if (this.projectorControlCopy.Visible)
                            {
                                projectorControlCopy.WriteToResource(command.ByteCommand);
                                return;
                            }
                        }
                    }
                    else if (device_.Device == "Pleiades Cove Light")
                    {
                        PleiadesHandler pleiadesHandler = new PleiadesHandler();
                        bool isCommandOk = pleiadesHandler.HandleCommand(ref command);
                        if (!isCommandOk)
                        {
                            sendCommand = false;
                        }
                    }
                    else if (device_.Device == "Fostex Audio")
                    {
                        // Fostex commands are sent and their replies are read inside
                        // HandleFostexCommand, so the shared send path below is skipped.
                        HandleFostexCommand(command, device_);
                        sendCommand = false;
                    }
                }
                else
                {
                    
                    if (device_.Device == "Sony")
                    {
                        if (command.ByteCommand[SonyHandler.INDEX_GROUP] == SonyHandler.GROUP_CONTROL)
                        {
                            // With the control hidden, the command is sent only to projectors
                            // whose status differs from the requested one. For example, a power
                            // command is sent only to a projector that is not already in the
                            // target power state. Each send goes to a single projector.
                            if (!this.projectorControlCopy.Visible)
                            {
                                (this.projectorControlCopy as WelveRel.SelraZo.Gui.View.Player.SonyControl).GetStatus();
                                ArrayList statusInfo = (this.projectorControlCopy as WelveRel.SelraZo.Gui.View.Player.SonyControl).SonyStatusInfo;
                                for (int i = 0; i < (this.projectorControlCopy as WelveRel.SelraZo.Gui.View.Player.SonyControl).NumProjectors; i++)
                                {
                                    SonyStatus projectorStatus = statusInfo[i] as SonyStatus;
                                    if ((command.ByteCommand[SonyHandler.INDEX_DATA] == SonyHandler.POWER_ON && projectorStatus.power == PowerStates.OFF) ||
                                       (command.ByteCommand[SonyHandler.INDEX_DATA] == SonyHandler.POWER_OFF && projectorStatus.power == PowerStates.ON))
                                    {
                                        device_.SendOverTCPSingle(i, command.ByteCommand);
                                    }
                                    else if ((command.Name == "Open Shutters" && projectorStatus.shutter == ShutterStates.CLOSED) ||
                                        (command.Name == "Close Shutters" && projectorStatus.shutter == ShutterStates.OPEN))
                                    {
                                        device_.SendOverTCPSingle(i, command.ByteCommand);
                                    }

                                }

                                sendCommand = false;
                            }
                            else if (this.projectorControlCopy.Visible)
                            {
                                if (command.Name == "Open Shutters")
                                {
                                    (this.projectorControlCopy as WelveRel.SelraZo.Gui.View.Player.SonyControl).ShutterAction = SonyHandler.SHUTTER_OPEN;
                                }
                                else if (command.Name == "Close Shutters")
                                {
                                    (this.projectorControlCopy as WelveRel.SelraZo.Gui.View.Player.SonyControl).ShutterAction = SonyHandler.SHUTTER_CLOSED;
                                }

                                projectorControlCopy.WriteToResource(command.ByteCommand);
                                sendCommand = false;
                            }
                        }
                    }
                    else if (device_.Device == "Fostex Audio")
                    {
                        HandleFostexCommand(command, device_);
                        sendCommand = false;
                    }
                }
                if (sendCommand)
                {
                    int hexNoRead = -1;
                    if (device_.Port != "")
                    {
                        if (device_.Device == "Spacegate")
                        {
                            //Initialize Spacegate-Mode if the communication with the Control has been closed before
                            (device_ as Spacegate).CheckAndOpenSpacegateControl();
                        }
                        device_.comPort.SendBytesOverCOM(command.ByteCommand);
                        // Wait briefly so the device can answer before its reply is read back.
                        Thread.Sleep(100);
                        device_.comPort.ReceiveBytesOverCOM(offsetToHandle, ref hexNoRead);
                    }
                    else if (device_.Addresses != "")
                    {
                        device_.SendOverTCPAll(command.ByteCommand);
                    }
                }
            }
            if (device_.Port != "")
            {
                if (openCloseCOM)
                {
                    device_.comPort.Close();
                }
            }
            else if (device_.Addresses != "" && !this.projectorControlCopy.Visible)
            {
                device_.CloseTCPConnections();
            }
        }

        private string GetDialogText(AnalogDevice ad, string deviceId, string commandName)
        {
            String dialogText = String.Format("Please enter the parameter for the {0} {1} command",
                deviceId, commandName.Substring(0, commandName.IndexOf(" ...")));

            if (ad.Device == "Pleiades Cove Light")
            {
                if (commandName.IndexOf("Fade") >= 0)
                {
                    dialogText += ". Format is duration [seconds];intensity [0-100%], e.g. 4.5;100";
                }
            }

            else if (ad.Device == "Fostex Audio")
            {
                dialogText += ". Format is hh:mm:ss.ff";
            }

            return dialogText;
        }

        private void HandleFostexCommand(Cmd command, WelveRel.SelraZo.Gui.Model.AnalogDevice ad)
        {
            FostexHandler fostexHandler = new FostexHandler();

            // For cue-with-data commands the payload is built from the parameter first. If that
            // fails, nothing is sent.
            if (command.Id.IndexOf("CueWithData") > -1 && !fostexHandler.GetCueWithDataCommand(command))
            {
                return;
            }

            ad.comPort.SendBytesOverCOM(command.ByteCommand);
            fostexHandler.HandleResponse(ad, command.Name);
        }

        private int GetIndexOfDevice(string deviceName)
        {
            int index = -1;
            // Returns the position of the first device whose name matches.
            for (int i = 0; i < Globals.deviceIndices.Count; i++)
            {
                index = i;
                if (Globals.deviceIndices[i].ToString() == deviceName)
                {
                    break;
                }
            }
            return index;
        }

        /// <summary>
        /// Sends the given player-message.
        /// </summary>
        /// <param name="commandString">the command-string</param>
        public void ExecutePlayerCommandDirectly(string commandString)
        {
            if (_cluster != null && _cluster.IsClusterStarted )
            {
                _cluster.ProcessStringCommand(commandString);
            }
        }

        public void ExecutePlayerCommand_ColorBlack()
        {
            // Loading a solid black colour clears everything currently shown on the player. This
            // is a no-op when the cluster is not running.
            this.ExecutePlayerCommandDirectly("LOAD graphics:color:0 0 0");

        }

        /// <summary>
        /// Creates new resources, optionally shows file-open dialogs etc.
        /// </summary>
        /// <param name="resourceType">the type of the respective to be created loadable-resource</param>
        public void CreateMultipleLoadableResources(Type resourceType )
        {
            if (!resourceType.IsSubclassOf(typeof(LoadableResource)))
            {
                return;
            }
           // A live video resource has no file, so it is created directly with a null path and no
           // file dialog.
           if ( resourceType.Equals(typeof(LiveVideoResource)) ) 
           {
               bool dummy = false;
               this._showObjectInitializer.InitializeLoadableResource(new LiveVideoResource(),null, true, true, true, ref dummy, ref dummy);
               return;
           }
           if (resourceType.Equals(typeof(UniviewResource)))
           {
               src.WelveRel.SelraZo.Gui.View.TimelineEditor.ChooseUniviewLiveShowDialog dialog = new src.WelveRel.SelraZo.Gui.View.TimelineEditor.ChooseUniviewLiveShowDialog(App.form.Location, App.form.Size);
               dialog.ShowDialog(App.form);
               // A null type means the dialog was cancelled. Types other than "live" fall through
               // to the normal file selection.
               if (dialog.type == null)
               {
                   return;
               }
               else if (dialog.type == "live")
               {
                   LoadableResource newResource = Activator.CreateInstance(resourceType) as LoadableResource;
                   bool dummy = false;
                   this._showObjectInitializer.InitializeLoadableResource(newResource, "Uniview Live", true, false, true, ref dummy, ref dummy);
                   return;
               }
           }

            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                LoadableResource resTemplate = Activator.CreateInstance(resourceType) as LoadableResource;
                PrepareOpenFileDialog(dialog, resTemplate, true);
                
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    
                    TextureMapping mapping = TextureMapping.Unspecified;
                    bool noMoreMessages = false;
                    bool cancelLoading = false;
                    int i = 0;
                    for (; i < dialog.FileNames.Length; i++)
                    {
                        bool showErrorMessages = false;
                        // Error messages are shown per file only when a single file was selected.
                        if (dialog.FileNames.Length == 1)
                        {
                            showErrorMessages = true;
                        }

                        LoadableResource aRes = Activator.CreateInstance(resourceType) as LoadableResource;
                        mapping = this._showObjectInitializer.InitializeLoadableResource(aRes, dialog.FileNames[i], true, true, showErrorMessages, ref noMoreMessages, ref cancelLoading);
                        if (cancelLoading) 
                        {
                            break;
                        }
                        // Once the initializer reports noMoreMessages, the rest of the files are
                        // handled by the loop below instead.
                        if (noMoreMessages)
                        {
                            break;
                        }
                        
                    }

                    if (noMoreMessages && !cancelLoading)
                    {
                        bool dummy = false;
                        // i is incremented first, because the file at i was already handled in the
                        // loop above. The remaining files are added silently and get the mapping
                        // chosen for that file.
                        for (i++; i < dialog.FileNames.Length; i++)
                        {
                            LoadableResource aRes = Activator.CreateInstance(resourceType) as LoadableResource;
                            this._showObjectInitializer.InitializeLoadableResource(aRes, dialog.FileNames[i], true, false, true, ref dummy, ref dummy);
                            (aRes as TextureResource).Mapping = mapping;
                        }
                    }

                    // The folder of the chosen files is remembered for each resource type,
                    // matching the initial folders set in PrepareOpenFileDialog.
                    if (resTemplate is AudioResource)
                    {
                        UserConfiguration.AudioResourceDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                    else if (resTemplate is ImageResource)
                    {
                        UserConfiguration.ImageResourceDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                    else if (resTemplate is FixedVideoResource)
                    {
                        UserConfiguration.VideoResourceDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                    else if (resTemplate is PlanetariumResource)
                    {
                        UserConfiguration.PlanetariumResourceDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                    else if (resTemplate is UniviewResource)
                    {
                        UserConfiguration.UniviewResourceDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                    else if (resTemplate is ExternalConfigResource)
                    {
                        UserConfiguration.ExternalConfigResourceDirectory = Path.GetDirectoryName(dialog.FileName);
                    }
                }
            }
        }

        /// <summary>
        /// Deletes a show-object, allowing for undo
        /// </summary>
        /// <param name="obj">the show-object to delete</param>
        /// <param name="confirmation">whether the user shall confirm deletion</param>
        /// <param name="numObjects">the overall number of objects to delete (inlcuding <code>obj</code>)</param>
        /// <returns>1 if the object was deleted, 2 if the user refused the deletion of a resource, otherwise 0</returns>
        public int DeleteShowObject(ShowObjectBase obj, bool confirmation, int numObjects)
        {
            // Record the undo count so a partly completed deletion can be rolled back if it
            // throws.
            int numUndoChangesBefore = NumUndoChangesAvailable;
            try
            {
                // Linking groups all cascaded removals of this deletion into one undo step.
                SetUndoLinking(true);
                int overallResult = 0;

                
                if (_show == null)
                {
                    overallResult = 0;
                }
                // This chain is a plain if, not else-if, on the null-show check above, so a null
                // show still reaches the type checks.
                if (obj is Layer)
                {
                    
                    string message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.layer", "Do you really want to remove the layer?");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        _show.LayerList.RemoveLayer(obj as Layer);
                        overallResult = 1;
                    }
                   
                }
                else if (obj is Resource)
                {
                    bool resourceIsReferenced = false;
                    // Scan every media object for a reference to this resource. The result only
                    // selects the confirmation text; removing the referencing media objects is
                    // left to the model.
                    foreach (Chapter chapter in _show.Chapters)
                    {
                        foreach (Track track in chapter.Tracks)
                        {
                            foreach (MediaObject mo in track.MediaObjects)
                            {
                                if (mo is IMediaObjectWithResource && (mo as IMediaObjectWithResource).Resource == obj as Resource)
                                {
                                    resourceIsReferenced = true;
                                }
                            }
                            
                        }
                    }
                    string message = "";
                    if (confirmation)
                    {
                        
                        if (resourceIsReferenced)
                        {
                            if (numObjects == 1)
                            {
                            

                            message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.resource.with.mediaObjects",
                                "The resource is referenced by media-objects that will also be deleted.\r\nDo you really want to proceed?",
                            "\r\n");
                            }
                            else if (numObjects > 1)
                            {
                                message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.resource.with.mediaObjects.several",
                                "The resources are referenced by media-objects that will also be deleted.\r\nDo you really want to proceed?",
                                "\r\n");
                            }
                        }
                        else
                        {
                            if (numObjects ==1)
                            { 
                                message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.resource", "Do you really want to remove the resource?");
                            }
                            else if (numObjects >1)
                            { 
                                message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.resource.several", "Do you really want to remove the resources?");
                            }
                        }
                        string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                        DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                        if (result == DialogResult.Yes)
                        {
                            _show.ResourceList.RemoveResource(obj as Resource);
                            overallResult = 1;
                        }
                        else if (result == DialogResult.No)
                        {
                            // 2 tells the caller the user refused, so a multi-selection deletion
                            // can react, for example by stopping.
                            overallResult = 2;
                        }
                    }
                    else
                    {
                        _show.ResourceList.RemoveResource(obj as Resource);
                        overallResult = 1;
                    }
                }
                else if (obj is Chapter)
                {
                    
                    string message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.chapter", "Do you really want to remove the chapter?");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        _show.RemoveChapter(obj as Chapter);
                        overallResult = 1;
                    }
                   
                }
                else if (obj is Track)
                {
                    Track track = obj as Track;
                    string message;
                    if( track.NumMediaObjects() > 0)
                    {
                    message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.track.with.mediaObjects",
                        "There are media-objects on this track that will also be deleted.\r\nDo you really want to proceed?",
                        "\r\n");
                    }
                    else
                    {
                        message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.track", "Do you really want to remove the track?");
                    }
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        track.Chapter.RemoveTrack(track);
                        overallResult = 1;
                    }
                }
                else if (obj is MediaObjectGroup)
                {
                    string message = App.I18nHelper.GetStringIfDefined(
                        "controller.confirm.remove.mediaObjectGroup",
                        "Do you really want to delete the mediaObjectGroup?\r\nAll grouped media-objects will also be deleted.","\r\n");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        MediaObjectGroup group = obj as MediaObjectGroup;
                        // Copy the member list before removing the group, because removing members
                        // changes the group's collection.
                        IList memberList = new ArrayList(group.MediaObjects);
                        group.OwningChapter.RemoveMediaObjectGroup(group);
                        foreach (MediaObject member in memberList)
                        {
                            // Members are removed from their tracks after the group is gone.
                            // OnMemberRemoved would otherwise remove an emptied group a second
                            // time.
                            member.Track.RemoveMediaObject(member, true);
                        }
                        overallResult = 1;
                    }
                }
                else if (obj is ExternalCommand)
                {

                    string message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.externalcommand", "Do you really want to delete the External command?");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        ExternalCommand command = obj as ExternalCommand;
                        command.OwningChapter.RemoveExternalCommand(command);
                        overallResult = 1;
                    }
                }
                else if (obj is Trigger)
                {
                    string message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.trigger", "Do you really want to delete the trigger?");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Trigger trigger = obj as Trigger;
                        trigger.OwningChapter.RemoveTrigger(trigger);
                        overallResult = 1;
                    }
                }
                else if (obj is Bookmark)
                {
                    string message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.bookmark", "Do you really want to delete the bookmark?");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Bookmark bookmark = obj as Bookmark;
                        bookmark.OwningChapter.RemoveBookmark(bookmark);
                        overallResult = 1;
                    }
                }
                else if (obj is MediaObject)
                {
                    string message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.mediaObject", "Do you really want to delete the media object?");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    message += "\r\n ID: '" + (obj as MediaObject).Id + "'.";
                    if (obj is VisualMediaObjectWithResourceBase)
                    {
                        message += " Resource: '" + (obj as VisualMediaObjectWithResourceBase).ResourceId + "'";
                    }
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        MediaObject mediaObject = obj as MediaObject;
                        mediaObject.Track.RemoveMediaObject(mediaObject, true);
                        overallResult = 1;
                    }
                }
                else if (obj is Animation)
                {
                    string message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.animation", "Do you really want to remove the animation?");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        Animation animation = obj as Animation;
                        animation.MediaObject.RemoveAnimation(animation);
                        overallResult = 1;
                    }
                }
                else if (obj is KeyFrame)
                {
                    string message = App.I18nHelper.GetStringIfDefined("controller.confirm.remove.keyFrame", "Do you really want to remove the key-frame?");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.question", "SelraZo - Question");
                    DialogResult result = MessageBox.Show(message, title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (result == DialogResult.Yes)
                    {
                        KeyFrame keyFrame = obj as KeyFrame;
                        keyFrame.Animation.RemoveKeyFrame(keyFrame);
                        overallResult = 1;
                    }
                }

                SetUndoLinking(false);
                
                return overallResult;
            }
            catch (Exception ex)
            {
                SetUndoLinking(false);
                // Roll back only if this call actually recorded changes before failing.
                if (numUndoChangesBefore < NumUndoChangesAvailable)
                { 
                    this.Undo();
                }
 
                _log.Error("Error while deleting the show object " + obj, ex);
                if (ex.Message != null && ex.Message != string.Empty)
                {
                    string message = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix",
                        "Error while deleting the selected show-object:");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                    message = message + "\r\n\r\n" + ex.Message;
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                return 0;
            }
        }

        #endregion

        #region Misc. Methods

        /// <summary>
        /// Sets the form's status-bar text to show the given status-information
        /// </summary>
        /// <param name="status">The status to display</param>
        public void SetStatusBarText(Status status)
        {
            // A status without text clears the status bar.
            string text = string.Empty;

            switch(status)
            {
                case Status.NewShowCreated :
                    text = App.I18nHelper.GetString("status.new.show.created") + ".";
                    break;
                case Status.ShowClosed :
                    text = App.I18nHelper.GetString("status.show.closed") + ".";
                    break;
                case Status.ShowLoaded :
                    text = App.I18nHelper.GetString("status.show.loaded") + ".";
                    break;
                case Status.ShowLoadedAndIDsGenerated:
                    text = App.I18nHelper.GetString("status.show.loaded.and.ids.generated") + ".";
                    break;
                case Status.ShowSaved :
                    text = App.I18nHelper.GetString("status.show.saved") + ".";
                    break;
                case Status.RevertedToSaved :
                    text = App.I18nHelper.GetString("status.reverted.to.saved.show") + ".";
                    break;
                case Status.ClusterStarted :
                    text = App.I18nHelper.GetString("status.cluster.started") + ".";
                    break;
                case Status.ClusterStopped :
                    text = App.I18nHelper.GetString("status.cluster.stopped") + ".";
                    break;
                default:
                    text = string.Empty;
                    break;
            }

            SetStatusBarText(text);
        }

        /// <summary>
        /// Sets the form's status-bar text to the given text
        /// </summary>
        /// <param name="text">The text to display</param>
        public void SetStatusBarText(string text)
        {
            _form.SetStatusBarText(text);
        }

        /// <summary>
        /// Toggles the visibility of the profiling console 
        /// and updates the view.
        /// </summary>
        public void ToggleConsole()
        {
            _playerController.ToggleConsole();
        }

        #endregion

        #region Resource intitialization 

        private string _imageFileFilter;
        private string _videoFileFilter;
        private string _audioFileFilter;
        private string _genericFileFilter;
        private string _allFilesFilter;
        private IDictionary _imageExtensions;
        private IDictionary _videoExtensions;
        private IDictionary _audioExtensions;
        private IDictionary _genericExtensions;
        private IDictionary _allExtensions;


        /// <summary>
        /// Makes the given dialog fit to the type of the loadable-resource
        /// </summary>
        /// <param name="diag">The respectively to initialize open-file-dialog</param>
        /// <param name="resource">Resource to use as template for adjusting the dialog</param>
        /// <param name="multiselect">indicates whether the dialog allows selecting several files</param>
        public void PrepareOpenFileDialog(OpenFileDialog diag, Resource resource, bool multiselect)
        {
            // initialize file-filter
            string filter = AppendFileFilter(((LoadableResource)resource).FileFilter,
                                             _genericFileFilter);
            diag.Filter = filter; 

            // initialize multiselect flag
            diag.Multiselect = multiselect;

            // initialize initial directory
            string initialDir = diag.InitialDirectory;

            if (resource is AudioResource)
            {
                initialDir = UserConfiguration.AudioResourceDirectory;
            }
            else if (resource is ImageResource)
            {
                initialDir = UserConfiguration.ImageResourceDirectory;
            }
            else if (resource is FixedVideoResource)
            {
                initialDir = UserConfiguration.VideoResourceDirectory;
            }
            else if (resource is PlanetariumResource)
            {
                initialDir = UserConfiguration.PlanetariumResourceDirectory;
            }
            else if (resource is UniviewResource)
            {
                initialDir = UserConfiguration.UniviewResourceDirectory;
            }
            else if (resource is ExternalConfigResource)
            {
                initialDir = UserConfiguration.ExternalConfigResourceDirectory;
            }
            diag.InitialDirectory = initialDir;


        }

        /// <summary>
        /// Makes the given resource a file-based and complies with its enclosed file-info
        /// </summary>
        /// <param name="resource">The resource to set its file-info to.</param>
        /// <param name="filePath">The path to the resource's file containing its display-content.</param>
        /// <param name="appendToShow">flag indicating whether the given resource shall be appended to the list of resources of the show after its intitializaation</param>
        /// <param name="setTextureMapping">flag indicating whether the resource shall determine and set the textore mapping type (the editor UI depends on it)</param>
        public void InitializeLoadableResource(LoadableResource resource, string filePath, bool appendToShow, bool setTextureMapping)
        {
            bool dummy = false;
            _showObjectInitializer.InitializeLoadableResource(resource, filePath, appendToShow, setTextureMapping, true, ref dummy, ref dummy);
        }

        /// <summary>
        /// Does all the adjustments to given resource needed for technical reasons
        /// </summary>
        /// <param name="resource">The resource to set its file-info to.</param>
        /// <param name="appendToShow">flag indicating whether the given resource shall be appended to the list of resources of the show after its intitializaation</param>
        /// <param name="setTextureMapping">flag indicating whether the resource shall determine and set the textore mapping type (the editor UI depends on it)</param>
        public bool InitializeNewResource(Resource resource,
            bool appendToShow, bool setTextureMapping)
        {
            return _showObjectInitializer.InitializeNewResource(resource, appendToShow, setTextureMapping);
        }

        public FontResource GetSelectedFontResource()
        {
            return _form.GetSelectedFontResource();
        }

        #endregion

        #region Checking for incomplete parameters funxtions

        /// <summary>
        /// Checks that all external commands of the show are complete and shows the problems found.
        /// </summary>
        /// <returns>true if all external commands are complete, otherwise false</returns>
        public bool CheckExternalCommandParameters()
        {
            System.Collections.ArrayList arrayOfCommandsMissingCommands = new System.Collections.ArrayList();
            System.Collections.ArrayList arrayOfCommandsMissingParameters = new System.Collections.ArrayList();
            System.Collections.ArrayList arrayOfWrongCommands = new System.Collections.ArrayList();
            System.Collections.ArrayList arrayOfCommandsWithWrongParameters = new System.Collections.ArrayList();
            for (int i = 0; i < _show.NumChapters(); i++)
            {
                Chapter chapter = _show.GetChapter(i);
                IList arrayOfCommandsInChapter = chapter.ExternalCommands;
                for (int j = 0; j < arrayOfCommandsInChapter.Count; j++)
                {
                    ExternalCommand commandInChapter = arrayOfCommandsInChapter[j] as ExternalCommand;
                    if (commandInChapter.Command == null)
                    {
                        arrayOfCommandsMissingCommands.Add(commandInChapter);
                    }
                    else
                    {
                        if (commandInChapter.parameterRequired == true)
                        {
                            if (commandInChapter.Parameter == "" || commandInChapter.Parameter == null)
                            {
                                arrayOfCommandsMissingParameters.Add(commandInChapter);
                                continue;
                            }
                        }

                        if (commandInChapter.Device == "Pleiades Cove Light")
                        {
                            //This Part implements the check for a valid Pleiades Command
                            PleiadesHandler pleiadesHandler = new PleiadesHandler();
                            pleiadesHandler.CheckExternalCommand(commandInChapter, ref arrayOfWrongCommands, ref arrayOfCommandsWithWrongParameters);
                        }
                    }
                    
                }
            }
            string errorInformation = "";

            if (arrayOfCommandsMissingCommands.Count > 0)
            {
                errorInformation += App.I18nHelper.GetStringIfDefined(
                    "controller.unspecified.externalcommand.command",
                    "Please specify a Command for the following ExternalCommands before syncing:");
                errorInformation += "\r\n\r\n";
                
                foreach (ExternalCommand command in arrayOfCommandsMissingCommands)
                {
                    errorInformation += (command.Description + " (" +
                        command.Device + " > [unspecified])\r\n");
                }

                string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                MessageBox.Show(errorInformation, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }

            errorInformation = "";
            if (arrayOfCommandsMissingParameters.Count > 0)
            {
                errorInformation += App.I18nHelper.GetStringIfDefined(
                    "controller.unspecified.externalcommand.parameters",
                    "Please specify a Parameter for the following ExternalCommands before syncing:");
                errorInformation += "\r\n\r\n";

                foreach (ExternalCommand command in arrayOfCommandsMissingParameters)
                {
                    errorInformation += (command.Description + " (" +
                        command.Device + " > " + command.Command + ")\r\n");
                }
            }

            if (arrayOfWrongCommands.Count > 0)
            {
                if (arrayOfCommandsMissingParameters.Count > 0)
                {
                    errorInformation += "\r\n\r\n";
                }
                errorInformation += "The parameters of the following Pleiades commands don't have the correct format:\r\n\r\n";
                for (int i = 0; i < arrayOfWrongCommands.Count; i++)
                {
                    ExternalCommand command = arrayOfCommandsWithWrongParameters[i] as ExternalCommand;
                    string wrongCommandInformation = arrayOfWrongCommands[i] as string;
                    errorInformation += string.Format("{0}: {1}\r\n", command.Description, wrongCommandInformation);
                }
            }

            if (arrayOfCommandsMissingCommands.Count > 0 || arrayOfCommandsMissingParameters.Count > 0 || arrayOfWrongCommands.Count > 0)
            {
                string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                MessageBox.Show(errorInformation, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;
            }
            return true;
        }
        #endregion

        #region Projection-System check & send

        /// <summary>
        /// Makes sure the Spacegate control is opened
        /// if the show contains commands for the Spacegate device
        /// </summary>
        public void CheckSpacegateControl()
        {
            // The control is opened once, for the first Spacegate command found, and the scan then
            // stops.
            foreach (Chapter chapter in _show.Chapters)
            {
                foreach (ExternalCommand command in chapter.ExternalCommands)
                {
                    if (command.Device == "Spacegate")
                    {
                        Spacegate spacegateControl = GuiHelper.Instance.GetAnalogDeviceByName("Spacegate") as Spacegate;
                        spacegateControl.CheckAndOpenSpacegateControl();
                        return;
                    }
                }
            }
        }

        public void SendDMXProtocol(DMXProtocol protocol)
        {
            // _cluster is null when there is no valid cluster configuration.
            _cluster.DMXUpdate(protocol);
        }

        /// <summary>
        /// Reads the media-infos provided by the XML-files.
        /// </summary>
        /// <param name="show">the show to use</param>
        /// <returns>true if the show was modified</returns>
        private bool InitializeTextureResources(Show show)
        {
            bool showWasModified = false;


            foreach (Resource aRes in show.ResourceList.Resources) 
            {
                if (aRes is TextureResource)
                {
                    (aRes as TextureResource).CheckMediaInfo();
                }
            }

            foreach (Chapter chapter in show.Chapters)
            {
                foreach (MediaObject panormaMo in chapter.GetMediaObjectsByType(typeof(Panorama)))
                {
                    Panorama panorma = panormaMo as Panorama;
                    TextureResource panoramaRes = panorma.Resource as TextureResource;
                    // The height is recalculated once and the flag is cleared, so the next load
                    // does not repeat it and the show is saved with the new height.
                    if (panoramaRes.RecalculateHeight)
                    {
                        panorma.CalculateHeight();
                        panoramaRes.RecalculateHeight = false;
                        showWasModified = true;
                    }
                }
            }
            return showWasModified;
        }

        private void LogCmd(byte[] cmd)
        {
            string logString = "Sending the following byte command: ";
            for (int i = 0; i < cmd.Length; i++)
            {
                // Bytes are logged as decimal values separated by spaces. For example, {1, 255} is
                // logged as "1 255 ".
                logString += Convert.ToInt32(cmd[i]).ToString() + ' ';
            }
            _log.Info(logString);
        }
        #endregion

        #region Controll user action

        #region shared on all lists

        public void OnDeleteSelected()
        {
            // Delete only acts while the editor view is shown.
            if (_form.EditorControl.Visible)
            {
                this._editorController.OnDeleteSelected();
            }
        }

        #endregion

        #region proxy -> model

        /// <summary>
        /// Delegated property-change from the show - we just pass it on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="propDesc">descriptor telling which property was changed</param>
        private void OnPropertyChanged(ShowObjectBase sender, PropertyDescriptor propDesc)
        {
            if (ShowObjectPropertyChanged != null)
            {
                ShowObjectPropertyChanged(sender, propDesc);
            }
            // Any property change marks the show as modified, after subscribers, including undo
            // handlers, have seen it.
            SetShowWasModified(true);
        }

        /// <summary>
        /// Wires e new chapter to its show's event-handling
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new chapter</param>
        /// <param name="newChapter">the new chapter</param>
        private void OnChapterAdded(Show sender, int idx, Chapter newChapter)
        {
            // Each handler added here must be removed in OnChapterReplaced, OnChapterRemoved and
            // SetNewShow. Otherwise events would be handled twice or leak.
            newChapter.PropertyChanged += OnPropertyChanged;

            newChapter.TrackAdded += OnTrackAdded;
            newChapter.TrackRemoved += OnTrackRemoved;
            newChapter.TrackReplaced += OnTrackReplaced;

            newChapter.BookmarkAdded += OnBookmarkAdded;
            newChapter.BookmarkRemoved += OnBookmarkRemoved;
            newChapter.BookmarkReplaced += OnBookmarkReplaced;
            
            newChapter.TriggerAdded += OnTriggerAdded;
            newChapter.TriggerRemoved += OnTriggerRemoved;
            newChapter.TriggerReplaced += OnTriggerReplaced;
            
            newChapter.ExternalCommandAdded += OnExternalCommandAdded;
            newChapter.ExternalCommandRemoved += OnExternalCommandRemoved;
            newChapter.ExternalCommandReplaced += OnExternalCommandReplaced;
            
            newChapter.MediaObjectGroupAdded += OnMediaObjectGroupAdded;
            newChapter.MediaObjectGroupRemoved += OnMediaObjectGroupRemoved;
            newChapter.MediaObjectGroupReplaced += OnMediaObjectGroupReplaced;
            
            newChapter.DurationChanged += OnChapterDurationChanged;
            
            if (ChapterAdded != null) ChapterAdded(sender, idx, newChapter);
            // Newly added objects are selected so the editor shows them at once. This also happens
            // during undo and redo.
            _editorController.SelectObject(newChapter, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old chapter event-handling of the show with the new chapter's event-handling.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new chapter</param>
        /// <param name="oldChapter">the old chapter</param>
        /// <param name="newChapter">the new chapter</param>
        private void OnChapterReplaced(Show sender, int idx, Chapter oldChapter, Chapter newChapter)
        {
            // remove old
            oldChapter.PropertyChanged -= OnPropertyChanged;
            
            oldChapter.TrackAdded -= OnTrackAdded;
            oldChapter.TrackRemoved -= OnTrackRemoved;
            oldChapter.TrackReplaced -= OnTrackReplaced;

            oldChapter.BookmarkAdded -= OnBookmarkAdded;
            oldChapter.BookmarkRemoved -= OnBookmarkRemoved;
            oldChapter.BookmarkReplaced -= OnBookmarkReplaced;
            
            oldChapter.TriggerAdded -= OnTriggerAdded;
            oldChapter.TriggerRemoved -= OnTriggerRemoved;
            oldChapter.TriggerReplaced -= OnTriggerReplaced;

            oldChapter.ExternalCommandAdded -= OnExternalCommandAdded;
            oldChapter.ExternalCommandRemoved -= OnExternalCommandRemoved;
            oldChapter.ExternalCommandReplaced -= OnExternalCommandReplaced;
            
            oldChapter.MediaObjectGroupAdded -= OnMediaObjectGroupAdded;
            oldChapter.MediaObjectGroupRemoved -= OnMediaObjectGroupRemoved;
            oldChapter.MediaObjectGroupReplaced -= OnMediaObjectGroupReplaced;

            oldChapter.DurationChanged -= OnChapterDurationChanged;

            // set new
            newChapter.PropertyChanged += OnPropertyChanged;

            newChapter.TrackAdded += OnTrackAdded;
            newChapter.TrackRemoved += OnTrackRemoved;
            newChapter.TrackReplaced += OnTrackReplaced;

            newChapter.BookmarkAdded += OnBookmarkAdded;
            newChapter.BookmarkRemoved += OnBookmarkRemoved;
            newChapter.BookmarkReplaced += OnBookmarkReplaced;
            
            newChapter.TriggerAdded += OnTriggerAdded;
            newChapter.TriggerRemoved += OnTriggerRemoved;
            newChapter.TriggerReplaced += OnTriggerReplaced;

            newChapter.ExternalCommandAdded += OnExternalCommandAdded;
            newChapter.ExternalCommandRemoved += OnExternalCommandRemoved;
            newChapter.ExternalCommandReplaced += OnExternalCommandReplaced;
            
            newChapter.MediaObjectGroupAdded += OnMediaObjectGroupAdded;
            newChapter.MediaObjectGroupRemoved += OnMediaObjectGroupRemoved;
            newChapter.MediaObjectGroupReplaced += OnMediaObjectGroupReplaced;
            
            newChapter.DurationChanged += OnChapterDurationChanged;

            if (ChapterReplaced != null) ChapterReplaced(sender, idx, oldChapter, newChapter);
            _editorController.SelectObject(newChapter, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a chapter after it has been swapped its index with another chapter.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="chapter1">the one swap partner</param>
        /// <param name="chapter2">the other swap partner</param>
        /// <param name="oldIndex1">the old index of the one swap partner</param>
        /// <param name="oldIndex2">the old index of the other swap partner</param>
        private void OnChapterSwapped(Show sender, Chapter chapter1, Chapter chapter2, int oldIndex1, int oldIndex2)
        {
            // Only the index order changes, so no handlers need rewiring.
            if (ChapterSwapped != null) ChapterSwapped(sender, chapter1, chapter2, oldIndex1, oldIndex2);
            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a chapter after it has been removed.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="originalIdx">the index of the removed chapter</param>
        /// <param name="removedChapter">the removed chapter</param>
        private void OnChapterRemoved(Show sender, int originalIdx, Chapter removedChapter)
        {
            removedChapter.PropertyChanged -= OnPropertyChanged;

            removedChapter.TrackAdded -= OnTrackAdded;
            removedChapter.TrackRemoved -= OnTrackRemoved;
            removedChapter.TrackReplaced -= OnTrackReplaced;

            removedChapter.BookmarkAdded -= OnBookmarkAdded;
            removedChapter.BookmarkRemoved -= OnBookmarkRemoved;
            removedChapter.BookmarkReplaced -= OnBookmarkReplaced;
            
            removedChapter.TriggerAdded -= OnTriggerAdded;
            removedChapter.TriggerRemoved -= OnTriggerRemoved;
            removedChapter.TriggerReplaced -= OnTriggerReplaced;
            
            removedChapter.ExternalCommandAdded -= OnExternalCommandAdded;
            removedChapter.ExternalCommandRemoved -= OnExternalCommandRemoved;
            removedChapter.ExternalCommandReplaced -= OnExternalCommandReplaced;
            
            removedChapter.MediaObjectGroupAdded -= OnMediaObjectGroupAdded;
            removedChapter.MediaObjectGroupRemoved -= OnMediaObjectGroupRemoved;
            removedChapter.MediaObjectGroupReplaced -= OnMediaObjectGroupReplaced;
            
            removedChapter.DurationChanged -= OnChapterDurationChanged;

            if (ChapterRemoved != null) ChapterRemoved(sender, originalIdx, removedChapter);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedChapter);
            SetShowWasModified(true);
        }

        /// <summary>
        /// Delegated duration-change of a chapter - we just pass it on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="oldDuration">the old duration</param>
        public void OnChapterDurationChanged(Chapter sender, TimeSpan oldDuration)
        {
            // Duration changes are passed on without marking the show as modified. The property
            // change that caused them is expected to do that.
            if (ChapterDurationChanged != null)
            {
                ChapterDurationChanged(sender, oldDuration);
            }
        }



        /// <summary>
        /// Wires a new layer to its show's event-handling
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new layer</param>
        /// <param name="newLayer">the new layer</param>
        private void OnLayerAdded(LayerList sender, int idx, Layer newLayer)
        {
            newLayer.PropertyChanged += OnPropertyChanged;

            if (LayerAdded != null) LayerAdded(sender, idx, newLayer);
            _editorController.SelectObject(newLayer, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old layer event-handling of the show with the new layer's event-handling.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new layer</param>
        /// <param name="oldLayer">the old layer</param>
        /// <param name="newLayer">the new layer</param>
        private void OnLayerReplaced(LayerList sender, int idx, Layer oldLayer, Layer newLayer)
        {
            // remove old
            oldLayer.PropertyChanged -= OnPropertyChanged;

            // set new
            newLayer.PropertyChanged += OnPropertyChanged;

            if (LayerReplaced != null) LayerReplaced(sender, idx, oldLayer, newLayer);
            _editorController.SelectObject(newLayer, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a layer after it has been removed.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="originalIdx">the index of the removed layer</param>
        /// <param name="removedLayer">the removed layer</param>
        private void OnLayerRemoved(LayerList sender, int originalIdx, Layer removedLayer)
        {
            removedLayer.PropertyChanged -= OnPropertyChanged;

            if (LayerRemoved != null) LayerRemoved(sender, originalIdx, removedLayer);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedLayer);
            SetShowWasModified(true);
        }



        /// <summary>
        /// Wires a new resource to its show's event-handling
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new resource</param>
        /// <param name="newResource">the new resource</param>
        public void OnResourceAdded(ResourceList sender, int idx, Resource newResource)
        {
            newResource.PropertyChanged += OnPropertyChanged;

            if (ResourceAdded != null) ResourceAdded(sender, idx, newResource);
            _editorController.SelectObject(newResource, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old resource event-handling of the show with the new  resource's event-handling.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new resource</param>
        /// <param name="oldResource">the old resource</param>
        /// <param name="newResource">the new resource</param>
        public void OnResourceReplaced(ResourceList sender, int idx, Resource oldResource, Resource newResource)
        {
            // remove old
            oldResource.PropertyChanged -= OnPropertyChanged;

            // set new
            newResource.PropertyChanged += OnPropertyChanged;

            if (ResourceReplaced != null) ResourceReplaced(sender, idx, oldResource, newResource);
            _editorController.SelectObject(newResource, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a resource after it has been removed.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="originalIdx">the index of the removed resource</param>
        /// <param name="removedResource">the removed resource</param>
        public void OnResourceRemoved(ResourceList sender, int originalIdx, Resource removedResource)
        {
            removedResource.PropertyChanged -= OnPropertyChanged;

            if (ResourceRemoved != null) ResourceRemoved(sender, originalIdx, removedResource);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedResource);
            SetShowWasModified(true);
        }



        /// <summary>
        /// Wires e new track to its show's event-handling
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new track</param>
        /// <param name="newTrack">the new track</param>
        private void OnTrackAdded(Chapter sender, int idx, Track newTrack)
        {
            newTrack.PropertyChanged += OnPropertyChanged;

            newTrack.MediaObjectAdded += OnMediaObjectAdded;
            newTrack.MediaObjectRemoved += OnMediaObjectRemoved;
            newTrack.MediaObjectReplaced += OnMediaObjectReplaced;

            if (TrackAdded != null) TrackAdded(sender, idx, newTrack);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old track event-handling of the show with the new track's event-handling.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new track</param>
        /// <param name="oldTrack">the old track</param>
        /// <param name="newTrack">the new track</param>
        private void OnTrackReplaced(Chapter sender, int idx, Track oldTrack, Track newTrack)
        {
            // remove old
            oldTrack.PropertyChanged -= OnPropertyChanged;

            oldTrack.MediaObjectAdded -= OnMediaObjectAdded;
            oldTrack.MediaObjectRemoved -= OnMediaObjectRemoved;
            oldTrack.MediaObjectReplaced -= OnMediaObjectReplaced;

            // set new
            newTrack.PropertyChanged += OnPropertyChanged;

            newTrack.MediaObjectAdded += OnMediaObjectAdded;
            newTrack.MediaObjectRemoved += OnMediaObjectRemoved;
            newTrack.MediaObjectReplaced += OnMediaObjectReplaced;

            if (TrackReplaced != null) TrackReplaced(sender, idx, oldTrack, newTrack);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a track after it has been removed.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="originalIdx">the index of the removed track</param>
        /// <param name="removedTrack">the removed track</param>
        private void OnTrackRemoved(Chapter sender, int originalIdx, Track removedTrack)
        {
            removedTrack.PropertyChanged -= OnPropertyChanged;

            removedTrack.MediaObjectAdded -= OnMediaObjectAdded;
            removedTrack.MediaObjectRemoved -= OnMediaObjectRemoved;
            removedTrack.MediaObjectReplaced -= OnMediaObjectReplaced;

            if (TrackRemoved != null) TrackRemoved(sender, originalIdx, removedTrack);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedTrack);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Wires a new bookmark-media-object to the chapter's event-handling
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="idx">the index of the new bookmark</param>
        /// <param name="newBookmark">the new bookmark</param>
        private void OnBookmarkAdded(Chapter sender, int idx, Bookmark newBookmark)
        {
            newBookmark.PropertyChanged += OnPropertyChanged;

            if (BookmarkAdded != null) BookmarkAdded(sender, idx, newBookmark);
            _editorController.SelectObject(newBookmark, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old bookmark-media-object event-handling of the show with the new bookmark media-object's event-handling.
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="idx">the index of the new bookmark media-object</param>
        /// <param name="oldBookmark">the old bookmark media-object</param>
        /// <param name="newBookmark">the new bookmark media-object</param>
        private void OnBookmarkReplaced(Chapter sender, int idx, Bookmark oldBookmark, Bookmark newBookmark)
        {
            // remove old
            oldBookmark.PropertyChanged -= OnPropertyChanged;

            // set new
            newBookmark.PropertyChanged += OnPropertyChanged;

            if (BookmarkReplaced != null) BookmarkReplaced(sender, idx, oldBookmark, newBookmark);
            _editorController.SelectObject(newBookmark, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a bookmark-media-object after it has been removed.
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="originalIdx">the index of the removed bookmark media-object</param>
        /// <param name="removedBookmark">the removed bookmark media-object</param>
        private void OnBookmarkRemoved(Chapter sender, int originalIdx, Bookmark removedBookmark)
        {
            removedBookmark.PropertyChanged -= OnPropertyChanged;

            if (BookmarkRemoved != null) BookmarkRemoved(sender, originalIdx, removedBookmark);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedBookmark);
            SetShowWasModified(true);
        }


        /// <summary>
        /// Wires a new trigger-media-object to the chapter's event-handling
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="idx">the index of the new trigger</param>
        /// <param name="newTrigger">the new trigger</param>
        private void OnTriggerAdded(Chapter sender, int idx, Trigger newTrigger)
        {
            newTrigger.PropertyChanged += OnPropertyChanged;

            if (TriggerAdded != null) TriggerAdded(sender, idx, newTrigger);
            _editorController.SelectObject(newTrigger, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old trigger-media-object event-handling of the show with the new trigger media-object's event-handling.
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="idx">the index of the new trigger media-object</param>
        /// <param name="oldTrigger">the old trigger media-object</param>
        /// <param name="newTrigger">the new trigger media-object</param>
        private void OnTriggerReplaced(Chapter sender, int idx, Trigger oldTrigger, Trigger newTrigger)
        {
            // remove old
            oldTrigger.PropertyChanged -= OnPropertyChanged;

            // set new
            newTrigger.PropertyChanged += OnPropertyChanged;

            if (TriggerReplaced != null) TriggerReplaced(sender, idx, oldTrigger, newTrigger);
            _editorController.SelectObject(newTrigger, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a trigger-media-object after it has been removed.
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="originalIdx">the index of the removed trigger media-object</param>
        /// <param name="removedTrigger">the removed trigger media-object</param>
        private void OnTriggerRemoved(Chapter sender, int originalIdx, Trigger removedTrigger)
        {
            removedTrigger.PropertyChanged -= OnPropertyChanged;

            if (TriggerRemoved != null) TriggerRemoved(sender, originalIdx, removedTrigger);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedTrigger);
            SetShowWasModified(true);
        }

        /// <summary>
        /// Wires a new External command-media-object to the chapter's event-handling
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="idx">the index of the new External command</param>
        /// <param name="newExternalCommand">the new External command</param>
        private void OnExternalCommandAdded(Chapter sender, int idx, ExternalCommand newExternalCommand)
        {
            newExternalCommand.PropertyChanged += OnPropertyChanged;

            if (ExternalCommandAdded != null) ExternalCommandAdded(sender, idx, newExternalCommand);
            _editorController.SelectObject(newExternalCommand, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old External command-media-object event-handling of the show with the new External command media-object's event-handling.
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="idx">the index of the new External command media-object</param>
        /// <param name="oldExternalCommand">the old External command media-object</param>
        /// <param name="newExternalCommand">the new External command media-object</param>
        private void OnExternalCommandReplaced(Chapter sender, int idx, ExternalCommand oldExternalCommand, ExternalCommand newExternalCommand)
        {
            // remove old
            oldExternalCommand.PropertyChanged -= OnPropertyChanged;

            // set new
            newExternalCommand.PropertyChanged += OnPropertyChanged;

            if (ExternalCommandReplaced != null) ExternalCommandReplaced(sender, idx, oldExternalCommand, newExternalCommand);
            _editorController.SelectObject(newExternalCommand, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires an External command-media-object after it has been removed.
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="originalIdx">the index of the removed External command media-object</param>
        /// <param name="removedExternalCommand">the removed External command media-object</param>
        private void OnExternalCommandRemoved(Chapter sender, int originalIdx, ExternalCommand removedExternalCommand)
        {
            removedExternalCommand.PropertyChanged -= OnPropertyChanged;

            if (ExternalCommandRemoved != null) ExternalCommandRemoved(sender, originalIdx, removedExternalCommand);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedExternalCommand);
            SetShowWasModified(true);
        }


        /// <summary>
        /// Wires a new mediaObjectGroup-media-object to the chapter's event-handling
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="idx">the index of the new mediaObjectGroup</param>
        /// <param name="newMediaObjectGroup">the new mediaObjectGroup</param>
        private void OnMediaObjectGroupAdded(Chapter sender, int idx, MediaObjectGroup newMediaObjectGroup)
        {
            newMediaObjectGroup.PropertyChanged += OnPropertyChanged;

            newMediaObjectGroup.MultiplePropertyChangeBegins += OnMediaObjectGroupMultiplePropertyChangeBegins;
            newMediaObjectGroup.MultiplePropertyChangeEnds += OnMediaObjectGroupMultiplePropertyChangeEnds;

            newMediaObjectGroup.AnimationAdded += OnAnimationAdded;
            newMediaObjectGroup.AnimationRemoved += OnAnimationRemoved;
            newMediaObjectGroup.AnimationReplaced += OnAnimationReplaced;
            
            newMediaObjectGroup.MemberAdded += OnMemberAdded;
            newMediaObjectGroup.MemberRemoved += OnMemberRemoved;
            newMediaObjectGroup.MemberReplaced += OnMemberReplaced;
            
            if (MediaObjectGroupAdded != null) MediaObjectGroupAdded(sender, idx, newMediaObjectGroup);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old mediaObjectGroup-media-object event-handling of the show with the new mediaObjectGroup media-object's event-handling.
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="idx">the index of the new mediaObjectGroup media-object</param>
        /// <param name="oldMediaObjectGroup">the old mediaObjectGroup media-object</param>
        /// <param name="newMediaObjectGroup">the new mediaObjectGroup media-object</param>
        private void OnMediaObjectGroupReplaced(Chapter sender, int idx, MediaObjectGroup oldMediaObjectGroup, MediaObjectGroup newMediaObjectGroup)
        {
            // remove old
            oldMediaObjectGroup.PropertyChanged -= OnPropertyChanged;
            
            oldMediaObjectGroup.MultiplePropertyChangeBegins -= OnMediaObjectGroupMultiplePropertyChangeBegins;
            oldMediaObjectGroup.MultiplePropertyChangeEnds -= OnMediaObjectGroupMultiplePropertyChangeEnds;

            oldMediaObjectGroup.AnimationAdded -= OnAnimationAdded;
            oldMediaObjectGroup.AnimationRemoved -= OnAnimationRemoved;
            oldMediaObjectGroup.AnimationReplaced -= OnAnimationReplaced;
            
            oldMediaObjectGroup.MemberAdded -= OnMemberAdded;
            oldMediaObjectGroup.MemberRemoved -= OnMemberRemoved;
            oldMediaObjectGroup.MemberReplaced -= OnMemberReplaced;

            // set new
            newMediaObjectGroup.PropertyChanged += OnPropertyChanged;
            
            newMediaObjectGroup.MultiplePropertyChangeBegins += OnMediaObjectGroupMultiplePropertyChangeBegins;
            newMediaObjectGroup.MultiplePropertyChangeEnds += OnMediaObjectGroupMultiplePropertyChangeEnds;

            newMediaObjectGroup.AnimationAdded += OnAnimationAdded;
            newMediaObjectGroup.AnimationRemoved += OnAnimationRemoved;
            newMediaObjectGroup.AnimationReplaced += OnAnimationReplaced;
            
            newMediaObjectGroup.MemberAdded += OnMemberAdded;
            newMediaObjectGroup.MemberRemoved += OnMemberRemoved;
            newMediaObjectGroup.MemberReplaced += OnMemberReplaced;
            
            if (MediaObjectGroupReplaced != null) MediaObjectGroupReplaced(sender, idx, oldMediaObjectGroup, newMediaObjectGroup);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a mediaObjectGroup-media-object after it has been removed.
        /// </summary>
        /// <param name="sender">the chapter that fired the event</param>
        /// <param name="originalIdx">the index of the removed mediaObjectGroup media-object</param>
        /// <param name="removedMediaObjectGroup">the removed mediaObjectGroup media-object</param>
        private void OnMediaObjectGroupRemoved(Chapter sender, int originalIdx, MediaObjectGroup removedMediaObjectGroup)
        {
            removedMediaObjectGroup.PropertyChanged -= OnPropertyChanged;

            removedMediaObjectGroup.MultiplePropertyChangeBegins -= OnMediaObjectGroupMultiplePropertyChangeBegins;
            removedMediaObjectGroup.MultiplePropertyChangeEnds -= OnMediaObjectGroupMultiplePropertyChangeEnds;

            removedMediaObjectGroup.AnimationAdded -= OnAnimationAdded;
            removedMediaObjectGroup.AnimationRemoved -= OnAnimationRemoved;
            removedMediaObjectGroup.AnimationReplaced -= OnAnimationReplaced;
            
            removedMediaObjectGroup.MemberAdded -= OnMemberAdded;
            removedMediaObjectGroup.MemberRemoved -= OnMemberRemoved;
            removedMediaObjectGroup.MemberReplaced -= OnMemberReplaced;

            if (MediaObjectGroupRemoved != null) MediaObjectGroupRemoved(sender, originalIdx, removedMediaObjectGroup);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedMediaObjectGroup);
            SetShowWasModified(true);
        }

        /// <summary>
        /// Bundle multiple changes performed when the multiple-property-change begins
        /// to one undo-action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMediaObjectGroupMultiplePropertyChangeBegins(object sender, EventArgs e)
        {
            // Begin linking so the group's per-member property changes become a single undo step.
            this.SetUndoLinking(true);
        }

        /// <summary>
        /// Bundle multiple changes performed when the multiple-property-change ends
        /// to one undo-action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="operationFailed">indicates whether the operation failed and shall be undone</param>
        private void OnMediaObjectGroupMultiplePropertyChangeEnds(MediaObjectGroup sender, bool operationFailed)
        {
            // Count before linking is closed, so the count can be compared after closing it.
            int numUndoChangesBefore = NumUndoChangesAvailable;

            this.SetUndoLinking(false);

            // A failed group operation is undone when no undo steps were lost by closing the link,
            // which rolls back the partial change as one step.
            if (operationFailed && numUndoChangesBefore <= NumUndoChangesAvailable)
            {
                this.Undo();
            }
        }


        /// <summary>
        /// Wires a new member to the containing mediaObjectGroup
        /// </summary>
        /// <param name="sender">the mediaObjectGroup that fired the event</param>
        /// <param name="idx">the index of the new member</param>
        /// <param name="newMember">the new member</param>
        private void OnMemberAdded(MediaObjectGroup sender, int idx, MediaObject newMember)
        {
            // Group membership takes over animation handling, so the member's own animation
            // handlers are removed.
            if (newMember is IAnimatableMediaObject)
            {
                // Removing a media object from group membership rewires its own animation
                // handlers. A member's animations are handled by its group, while a standalone
                // object handles them itself.
                WireEventHandlers(newMember as IAnimatableMediaObject, false);
            }
            
            if (MemberAdded != null)
            {
                MemberAdded(sender, idx, newMember);
            }

            SetShowWasModified(true);
        }

        /// <summary>
        /// Removes the given member from a media-object-group (automatically deletes the finally empty group).
        /// </summary>
        /// <param name="sender">the mediaObjectGroup that fired the event</param>
        /// <param name="originalIdx">the index of the removed member</param>
        /// <param name="removedMember">the removed member</param>
        private void OnMemberRemoved(MediaObjectGroup sender, int originalIdx, MediaObject removedMember)
        {
            if (removedMember is IAnimatableMediaObject)
            {
                // A member leaving the group handles its animations itself again.
                WireEventHandlers(removedMember as IAnimatableMediaObject, true);
            }
            
            if (MemberRemoved != null)
            {
                MemberRemoved(sender, originalIdx, removedMember);
            }
            
            // A group whose last member was removed is deleted from its chapter automatically.
            if (sender.NumMember() == 0)
            {
                sender.OwningChapter.RemoveMediaObjectGroup(sender);
            }
            
            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old mediaObjectGroup-member event-handling of the mediaObjectGroup with the new member's event-handling.
        /// 
        /// No distinction between mediaObjectGroup- and other-members needed.
        /// </summary>
        /// <param name="sender">the mediaObjectGroup that fired the event</param>
        /// <param name="idx">the index of the new member</param>
        /// <param name="oldMember">the old member</param>
        /// <param name="newMember">the new member</param>
        private void OnMemberReplaced(MediaObjectGroup sender, int idx, MediaObject oldMember, MediaObject newMember)
        {
            // The old member's own animation handlers are wired again and the new member's are
            // removed.
            if (oldMember is IAnimatableMediaObject)
            {
                WireEventHandlers(oldMember as IAnimatableMediaObject, true);
            }
            
            if (newMember is IAnimatableMediaObject)
            {
                WireEventHandlers(newMember as IAnimatableMediaObject, false);
            }
            
            if (MemberReplaced != null) MemberReplaced(sender, idx, oldMember, newMember);

            SetShowWasModified(true);
        }


        /// <summary>
        /// Wires a new media-object to the show's event-handling
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new media-object</param>
        /// <param name="newMediaObject">the new media-object</param>
        public void OnMediaObjectAdded(Track sender, int idx, MediaObject newMediaObject)
        {
            newMediaObject.PropertyChanged += OnPropertyChanged;

            newMediaObject.TimeChanged += OnMediaObjectTimeChanged;

            // Animation events are wired only for animatable objects. Their existing animations
            // and key frames are not wired here, unlike in WireEventHandlers.
            if(newMediaObject is IAnimatableMediaObject)
            {
                IAnimatableMediaObject mediaObject = newMediaObject as IAnimatableMediaObject;
                
                mediaObject.AnimationAdded += OnAnimationAdded;
                mediaObject.AnimationRemoved += OnAnimationRemoved;
                mediaObject.AnimationReplaced += OnAnimationReplaced;
            }

            if (MediaObjectAdded != null) MediaObjectAdded(sender, idx, newMediaObject);
            _editorController.SelectObject(newMediaObject, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old media-object event-handling of the show with the new media-object's event-handling.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="idx">the index of the new media-object media-object</param>
        /// <param name="oldMediaObject">the old media-object media-object</param>
        /// <param name="newMediaObject">the new media-object media-object</param>
        public void OnMediaObjectReplaced(Track sender, int idx, MediaObject oldMediaObject, MediaObject newMediaObject)
        {
            // remove old
            oldMediaObject.PropertyChanged -= OnPropertyChanged;

            // set new
            newMediaObject.PropertyChanged += OnPropertyChanged;

            oldMediaObject.TimeChanged -= OnMediaObjectTimeChanged;
            newMediaObject.TimeChanged += OnMediaObjectTimeChanged;


            // Animation wiring moves from the old object to the new one only for animatable
            // objects.
            if (oldMediaObject is IAnimatableMediaObject)
            {
                IAnimatableMediaObject mediaObject = oldMediaObject as IAnimatableMediaObject;

                mediaObject.AnimationAdded -= OnAnimationAdded;
                mediaObject.AnimationRemoved -= OnAnimationRemoved;
                mediaObject.AnimationReplaced -= OnAnimationReplaced;
            }

            if (newMediaObject is IAnimatableMediaObject)
            {
                IAnimatableMediaObject mediaObject = newMediaObject as IAnimatableMediaObject;

                mediaObject.AnimationAdded += OnAnimationAdded;
                mediaObject.AnimationRemoved += OnAnimationRemoved;
                mediaObject.AnimationReplaced += OnAnimationReplaced;
            }


            if (MediaObjectReplaced != null) MediaObjectReplaced(sender, idx, oldMediaObject, newMediaObject);
            _editorController.SelectObject(newMediaObject, true);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires a media-object after it has been removed.
        /// </summary>
        /// <param name="sender">the show that fired the event</param>
        /// <param name="originalIdx">the index of the removed media-object</param>
        /// <param name="removedMediaObject">the removed media-object</param>
        public void OnMediaObjectRemoved(Track sender, int originalIdx, MediaObject removedMediaObject)
        {
            removedMediaObject.PropertyChanged -= OnPropertyChanged;

            removedMediaObject.TimeChanged -= OnMediaObjectTimeChanged;

            if (removedMediaObject is IAnimatableMediaObject)
            {
                IAnimatableMediaObject mediaObject = removedMediaObject as IAnimatableMediaObject;

                mediaObject.AnimationAdded -= OnAnimationAdded;
                mediaObject.AnimationRemoved -= OnAnimationRemoved;
                mediaObject.AnimationReplaced -= OnAnimationReplaced;
            }


            if (MediaObjectRemoved != null) MediaObjectRemoved(sender, originalIdx, removedMediaObject);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedMediaObject);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Delegated time-change - we just pass it on.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="oldStartTime">the old start-time</param>
        /// <param name="oldDuration">the old duration</param>
        void OnMediaObjectTimeChanged(MediaObject sender, TimeSpan oldStartTime, TimeSpan oldDuration)
        {
            // Start-time and duration changes are recorded for undo by handlers of this event, and
            // they mark the show as modified.
            if (MediaObjectTimeChanged != null)
            {
                MediaObjectTimeChanged(sender, oldStartTime, oldDuration);
            }
            SetShowWasModified(true);
        }



        /// <summary>
        /// Wires a new animation to the visual-media-object's event-handling
        /// </summary>
        /// <param name="sender">the media-object that fired the event</param>
        /// <param name="idx">the index of the new animation</param>
        /// <param name="newAnimation">the new animation</param>
        private void OnAnimationAdded(IAnimatableMediaObject sender, int idx, Animation newAnimation)
        {
            newAnimation.PropertyChanged += OnPropertyChanged;

            newAnimation.KeyFrameAdded += OnKeyFrameAdded;
            newAnimation.KeyFrameRemoved += OnKeyFrameRemoved;
            newAnimation.KeyFrameReplaced += OnKeyFrameReplaced;

            if (AnimationAdded != null) AnimationAdded(sender, idx, newAnimation);
            
            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires an animation after it has been removed.
        /// </summary>
        /// <param name="sender">the media-object that fired the event</param>
        /// <param name="originalIdx">the index of the removed animation</param>
        /// <param name="removedAnimation">the removed animation</param>
        private void OnAnimationRemoved(IAnimatableMediaObject sender, int originalIdx, Animation removedAnimation)
        {
            removedAnimation.PropertyChanged -= OnPropertyChanged;

            removedAnimation.KeyFrameAdded -= OnKeyFrameAdded;
            removedAnimation.KeyFrameRemoved -= OnKeyFrameRemoved;
            removedAnimation.KeyFrameReplaced -= OnKeyFrameReplaced;

            if (AnimationRemoved != null) AnimationRemoved(sender, originalIdx, removedAnimation);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedAnimation);
            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old animation event-handling of the show with the new animation's event-handling.
        /// </summary>
        /// <param name="sender">the media-object that fired the event</param>
        /// <param name="idx">the index of the new animation media-object</param>
        /// <param name="oldAnimation">the old animation media-object</param>
        /// <param name="newAnimation">the new animation media-object</param>
        private void OnAnimationReplaced(IAnimatableMediaObject sender, int idx, Animation oldAnimation, Animation newAnimation)
        {
            // remove old
            oldAnimation.PropertyChanged -= OnPropertyChanged;

            // set new
            newAnimation.PropertyChanged += OnPropertyChanged;

            oldAnimation.KeyFrameAdded -= OnKeyFrameAdded;
            oldAnimation.KeyFrameRemoved -= OnKeyFrameRemoved;
            oldAnimation.KeyFrameReplaced -= OnKeyFrameReplaced;

            newAnimation.KeyFrameAdded += OnKeyFrameAdded;
            newAnimation.KeyFrameRemoved += OnKeyFrameRemoved;
            newAnimation.KeyFrameReplaced += OnKeyFrameReplaced;

            if (AnimationReplaced != null) AnimationReplaced(sender, idx, oldAnimation, newAnimation);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Wires a new key-frame to the animation's event-handling
        /// </summary>
        /// <param name="sender">the animation that fired the event</param>
        /// <param name="idx">the index of the new key-frame</param>
        /// <param name="newKeyFrame">the new key-frame</param>
        private void OnKeyFrameAdded(Animation sender, int idx, KeyFrame newKeyFrame)
        {
            newKeyFrame.PropertyChanged += OnPropertyChanged;

            if (KeyFrameAdded != null) KeyFrameAdded(sender, idx, newKeyFrame);

            SetShowWasModified(true);
        }

        /// <summary>
        /// Unwires an key-frame after it has been removed.
        /// </summary>
        /// <param name="sender">the animation that fired the event</param>
        /// <param name="originalIdx">the index of the removed key-frame</param>
        /// <param name="removedKeyFrame">the removed key-frame</param>
        private void OnKeyFrameRemoved(Animation sender, int originalIdx, KeyFrame removedKeyFrame)
        {
            removedKeyFrame.PropertyChanged -= OnPropertyChanged;

            if (KeyFrameRemoved != null) KeyFrameRemoved(sender, originalIdx, removedKeyFrame);
            if (ShowObjectRemoved != null) ShowObjectRemoved(this, removedKeyFrame);
            SetShowWasModified(true);
        }

        /// <summary>
        /// Replaces the old key-frame event-handling of the show with the new key-frame's event-handling.
        /// </summary>
        /// <param name="sender">the animation that fired the event</param>
        /// <param name="idx">the index of the new key-frame</param>
        /// <param name="oldKeyFrame">the old animation key-frame</param>
        /// <param name="newKeyFrame">the new animation key-frame</param>
        private void OnKeyFrameReplaced(Animation sender, int idx, KeyFrame oldKeyFrame, KeyFrame newKeyFrame)
        {
            // remove old
            oldKeyFrame.PropertyChanged -= OnPropertyChanged;

            // set new
            newKeyFrame.PropertyChanged += OnPropertyChanged;

            if (KeyFrameReplaced != null) KeyFrameReplaced(sender, idx, oldKeyFrame, newKeyFrame);

            SetShowWasModified(true);
        }

        #endregion

        #endregion

        #region Configuration

        /// <summary>
        /// Loads the user-configuration.
        /// </summary>
        private void LoadConfiguration()
        {
            // A missing or unreadable user configuration falls back to defaults.
            _userConf = _xmlIO.ReadUserConfigurationFromXmlFile(UserConfigFileLocation);
            if (_userConf == null)
            {
                _userConf = new UserConfiguration();
            }
          
            // Both configurations are loaded together. Whichever getter runs first loads both.
            _appConf = System.Configuration.ConfigurationSettings.GetConfig("AppConfiguration") as AppConfiguration;
            if (_appConf == null)
            {
                _appConf = new AppConfiguration();
            }
        }

        /// <summary>
        /// Saves the user-configuration
        /// </summary>
        private void SaveConfiguration()
        {
            // The current show is stored in the recently-opened list on exit.
            if (_showFilePath != null)
            {
                AddShowToRecentList(_showFilePath.FullName);
            }
            _xmlIO.WriteUserConfigurationToXmlFile(UserConfigFileLocation, _userConf);
        }

        /// <summary>
        /// Gets the location of the user-configuration-file
        /// </summary>
        private static string UserConfigFileLocation
        {
            get
            {
                // Stored per user under the application-data folder, below company and product
                // name.
                string applicationPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), Application.CompanyName);
                applicationPath = Path.Combine(applicationPath, Application.ProductName);
                applicationPath = Path.Combine(applicationPath, USER_CONFIG_FILE_NAME);
                return applicationPath;
            }
        }

        #endregion

        #region misc Functions

        /// <summary>
        /// Initializes file-filters and corresponding hash-maps for several media-types.
        /// </summary>
        private void InitFileFiltersAndExtensions()
        {
            _imageFileFilter = LoadableResource.GetFileFilterForResourceType(typeof(ImageResource));
            _videoFileFilter = LoadableResource.GetFileFilterForResourceType(typeof(FixedVideoResource));
            _audioFileFilter = LoadableResource.GetFileFilterForResourceType(typeof(AudioResource));
            _genericFileFilter = App.I18nHelper.GetStringIfDefined("general.fileFilter.allFiles", "*.*");

            _imageExtensions = ParseFileFilter(_imageFileFilter);
            _videoExtensions = ParseFileFilter(_videoFileFilter);
            _audioExtensions = ParseFileFilter(_audioFileFilter);
            _genericExtensions = ParseFileFilter(_genericFileFilter);

            // Later maps overwrite earlier ones for the same extension. The value is always null,
            // so only the keys matter.
            _allExtensions = new Hashtable();
            foreach (DictionaryEntry entry in _imageExtensions)
            {
                _allExtensions[entry.Key] = entry.Value;
            }
            foreach (DictionaryEntry entry in _videoExtensions)
            {
                _allExtensions[entry.Key] = entry.Value;
            }
            foreach (DictionaryEntry entry in _audioExtensions)
            {
                _allExtensions[entry.Key] = entry.Value;
            }
            foreach (DictionaryEntry entry in _genericExtensions)
            {
                _allExtensions[entry.Key] = entry.Value;
            }

            // Builds a combined filter of image, video, audio and generic entries.
            // AppendFileFilter puts '|' between parts.
            StringBuilder filter = new StringBuilder();
            AppendFileFilter(filter, _imageFileFilter);
            AppendFileFilter(filter, _videoFileFilter);
            AppendFileFilter(filter, _audioFileFilter);
            AppendFileFilter(filter, _genericFileFilter);
            _allFilesFilter = filter.ToString();
        }

        /// <summary>
        /// Sets a  show to the application.
        /// </summary>
        /// <param name="newShow">the show to be set (may be null)</param>
        /// <param name="closeOldShow">indicates whether the old show shall be closed or not</param>
        private void SetNewShow(Show newShow, bool closeOldShow)
        {
            if (_show != newShow)
            {
                // Closing runs only when switching from one real show to another. With a null new
                // show the caller handles closing itself, and CloseShow(true) uses this same
                // method with null, so there is no recursion.
                if (closeOldShow && _show != null && newShow != null)
                {
                    CloseShow(true);
                }

                // Every handler added when the show was set must be removed here. Otherwise the
                // old model keeps the controller alive and keeps firing into the undo handler.
                if (_show != null)
                {
                    _show.PropertyChanged -= OnPropertyChanged;

                    _show.LayerList.LayerAdded -= OnLayerAdded;
                    _show.LayerList.LayerRemoved -= OnLayerRemoved;
                    _show.LayerList.LayerReplaced -= OnLayerReplaced;
                    _show.LayerList.PropertyChanged -= OnPropertyChanged;

                    _show.ResourceList.ResourceAdded -= OnResourceAdded;
                    _show.ResourceList.ResourceRemoved -= OnResourceRemoved;
                    _show.ResourceList.ResourceReplaced -= OnResourceReplaced;
                    _show.ResourceList.PropertyChanged -= OnPropertyChanged;
                    
                    _show.ChapterAdded -= OnChapterAdded;
                    _show.ChapterRemoved -= OnChapterRemoved;
                    _show.ChapterReplaced -= OnChapterReplaced;
                    _show.ChapterSwapped -= OnChapterSwapped;

                    for (int i = 0; i < _show.LayerList.NumLayers(); i++)
                    {
                        _show.LayerList.GetLayer(i).PropertyChanged -= OnPropertyChanged;
                    }

                    foreach (Resource resource in _show.ResourceList.Resources)
                    {
                        resource.PropertyChanged -= OnPropertyChanged;
                    }

                    foreach (Chapter chapter in _show.Chapters)
                    {
                        chapter.PropertyChanged -= OnPropertyChanged;

                        chapter.TrackAdded -= OnTrackAdded;
                        chapter.TrackRemoved -= OnTrackRemoved;
                        chapter.TrackReplaced -= OnTrackReplaced;

                        chapter.BookmarkAdded -= OnBookmarkAdded;
                        chapter.BookmarkRemoved -= OnBookmarkRemoved;
                        chapter.BookmarkReplaced -= OnBookmarkReplaced;

                        chapter.TriggerAdded -= OnTriggerAdded;
                        chapter.TriggerRemoved -= OnTriggerRemoved;
                        chapter.TriggerReplaced -= OnTriggerReplaced;
                        
                        chapter.ExternalCommandAdded -= OnExternalCommandAdded;
                        chapter.ExternalCommandRemoved -= OnExternalCommandRemoved;
                        chapter.ExternalCommandReplaced -= OnExternalCommandReplaced;

                        chapter.MediaObjectGroupAdded -= OnMediaObjectGroupAdded;
                        chapter.MediaObjectGroupRemoved -= OnMediaObjectGroupRemoved;
                        chapter.MediaObjectGroupReplaced -= OnMediaObjectGroupReplaced;
                        
                        chapter.DurationChanged -= OnChapterDurationChanged;

                        foreach (Bookmark bookmark in chapter.Bookmarks)
                        {
                            bookmark.PropertyChanged -= OnPropertyChanged;
                        }
                        foreach (Trigger trigger in chapter.Triggers)
                        {
                            trigger.PropertyChanged -= OnPropertyChanged;
                        }
                        foreach (ExternalCommand command in chapter.ExternalCommands)
                        {
                            command.PropertyChanged -= OnPropertyChanged;
                        }

                        foreach (MediaObjectGroup group in chapter.MediaObjectGroups)
                        {
                            group.PropertyChanged -= OnPropertyChanged;
                            group.MemberAdded -= OnMemberAdded;
                            group.MemberRemoved -= OnMemberRemoved;
                            group.MemberReplaced -= OnMemberReplaced;

                            group.MultiplePropertyChangeBegins -= OnMediaObjectGroupMultiplePropertyChangeBegins;
                            group.MultiplePropertyChangeEnds -= OnMediaObjectGroupMultiplePropertyChangeEnds;
                            
                            // Group animations are unwired with the same routine used for
                            // media-object animations.
                            WireEventHandlers(group, false);
                        }


                        for (int i = 0; i < chapter.NumTracks(); i++)
                        {
                            Track track = chapter.GetTrack(i);

                            track.PropertyChanged -= OnPropertyChanged;

                            track.MediaObjectAdded -= OnMediaObjectAdded;
                            track.MediaObjectRemoved -= OnMediaObjectRemoved;
                            track.MediaObjectReplaced -= OnMediaObjectReplaced;

                            for (int j = 0; j < track.NumMediaObjects(); j++)
                            {
                                MediaObject mediaObject = track.GetMediaObject(j);

                                mediaObject.PropertyChanged -= OnPropertyChanged;

                                mediaObject.TimeChanged -= OnMediaObjectTimeChanged;

                                if (mediaObject is IAnimatableMediaObject)
                                {
                                    // Unwire every animatable media object. Removing a handler
                                    // that was never added has no effect, so grouped members that
                                    // were never wired are fine.
                                    WireEventHandlers((IAnimatableMediaObject)mediaObject, false);
                                }
                            }
                        }
                    }

                    // Record the outgoing show in the recently-opened list while its path is still
                    // set. Callers clear _showFilePath only afterwards.
                    if (_showFilePath != null)
                    {
                        AddShowToRecentList(_showFilePath.FullName);
                    }
                }

                // The id cache is cleared between shows so ids from the old show are not treated
                // as taken in the new one.
                WelveRel.SelraZo.Gui.Model.IdFactory.ClearIdCache();
                _show = newShow;
                if (_show != null)
                {
                    _show.PropertyChanged += OnPropertyChanged;

                    _show.LayerList.LayerAdded += OnLayerAdded;
                    _show.LayerList.LayerRemoved += OnLayerRemoved;
                    _show.LayerList.LayerReplaced += OnLayerReplaced;
                    _show.LayerList.PropertyChanged += OnPropertyChanged;

                    _show.ResourceList.ResourceAdded += OnResourceAdded;
                    _show.ResourceList.ResourceRemoved += OnResourceRemoved;
                    _show.ResourceList.ResourceReplaced += OnResourceReplaced;
                    _show.ResourceList.PropertyChanged += OnPropertyChanged;

                    _show.ChapterAdded += OnChapterAdded;
                    _show.ChapterRemoved += OnChapterRemoved;
                    _show.ChapterReplaced += OnChapterReplaced;
                    _show.ChapterSwapped += OnChapterSwapped;

                    for (int i = 0; i < _show.LayerList.NumLayers(); i++)
                    {
                        _show.LayerList.GetLayer(i).PropertyChanged += OnPropertyChanged;
                    }

                    foreach (Resource resource in _show.ResourceList.Resources)
                    {
                        resource.PropertyChanged += OnPropertyChanged;
                    }

                    foreach (Chapter chapter in _show.Chapters)
                    {
                        chapter.PropertyChanged += OnPropertyChanged;

                        chapter.TrackAdded += OnTrackAdded;
                        chapter.TrackRemoved += OnTrackRemoved;
                        chapter.TrackReplaced += OnTrackReplaced;

                        chapter.BookmarkAdded += OnBookmarkAdded;
                        chapter.BookmarkRemoved += OnBookmarkRemoved;
                        chapter.BookmarkReplaced += OnBookmarkReplaced;
                        
                        chapter.TriggerAdded += OnTriggerAdded;
                        chapter.TriggerRemoved += OnTriggerRemoved;
                        chapter.TriggerReplaced += OnTriggerReplaced;
                        
                        chapter.ExternalCommandAdded += OnExternalCommandAdded;
                        chapter.ExternalCommandRemoved += OnExternalCommandRemoved;
                        chapter.ExternalCommandReplaced += OnExternalCommandReplaced;

                        chapter.MediaObjectGroupAdded += OnMediaObjectGroupAdded;
                        chapter.MediaObjectGroupRemoved += OnMediaObjectGroupRemoved;
                        chapter.MediaObjectGroupReplaced += OnMediaObjectGroupReplaced;

                        chapter.DurationChanged += OnChapterDurationChanged;

                        foreach (Bookmark bookmark in chapter.Bookmarks)
                        {
                            bookmark.PropertyChanged += OnPropertyChanged;
                        }
                        foreach (Trigger trigger in chapter.Triggers)
                        {
                            trigger.PropertyChanged += OnPropertyChanged;
                        }
                        foreach (ExternalCommand command in chapter.ExternalCommands)
                        {
                            command.PropertyChanged += OnPropertyChanged;
                        }

                        foreach (MediaObjectGroup group in chapter.MediaObjectGroups)
                        {
                            group.PropertyChanged += OnPropertyChanged;
                            group.MemberAdded += OnMemberAdded;
                            group.MemberRemoved += OnMemberRemoved;
                            group.MemberReplaced += OnMemberReplaced;

                            group.MultiplePropertyChangeBegins += OnMediaObjectGroupMultiplePropertyChangeBegins;
                            group.MultiplePropertyChangeEnds += OnMediaObjectGroupMultiplePropertyChangeEnds;
                            
                            WireEventHandlers(group, true);
                        }

                        
                        for (int i = 0; i < chapter.NumTracks(); i++)
                        {
                            Track track = chapter.GetTrack(i);

                            track.PropertyChanged += OnPropertyChanged;

                            track.MediaObjectAdded += OnMediaObjectAdded;
                            track.MediaObjectRemoved += OnMediaObjectRemoved;
                            track.MediaObjectReplaced += OnMediaObjectReplaced;

                            for (int j = 0; j < track.NumMediaObjects(); j++)
                            {
                                MediaObject mediaObject = track.GetMediaObject(j);

                                mediaObject.PropertyChanged += OnPropertyChanged;

                                mediaObject.TimeChanged += OnMediaObjectTimeChanged;

                                if (mediaObject is IAnimatableMediaObject)
                                {
                                    // Members of a group do not get their own animation handlers,
                                    // because the group's animations are wired instead. This
                                    // avoids recording the same change twice.
                                    WireEventHandlers((IAnimatableMediaObject)mediaObject, !mediaObject.IsReferencedByMediaObjectGroup);
                                }
                            }
                        }
                    }
                }
            }
            
            // Always runs, even when the show is unchanged, so every path through here leaves the
            // show unmodified. Callers that need the flag set must set it afterwards.
            SetShowWasModified(false);
            // Select the show, or clear the selection when the show is null, so no view keeps an
            // object of the old model selected.
            _editorController.SelectObject(_show, true);
        }

        /// <summary>
        /// Sets the flag indicating whether the current show was changed and announces the change to other objects
        /// </summary>
        /// <param name="wasModified">new state of the modification-flag</param>
        private void SetShowWasModified(bool wasModified)
        {
            // The event fires only on a real change of state, not on every modification.
            if (_showWasModified != wasModified)
            {
                _showWasModified = wasModified;
                if (Show != null)
                {
                    // Any change to the modified state turns a virtual media show into an ordinary
                    // show, so IsNewCreatedShow and later saving treat it as a real show.
                    Show.VirtualMediaType = VirtualMediaType.NONE;
                }

                if (ShowModificationStateChanged  != null)
                {
                    ShowModificationStateChanged(this, EventArgs.Empty);
                }
            }
        }



        private void AddShowToRecentList(string path)
        {
            UserConfiguration.AddRecentlyOpenedShow(path);
            _form.UpdateLastShowsList(UserConfiguration.RecentlyOpenedShows);
        }

        private void AppendFileFilter(StringBuilder currentFilter, string filterToAppend)
        {
            if (filterToAppend.Length > 0)
            {
                // A '|' is added only if neither side already has one at the join. For example,
                // "A|*.a" followed by "B|*.b" gives "A|*.a|B|*.b".
                if (currentFilter.Length > 0 && !currentFilter.ToString().EndsWith("|")
                    && !filterToAppend.StartsWith("|"))
                {
                    currentFilter.Append("|");
                }
                currentFilter.Append(filterToAppend);
            }
        }

        private string AppendFileFilter(string currentFilter, string filterToAppend)
        {
            StringBuilder filter = new StringBuilder(currentFilter);
            AppendFileFilter(filter, filterToAppend);
            return filter.ToString();
        }

        private IDictionary ParseFileFilter(string fileFiler)
        {
            IDictionary map = new Hashtable();
            if (fileFiler != null)
            {
                bool expectFilter = true;
                // Filter strings alternate between description and pattern list, so only every
                // second non-empty part is parsed. For example, "Images|*.png;*.jpg" gives the
                // keys ".png" and ".jpg".
                foreach (string s in fileFiler.Split('|'))
                {
                    if (s.Length > 0 && !"|".Equals(s))
                    {
                        if (!expectFilter)
                        {
                            foreach (string ext in s.Split(';'))
                            {
                                if (ext.Length > 0 && !";".Equals(ext))
                                {
                                    string extension = ext.Trim();
                                    // "*.png" is stored as ".png" to match Path.GetExtension. A
                                    // pattern repeated within one filter makes Hashtable.Add
                                    // throw.
                                    map.Add(extension.StartsWith("*.") ? extension.Substring(1) : extension, null);
                                }
                            }
                        }
                        expectFilter = !expectFilter;
                    }
                }
            }
            return map;
        }

        private Show CreateVirtualShow(string mediaFilename)
        {
            Show show = new Show();

            // determine medium type
            string ext = mediaFilename.ToLower().EndsWith(".media.xml") ? ".media.xml" : Path.GetExtension(mediaFilename);

            ArrayList vmTypes = new ArrayList();

            VirtualMediaType vmType = VirtualMediaType.NONE;
            LoadableResource res = null;
            // The media descriptor gives the mapping directly. A mapping other than dome or planar
            // leaves the type unset, and the user chooses below.
            if (".media.xml".Equals(ext))
            {
                // it's a video
                res = new FixedVideoResource();
                res.URL = mediaFilename;
                res.OriginalURL = _resolver.Unresolve(res.URL, Path.GetDirectoryName(mediaFilename));
                WelveRel.SelraZo.Gui.Model.ResourceHelper.ReadFromMediaXMLFile(res as FixedVideoResource);
                TextureMapping mapping = (res as FixedVideoResource).Mapping;
                switch (mapping)
                {
                    case TextureMapping.Dome:
                        vmType = WelveRel.SelraZo.Gui.Model.VirtualMediaType.VIDEO_DOME;
                        break;
                    case TextureMapping.Planar:
                        vmType = WelveRel.SelraZo.Gui.Model.VirtualMediaType.VIDEO_PLANAR;
                        break;
                }
            }

            if (vmType == VirtualMediaType.NONE)
            {
                // search possible media-types for that file-type
                if (_imageExtensions.Contains(ext))
                {
                    vmTypes.AddRange(EnumDescriptionAttribute.GetAllValuesInCategory(typeof(VirtualMediaType), "image"));
                }
                if (_videoExtensions.Contains(ext))
                {
                    vmTypes.AddRange(EnumDescriptionAttribute.GetAllValuesInCategory(typeof(VirtualMediaType), "video"));
                }
                if (_audioExtensions.Contains(ext))
                {
                    vmTypes.AddRange(EnumDescriptionAttribute.GetAllValuesInCategory(typeof(VirtualMediaType), "audio"));
                }

                // With an unknown extension, every virtual media type is offered.
                if (vmTypes.Count == 0)
                {
                    vmTypes.AddRange(EnumDescriptionAttribute.GetAllValues(typeof(VirtualMediaType)));
                }
            

                if (vmTypes.Count > 1)
                {
                    // let user chose one if there are multiple types
                    using (VirtualMediaTypeDialog virtualMediaTypeDialog = new VirtualMediaTypeDialog(mediaFilename, vmTypes))
                    {
                        virtualMediaTypeDialog.ShowDialog();
                        // The dialog's selection is used even if the dialog is closed without
                        // confirming.
                        vmType = virtualMediaTypeDialog.SelectedMediaType;
                    }
                }
                else if (vmTypes.Count == 1)
                {
                    // if there is exactly one media-type take this
                    vmType = (VirtualMediaType)vmTypes[0];
                }
            }

            show.VirtualMediaType = vmType;

            // prepare the model
            Chapter chapter = new Chapter();
            Layer layer = new Layer();
            MediaObject mediaObject = null;
            if (res == null)
            {
                if ("image".Equals(EnumDescriptionAttribute.GetCategory(vmType)))
                {
                    res = new ImageResource();
                }
                else if ("video".Equals(EnumDescriptionAttribute.GetCategory(vmType)))
                {
                    res = new FixedVideoResource();
                }
                else if ("audio".Equals(EnumDescriptionAttribute.GetCategory(vmType)))
                {
                    res = new AudioResource();
                }
                res.URL = mediaFilename;
            }
            // A virtual show always holds exactly one resource, layer and chapter with these fixed
            // ids.
            res.Id = "Resource_1";

            // Dome types use a dome mapping, audio uses a sound object, and every other type gets
            // a planar billboard.
            if (vmType == VirtualMediaType.IMAGE_DOME || vmType == VirtualMediaType.VIDEO_DOME)
            {
                mediaObject = new Dome();
                (res as TextureResource).Mapping = TextureMapping.Dome;
            }
            else if (vmType == VirtualMediaType.AUDIO)
            {
                mediaObject = new Sound();
            }
            else
            {
                mediaObject = new Billboard();
                (res as TextureResource).Mapping = TextureMapping.Planar;
            }


            chapter.Id = "Chapter_1";
            layer.Id = "Layer_1";

            // initialize model objects
            (mediaObject as IMediaObjectWithResource).ResourceId = res.Id;
            (mediaObject as IMediaObjectWithResource).Resource = res;
            mediaObject.LayerId = layer.Id;
            chapter.XmlMediaObjects.Add(mediaObject);
            show.ResourceList.Resources.Add(res);
            show.LayerList.Layers.Add(layer);
            show.Chapters.Add(chapter);
            // Initialize runs after all parts are added, so references by id can be resolved.
            show.Initialize();

            // initialize view objects
            res.OriginalURL = _resolver.Unresolve(res.URL, Path.GetDirectoryName(mediaFilename));

            if (res is PlanetariumResource)
            {
                _showObjectInitializer.ParsePlanetarium(res as PlanetariumResource);
            }
            else if (res is ExternalConfigResource)
            {
                _showObjectInitializer.ParseExternalConfig(res as ExternalConfigResource);
            }

            if (mediaObject is IMediaObjectWithResource)
            {
                (mediaObject as IMediaObjectWithResource).Resource = res;
                if (res is FixedVideoResource)
                {
                    // A zero duration from the media info keeps the default media-object duration.
                    if ((res as FixedVideoResource).Duration != TimeSpan.Zero)
                    {
                        mediaObject.Duration = (res as FixedVideoResource).Duration;
                    }
                }
                else if (res is AudioResource)
                {
                    if ((res as AudioResource).Duration != TimeSpan.Zero)
                    {
                        mediaObject.Duration = (res as AudioResource).Duration;
                    }
                }

            }
            return show;
        }

        private bool CheckShowIsValid(Show show )
        {
            bool ok = true;
            // Saving requires at least one chapter, and the user is warned if there is none.
            if (show.NumChapters() == 0) 
            {
                ok = false;
                MessageBox.Show(App.I18nHelper.GetString(
                    "controller.show.needs.chapters"),
                    App.I18nHelper.GetString("messageBox.title.warning"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return ok;
        }

        private void UpdateModificationStateAfterUndoRedo()
        {
          // The show counts as modified unless the active undo handler and both its undo and redo
          // counts match the snapshot taken at the last save or reset. For example, with a
          // snapshot of 3 undoes and 0 redoes, one undo gives 2 and 1 (modified), and a following
          // redo gives 3 and 0 again (unmodified).
          bool showWasModified = (
               _undoHandlerSaveState.CurrentHandler != CurrUndoHandler ||
               _undoHandlerSaveState.NumRedoes != CurrUndoHandler.NumRedoableChanges ||
               _undoHandlerSaveState.NumUndoes != CurrUndoHandler.NumUndoableChanges);

            SetShowWasModified(showWasModified);
        }

        /// <summary>
        /// registerEvents true adds and false removes the handlers for the object, its animations
        /// and their key frames. Both branches must stay symmetric.
        /// </summary>
        private void WireEventHandlers(IAnimatableMediaObject mediaObject, bool registerEvents)
        {
            if (registerEvents)
            {
                mediaObject.AnimationAdded += OnAnimationAdded;
                mediaObject.AnimationRemoved += OnAnimationRemoved;
                mediaObject.AnimationReplaced += OnAnimationReplaced;

                foreach (Animation animation in mediaObject.Animations)
                {
                    animation.PropertyChanged += OnPropertyChanged;
                    animation.KeyFrameAdded += OnKeyFrameAdded;
                    animation.KeyFrameRemoved += OnKeyFrameRemoved;
                    animation.KeyFrameReplaced += OnKeyFrameReplaced;

                    foreach (KeyFrame keyFrame in animation.KeyFrames)
                    {
                        keyFrame.PropertyChanged += OnPropertyChanged;
                    }
                }
            }
            else
            {
                mediaObject.AnimationAdded -= OnAnimationAdded;
                mediaObject.AnimationRemoved -= OnAnimationRemoved;
                mediaObject.AnimationReplaced -= OnAnimationReplaced;

                foreach (Animation animation in mediaObject.Animations)
                {
                    animation.PropertyChanged -= OnPropertyChanged;
                    animation.KeyFrameAdded -= OnKeyFrameAdded;
                    animation.KeyFrameRemoved -= OnKeyFrameRemoved;
                    animation.KeyFrameReplaced -= OnKeyFrameReplaced;

                    foreach (KeyFrame keyFrame in animation.KeyFrames)
                    {
                        keyFrame.PropertyChanged -= OnPropertyChanged;
                    }
                }
            }
        }


        /// <summary>
        /// Registration must mirror the removal list exactly. A handler left registered keeps
        /// recording into an inactive handler.
        /// </summary>
        private void WireUndoHandler(UndoHandler undoHandler, bool registerEvents)
        {
            if (registerEvents)
            {
                undoHandler.UndoHandlerChanged += OnUndoHandlerChanged;

                ShowObjectPropertyChanged += undoHandler.OnPropertyChanged;
                ChapterAdded += undoHandler.OnChapterAdded;
                ChapterReplaced += undoHandler.OnChapterReplaced;
                ChapterRemoved += undoHandler.OnChapterRemoved;
                ChapterSwapped += undoHandler.OnChapterSwapped;
                LayerAdded += undoHandler.OnLayerAdded;
                LayerReplaced += undoHandler.OnLayerReplaced;
                LayerRemoved += undoHandler.OnLayerRemoved;
                ResourceAdded += undoHandler.OnResourceAdded;
                ResourceReplaced += undoHandler.OnResourceReplaced;
                ResourceRemoved += undoHandler.OnResourceRemoved;
                TrackAdded += undoHandler.OnTrackAdded;
                TrackReplaced += undoHandler.OnTrackReplaced;
                TrackRemoved += undoHandler.OnTrackRemoved;
                BookmarkAdded += undoHandler.OnBookmarkAdded;
                BookmarkReplaced += undoHandler.OnBookmarkReplaced;
                BookmarkRemoved += undoHandler.OnBookmarkRemoved;
                TriggerAdded += undoHandler.OnTriggerAdded;
                TriggerReplaced += undoHandler.OnTriggerReplaced;
                TriggerRemoved += undoHandler.OnTriggerRemoved;
                ExternalCommandAdded += undoHandler.OnExternalCommandAdded;
                ExternalCommandReplaced += undoHandler.OnExternalCommandReplaced;
                ExternalCommandRemoved += undoHandler.OnExternalCommandRemoved;
                MediaObjectGroupAdded += undoHandler.OnMediaObjectGroupAdded;
                MediaObjectGroupReplaced += undoHandler.OnMediaObjectGroupReplaced;
                MediaObjectGroupRemoved += undoHandler.OnMediaObjectGroupRemoved;
                MemberAdded += undoHandler.OnMemberAdded;
                MemberReplaced += undoHandler.OnMemberReplaced;
                MemberRemoved += undoHandler.OnMemberRemoved;
                MediaObjectAdded += undoHandler.OnMediaObjectAdded;
                MediaObjectReplaced += undoHandler.OnMediaObjectReplaced;
                MediaObjectRemoved += undoHandler.OnMediaObjectRemoved;
                MediaObjectTimeChanged += undoHandler.OnMediaObjectTimeChanged;
                AnimationAdded += undoHandler.OnAnimationAdded;
                AnimationReplaced += undoHandler.OnAnimationReplaced;
                AnimationRemoved += undoHandler.OnAnimationRemoved;
                KeyFrameAdded += undoHandler.OnKeyFrameAdded;
                KeyFrameReplaced += undoHandler.OnKeyFrameReplaced;
                KeyFrameRemoved += undoHandler.OnKeyFrameRemoved;
            }
            else
            {
                undoHandler.UndoHandlerChanged -= OnUndoHandlerChanged;

                ShowObjectPropertyChanged -= undoHandler.OnPropertyChanged;
                ChapterAdded -= undoHandler.OnChapterAdded;
                ChapterReplaced -= undoHandler.OnChapterReplaced;
                ChapterRemoved -= undoHandler.OnChapterRemoved;
                ChapterSwapped -= undoHandler.OnChapterSwapped;
                LayerAdded -= undoHandler.OnLayerAdded;
                LayerReplaced -= undoHandler.OnLayerReplaced;
                LayerRemoved -= undoHandler.OnLayerRemoved;
                ResourceAdded -= undoHandler.OnResourceAdded;
                ResourceReplaced -= undoHandler.OnResourceReplaced;
                ResourceRemoved -= undoHandler.OnResourceRemoved;
                TrackAdded -= undoHandler.OnTrackAdded;
                TrackReplaced -= undoHandler.OnTrackReplaced;
                TrackRemoved -= undoHandler.OnTrackRemoved;
                BookmarkAdded -= undoHandler.OnBookmarkAdded;
                BookmarkReplaced -= undoHandler.OnBookmarkReplaced;
                BookmarkRemoved -= undoHandler.OnBookmarkRemoved;
                TriggerAdded -= undoHandler.OnTriggerAdded;
                TriggerReplaced -= undoHandler.OnTriggerReplaced;
                TriggerRemoved -= undoHandler.OnTriggerRemoved;
                ExternalCommandAdded -= undoHandler.OnExternalCommandAdded;
                ExternalCommandReplaced -= undoHandler.OnExternalCommandReplaced;
                ExternalCommandRemoved -= undoHandler.OnExternalCommandRemoved;
                MediaObjectGroupAdded -= undoHandler.OnMediaObjectGroupAdded;
                MediaObjectGroupReplaced -= undoHandler.OnMediaObjectGroupReplaced;
                MediaObjectGroupRemoved -= undoHandler.OnMediaObjectGroupRemoved;
                MemberAdded -= undoHandler.OnMemberAdded;
                MemberReplaced -= undoHandler.OnMemberReplaced;
                MemberRemoved -= undoHandler.OnMemberRemoved;
                MediaObjectAdded -= undoHandler.OnMediaObjectAdded;
                MediaObjectReplaced -= undoHandler.OnMediaObjectReplaced;
                MediaObjectRemoved -= undoHandler.OnMediaObjectRemoved;
                MediaObjectTimeChanged -= undoHandler.OnMediaObjectTimeChanged;
                AnimationAdded -= undoHandler.OnAnimationAdded;
                AnimationReplaced -= undoHandler.OnAnimationReplaced;
                AnimationRemoved -= undoHandler.OnAnimationRemoved;
                KeyFrameAdded -= undoHandler.OnKeyFrameAdded;
                KeyFrameReplaced -= undoHandler.OnKeyFrameReplaced;
                KeyFrameRemoved -= undoHandler.OnKeyFrameRemoved;
            }
        }

        private void ResetUndoHandlers()
        {
            // Pop down to the bottom handler without copying changes, so the stack always keeps
            // exactly one handler. CurrUndoHandler peeks it and would fail on an empty stack.
            while (_undoHandlers.Count > 1)
            {
                PopLastUndoHandler(false);
            }
            // Clear the bottom handler's history and then snapshot it, so the freshly set show
            // reads as unmodified after later undo or redo checks.
            CurrUndoHandler.Reset();
            FreezeUndoHandlerState();
        }


        private void FreezeUndoHandlerState()
        {
            // Keep the handler reference as well as the counts, because a pushed or popped handler
            // can show the same counts while holding a different history.
            _undoHandlerSaveState.CurrentHandler = CurrUndoHandler;
            _undoHandlerSaveState.NumUndoes = CurrUndoHandler.NumUndoableChanges;
             _undoHandlerSaveState.NumRedoes = CurrUndoHandler.NumRedoableChanges;
        }

        #endregion

        #region Cluster Methods and Delegates

        /// <summary>
        /// (Re-)Reads the cluster-configuration and tries to reconnect if it is not connected already.
        /// Will prevent accidential sync with another player
        /// if process is lost or cluster.config shouldn't be availible
        /// </summary>
        private void InitCluster()
        {
            

            // The configuration is read only once. A missing or invalid file leaves _clusterConfig
            // null, and the application runs without a cluster.
            if (_clusterConfig == null)
            {
                try
                {
                    _clusterConfig = new ClusterConfig(App.ClusterConfigFileLocation);
                }
                catch (FileNotFoundException e) // if reading of cluster-config failed
                {
                    MessageBox.Show(App.I18nHelper.GetString("exception.cluster.configFileNotFound",
                        App.ClusterConfigFileLocation, e.Message),
                        App.I18nHelper.GetString("messageBox.title.warning"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // if there is no cluster-config-file cancel everything cluster-related - SelraZo must be single player
                    return;
                }
                catch (XmlException e) // if reading of cluster-config failed
                {
                    MessageBox.Show(App.I18nHelper.GetString("exception.cluster.configFileInvalid",
                        App.ClusterConfigFileLocation, e.Message),
                        App.I18nHelper.GetString("messageBox.title.warning"),
                        MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // if there is no cluster-config-file cancel everything cluster-related - the player must be single
                    // if cluster-config is invalid
                    return;
                }
            }
            
            // Only runs with a valid configuration. If the cluster cannot be created, the method
            // returns before audio ids are collected.
            if (_cluster == null && _clusterConfig != null)
            {
                try
                {
                    _cluster = new Cluster(_clusterConfig);
                    // Its handle, made here on the GUI thread, lets the cluster raise its events
                    // on this thread.
                    ((Cluster)_cluster).CreateControl();
                    _cluster.OnClusterStarted += OnClusterStartFinished;
                    _cluster.OnClusterStopped += OnClusterStopFinished;
                    _cluster.OnUserMessage += OnClusterUserMessageReceived;
                    _cluster.OnNodeStatusChanged += OnClusterNodeStatusChanged;
                    _cluster.OnPerformanceUpdate += OnClusterPerformanceUpdate;
                }
                catch (Exception e) // if cluster-config is invalid
                {
                    string message = App.I18nHelper.GetStringIfDefined("messageBox.exceptionPrefix", "Error while initializing the cluster:");
                    string title = App.I18nHelper.GetStringIfDefined("messageBox.title.error", "SelraZo - Error");
                    message = message + "\r\n\r\n" + e.Message;
                    MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // if there is no cluster-config-file cancel everything cluster-related - the player must be single
                    // if cluster-config is invalid
                    return;
                }
            }

            // collect the audio-renderer ids of all nodes
            _audioRendererIds.Clear();
            // Audio renderer ids of the master and all clients are merged without duplicates, in
            // first-seen order.
            foreach (string id in ((ClientConfig)_clusterConfig.Master).AudioIDs)
            {
                if(!_audioRendererIds.Contains(id))  
                {
                    _audioRendererIds.Add(id);
                }
            }
            foreach (ClientConfig clientConfig in _clusterConfig.Clients)
            {
                foreach (string id in clientConfig.AudioIDs)
                {
                    if (!_audioRendererIds.Contains(id))
                    {
                        _audioRendererIds.Add(id);
                    }
                }
            }
        }

        /// <summary>
        /// Releases Cluster-Communication. 
        /// </summary>
        private void DisposeCluster()
        {
            if (_cluster != null)
            {
                _cluster.Dispose();
                _cluster = null;
            }
            if (_clusterConfig != null)
            {
                _clusterConfig = null;
            }
        }

        /// <summary>
        /// Starts the cluster in the background; OnAsyncStartClusterFinished reports the result.
        /// Nothing happens without a cluster or while another cluster operation runs.
        /// </summary>
        public void StartCluster()
        {
            InitCluster();
            if (_cluster == null || _clusterIsLocked)
            {
                return;
            }
            _clusterIsLocked = true;
            ClusterInterfaceMethod method = new ClusterInterfaceMethod(_cluster.StartCluster);
            method.BeginInvoke(new AsyncCallback(OnAsyncStartClusterFinished), null);
        }

        /// <summary>
        /// Stops the cluster in the background; OnAsyncStopClusterFinished reports it.
        /// </summary>
        public void StopCluster()
        {
            if (_cluster == null || _clusterIsLocked)
            {
                return;
            }
            _clusterIsLocked = true;
            ClusterInterfaceMethod method = new ClusterInterfaceMethod(_cluster.StopCluster);
            method.BeginInvoke(new AsyncCallback(OnAsyncStopClusterFinished), null);
        }

        /// <summary>
        /// Connects again to a running cluster in the background; OnAsyncConnectReconnectFinished
        /// reports the result.
        /// </summary>
        public void ReconnectCluster()
        {
            InitCluster();
            if (_cluster == null || _clusterIsLocked)
            {
                return;
            }
            _clusterIsLocked = true;
            ClusterReconnectMethod method = new ClusterReconnectMethod(_cluster.ReconnectCluster);
            method.BeginInvoke(new AsyncCallback(OnAsyncConnectReconnectFinished), null);
        }

        /// <summary>
        /// At start-up, connects in the background to a cluster that is still running; the cluster
        /// stays locked until OnAsyncTryClusterReconnectFinished, or is released at once without a
        /// cluster.
        /// </summary>
        private void TryInitialClusterReconnect()
        {
            if (_cluster == null)
            {
                _clusterIsLocked = false;
                return;
            }
            ClusterReconnectMethod method = new ClusterReconnectMethod(_cluster.ReconnectCluster);
            method.BeginInvoke(new AsyncCallback(OnAsyncTryClusterReconnectFinished), null);
        }

        /// <summary>
        /// Called  when cluster has asynchronously started.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnClusterStartFinished(object sender, EventArgs args)
        {
            if (OnClusterStarted != null)
            {
                SetStatusBarText(Status.ClusterStarted);
                OnClusterStarted(sender, args);
            }
            
            // Send the Univiewserver-cmd on startup...
            string commandString = "UNIVIEWSERVER " + _clusterConfig.UniviewServer;
            this.ExecutePlayerCommandDirectly(commandString);
        }

        /// <summary>
        /// Called  when cluster has asynchronously stopped.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnClusterStopFinished(object sender, EventArgs args)
        {
            if (OnClusterStopped != null)
            {
                SetStatusBarText(Status.ClusterStopped);
                OnClusterStopped(sender, args);
            }
        }

        public void SetShowPathOnPlayer(string path)
        {
            // Set from outside to record which show the player is running.
            _showPathOnPlayer = path;
        }

        /// <summary>
        /// Called by Method, when a user-message from the cluster arrived.
        /// </summary>
        /// <param name="userMessage"></param>
        private void OnClusterUserMessageReceived(UserMessage userMessage)
        {
            // Only error-level messages are also written to the log. Every message goes to the
            // console.
            if (userMessage == null) return;

            this._playerController.LogToConsole(userMessage.ToString(), userMessage.Level);

            switch (userMessage.Level)
            {
                case UserMessageLevel.Error:
                    _log.Error(userMessage.ToString(), userMessage.InnerException);
                    break;
            }
         }

        private void OnNodeStatusMessageReceived(NodeStatus nodeStatusMessage)
        {
            this._playerController.LogToConsole(nodeStatusMessage.ToString(), UserMessageLevel.Info);
        }

        /// <summary>
        /// Called by .NET, when the async start-cluster operation is ready.
        /// </summary>
        /// <param name="asyncResult">the async-result</param>
        private void OnAsyncStartClusterFinished(IAsyncResult asyncResult)
        {
            if (_cluster!=null && ! _cluster.IsClusterStarted )
            {
                SetStatusBarText(App.I18nHelper.GetString("status.cluster.startFailed"));
            } else {            
                SetStatusBarText(App.I18nHelper.GetString("status.cluster.startSuccessful"));
            }
            // Each async completion releases the lock, so the next cluster operation can start.
            _clusterIsLocked = false;
        }

        /// <summary>
        /// Called by .NET, when the async connect/reconnect-cluster operation is ready.
        /// </summary>
        /// <param name="asyncResult">the async-result</param>
        private void OnAsyncConnectReconnectFinished(IAsyncResult asyncResult)
        {
            if (_cluster != null && ! _cluster.IsClusterStarted)
            {
                SetStatusBarText(App.I18nHelper.GetString("status.cluster.reconnectFailed"));
            } else {            
                SetStatusBarText(App.I18nHelper.GetString("status.cluster.reconnectSuccessful"));
            }
            _clusterIsLocked = false;
        }

        /// <summary>
        /// Called by .NET, when the async stop-cluster operation is ready.
        /// </summary>
        /// <param name="asyncResult">the async-result</param>
        private void OnAsyncStopClusterFinished(IAsyncResult asyncResult)
        {
            SetStatusBarText(App.I18nHelper.GetString("status.cluster.stopped"));
            _clusterIsLocked = false;
        }

        /// <summary>
        /// Called by .NET, when the automatic cluster-reconnect operation is ready.
        /// </summary>
        /// <param name="asyncResult">the async-result</param>
        private void OnAsyncTryClusterReconnectFinished(IAsyncResult asyncResult)
        {
            if (_cluster != null && _cluster.IsClusterStarted)
            {
                SetStatusBarText(App.I18nHelper.GetString("status.cluster.reconnectSuccessful"));
            }
            else
            {
                SetStatusBarText(App.I18nHelper.GetString("status.cluster.reconnectFailed"));
            }

            _clusterIsLocked = false;
        }

        /// <summary>
        /// Delegated node-status message from the cluster - we just pass it on.
        /// </summary>
        /// <param name="nodeStatus">the status-message</param>
        private void OnClusterNodeStatusChanged(NodeStatus nodeStatus)
        {
            if (NodeStatusChanged != null)
            {
                NodeStatusChanged(nodeStatus);
            }
        }

        /// <summary>
        /// Delegated perfomance-message from the cluster - we just pass it on.
        /// </summary>
        /// <param name="performance">the status-message</param>
        private void OnClusterPerformanceUpdate(PerformanceMessage performance)
        {
            if (PerformanceUpdate != null)
            {
                PerformanceUpdate(performance);
            }
        }

        #endregion

        #region Event-Handler

        /// <summary>
        /// Catches the event that occurs when the undoHandler  changes from busy to ready or vice versa.
        /// </summary>
        /// <param name="sender">the undoHandler object that has this event</param>
        /// <param name="e">the params delivered by the event</param>
        private void OnUndoHandlerChanged(object sender, EventArgs e)
        {
            _form.UpdateCommandStates();
        }
        #endregion




        
    }
}
