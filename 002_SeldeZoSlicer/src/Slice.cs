/*
 * Holds the settings for one output slice: a System.Drawing Size for the output, a Rectangle that
 * crops the source, a destination path and an audio multiplexing flag. Both constructors fill
 * every field, and all four stay writable through properties after construction.
 */
using System.Drawing;

namespace SeldeZo.Slicer
{
    public class Slice
    {
        //video output size
        private Size videoSize;
        //video crop rectangle
        private Rectangle videoCropRectangle;
        // video file or slice folder path name
        private string destinationPath;
        private bool enableAudioMultiplexing;

        /// <summary>
        /// Leaves audio multiplexing off; use the four-argument constructor or the
        /// EnableAudioMultiplexing property to turn it on.
        /// </summary>
        public Slice(Size videoSize, Rectangle videoCropRectangle, string destinationPath)
        {
            this.videoSize = videoSize;
            this.videoCropRectangle = videoCropRectangle;
            this.destinationPath = destinationPath;
            this.enableAudioMultiplexing = false;
        }

        /// <summary>
        /// Same as the three-argument form, but the audio flag comes from the caller.
        /// </summary>
        public Slice(Size videoSize, Rectangle videoCropRectangle, string destinationPath, bool enableAudioMultiplexing)
        {
            this.videoSize = videoSize;
            this.videoCropRectangle = videoCropRectangle;
            this.destinationPath = destinationPath;
            this.enableAudioMultiplexing = enableAudioMultiplexing;
        }

        public Rectangle VideoCropRectangle
        {
            get { return videoCropRectangle; }
            set { videoCropRectangle = value; }
        }

        public Size VideoSize
        {
            get { return videoSize; }
            set { videoSize = value; }
        }

        public string DestinationPath
        {
            get { return destinationPath; }
            set { destinationPath = value; }
        }

        public bool EnableAudioMultiplexing
        {
            get { return enableAudioMultiplexing; }
            set { enableAudioMultiplexing = value; }
        }
    } 
}
