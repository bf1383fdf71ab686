/*
 * Previews a playable resource through a DirectShow filter graph and drives it from the button
 * bar, slider, time picker and timer. Open picks the resource and StartPreview loads it, or closes
 * it if something is already loaded; Play, Pause, Stop and Seek then act on the loaded graph and
 * move _currentStatus, which UpdatePlayerControls turns into enabled or disabled controls. While
 * playing, the timer copies the position into the slider and time picker, and user changes to
 * either come back through Seek. Graph events arrive in WndProc, and end of stream stops playback.
 * Video is drawn letterboxed inside showPanel, and Close releases the graph and returns the
 * control to None.
 */
using System;
using System.Windows.Forms;
using QuartzTypeLib;
using WelveRel.SelraZo.Gui.Model;
using log4net;

namespace WelveRel.SelraZo.Gui.View.TimelineEditor
{
    /// <summary>
    ///   <para>
    ///     A preview control that can be used to preview so called PlayableResources, <see
    ///     cref="WelveRel.SelraZo.Gui.Model.PlayableResource"/>.
    ///   </para>
    /// </summary>
    public partial class PreviewControl : UserControl
    {
        /// <summary>
        /// Loading moves this from None to Stopped, or to ShowingImage for images. Play and Pause
        /// switch it between Playing and Paused, Stop returns media to Stopped, and Close resets it
        /// to None. Most methods check it before touching the graph interfaces.
        /// </summary>
        private MediaStatus _currentStatus = MediaStatus.None;
        private PlayableResource _curResource = null;
        /// <summary>
        /// The graph object, and the interface fields below that are all cast from it. They are set
        /// together by LoadMediaFile and cleared together by CleanUpDShow or a failed load.
        /// _videoWindow stays null for audio resources.
        /// </summary>
        private FilgraphManager _filterGraph = null;
        private IVideoWindow _videoWindow = null;
        private IMediaEventEx _mediaEventEx = null;
        private IMediaPosition _mediaPosition = null;
        private IMediaControl _mediaControl = null;
        /// <summary>
        /// Set just before code writes the time picker's Value, so that OnTimerPickerValueChanged
        /// skips the one ValueChanged event this causes instead of seeking again.
        /// </summary>
        private bool _ignoreTimePickerEvent = false;
        private ILog _log = LogManager.GetLogger(typeof(PreviewControl));

        //		--------- Public interface -----------

        /// <summary>
        /// called, when the user requests setting the starttime 
        /// in the preview control to the current playing position.
        /// </summary>
        public event EventHandler StartTimeSet;

        /// <summary>
        /// called, when the user requests setting the endtime 
        /// in the preview control to the current playing position.
        /// </summary>
        public event EventHandler EndTimeSet;

        /// <summary>
        /// Constructor. Initializes all components.
        /// </summary>
        public PreviewControl()
        {
            // UpdatePlayerControls needs the controls built here; with no resource and status None
            // it disables everything.
            InitializeComponent();
            UpdatePlayerControls();
        }

        /// <summary>
        /// Opens a resource for preview. If possible form the given resource,
        /// a preview will be automatically generated.
        /// </summary>
        /// <param name="resource">The resource to open for preview.</param>
        public void Open(Model.Resource resource)
        {
            // Opening the resource that is already current does nothing, so a running preview
            // keeps playing. Any other resource first releases the old graph. Nothing is loaded
            // here; loading waits for StartPreview.
            if (resource is PlayableResource)
            {
                if (_curResource != resource)
                {
                    Close();
                    _curResource = resource as PlayableResource;
                    UpdatePlayerControls();
                }
            }
            else
            {
                // A resource that cannot be played leaves the control empty, which also disables
                // the preview button.
                Close();
                _curResource = null;
                UpdatePlayerControls();
            }
        }

        /// <summary>
        /// Starts the preview.
        /// </summary>
        public void StartPreview()
        {
            // The preview button acts as a toggle. With nothing loaded it builds the graph for
            // _curResource; otherwise it tears the graph down again.
            if (_currentStatus == MediaStatus.None)
            {
                LoadMediaFile(_curResource);
                UpdatePlayerControls();
            }
            else
            {
                Close();
            }
        }

