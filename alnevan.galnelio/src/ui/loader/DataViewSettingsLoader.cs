/*
 * Reads and writes a DataViewSettings element: a ShowHeader flag plus optional grid settings,
 * header settings and a GridStyles list. The grid and header parts go to DataGridSettingsLoader
 * and DataViewHeaderSettingsLoader. Each GridStyle child goes through GridStyleLoader's static
 * methods.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.ui.loader;

namespace alnevan.galnelio.ui.loader
{
  public class DataViewSettingsLoader : LoaderBase<DataViewSettings>
  {
    #region Constructor

    public DataViewSettingsLoader()
      : base(DataViewSettingsXml.DataViewSettings, DataViewSettingsXml.DataViewSettings)
    { }

    #endregion    

    #region Protected Methods

    protected override void createFromXml(XElement dataViewSettingsXml, DataViewSettings dataViewSettings)
    {
      dataViewSettings.ShowHeader = dataViewSettingsXml.GetBool(DataViewSettingsXml.ShowHeader);

      var dataGridSettingsXml = dataViewSettingsXml.Element(DataViewSettingsXml.DataGridSettings);
      // A missing DataGridSettings or HeaderSettings element leaves the matching property as it
      // was on the object passed in.
      if (dataGridSettingsXml != null)
      {
        DataGridSettings dataGrid = new DataGridSettingsLoader().CreateFromXml(dataGridSettingsXml);
        dataViewSettings.DataGridSettings = dataGrid;
      }

      // Header settings
      var headerSettingsXml = dataViewSettingsXml.Element(DataViewSettingsXml.HeaderSettings);
      if (headerSettingsXml != null)
      {
        DataViewHeaderSettings header = new DataViewHeaderSettingsLoader().CreateFromXml(headerSettingsXml);
        dataViewSettings.HeaderSettings = header;
      }

      // Grid Styles

      var gridStylesXml = dataViewSettingsXml.Element("GridStyles");
      if (gridStylesXml != null)
      {
        // Only children named GridStyle are read. Each style is appended to the existing
        // GridStyles collection, which therefore has to be non-null.
        foreach (var gridStyleXml in gridStylesXml.Elements("GridStyle"))
        {
          dataViewSettings.GridStyles.Add(GridStyleLoader.CreateGridStyleFromXml(gridStyleXml));
        }
      }
    }

    protected override void createXml(DataViewSettings dataViewSettings, XElement dataViewSettingsXml)
    {
      dataViewSettingsXml.SetValue(DataViewSettingsXml.ShowHeader, dataViewSettings.ShowHeader);

      if (dataViewSettings.DataGridSettings != null)
      {
        dataViewSettingsXml.Add(new DataGridSettingsLoader().CreateXml(dataViewSettings.DataGridSettings));
      }

      if (dataViewSettings.HeaderSettings != null)
      {
        dataViewSettingsXml.Add(new DataViewHeaderSettingsLoader().CreateXml(dataViewSettings.HeaderSettings));
      }

      // The GridStyles wrapper is written only when there is at least one style. With zero styles
      // no element appears, and the reader then adds nothing, which gives the same empty list.
      if (dataViewSettings.GridStyles.Count > 0)
      {
        var gridStylesXml = new XElement("GridStyles");

        foreach (GridStyle gs in dataViewSettings.GridStyles)
        {          
          gridStylesXml.Add(GridStyleLoader.CreateGridStyleXml(gs));
        }

        dataViewSettingsXml.Add(gridStylesXml);
      }
    }

    #endregion    
  }
}
