/*
 * Converts an export/import Field between XML and objects. It handles the field's own settings
 * directly and passes each of its values to FieldValueLoader. The values sit as Value children
 * inside a Values container.
 */
using System.Xml.Linq;
using System;
using System.Text;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.configuration.loader
{
  public class FieldLoader
  {
    /// <summary>
    ///  Converts xml into Field.
    /// </summary>
    /// <param name="fieldXml">Xml for field</param>
    /// <returns>field</returns>
    public Field CreateFromXml(XElement fieldXml)
    {
      Field field = new Field();
      // Settings are read by name through the GetString and GetBool helpers.
      field.Attribute = fieldXml.GetString(ExportImportXml.Attribute);
      field.Label = fieldXml.GetString(ExportImportXml.Label);
      field.IsLink = fieldXml.GetBool(ExportImportXml.IsLink);
      field.IsAttached = fieldXml.GetBool(ExportImportXml.IsAttached);
      field.BaseEntityDef = fieldXml.GetString(ExportImportXml.BaseEntityDef);

      // Only Value children of Values are taken, in document order. A missing container adds no
      // entries to FieldValues.
      XElement valuesXml = fieldXml.Element(ExportImportXml.Values);
      if (valuesXml != null)
      {
        FieldValueLoader fieldValueLoader= new FieldValueLoader();
        foreach (XElement fieldValueXml in valuesXml.Elements(ExportImportXml.Value))
        {
          FieldValue fieldValue = fieldValueLoader.CreateFromXml(fieldValueXml);
          field.FieldValues.Add(fieldValue);
        }
      }

      return field;
    }

    /// <summary>
    /// Converts field object into xml.
    /// </summary>
    /// <param name="field"> field to be converted to xml.</param>
    /// <returns>xml</returns>
    public XElement CreateXml(Field field)
    {
      XElement fieldXml = new XElement(ExportImportXml.Field);

      fieldXml.SetValue(ExportImportXml.Attribute, field.Attribute);
      fieldXml.SetValue(ExportImportXml.Label, field.Label);
      fieldXml.SetValue(ExportImportXml.IsLink, field.IsLink);
      fieldXml.SetValue(ExportImportXml.IsAttached, field.IsAttached);
      fieldXml.SetValue(ExportImportXml.BaseEntityDef, field.BaseEntityDef);

      // The Values container is written only for a non-null, non-empty list, so a field without
      // values also reads back without values.
      if (field.FieldValues != null && field.FieldValues.Count > 0)
      {
        XElement valuesXml= new XElement(ExportImportXml.Values);
        FieldValueLoader fieldValueLoader = new FieldValueLoader();
        foreach(FieldValue fieldValue in field.FieldValues)
        {
          XElement fieldValueXml = fieldValueLoader.CreateXml(fieldValue);
          valuesXml.Add(fieldValueXml);
        }

        fieldXml.Add(valuesXml);
      }
      return fieldXml;
    }
  }
}
