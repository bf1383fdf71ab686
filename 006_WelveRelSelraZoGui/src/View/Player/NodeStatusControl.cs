/*
 * Shows one node's status as a single row: description, address, a status icon,
 * connected/synced/loading icons and optional performance readouts. Callers report events through
 * the Set methods. SetConnected, SetSynced and SetTrying update shared boolean flags and then call
 * SetStatus, which derives the status icon from those flags. Each icon is an IconIndex used as an
 * index into the statusIcons image list, applied through SetStatusPictureBox. The performance
 * setters write text only after ShowPerformance has run.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace WelveRel.SelraZo.Gui.View.Player
{
	//-------------------------------------------------------
	// Klasse: NodeStatusControl
	//-------------------------------------------------------
	public class NodeStatusControl : System.Windows.Forms.UserControl
	{
    /// <summary>
    /// Matches SetStatusPictureBox's signature so that SetStatusPictureBox can queue itself through
    /// BeginInvoke on the thread that owns the picture box.
    /// </summary>
    private delegate void SetStatusPictureBoxDelegate(PictureBox pb, int value);
    /// <summary>
    /// Each value is an index into statusIcons. The last three members share 100, and
    /// SetStatusPictureBox clears the picture for any value not below the image count.
    /// </summary>
    private enum IconIndex
		{
			Synched=0,
			Error=1,
			Unknown=2,
      Connected=3,
			NotFoundButSynched=4,
			StateUnknown=5,
			StateStoped=6,
			StateStarting=7,
			StateReady=8,
      Loading=9,
      LoadingDone=10,
      LoadingFailed=11,

      NotSynched=100,
			NotConnected=100,
			None=100,
		}

    #region General
    #region Attributes
    private System.Windows.Forms.ImageList statusIcons;
    private System.Windows.Forms.Label statusMsgLabel;
    private System.Windows.Forms.Label descriptionLabel;
    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.Label ipLabel;
    private System.Windows.Forms.Label labelSeperator;
    private System.Windows.Forms.PictureBox statusPictureBox;
    private System.Windows.Forms.PictureBox connectedPictureBox;
    private System.Windows.Forms.PictureBox syncPictureBox;
    /// <summary>
    /// Hold the last index pushed to each picture box; the properties below return these without
    /// reading the picture boxes.
    /// </summary>
    private NodeStatusControl.IconIndex _statusIconIndex;
    private NodeStatusControl.IconIndex _connectedIconIndex;
    private NodeStatusControl.IconIndex _syncIconIndex;
    private System.Windows.Forms.PictureBox loadingPictureBox;
    private NodeStatusControl.IconIndex _loadingIconIndex;
    /// <summary>
    /// Inputs to SetStatus: connected and synced come from SetConnected/SetSynced. SetTrying sets
    /// trying, and SetStatus clears it in some branches.
    /// </summary>
    private bool _stateConnected;
    private bool _stateSynced;
    private bool _stateTrying;
    private bool _performanceVisible;
    private System.Windows.Forms.Label frameRate;
    private System.Windows.Forms.Label cpuLoad;
    private System.Windows.Forms.Label renderTime;
    private System.Windows.Forms.Label timeToVSync;
    private System.Windows.Forms.Label videoLatency;
    private System.Windows.Forms.Label roiPixel;
    private System.Windows.Forms.Label dropedFrames;
    private System.Windows.Forms.Label roi2Pixel;
    private System.Windows.Forms.Label frameRateLabel;
    private System.Windows.Forms.Label cpuLoadLabel;
    private System.Windows.Forms.Label renderTimeLabel;
    private System.Windows.Forms.Label timeToVSyncLabel;
    private System.Windows.Forms.Label videoLatencyLabel;
    private System.Windows.Forms.Label roiPixelLabel;
    private System.Windows.Forms.Label dropedFramesLabel;
    private System.Windows.Forms.Label roi2PixelLabel;
    /// <summary>
    /// ResetStatus sets this to true; SetTrying overwrites it with its argument.
    /// </summary>
    private bool _stateStarting;
    #endregion
    #region Properties
		/// <summary>
		/// Assigning stores the index and immediately updates the matching picture box; the other
		/// three icon properties work the same way.
		/// </summary>
		private NodeStatusControl.IconIndex StatusIcon
		{
			get {return _statusIconIndex;} 
  		set 
      { 
        _statusIconIndex=value;
        SetStatusPictureBox(this.statusPictureBox,(int) value);
      }
    }

    private NodeStatusControl.IconIndex ConnectedIcon
    {
      get { return _connectedIconIndex; }
  	  set 
      { 
        _connectedIconIndex=value;
        SetStatusPictureBox(this.connectedPictureBox, (int) value);
   	  }
    }

    private NodeStatusControl.IconIndex SyncedIcon
    {
   	  get { return _syncIconIndex; }
   	  set 
      { 
        _syncIconIndex=value;
        SetStatusPictureBox(this.syncPictureBox, (int) value);
  	  }
    }
    
    private NodeStatusControl.IconIndex LoadingIcon
    {
      get { return _loadingIconIndex; }
      set 
      { 
        _loadingIconIndex=value;
        SetStatusPictureBox(this.loadingPictureBox, (int) value);
      }
    }
    #endregion

    #region Constructor
    public NodeStatusControl(string nodeDescription, string nodeIp)
		{
			InitializeComponent();

      _stateConnected=false;
      _stateSynced=false;
      _performanceVisible=false;

      this.descriptionLabel.Text = nodeDescription;
      this.ipLabel.Text = nodeIp;
      // Fits ipLabel's width to the address text in the label's font, rounding up and adding one
      // pixel; a measured width of 70.2 gives 72.
      using (Graphics gx=this.ipLabel.CreateGraphics())
      {
        ipLabel.Width = (int)Math.Ceiling(gx.MeasureString(nodeIp, ipLabel.Font).Width)+1;
      }
      // Called after InitializeComponent because it assigns to the controls created there.
      ResetStatus();
    }
    #endregion

    #region Dispose
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }
    #endregion
    #endregion

    #region Public Voids
    #region Reset Status
    /// <summary>
    /// Shows the stopped icon, clears the other three icons and all readouts, and marks the node as
    /// disconnected, unsynced and not trying.
    /// </summary>
    public void ResetStatus()
		{
      this.StatusIcon = NodeStatusControl.IconIndex.StateStoped;
      this.LoadingIcon= NodeStatusControl.IconIndex.NotSynched;
      this.ConnectedIcon = NodeStatusControl.IconIndex.NotSynched;
      this.SyncedIcon = NodeStatusControl.IconIndex.NotSynched;
      this.statusMsgLabel.Text="";
      this.frameRate.Text="";
      this.cpuLoad.Text="";
      this.timeToVSync.Text="";
      this.renderTime.Text="";
      this.roiPixel.Text="";
      this.roi2Pixel.Text="";
      this.dropedFrames.Text="";
      this.videoLatency.Text="";

      _stateConnected=false;
      _stateSynced=false;
      _stateTrying=false;
      _stateStarting=true;
		}
    #endregion

    #region Performance

    /// <summary>
    /// The flag check makes repeated calls no-ops; HidePerformance has no such check and always
    /// hides every label.
    /// </summary>
    public void ShowPerformance()
    {
      if (_performanceVisible)
        return;
      
      frameRate.Visible=true;
      cpuLoad.Visible=true;
      timeToVSync.Visible=true;
      renderTime.Visible=true;
      roiPixel.Visible=true;
      roi2Pixel.Visible=true;
      dropedFrames.Visible=true;
      videoLatency.Visible=true;
      frameRateLabel.Visible=true;
      cpuLoadLabel.Visible=true;
      timeToVSyncLabel.Visible=true;
      renderTimeLabel.Visible=true;
      roiPixelLabel.Visible=true;
      roi2PixelLabel.Visible=true;
      dropedFramesLabel.Visible=true;
      videoLatencyLabel.Visible=true;

      _performanceVisible=true;
    }

    public void HidePerformance()
    {
      frameRate.Visible=false;
      cpuLoad.Visible=false;
      timeToVSync.Visible=false;
      renderTime.Visible=false;
      roiPixel.Visible=false;
      roi2Pixel.Visible=false;
      dropedFrames.Visible=false;
      videoLatency.Visible=false;
      frameRateLabel.Visible=false;
      cpuLoadLabel.Visible=false;
      timeToVSyncLabel.Visible=false;
      renderTimeLabel.Visible=false;
      roiPixelLabel.Visible=false;
      roi2PixelLabel.Visible=false;
      dropedFramesLabel.Visible=false;
      videoLatencyLabel.Visible=false;

      _performanceVisible=false;
    }
    #endregion
    #endregion

    #region SetStatusPictureBox
    /// <summary>
    /// Off the UI thread, this queues the same call on the picture box's thread and returns at
    /// once, so the image changes later. On the UI thread it sets the image directly.
    /// </summary>
    private void SetStatusPictureBox(PictureBox pb, int value)
    {
      if (pb.InvokeRequired)
      {
        pb.BeginInvoke(new SetStatusPictureBoxDelegate(SetStatusPictureBox), new object[]{pb, value});
        return;
      }
      // An index outside the image list, such as 100, clears the image instead of throwing.
      if (value<statusIcons.Images.Count)
        pb.Image=statusIcons.Images[value];
      else
        pb.Image=null;
    }
    #endregion

    #region Status Events
    #region SetStatus
		/// <summary>
		/// Connected and trying but not starting shows Starting and leaves trying set. Connected
		/// with trying and starting clears trying, then shows Ready if synced and Starting
		/// otherwise. Disconnected while trying and starting shows Starting. Every other
		/// disconnected case shows Stopped and clears trying.
		/// </summary>
		public void SetStatus()
    {
      if (_stateConnected)
      {
        if (_stateTrying)
        {
          if (!_stateStarting)
          {
            this.StatusIcon=NodeStatusControl.IconIndex.StateStarting;
            return;
          }
          _stateTrying=false;
        }
        if (_stateSynced)
          this.StatusIcon=NodeStatusControl.IconIndex.StateReady;
        else 
          this.StatusIcon=NodeStatusControl.IconIndex.StateStarting;
      }
      else 
      {
        if (_stateTrying)
        {
          if (_stateStarting)
            this.StatusIcon=NodeStatusControl.IconIndex.StateStarting;
          else
          {
            this.StatusIcon=NodeStatusControl.IconIndex.StateStoped;
            _stateTrying=false;
          }
        }
        else
        {
          this.StatusIcon=NodeStatusControl.IconIndex.StateStoped;
          _stateTrying=false;
        }
      }
    }
    #endregion

    #region Set Trying
    /// <summary>
    /// Always marks the node as trying; the argument only chooses the branch SetStatus takes.
    /// </summary>
    public void SetTrying(bool b)
    {
      _stateTrying=true;
      _stateStarting=b;
			this.SetStatus();
		}
    #endregion

    #region Set Connected
    /// <summary>
    /// failed decides the icon ahead of b, but the connected flag still takes b. For example,
    /// (true, true) shows Error while SetStatus treats the node as connected.
    /// </summary>
    public void SetConnected(bool b, bool failed)
    {
      if (failed)
      {
        this.ConnectedIcon=NodeStatusControl.IconIndex.Error;
      }
      else if (b)
      {
        this.ConnectedIcon=NodeStatusControl.IconIndex.Connected;
      }
      else
      {
        this.ConnectedIcon=NodeStatusControl.IconIndex.NotSynched;
        this.ConnectedIcon=NodeStatusControl.IconIndex.NotSynched;
      }
      _stateConnected=b;
      // Losing the connection also drops the synced flag, so SetStatus cannot show Ready. The
      // synced icon itself is left unchanged.
      if (!_stateConnected)
        _stateSynced=false;
			this.SetStatus();
		}
    #endregion

    #region Set Synced
    /// <summary>
    /// Same icon priority as SetConnected: failed, then b. The flag takes b either way before
    /// SetStatus runs.
    /// </summary>
    public void SetSynced(bool b, bool failed)
    {
      if (failed)
      {
        this.SyncedIcon=NodeStatusControl.IconIndex.Error;
      }
      else if (b)
      {
        this.SyncedIcon=NodeStatusControl.IconIndex.Synched;
      }
      else
      {
        this.SyncedIcon=NodeStatusControl.IconIndex.NotSynched;
      }
      _stateSynced=b;
			this.SetStatus();
		}
    #endregion

    #region Set Loading
    /// <summary>
    /// Only changes the loading icon. No flag is stored and SetStatus is not called, so the status
    /// icon is unaffected.
    /// </summary>
    public void SetLoading(bool b, bool failed)
    {
      if (failed)
      {
        this.LoadingIcon=NodeStatusControl.IconIndex.LoadingFailed;
      }
      else if (b)
      {
        this.LoadingIcon=NodeStatusControl.IconIndex.Loading;
      }
      else
      {
        this.LoadingIcon=NodeStatusControl.IconIndex.LoadingDone;
      }
    }
    #endregion

    #region Set Message
    public void SetMessage(string msg)
    {
      this.statusMsgLabel.Text=msg;
    }
    #endregion


    #region Set FrameRate
    public void SetFrameRate(float f)
    {
      // While the readouts are hidden, this and the following setters drop their values rather
      // than storing them for later.
      if (!_performanceVisible)
        return;
      // The leading space is literal and two digits are padded: 5.5 becomes " 05.50". The decimal
      // separator follows the current culture.
      string s=f.ToString(" 00.00");
      this.frameRate.Text=s;
    }
    #endregion

    #region Set CPULoad
    public void SetCPULoad(float f)
    {
      if (!_performanceVisible)
        return;
      // Rounds to a whole number: 42.6 becomes " 43 %".
      string s=f.ToString(" 00");
      this.cpuLoad.Text=s+" %";
    }
    #endregion

    #region Set RenderTime
    public void SetRenderTime(float f)
    {
      if (!_performanceVisible)
        return;
      // Three decimals with two padded digits: 3.2 becomes "03.200 ms".
      string s=f.ToString("00.000");
      this.renderTime.Text=s+" ms";
    }
    #endregion

    #region Set TimeToVSync
    public void SetTimeToVSync(float f)
    {
      if (!_performanceVisible)
        return;
      string s=f.ToString("00.00");
      this.timeToVSync.Text=s;
    }
    #endregion

    #region Set VideoLatency
    public void SetVideoLatency(float f)
    {
      if (!_performanceVisible)
        return;
      string s;

      // Values within ±0.01 show as "00.00". Values above 100 or below -100 are replaced by ">100"
      // or "<-100", so 150 shows ">100".
      if ((f<0.01)&&(f>-0.01))
        s="00.00";
      else if (f>100.0f)
        s=">100";
      else if (f<-100.0f)
        s="<-100";
      else
        s=f.ToString("00.00");
      this.videoLatency.Text=s;
    }
    #endregion

    #region Set DropedFrames
    public void SetDropedFrames(uint i)
    {
      if (!_performanceVisible)
        return;
      // The four spaces are literal padding before the count: 7 becomes "    7".
      string s=i.ToString("    0");
      this.dropedFrames.Text=s;
    }
    #endregion

    #region Set ROI pixels
    public void SetRoiPixel(uint i)
    {
      if (!_performanceVisible)
        return;
      // Converts a pixel count to megapixels with two decimals: 2073600 becomes " 2.07MP".
      // SetRoi2Pixel uses the same formula.
      string s=((double)i/1000000.0).ToString(" 0.00")+"MP";
      this.roiPixel.Text=s;
    }
    #endregion

    #region Set ROI2 pixels
    public void SetRoi2Pixel(uint i)
    {
      if (!_performanceVisible)
        return;
      string s=((double)i/1000000.0).ToString(" 0.00")+"MP";
      this.roi2Pixel.Text=s;
    }
    #endregion
    #endregion

    #region InitializeComponent
    #region Components Designer generierter Code 
		/// <summary> 
		/// Erforderliche Methode für die Designerunterstützung. 
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent()
		{
      this.components = new System.ComponentModel.Container();
      System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(NodeStatusControl));
      this.statusIcons = new System.Windows.Forms.ImageList(this.components);
      this.statusMsgLabel = new System.Windows.Forms.Label();
      this.descriptionLabel = new System.Windows.Forms.Label();
      this.ipLabel = new System.Windows.Forms.Label();
      this.labelSeperator = new System.Windows.Forms.Label();
      this.statusPictureBox = new System.Windows.Forms.PictureBox();
      this.connectedPictureBox = new System.Windows.Forms.PictureBox();
      this.syncPictureBox = new System.Windows.Forms.PictureBox();
      this.loadingPictureBox = new System.Windows.Forms.PictureBox();
      this.frameRateLabel = new System.Windows.Forms.Label();
      this.cpuLoadLabel = new System.Windows.Forms.Label();
      this.renderTimeLabel = new System.Windows.Forms.Label();
      this.timeToVSyncLabel = new System.Windows.Forms.Label();
      this.frameRate = new System.Windows.Forms.Label();
      this.cpuLoad = new System.Windows.Forms.Label();
      this.renderTime = new System.Windows.Forms.Label();
      this.timeToVSync = new System.Windows.Forms.Label();
      this.videoLatencyLabel = new System.Windows.Forms.Label();
      this.videoLatency = new System.Windows.Forms.Label();
      this.roiPixelLabel = new System.Windows.Forms.Label();
      this.roiPixel = new System.Windows.Forms.Label();
      this.dropedFramesLabel = new System.Windows.Forms.Label();
      this.dropedFrames = new System.Windows.Forms.Label();
      this.roi2PixelLabel = new System.Windows.Forms.Label();
      this.roi2Pixel = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // statusIcons
      // 
      this.statusIcons.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      this.statusIcons.ImageSize = new System.Drawing.Size(24, 24);
      this.statusIcons.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusIcons.ImageStream")));
      this.statusIcons.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // statusMsgLabel
      // 
      this.statusMsgLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.statusMsgLabel.Location = new System.Drawing.Point(648, 0);
      this.statusMsgLabel.Name = "statusMsgLabel";
      this.statusMsgLabel.Size = new System.Drawing.Size(168, 40);
      this.statusMsgLabel.TabIndex = 20;
      this.statusMsgLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // descriptionLabel
      // 
      this.descriptionLabel.Dock = System.Windows.Forms.DockStyle.Left;
      this.descriptionLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.descriptionLabel.Location = new System.Drawing.Point(106, 5);
      this.descriptionLabel.Name = "descriptionLabel";
      this.descriptionLabel.Size = new System.Drawing.Size(128, 24);
      this.descriptionLabel.TabIndex = 8;
      this.descriptionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // ipLabel
      // 
      this.ipLabel.Dock = System.Windows.Forms.DockStyle.Left;
      this.ipLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.ipLabel.Location = new System.Drawing.Point(35, 5);
      this.ipLabel.Name = "ipLabel";
      this.ipLabel.Size = new System.Drawing.Size(71, 24);
      this.ipLabel.TabIndex = 9;
      this.ipLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // labelSeperator
      // 
      this.labelSeperator.Dock = System.Windows.Forms.DockStyle.Left;
      this.labelSeperator.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.labelSeperator.Location = new System.Drawing.Point(31, 5);
      this.labelSeperator.Name = "labelSeperator";
      this.labelSeperator.Size = new System.Drawing.Size(4, 24);
      this.labelSeperator.TabIndex = 10;
      this.labelSeperator.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // statusPictureBox
      // 
      this.statusPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
      this.statusPictureBox.Image = ((System.Drawing.Image)(resources.GetObject("statusPictureBox.Image")));
      this.statusPictureBox.Location = new System.Drawing.Point(5, 5);
      this.statusPictureBox.Name = "statusPictureBox";
      this.statusPictureBox.Size = new System.Drawing.Size(26, 24);
      this.statusPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
      this.statusPictureBox.TabIndex = 11;
      this.statusPictureBox.TabStop = false;
      // 
      // connectedPictureBox
      // 
      this.connectedPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
      this.connectedPictureBox.Location = new System.Drawing.Point(234, 5);
      this.connectedPictureBox.Name = "connectedPictureBox";
      this.connectedPictureBox.Size = new System.Drawing.Size(24, 24);
      this.connectedPictureBox.TabIndex = 12;
      this.connectedPictureBox.TabStop = false;
      // 
      // syncPictureBox
      // 
      this.syncPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
      this.syncPictureBox.Location = new System.Drawing.Point(258, 5);
      this.syncPictureBox.Name = "syncPictureBox";
      this.syncPictureBox.Size = new System.Drawing.Size(24, 24);
      this.syncPictureBox.TabIndex = 13;
      this.syncPictureBox.TabStop = false;
      // 
      // loadingPictureBox
      // 
      this.loadingPictureBox.Dock = System.Windows.Forms.DockStyle.Left;
      this.loadingPictureBox.Location = new System.Drawing.Point(282, 5);
      this.loadingPictureBox.Name = "loadingPictureBox";
      this.loadingPictureBox.Size = new System.Drawing.Size(24, 24);
      this.loadingPictureBox.TabIndex = 14;
      this.loadingPictureBox.TabStop = false;
      // 
      // frameRateLabel
      // 
      this.frameRateLabel.Location = new System.Drawing.Point(344, 0);
      this.frameRateLabel.Name = "frameRateLabel";
      this.frameRateLabel.Size = new System.Drawing.Size(32, 16);
      this.frameRateLabel.TabIndex = 15;
      this.frameRateLabel.Text = "FPS";
      // 
      // cpuLoadLabel
      // 
      this.cpuLoadLabel.Location = new System.Drawing.Point(344, 16);
      this.cpuLoadLabel.Name = "cpuLoadLabel";
      this.cpuLoadLabel.Size = new System.Drawing.Size(32, 16);
      this.cpuLoadLabel.TabIndex = 16;
      this.cpuLoadLabel.Text = "CPU";
      // 
      // renderTimeLabel
      // 
      this.renderTimeLabel.Location = new System.Drawing.Point(416, 0);
      this.renderTimeLabel.Name = "renderTimeLabel";
      this.renderTimeLabel.Size = new System.Drawing.Size(32, 16);
      this.renderTimeLabel.TabIndex = 17;
      this.renderTimeLabel.Text = "RT";
      // 
      // timeToVSyncLabel
      // 
      this.timeToVSyncLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.timeToVSyncLabel.Location = new System.Drawing.Point(416, 16);
      this.timeToVSyncLabel.Name = "timeToVSyncLabel";
      this.timeToVSyncLabel.Size = new System.Drawing.Size(32, 16);
      this.timeToVSyncLabel.TabIndex = 17;
      this.timeToVSyncLabel.Text = "TTV";
      // 
      // frameRate
      // 
      this.frameRate.Location = new System.Drawing.Point(368, 0);
      this.frameRate.Name = "frameRate";
      this.frameRate.Size = new System.Drawing.Size(40, 16);
      this.frameRate.TabIndex = 18;
      this.frameRate.Text = "?";
      // 
      // cpuLoad
      // 
      this.cpuLoad.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.cpuLoad.Location = new System.Drawing.Point(368, 16);
      this.cpuLoad.Name = "cpuLoad";
      this.cpuLoad.Size = new System.Drawing.Size(40, 16);
      this.cpuLoad.TabIndex = 18;
      this.cpuLoad.Text = "?";
      // 
      // renderTime
      // 
      this.renderTime.Location = new System.Drawing.Point(448, 0);
      this.renderTime.Name = "renderTime";
      this.renderTime.Size = new System.Drawing.Size(40, 16);
      this.renderTime.TabIndex = 18;
      this.renderTime.Text = "?";
      // 
      // timeToVSync
      // 
      this.timeToVSync.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)));
      this.timeToVSync.Location = new System.Drawing.Point(448, 16);
      this.timeToVSync.Name = "timeToVSync";
      this.timeToVSync.Size = new System.Drawing.Size(40, 16);
      this.timeToVSync.TabIndex = 18;
      this.timeToVSync.Text = "?";
      // 
      // videoLatencyLabel
      // 
      this.videoLatencyLabel.Location = new System.Drawing.Point(488, 0);
      this.videoLatencyLabel.Name = "videoLatencyLabel";
      this.videoLatencyLabel.Size = new System.Drawing.Size(24, 16);
      this.videoLatencyLabel.TabIndex = 21;
      this.videoLatencyLabel.Text = "VL";
      // 
      // videoLatency
      // 
      this.videoLatency.Location = new System.Drawing.Point(512, 0);
      this.videoLatency.Name = "videoLatency";
      this.videoLatency.Size = new System.Drawing.Size(56, 16);
      this.videoLatency.TabIndex = 22;
      this.videoLatency.Text = "?";
      // 
      // roiPixelLabel
      // 
      this.roiPixelLabel.Location = new System.Drawing.Point(560, 0);
      this.roiPixelLabel.Name = "roiPixelLabel";
      this.roiPixelLabel.Size = new System.Drawing.Size(24, 16);
      this.roiPixelLabel.TabIndex = 24;
      this.roiPixelLabel.Text = "R1";
      // 
      // roiPixel
      // 
      this.roiPixel.Location = new System.Drawing.Point(584, 0);
      this.roiPixel.Name = "roiPixel";
      this.roiPixel.Size = new System.Drawing.Size(56, 16);
      this.roiPixel.TabIndex = 25;
      this.roiPixel.Text = "?";
      // 
      // dropedFramesLabel
      // 
      this.dropedFramesLabel.Location = new System.Drawing.Point(488, 16);
      this.dropedFramesLabel.Name = "dropedFramesLabel";
      this.dropedFramesLabel.Size = new System.Drawing.Size(24, 16);
      this.dropedFramesLabel.TabIndex = 26;
      this.dropedFramesLabel.Text = "DF";
      // 
      // dropedFrames
      // 
      this.dropedFrames.Location = new System.Drawing.Point(512, 16);
      this.dropedFrames.Name = "dropedFrames";
      this.dropedFrames.Size = new System.Drawing.Size(56, 16);
      this.dropedFrames.TabIndex = 27;
      this.dropedFrames.Text = "?";
      // 
      // roi2PixelLabel
      // 
      this.roi2PixelLabel.Location = new System.Drawing.Point(560, 16);
      this.roi2PixelLabel.Name = "roi2PixelLabel";
      this.roi2PixelLabel.Size = new System.Drawing.Size(24, 16);
      this.roi2PixelLabel.TabIndex = 28;
      this.roi2PixelLabel.Text = "R2";
      // 
      // roi2Pixel
      // 
      this.roi2Pixel.Location = new System.Drawing.Point(584, 16);
      this.roi2Pixel.Name = "roi2Pixel";
      this.roi2Pixel.Size = new System.Drawing.Size(56, 16);
      this.roi2Pixel.TabIndex = 29;
      this.roi2Pixel.Text = "?";
      // 
      // NodeStatusControl
      // 
      this.Controls.Add(this.roi2PixelLabel);
      this.Controls.Add(this.roi2Pixel);
      this.Controls.Add(this.dropedFramesLabel);
      this.Controls.Add(this.dropedFrames);
      this.Controls.Add(this.roiPixelLabel);
      this.Controls.Add(this.roiPixel);
      this.Controls.Add(this.videoLatencyLabel);
      this.Controls.Add(this.videoLatency);
      this.Controls.Add(this.frameRate);
      this.Controls.Add(this.renderTimeLabel);
      this.Controls.Add(this.cpuLoadLabel);
      this.Controls.Add(this.frameRateLabel);
      this.Controls.Add(this.statusMsgLabel);
      this.Controls.Add(this.loadingPictureBox);
      this.Controls.Add(this.syncPictureBox);
      this.Controls.Add(this.connectedPictureBox);
      this.Controls.Add(this.descriptionLabel);
      this.Controls.Add(this.ipLabel);
      this.Controls.Add(this.labelSeperator);
      this.Controls.Add(this.statusPictureBox);
      this.Controls.Add(this.timeToVSyncLabel);
      this.Controls.Add(this.cpuLoad);
      this.Controls.Add(this.renderTime);
      this.Controls.Add(this.timeToVSync);
      this.DockPadding.All = 5;
      this.Name = "NodeStatusControl";
      this.Size = new System.Drawing.Size(816, 34);
      this.ResumeLayout(false);

    }
		#endregion
    #endregion
	}
}
