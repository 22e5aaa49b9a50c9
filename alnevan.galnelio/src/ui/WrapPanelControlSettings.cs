namespace alnevan.galnelio.ui
{
    /// <summary>
    /// Settings of a wrap panel: the width and height of its items. NaN means not set.
    /// </summary>
    public class WrapPanelControlSettings : ControlSettings
    {
        public WrapPanelControlSettings()
            : base()
        {
            this.ItemWidth = double.NaN;
            this.ItemHeight = double.NaN;
        }

        public WrapPanelControlSettings(WrapPanelControlSettings wrapPanelControlSettings)
            : base()
        {
            this.ItemWidth = wrapPanelControlSettings.ItemWidth;
            this.ItemHeight = wrapPanelControlSettings.ItemHeight;
        }

        public double ItemWidth { get; set; }

        public double ItemHeight { get; set; }
    }
}