        /// <summary>
        /// Starts or continues playing the preview.
        /// </summary>
        public void Play()
        {
            // Only a loaded, non-image graph that is not already running can start; in any other
            // state the call is ignored.
            if (_currentStatus == MediaStatus.Paused || 
                _currentStatus == MediaStatus.Stopped)
            {
                try
                {
                    _mediaControl.Run();

                    // The status changes only after Run succeeds, so a COM failure leaves the
                    // previous state and controls as they were.
                    _currentStatus = MediaStatus.Playing;

                    // The timer only updates the UI while the status is Playing, so starting it
                    // here is what begins the slider and time picker updates.
                    timer.Start();

                    UpdatePlayerControls();
                }
                catch (Exception e)
                {
                    _log.Error("Error while trying to play the resource " + _curResource.URL, e);
                }
            }
        }

        /// <summary>
        /// Pauses or resumes the playing of the preview.
        /// </summary>
        public void Pause()
        {
            // Play and Pause share one toggle. Paused resumes and Playing pauses, and the timer
            // follows so the slider freezes while paused.
            if (_currentStatus == MediaStatus.Playing || 
                _currentStatus == MediaStatus.Paused)
            {
                try
                {
                    // Toggle pause/play
                    if (_currentStatus == MediaStatus.Paused)
                    {
                        _mediaControl.Run();
                        _currentStatus = MediaStatus.Playing;
                        timer.Start();
                    }
                    else
                    {
                        _mediaControl.Pause();
                        _currentStatus = MediaStatus.Paused;
                        timer.Stop();
                    }

                    UpdatePlayerControls();
                }
                catch (Exception e)
                {
                    _log.Error("Error while trying to pause the playing of the resource " + _curResource.URL, e);
                }
            }
        }

        /// <summary>
        /// Stops the preview.
        /// </summary>
        public void Stop()
        {
            // Images take part in Stop too, but only the StopWhenReady call applies to them, and
            // their status stays ShowingImage.
            if (_currentStatus == MediaStatus.Playing || 
                _currentStatus == MediaStatus.Paused || 
                _currentStatus == MediaStatus.ShowingImage)
            {
                try
                {
                    if (_currentStatus != MediaStatus.ShowingImage)
                    {
                        timer.Stop();
                        // The status is set to Stopped before Seek(0). Seek needs a state other
                        // than None or ShowingImage, and because the state is no longer Playing it
                        // also calls StopWhenReady, which cues the first frame.
                        _currentStatus = MediaStatus.Stopped;
                        Seek(0);
                    }
                    _mediaControl.StopWhenReady();
                    UpdatePlayerControls();
                }
                catch (Exception e)
                {
                    _log.Error("Error while trying to stop the playing of the resource " + _curResource.URL, e);
                }

                // This runs outside the try, so the slider goes back to its start even when the
                // graph call fails.
                mediaPlayerSlider.Value = mediaPlayerSlider.Minimum;
            }
        }


        /// <summary>
        /// Seeks the player to the given position in seconds.
        /// </summary>
        /// <param name="position">The new seek position in seconds.</param>
        public void Seek(double position)
        {
            // Seeking needs a loaded media graph; images have no timeline.
            if (_currentStatus != MediaStatus.None && 
                _currentStatus != MediaStatus.ShowingImage)
            {
                try
                {
                    // Clamps the target to the range 0 to StopTime. For example, -5 becomes 0, and
                    // 200 with a StopTime of 120 becomes 120.
                    _mediaPosition.CurrentPosition = (position < 0 ? 0 : (position > _mediaPosition.StopTime ? _mediaPosition.StopTime : position));

                    // When not playing, StopWhenReady renders the frame at the new position and
                    // leaves the graph stopped.
                    if (_currentStatus != MediaStatus.Playing)
                    {
                        _mediaControl.StopWhenReady();
                    }
                }
                catch(Exception e)
                {
                    _log.Error("Error while trying to seek in the resource " + _curResource.URL, e);
                }
            }
        }

        /// <summary>
        /// Rewinds the preview two the beginning.
        /// </summary>
        public void Rewind()
        {
            Seek(0);
        }

        /// <summary>
        /// Forwards the preview to the end.
        /// </summary>
        public void Forward()
        {
            // StopTime is read from the graph, so this does nothing until something has been
            // loaded.
            if (_mediaPosition != null)
            {
                Seek(_mediaPosition.StopTime);
            }
        }

        /// <summary>
        /// Closes this preview control.
        /// </summary>
        public void Close()
        {
            // Stop runs before cleanup so the timer is halted and the slider is reset. Cleanup
            // failures are logged, and the control is still reset to None below.
            if (_currentStatus != MediaStatus.None)
            {
                Stop();

                try
                {
                    CleanUpDShow();
                }
                catch( Exception e )
                {
                    _log.Error("Error while cleaning up direct show", e );
                }
            }

            // Repaints the panel once the video window is detached, so the last frame does not
            // stay visible.
            showPanel.Invalidate();
            _currentStatus = MediaStatus.None;
            UpdatePlayerControls();
        }

