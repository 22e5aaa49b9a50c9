/*
 * Converts an export/import configuration between XML and ExportImportConfiguration. Exported
 * documents are Document children of an Exports element, each handled by DocumentSheetsLoader. The
 * import side is a single NewItemsRequireWorkflow attribute on an Imports element.
 */
using alnevan.galnelio.common;
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
  public class ExportImportConfigurationLoader
  {
    /// <summary>
    ///  Creates ExportImportConfiguration from XML passed in.
    /// </summary>
    /// <param name="exportImportXml">xml that represents the export import configuration</param>
    /// <returns>ExportImportConfiguration  in object format</returns>
    public ExportImportConfiguration CreateFromXml(XElement exportImportXml)
    {
      ExportImportConfiguration exportImport = new ExportImportConfiguration();
      var exportsXml = exportImportXml.Element(ExportImportXml.Exports);
      if (exportsXml != null)
      {
        DocumentSheetsLoader docLoader = new DocumentSheetsLoader();
        foreach (XElement docXml in exportsXml.Elements(ExportImportXml.Document))
        {
          exportImport.DocumentSheets.Add(docLoader.CreateFromXml(docXml));
        }
      }

      var importXml = exportImportXml.Element(ExportImportXml.Imports);
      if (importXml != null)
      {
        // The workflow flag is read from an XML attribute, not a child value. When the attribute
        // is absent or empty, the property keeps the object's initial value. Other text is parsed
        // with BooleanType.False as the fallback.
        var itemsRequireWorkflowAttribute = importXml.Attribute(ExportImportXml.NewItemsRequireWorkflow);

        if (itemsRequireWorkflowAttribute != null && !String.IsNullOrEmpty(itemsRequireWorkflowAttribute.Value))
        {
          exportImport.ImportNewItemsRequireWorkflow = EnumHelper<BooleanType>.Parse(itemsRequireWorkflowAttribute.Value, BooleanType.False);
        }
      }
      return exportImport;
    }

    /// <summary>
    ///  Creates XML from ExportImportConfiguration
    /// </summary>
    /// <param name="exportImport">ExportImportConfiguration to convert to xml</param>
    /// <returns>XML representing ExportImportConfiguration</returns>
    public XElement CreateXml(ExportImportConfiguration exportImport)
    {
      XElement exportImportXml = new XElement(ExportImportXml.ExportImportConfig);
      // Exports is written only when document sheets exist, each converted by DocumentSheetsLoader
      // in list order.
      if (exportImport.DocumentSheets != null && exportImport.DocumentSheets.Count > 0)
      {
        XElement documentsSheetsXml = new XElement(ExportImportXml.Exports);
        DocumentSheetsLoader docLoader = new DocumentSheetsLoader();
        foreach (DocumentSheets documentSheet in exportImport.DocumentSheets)
        {          
          documentsSheetsXml.Add(docLoader.CreateXml(documentSheet));
        }
        exportImportXml.Add(documentsSheetsXml);
      }

      // Imports is written in every case, even with no document sheets. The flag is stored as an
      // attribute, converted through BooleanTypeHelper.GetValue with false as its second argument.
      var importXml = new XElement(ExportImportXml.Imports);
      importXml.SetAttributeValue(ExportImportXml.NewItemsRequireWorkflow, BooleanTypeHelper.GetValue(exportImport.ImportNewItemsRequireWorkflow, false));
      exportImportXml.Add(importXml);

      return exportImportXml;
    }
  }
}
