using System;
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
  /// <summary>
  /// Assemble Settings
  /// </summary>
  public class AssembleSettings : ControlSettings
  {
    #region private data members
    private alnevan.galnelio.common.BooleanType _pinningEnabled;

    // Attribute to use for Title, default to null
    private string _titleAttributeName;
    #endregion


    /// <summary>
    /// Whether or not pinning is enabled
    /// </summary>
    public alnevan.galnelio.common.BooleanType PinningEnabled
    {
      get { return _pinningEnabled; }
      set { _pinningEnabled = value; }
    }

    /// <summary>
    /// Specified Title Attribute Name to show on the Component's Content Closed stubs
    /// </summary>
    public string TitleAttributeName
    {
      get { return _titleAttributeName; }
      set { _titleAttributeName = value; }
    }

    /// <summary>
    /// PinningEnabled starts as the zero value of BooleanType and TitleAttributeName as null.
    /// </summary>
    public AssembleSettings()
    {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="assembleSettings"></param>
    public AssembleSettings(AssembleSettings assembleSettings)
    {
      // Only the properties declared here are copied; base members keep the values the
      // parameterless base constructor gives them.
      PinningEnabled = assembleSettings.PinningEnabled;
      TitleAttributeName = assembleSettings.TitleAttributeName;
    }
  }
}