        /// <summary>
        /// Overriden to resize all controls of this control.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            // Only video graphs have a window to refit, and the fit is recalculated from the new
            // panel size.
            if (_videoWindow != null)
            {
                SetVideoWindowPositionRegardingAspect(_videoWindow, showPanel, _filterGraph);
                showPanel.Invalidate();
            }
        }

        //		--------- Private methods -----------

        //		--------- Callbacks -----------

        private void OnStartPreview(object sender, EventArgs e)
        {
            StartPreview();
        }

        private void OnPlay(object sender, EventArgs e)
        {
            Play();
        }

        private void OnPause(object sender, EventArgs e)
        {
            Pause();
        }

        private void OnStop(object sender, EventArgs e)
        {
            Stop();
        }

        private void OnRewind(object sender, EventArgs e)
        {
            Rewind();
        }

        private void OnForward(object sender, EventArgs e)
        {
            Forward();
        }

        /// <summary>
        /// The designer enables the timer from the start with the default WinForms interval of 100
        /// ms, so ticks in any other state are ignored here.
        /// </summary>
        private void OnTimerTick(object sender, EventArgs e)
        {
            if (_currentStatus == MediaStatus.Playing)
            {
                // Maps the playback fraction onto the slider range. For example, 30 s of 120 s
                // gives 0.25, which is value 25 on a 0–100 slider.
                double relativePosition = _mediaPosition.CurrentPosition / _mediaPosition.Duration;

                mediaPlayerSlider.Value = mediaPlayerSlider.Minimum + (int)(relativePosition * (mediaPlayerSlider.Maximum - mediaPlayerSlider.Minimum));
                mediaPlayerSlider.Refresh();

                // This write to the picker would otherwise fire OnTimerPickerValueChanged and seek
                // to the position just read.
                _ignoreTimePickerEvent = true;
                mediaPlayerTimePicker.Value = TimeSpan.FromSeconds(_mediaPosition.CurrentPosition);
            }
        }

        private void OnSliderScroll(object sender, EventArgs e)
        {
            if (_currentStatus != MediaStatus.None &&
                _currentStatus != MediaStatus.ShowingImage)
            {
                // Treats the slider value as a percentage of the duration. For example, value 25
                // with a 120 s duration seeks to 30 s.
                double position = _mediaPosition.Duration * (mediaPlayerSlider.Value / 100.0);
                Seek(position);

                mediaPlayerTimePicker.Value = TimeSpan.FromSeconds( position );
            }
        }

        private void OnTimerPickerValueChanged(object sender, EventArgs e)
        {
            // Consumes the flag set by programmatic writes, so that only one event is skipped for
            // each write.
            if (_ignoreTimePickerEvent)
            {
                _ignoreTimePickerEvent = false;
                return;
            }

            if (mediaPlayerTimePicker.Enabled)
            {
                double newPos = mediaPlayerTimePicker.Value.TotalSeconds;
                
                // Values past the end are clamped to the duration and written back to the picker.
                // The flag stops that write-back from causing a second seek.
                if (newPos > _mediaPosition.Duration)
                {
                    newPos = _mediaPosition.Duration;
                    _ignoreTimePickerEvent = true;
                    mediaPlayerTimePicker.Value = TimeSpan.FromSeconds(newPos);
                }

                Seek(newPos);

                // The slider is updated here because Seek does not touch the UI.
                double relativePosition = newPos / _mediaPosition.Duration;

                mediaPlayerSlider.Value = mediaPlayerSlider.Minimum + (int)(relativePosition * (mediaPlayerSlider.Maximum - mediaPlayerSlider.Minimum));
                mediaPlayerSlider.Refresh();
            }
        }

        private void OnSetStartTime(object sender, EventArgs e)
        {
            if (StartTimeSet != null)
            {
                // The current position is passed as TimeSetEventArgs through a plain EventHandler,
                // so subscribers must cast the arguments to read the time.
                StartTimeSet(this, new TimeSetEventArgs(TimeSpan.FromSeconds(_mediaPosition.CurrentPosition)) );
            }
        }

        private void OnSetEndTime(object sender, EventArgs e)
        {
            if (EndTimeSet != null)
            {
                EndTimeSet(this, new TimeSetEventArgs(TimeSpan.FromSeconds(_mediaPosition.CurrentPosition)));
            }
        }

