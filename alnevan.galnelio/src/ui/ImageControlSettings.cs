/*
 * Control settings with one ShowBorder flag, false by default and copied as-is by the copy
 * constructor.
 */
namespace alnevan.galnelio.ui
{
  public class ImageControlSettings : ControlSettings
  {
    private bool _showBorder;

    public bool ShowBorder
    {
      get { return _showBorder; }
      set { _showBorder = value; }
    }

    public ImageControlSettings()
    {
    }

    public ImageControlSettings(ImageControlSettings imageControlSettings)
    {
      ShowBorder = imageControlSettings.ShowBorder;
    }
  }
}
