using System;
using alnevan.galnelio.common;

namespace alnevan.galnelio.ui
{
  /// <summary>
  /// Details for an AutoComplete Control
  /// </summary>
  public class AutoCompleteBoxSettings : ControlSettings
  {

    private string _dataSource;
    private string _filterParameter;
    private string _valueAttribute;
    private string _watermarkText;

    /// <summary>
    /// Data Source
    /// </summary>
    public string DataSource
    {
      get { return _dataSource; }
      set { _dataSource = value; }
    }

    /// <summary>
    /// Filter Parameter
    /// </summary>
    public string FilterParameter
    {
      get { return _filterParameter; }
      set { _filterParameter = value; }
    }

    /// <summary>
    /// Value Attribute
    /// </summary>
    public string ValueAttribute
    {
      get { return _valueAttribute; }
      set { _valueAttribute = value; }
    }

    /// <summary>
    /// Watermark Text
    /// </summary>
    public string WatermarkText
    {
      get { return _watermarkText; }
      set { _watermarkText = value; }
    }

    /// <summary>
    /// All four strings start as null, not empty, so callers must handle null.
    /// </summary>
    public AutoCompleteBoxSettings()
    {
    }

    /// <summary>
    /// Copy constructor
    /// </summary>
    /// <param name="autoCompleteSettings"></param>
    public AutoCompleteBoxSettings(AutoCompleteBoxSettings autoCompleteSettings)
    {
      // Only these four properties are copied; base members keep the values the parameterless base
      // constructor gives them. Strings are immutable, so sharing their references does not link
      // the two instances.
      DataSource = autoCompleteSettings.DataSource;
      FilterParameter = autoCompleteSettings.FilterParameter;
      ValueAttribute = autoCompleteSettings.ValueAttribute;
      WatermarkText = autoCompleteSettings.WatermarkText;
    }
  }
}