        /// <summary>
        /// The single place that maps _currentStatus to which controls are enabled; every state
        /// change calls it. The preview button depends only on whether a resource is open.
        /// </summary>
        private void UpdatePlayerControls()
        {
            previewButton.Enabled = _curResource != null;
            playButton.Enabled = _currentStatus == MediaStatus.Paused || _currentStatus == MediaStatus.Stopped;
            pauseButton.Enabled = _currentStatus == MediaStatus.Playing || _currentStatus == MediaStatus.Paused;
            stopButton.Enabled = _currentStatus == MediaStatus.Playing || _currentStatus == MediaStatus.Paused;
            rewindButton.Enabled = _currentStatus == MediaStatus.Playing || _currentStatus == MediaStatus.Paused;
            forwardButton.Enabled = _currentStatus == MediaStatus.Playing || _currentStatus == MediaStatus.Paused;
            mediaPlayerSlider.Enabled = _currentStatus == MediaStatus.Playing || _currentStatus == MediaStatus.Paused || _currentStatus == MediaStatus.Stopped;
            mediaPlayerTimePicker.Enabled = _currentStatus == MediaStatus.Paused || _currentStatus == MediaStatus.Paused || _currentStatus == MediaStatus.Stopped;

        }

        /// <summary>
        /// For a texture that has a preview URL, that URL is tried first; any failure falls back
        /// silently to the original URL.
        /// </summary>
        private void LoadMediaFile(PlayableResource resource)
        {
            if ( resource is TextureResource )
            {
                string previewUrl = (resource as TextureResource).PreviewUrl;

                if (previewUrl != null)
                {
                    try
                    {
                        LoadMediaFile(resource, previewUrl );
                        return;
                    }
                    catch (Exception)
                    {
                    }
                }
            }

            // If the original URL also fails, the error is logged and every graph reference is
            // cleared, so the control stays in None.
            try
            {
                LoadMediaFile(resource, resource.OriginalURL);
            }
            catch (Exception e)
            {
                _log.Error("Error while trying to load the resource " + _curResource.URL, e);
                _mediaEventEx = null;
                _mediaPosition = null;
                _videoWindow = null;
                _mediaControl = null;
                _filterGraph = null;
                _currentStatus = MediaStatus.None;
            }
        }


