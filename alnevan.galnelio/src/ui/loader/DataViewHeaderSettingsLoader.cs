/*
 * Converts a data view's header settings to and from a HeaderSettings element directly, without
 * LoaderBase. CreateFromXml builds a new DataViewHeaderSettings from the element's values.
 * CreateXml creates a fresh element and stores every value on it as an attribute.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.ui.loader
{
  public class DataViewHeaderSettingsLoader
  {
    public DataViewHeaderSettings CreateFromXml(XElement dataViewHeaderXml)
    {      
      // AllowPrinting and AllowCharting are read as text, falling back to the name of
      // BooleanType.Default, then parsed with EnumHelper, so a missing value ends up as Default.
      return new DataViewHeaderSettings()
      {
        SearchAction = dataViewHeaderXml.GetString(DataViewSettingsXml.SearchAction),
        ShowSettingsConfig = dataViewHeaderXml.GetBool(DataViewSettingsXml.ShowSettingsConfig),        
        AllowPrinting = EnumHelper<BooleanType>.Parse(dataViewHeaderXml.GetString(DataViewSettingsXml.AllowPrinting, BooleanType.Default.ToString())),
        AllowCharting = EnumHelper<BooleanType>.Parse(dataViewHeaderXml.GetString(DataViewSettingsXml.AllowCharting, BooleanType.Default.ToString()))
      };
    }

    public XElement CreateXml(DataViewHeaderSettings dataViewHeader)
    {      
      var element = new XElement(DataViewSettingsXml.HeaderSettings);

      element.SetAttributeValue(DataViewSettingsXml.SearchAction, dataViewHeader.SearchAction);
      element.SetAttributeValue(DataViewSettingsXml.ShowSettingsConfig, dataViewHeader.ShowSettingsConfig);      
      // Enum values are saved by name through ToString, the same text form the reader hands to
      // EnumHelper.Parse.
      element.SetAttributeValue(DataViewSettingsXml.AllowPrinting, dataViewHeader.AllowPrinting.ToString());
      element.SetAttributeValue(DataViewSettingsXml.AllowCharting, dataViewHeader.AllowCharting.ToString());      

      return element;
    }
  }
}
