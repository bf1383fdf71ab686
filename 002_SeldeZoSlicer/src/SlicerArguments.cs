/*
 * Carries the options for one slicing run as plain fields behind get/set properties: source, audio
 * and profile paths, frame range and rate, bit rate, flips, gamma, vertical offset, thumbnail,
 * preview and encryption switches, and the two integers mpegM and mpegN. The constructor sets the
 * defaults, with encryption on and thumbFrame at -1. The only coupling between properties is that
 * assigning VideoStartFrame also sets the thumb frame while it is still -1, so the order in which
 * callers set these two matters.
 */
namespace SeldeZo.Slicer
{
    public class SlicerArguments
    {
        // start video frame index, default = 0;  
        private int videoStartFrame;
        // the number of video frames
        private int videoFrameCount;
        // video frame rate
        private double videoFrameRate;
        // the video file bit rate  
        private int videoBitRate;
        /// single image operation
        private bool singleImage;
        // flip horizontal wheh it is true
        private bool flipHorizontal;
        // flip vertical when it is true
        private bool flipVertical;
        // generate thumb nail
        private bool generateThumb;
        // generage preview file
        private bool generatePreview;
        /// encryption
        private bool encryption; 
        // thumb frame index
        private int thumbFrame;
        // gamma to calculate outputimage
        private double gamma;
        // adjust the vertical offset of crop rectangel 
        private int yOffset;

        private int mpegM;

        private int mpegN;

        private string videoSourcePath;

        private string audioSourcePath;

        private string profilePath;

        /// <summary>
        /// Fields not set here keep their language defaults: videoStartFrame, videoFrameCount and
        /// videoBitRate start at 0, videoFrameRate at 0.0 and generatePreview at false.
        /// </summary>
        public SlicerArguments()
        {
            singleImage = false;
            flipHorizontal = false;
            flipVertical = false;
            generateThumb = false;
            encryption=true;
            // -1 marks the thumb frame as not chosen yet; the VideoStartFrame setter checks for
            // exactly this value.
            thumbFrame = -1;
            gamma = 1.0;
            yOffset = 16;
            mpegM = 12;
            mpegN = 3;
            // Paths start empty rather than null, so reading them never yields null until a caller
            // assigns null.
            videoSourcePath = string.Empty;
            audioSourcePath = string.Empty;
            profilePath = string.Empty;
        }

        public int VideoStartFrame
        {
            get { return videoStartFrame; }
            set {
                videoStartFrame = value;
                // Example: with thumbFrame still -1, setting VideoStartFrame to 120 makes
                // ThumbFrame 120, and setting it later to 200 leaves ThumbFrame at 120. Setting
                // ThumbFrame first, say to 50, keeps 50 whatever start frame follows.
                if (thumbFrame == -1)
                {
                    thumbFrame = value;
                }
            }
        }

        public int ThumbFrame
        {
            get {
                thumbFrame = thumbFrame; 
                return thumbFrame;

            }
            // Overrides any value copied from VideoStartFrame; setting -1 here makes the next
            // VideoStartFrame assignment copy into it again.
            set { thumbFrame = value; }
        }

        public bool GenerateThumb
        {
            get { return generateThumb; }
            set { generateThumb = value; }
        }

        public bool GeneratePreview
        {
            get { return generatePreview; }
            set { generatePreview = value; }
        }

        public bool Encryption
        {
            get { return encryption; }
            set { encryption = value; }
        }

        public int VideoFrameCount
        {
            get { return videoFrameCount; }
            set { videoFrameCount = value; }
        }

        public double VideoFrameRate
        {
            get { return videoFrameRate; }
            set { videoFrameRate = value; }
        }

        public int VideoBitRate
        {
            get { return videoBitRate; }
            set { videoBitRate = value; }
        }

        public bool SingleImage
        {
            get { return singleImage; }
            set { singleImage = value; }
        }

        public bool FlipHorizontal
        {
            get { return flipHorizontal; }
            set { flipHorizontal = value; }
        }

        public bool FlipVertical
        {
            get { return flipVertical; }
            set { flipVertical = value; }
        }

        public double Gamma
        {
            get { return gamma; }
            set { gamma = value; }
        }

        public int YOffset
        {
            get { return yOffset; }
            set { yOffset = value; }
        }

        public string VideoSourcePath
        {
            get { return videoSourcePath; }
            set { videoSourcePath = value; }
        }

        public string AudioSourcePath
        {
            get { return audioSourcePath; }
            set { audioSourcePath = value; }
        }

        public string ProfilePath
        {
            get { return profilePath; }
            set { profilePath = value; }
        }

        public int MpegN
        {
            get { return mpegN; }
            set { mpegN = value; }
        }

        public int MpegM
        {
            get { return mpegM; }
            set { mpegM = value; }
        }
    }
}