        /// <summary>
        /// Clears all handles and the status before checking the result. A graph that could not be
        /// built therefore leaves the control in None after the warning box.
        /// </summary>
        private void LoadMediaFile(PlayableResource resource, string url)
        {
            _filterGraph = ResourceHelper.CreateFilterGraphAndRender(resource, url);
            _mediaControl = null;
            _videoWindow = null;
            _mediaEventEx = null;
            _mediaPosition = null;
            _currentStatus = MediaStatus.None;

            if (_filterGraph == null)
            {
                MessageBox.Show(App.I18nHelper.GetString("editorcontrol.previewPanel.cannotPreviewResource"), App.I18nHelper.GetString("messageBox.title.error"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The same COM graph object is cast to each interface it needs.
            _mediaControl = (IMediaControl)_filterGraph;

            if (!(resource is AudioResource))
            {
                // obviously only needed, if we are not just playing audio
                _videoWindow = (_filterGraph as IVideoWindow);
                // Parents the renderer window to showPanel as a child window, so video is drawn
                // inside the panel and clipped to it.
                _videoWindow.Owner = (int)showPanel.Handle;
                _videoWindow.WindowStyle = WS_CHILD | WS_CLIPCHILDREN;
                SetVideoWindowPositionRegardingAspect(_videoWindow, showPanel, _filterGraph);
            }

            _mediaEventEx = (_filterGraph as IMediaEventEx);
            // Graph events are posted to this control's window as WM_GRAPHNOTIFY and drained in
            // WndProc.
            _mediaEventEx.SetNotifyWindow((int)this.Handle, WM_GRAPHNOTIFY, 0);

            _mediaPosition = (_filterGraph as IMediaPosition);

            // Cues the graph so the first frame, or the image, is shown without starting playback.
            _mediaControl.StopWhenReady();

            _currentStatus = (_curResource is ImageResource ? MediaStatus.ShowingImage : MediaStatus.Stopped);
        }

        /// <summary>
        /// Order matters: the graph is stopped first, then event posting to this window ends, then
        /// the video window is hidden and released from showPanel before the references are
        /// dropped. Visible and Owner take integers, so 0 means false or no owner.
        /// </summary>
        private void CleanUpDShow()
        {
            if (_mediaControl != null)
            {
                _mediaControl.Stop();
            }

            if (_mediaEventEx != null)
            {
                _mediaEventEx.SetNotifyWindow( 0, 0, 0);
            }

            if (_videoWindow != null)
            {
                _videoWindow.Visible = 0;
                _videoWindow.Owner = 0;
            }

            _mediaControl = null;
            _mediaPosition = null;
            _mediaEventEx = null;
            _videoWindow = null;
            _filterGraph = null;
        }

        //		--------- DirectX Constants and Window message -----------
        private const int WM_APP = 0x00008000;
        /// <summary>
        /// A private message number in the WM_APP range, so it cannot clash with system messages.
        /// </summary>
        private const int WM_GRAPHNOTIFY = WM_APP + 0x1;
        private const int EC_COMPLETE = 0x01;
        private const int WS_CHILD = 0x40000000;
        private const int WS_CLIPCHILDREN = 0x02000000;

        /// <summary>
        /// Reacts on windows message WM_GRAPHNOTIFY and updates the UI accordingly.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            // Drains every queued graph event. With a zero timeout, GetEvent fails once the queue
            // is empty, and that exception is what ends the loop; it is deliberately swallowed.
            // Each event's parameters are freed, and a completion event stops playback.
            if (m.Msg == WM_GRAPHNOTIFY)
            {
                try
                {
                    int param1, param2;
                    int code;
                    while (true)
                    {
                        _mediaEventEx.GetEvent(out code, out param1, out param2, 0);
                        _mediaEventEx.FreeEventParams(code, param1, param2);

                        if (code == EC_COMPLETE)
                        {
                            Stop();
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            // Every message, including WM_GRAPHNOTIFY, still goes to the base handler.
            base.WndProc(ref m);
        }

        /// <summary>
        /// This method sets a video window to a panel so that the video window takes up most of the space without
        /// getting deformed when the panel is resized.
        /// </summary>
        /// <param name="window">The video window to resize.</param>
        /// <param name="panel">The panel where the window should be inserted.</param>
        /// <param name="filterGraph">The filter graph whose source size gives the aspect ratio. Can be null.</param>
        private static void SetVideoWindowPositionRegardingAspect(IVideoWindow window, Panel panel, FilgraphManager filterGraph )
        {
            if (window == null)
            {
                return;
            }

            if (panel == null)
            {
                return;
            }

            double windowAspect;

            // The aspect ratio comes from the graph's source rectangle; any other graph object
            // falls back to a square aspect of 1. A zero height or zero ratio leaves the window
            // where it is.
            if (filterGraph != null && filterGraph is FilgraphManagerClass )
            {
                FilgraphManagerClass filterGraphClass = (filterGraph as FilgraphManagerClass);
                if (filterGraphClass.SourceHeight - filterGraphClass.SourceTop == 0)
                {
                    return;
                }
                windowAspect = Math.Abs((double)(filterGraphClass.SourceWidth - filterGraphClass.SourceLeft) / (double)(filterGraphClass.SourceHeight - filterGraphClass.SourceTop));
                if (windowAspect == 0)
                {
                    return;
                }
            }
            else
            {
                windowAspect = 1;
            }

            System.Drawing.Rectangle rect = panel.ClientRectangle;
            // ClientRectangle starts at 0, so these are the panel's inner width and height.
            int width = Math.Abs(rect.Width - rect.Left);
            int height = Math.Abs(rect.Height - rect.Top);
            if (height == 0)
            {
                return;
            }

            double panelAspect = (double)width / (double)height;

            if (panelAspect == 0)
            {
                return;
            }

            int newX, newY, newWidth, newHeight;

            // A wider video fills the full width and is centred vertically. For example, a 352x352
            // panel (aspect 1) with a 640x480 source (aspect 1.333) gives a height of 264 and an
            // offset of 44, so the window is at (0, 44, 352, 264).
            if (windowAspect > panelAspect)
            {
                newHeight = (int)(height * panelAspect / windowAspect);
                int diff = (height - newHeight) / 2;

                newX = rect.Left;
                newWidth = rect.Width;
                newY = rect.Top + diff;
            }
            else
            {
                // A taller video fills the full height and is centred horizontally. For example, a
                // 480x640 source (aspect 0.75) in a 352x352 panel gives a width of 264 placed at x
                // = 44.
                int newWidth2 = (int)(width * windowAspect / panelAspect);
                int diff = (width - newWidth2) / 2;

                newX = rect.Left + diff;
                newWidth = newWidth2;
                newHeight = rect.Height;
                newY = rect.Top;
            }

            window.SetWindowPosition(newX, newY, newWidth, newHeight);
        }
    }
}
