using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
  /// <summary>
  /// Details for a Code GeneratedAction Control
  /// </summary>
  public class ActionControlSettings : ControlSettings
  {
    #region private data members

    private bool _validateOnSubmit;

    private ActionDisplayType _displayType;
    #endregion

    /// <summary>
    /// Whether the action forces the item(s) to validate whenever this action is submitted.
    /// </summary>
    public bool ValidateOnSubmit
    {
      get { return _validateOnSubmit; }
      set { _validateOnSubmit = value; }
    }

    /// <summary>
    /// How the action should be displayed.
    /// </summary>
    public ActionDisplayType DisplayType
    {
      get { return _displayType; }
      set { _displayType = value; }
    }

    /// <summary>
    /// Both properties start as false and the zero value of ActionDisplayType.
    /// </summary>
    public ActionControlSettings()
    {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="actionControlSettings"></param>
    public ActionControlSettings(ActionControlSettings actionControlSettings)
    {
      // Only the properties declared here are copied; the base part comes from the parameterless
      // base constructor.
      ValidateOnSubmit = actionControlSettings.ValidateOnSubmit;
      DisplayType = actionControlSettings.DisplayType;
    }
  }
}
