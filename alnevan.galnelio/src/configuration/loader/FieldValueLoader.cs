using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
  /// <summary>
  /// Maps a single field value, holding an attribute name and its text, to and from a Value
  /// element.
  /// </summary>
  public class FieldValueLoader
  {
    /// <summary>
    /// Converts xml to Field value object.
    /// </summary>
    /// <param name="fieldValueXml"> field value xml</param>
    /// <returns>Field value</returns>
    public FieldValue CreateFromXml(XElement fieldValueXml)
    {
      FieldValue fieldValue = new FieldValue();
        fieldValue.Attribute =  fieldValueXml.GetString(ExportImportXml.Attribute);
        fieldValue.Text = fieldValueXml.GetString(ExportImportXml.Text);

      return fieldValue;
    }

    /// <summary>
    /// Converts FieldValue object to XML
    /// </summary>
    /// <param name="fieldValue">Field value to convert to xml.</param>
    public XElement CreateXml(FieldValue fieldValue)
    {
      XElement valueXml = new XElement(ExportImportXml.Value);

      valueXml.SetValue(ExportImportXml.Attribute, fieldValue.Attribute);
      valueXml.SetValue(ExportImportXml.Text, fieldValue.Text);

      return valueXml;
    }
  }
}
