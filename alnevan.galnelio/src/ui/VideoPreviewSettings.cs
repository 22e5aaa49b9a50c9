namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Settings of a video preview control: how the video is previewed.
    /// </summary>
    public class VideoPreviewSettings : ControlSettings
    {
        public VideoPreviewSettings()
            : base()
        {
        }

        public VideoPreviewSettings(VideoPreviewSettings videoPreviewSettings)
            : base()
        {
            this.PreviewType = videoPreviewSettings.PreviewType;
        }

        public VideoPreviewType PreviewType { get; set; }
    }
}
