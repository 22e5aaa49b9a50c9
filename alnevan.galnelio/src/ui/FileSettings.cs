/*
 * File settings holding one Filter string; the copy constructor copies only that value and builds
 * the base through its parameterless constructor.
 */
namespace alnevan.galnelio.ui
{
  public class FileSettings : ControlSettings
  {
    public FileSettings()
    {
    }

    public FileSettings(FileSettings fileSettings)
    {
      Filter = fileSettings.Filter;
    }

    private string _filter;

    public string Filter
    {
      get { return _filter; }
      set { _filter = value; }
    }
  }
}
