using System;
using System.Windows.Forms;
using DataDynamics.SharpUI.Input;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    public partial class PreviewControl
    {
        private Panel placeholderPanel3;
        private Panel placeholderPanel2;
        private Panel placeholderPanel1;
        private Panel mediaPlayerControlPanel;
        private Button previewButton;
        private Button playButton;
        private Button rewindButton;
        private Button forwardButton;
        private Button stopButton;
        private Button pauseButton;
        private UiSlider mediaPlayerSlider;
        private ImageList smallButtonImageList;
        private Timer timer;
        private Panel showPanel;
        private TimeEditControl mediaPlayerTimePicker;
        private ContextMenu sliderContextMenu;
        private MenuItem startTimeMenuItem;
        private MenuItem endTimeMenuItem;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the resources used by this control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PreviewControl));
            this.placeholderPanel3 = new Panel();
            this.placeholderPanel2 = new Panel();
            this.placeholderPanel1 = new Panel();
            this.mediaPlayerControlPanel = new Panel();
            this.mediaPlayerTimePicker = new TimeEditControl();
            this.previewButton = new Button();
            this.smallButtonImageList = new ImageList(this.components);
            this.playButton = new Button();
            this.rewindButton = new Button();
            this.forwardButton = new Button();
            this.stopButton = new Button();
            this.pauseButton = new Button();
            this.mediaPlayerSlider = new UiSlider();
            this.sliderContextMenu = new ContextMenu();
            this.startTimeMenuItem = new MenuItem();
            this.endTimeMenuItem = new MenuItem();
            this.showPanel = new Panel();
            this.timer = new Timer(this.components);
            this.mediaPlayerControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mediaPlayerSlider)).BeginInit();
            this.SuspendLayout();
            // 
            // placeholderPanel3
            // 
            this.placeholderPanel3.Dock = DockStyle.Top;
            this.placeholderPanel3.Location = new System.Drawing.Point(24, 0);
            this.placeholderPanel3.Name = "placeholderPanel3";
            this.placeholderPanel3.Size = new System.Drawing.Size(352, 24);
            this.placeholderPanel3.TabIndex = 17;
            // 
            // placeholderPanel2
            // 
            this.placeholderPanel2.Dock = DockStyle.Right;
            this.placeholderPanel2.Location = new System.Drawing.Point(376, 0);
            this.placeholderPanel2.Name = "placeholderPanel2";
            this.placeholderPanel2.Size = new System.Drawing.Size(24, 376);
            this.placeholderPanel2.TabIndex = 16;
            // 
            // placeholderPanel1
            // 
            this.placeholderPanel1.Dock = DockStyle.Left;
            this.placeholderPanel1.Location = new System.Drawing.Point(0, 0);
            this.placeholderPanel1.Name = "placeholderPanel1";
            this.placeholderPanel1.Size = new System.Drawing.Size(24, 376);
            this.placeholderPanel1.TabIndex = 15;
            // 
            // mediaPlayerControlPanel
            // 
            this.mediaPlayerControlPanel.Controls.Add(this.mediaPlayerTimePicker);
            this.mediaPlayerControlPanel.Controls.Add(this.previewButton);
            this.mediaPlayerControlPanel.Controls.Add(this.playButton);
            this.mediaPlayerControlPanel.Controls.Add(this.rewindButton);
            this.mediaPlayerControlPanel.Controls.Add(this.forwardButton);
            this.mediaPlayerControlPanel.Controls.Add(this.stopButton);
            this.mediaPlayerControlPanel.Controls.Add(this.pauseButton);
            this.mediaPlayerControlPanel.Controls.Add(this.mediaPlayerSlider);
            this.mediaPlayerControlPanel.Dock = DockStyle.Bottom;
            this.mediaPlayerControlPanel.Location = new System.Drawing.Point(0, 376);
            this.mediaPlayerControlPanel.Name = "mediaPlayerControlPanel";
            this.mediaPlayerControlPanel.Size = new System.Drawing.Size(400, 64);
            this.mediaPlayerControlPanel.TabIndex = 14;
            // 
            // mediaPlayerTimePicker
            // 
            this.mediaPlayerTimePicker.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.mediaPlayerTimePicker.Location = new System.Drawing.Point(237, 32);
            this.mediaPlayerTimePicker.Name = "mediaPlayerTimePicker";
            this.mediaPlayerTimePicker.Size = new System.Drawing.Size(148, 20);
            this.mediaPlayerTimePicker.TabIndex = 8;
            this.mediaPlayerTimePicker.Value = TimeSpan.Parse("00:00:00");
            this.mediaPlayerTimePicker.ValueChanged += new EventHandler(this.OnTimerPickerValueChanged);
            // 
            // previewButton
            // 
            this.previewButton.FlatStyle = FlatStyle.Flat;
            this.previewButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.previewButton.ImageIndex = 5;
            this.previewButton.ImageList = this.smallButtonImageList;
            this.previewButton.ImeMode = ImeMode.NoControl;
            this.previewButton.Location = new System.Drawing.Point(10, 32);
            this.previewButton.Name = "previewButton";
            this.previewButton.Size = new System.Drawing.Size(20, 20);
            this.previewButton.TabIndex = 7;
            this.previewButton.Click += new EventHandler(this.OnStartPreview);
            // 
            // smallButtonImageList
            // 
            this.smallButtonImageList.ImageStream = ((ImageListStreamer)(resources.GetObject("smallButtonImageList.ImageStream")));
            this.smallButtonImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // playButton
            // 
            this.playButton.FlatStyle = FlatStyle.Flat;
            this.playButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.playButton.ImageIndex = 0;
            this.playButton.ImageList = this.smallButtonImageList;
            this.playButton.ImeMode = ImeMode.NoControl;
            this.playButton.Location = new System.Drawing.Point(40, 32);
            this.playButton.Name = "playButton";
            this.playButton.Size = new System.Drawing.Size(20, 20);
            this.playButton.TabIndex = 0;
            this.playButton.Click += new EventHandler(this.OnPlay);
            // 
            // rewindButton
            // 
            this.rewindButton.FlatStyle = FlatStyle.Flat;
            this.rewindButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.rewindButton.ImageIndex = 3;
            this.rewindButton.ImageList = this.smallButtonImageList;
            this.rewindButton.ImeMode = ImeMode.NoControl;
            this.rewindButton.Location = new System.Drawing.Point(100, 32);
            this.rewindButton.Name = "rewindButton";
            this.rewindButton.Size = new System.Drawing.Size(20, 20);
            this.rewindButton.TabIndex = 5;
            this.rewindButton.Click += new EventHandler(this.OnRewind);
            // 
            // forwardButton
            // 
            this.forwardButton.FlatStyle = FlatStyle.Flat;
            this.forwardButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.forwardButton.ImageIndex = 4;
            this.forwardButton.ImageList = this.smallButtonImageList;
            this.forwardButton.ImeMode = ImeMode.NoControl;
            this.forwardButton.Location = new System.Drawing.Point(120, 32);
            this.forwardButton.Name = "forwardButton";
            this.forwardButton.Size = new System.Drawing.Size(20, 20);
            this.forwardButton.TabIndex = 4;
            this.forwardButton.Click += new EventHandler(this.OnForward);
            // 
            // stopButton
            // 
            this.stopButton.FlatStyle = FlatStyle.Flat;
            this.stopButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.stopButton.ImageIndex = 2;
            this.stopButton.ImageList = this.smallButtonImageList;
            this.stopButton.ImeMode = ImeMode.NoControl;
            this.stopButton.Location = new System.Drawing.Point(80, 32);
            this.stopButton.Name = "stopButton";
            this.stopButton.Size = new System.Drawing.Size(20, 20);
            this.stopButton.TabIndex = 3;
            this.stopButton.Click += new EventHandler(this.OnStop);
            // 
            // pauseButton
            // 
            this.pauseButton.FlatStyle = FlatStyle.Flat;
            this.pauseButton.ForeColor = System.Drawing.SystemColors.ControlLight;
            this.pauseButton.ImageIndex = 1;
            this.pauseButton.ImageList = this.smallButtonImageList;
            this.pauseButton.ImeMode = ImeMode.NoControl;
            this.pauseButton.Location = new System.Drawing.Point(60, 32);
            this.pauseButton.Name = "pauseButton";
            this.pauseButton.Size = new System.Drawing.Size(20, 20);
            this.pauseButton.TabIndex = 2;
            this.pauseButton.Click += new EventHandler(this.OnPause);
            // 
            // mediaPlayerSlider
            // 
            this.mediaPlayerSlider.ContextMenu = this.sliderContextMenu;
            this.mediaPlayerSlider.Dock = DockStyle.Top;
            this.mediaPlayerSlider.FlatStyle = default(DataDynamics.Shared.UiFlatStyle);
            this.mediaPlayerSlider.LargeChange = 10;
            this.mediaPlayerSlider.Location = new System.Drawing.Point(0, 0);
            this.mediaPlayerSlider.Maximum = 100;
            this.mediaPlayerSlider.Name = "mediaPlayerSlider";
            this.mediaPlayerSlider.Size = new System.Drawing.Size(400, 24);
            this.mediaPlayerSlider.Styles = ((UiSliderStyles)(resources.GetObject("mediaPlayerSlider.Styles")));
            this.mediaPlayerSlider.TabIndex = 1;
            this.mediaPlayerSlider.Scroll += new EventHandler(this.OnSliderScroll);
            // 
            // sliderContextMenu
            // 
            this.sliderContextMenu.MenuItems.AddRange(new MenuItem[] {
                this.startTimeMenuItem,
                this.endTimeMenuItem});
            // 
            // startTimeMenuItem
            // 
            this.startTimeMenuItem.Index = 0;
            this.startTimeMenuItem.Text = "Set Starttime Here";
            this.startTimeMenuItem.Click += new EventHandler(this.OnSetStartTime);
            // 
            // endTimeMenuItem
            // 
            this.endTimeMenuItem.Index = 1;
            this.endTimeMenuItem.Text = "Set Endtime Here";
            this.endTimeMenuItem.Click += new EventHandler(this.OnSetEndTime);
            // 
            // showPanel
            // 
            this.showPanel.BackColor = System.Drawing.Color.Black;
            this.showPanel.Dock = DockStyle.Fill;
            this.showPanel.Location = new System.Drawing.Point(24, 24);
            this.showPanel.Name = "showPanel";
            this.showPanel.Size = new System.Drawing.Size(352, 352);
            this.showPanel.TabIndex = 18;
            // 
            // timer
            // 
            this.timer.Enabled = true;
            this.timer.Tick += new EventHandler(this.OnTimerTick);
            // 
            // PreviewControl
            // 
            this.Controls.Add(this.showPanel);
            this.Controls.Add(this.placeholderPanel3);
            this.Controls.Add(this.placeholderPanel2);
            this.Controls.Add(this.placeholderPanel1);
            this.Controls.Add(this.mediaPlayerControlPanel);
            this.Name = "PreviewControl";
            this.Size = new System.Drawing.Size(400, 440);
            this.mediaPlayerControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mediaPlayerSlider)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
