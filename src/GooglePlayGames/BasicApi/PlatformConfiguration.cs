namespace GooglePlayGames.BasicApi
{
    public enum VideoCaptureMode
    {
        /// <summary>
        /// -1 stands for an unknown or unread mode, not a real capture target.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// Write the video straight to a file enabling very long captures.
        /// </summary>
        File = 0,
        /// <summary>
        /// Stream the video to YouTube enabling immediate upload after the
        /// the capture is completed.
        /// </summary>
        Stream = 1
    }

    public enum VideoQualityLevel
    {
        /// <summary>
        /// -1 marks an unknown level, and real levels start at 0 and rise with resolution. Entry
        /// names and the resolutions in their comments don't line up one-to-one, so go by the
        /// numbers.
        /// </summary>
        Unknown = -1,
        /// <summary>
        /// 640x480 estimated at 2.5mbps
        /// </summary>
        SD = 0,
        /// <summary>
        /// 1280x720 estimated at 5mbps
        /// </summary>
        HD = 1,
        /// <summary>
        /// 1920x1080 estimated at 8mbps
        /// </summary>
        XHD = 2,
        /// <summary>
        /// 2560x1440 estimated at 16mbps
        /// </summary>
        FullHD = 3
    }

    /// <summary>
    /// Shown starts at 1. Only Unknown is negative, and no member uses 0.
    /// </summary>
    public enum VideoCaptureOverlayState
    {
        /// <summary>
        /// An error has occurred of an unknown type.
        /// </summary>
        Unknown = -1,
        /// <summary>	
        /// Indicates that the capture overlay UI has been shown to the user.
        /// </summary>
        Shown = 1,

        /// <summary>	
        /// Indicates that the capture overlay has started capture.
        /// </summary>
        Started = 2,

        /// <summary>	
        /// Indicates that the capture overlay has stopped capture.
        /// </summary>
        Stopped = 3,

        /// <summary>	
        /// Indicates that the capture overlay is dismissed and fully ended.
        /// </summary>
        Dismissed = 4,
    }
}
