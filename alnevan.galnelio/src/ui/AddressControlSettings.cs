
namespace alnevan.galnelio.ui
{
  /// <summary>
  /// Details for an Address Control
  /// </summary>
  public class AddressControlSettings : ControlSettings
  {
    private bool _defaultToHostCountry;

    private AddressControlMode _mode;


    /// <summary>
    /// Indicates whether or not the default value of the country cell is inserted per the host or user's (if authenticated) country.
    /// </summary>
    public bool DefaultToHostCountry
    {
      get { return _defaultToHostCountry; }
      set { _defaultToHostCountry = value; }
    }

    /// <summary>
    /// Indicates whether the Address control displays an input form for one address value or multiple address values.
    /// Values may be full, consolidated, or extended.
    /// </summary>
    public AddressControlMode Mode
    {
      get { return _mode; }
      set { _mode = value; }
    }

    /// <summary>
    /// DefaultToHostCountry starts as false and Mode as the zero value of AddressControlMode.
    /// </summary>
    public AddressControlSettings()
    {
    }

    /// <summary>
    /// Copy Constructor
    /// </summary>
    /// <param name="addressControlSettings"></param>
    public AddressControlSettings(AddressControlSettings addressControlSettings)
    {
      // Only these two properties are copied; base members keep the values the parameterless base
      // constructor gives them.
      DefaultToHostCountry = addressControlSettings.DefaultToHostCountry;
      Mode = addressControlSettings.Mode;
    }
  }
}
