/*
 * Control settings with a single ShowViewHistory flag, false on a new instance and copied as-is by
 * the copy constructor, which builds the base through its parameterless constructor.
 */
namespace alnevan.galnelio.ui
{
  public class HistoryControlSettings : ControlSettings
  {
    private bool _showViewHistory;

    public bool ShowViewHistory
    {
      get { return _showViewHistory; }
      set { _showViewHistory = value; }
    }

    public HistoryControlSettings()
    {
    }

    public HistoryControlSettings(HistoryControlSettings historyControlSettings)
    {
      ShowViewHistory = historyControlSettings.ShowViewHistory;
    }
  }
}
