/*
 * Reads and writes a filter column's attribute name, data source field name, label and data type.
 * It fills the createFromXml and createXml hooks declared by LoaderBase, whose constructor
 * receives the strings FilterColumn and FilterColumns.
 */
using alnevan.galnelio.common;
using alnevan.galnelio.configuration;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.configuration.loader
{
  public class FilterColumnLoader : LoaderBase<FilterColumn>
  {
    public FilterColumnLoader()
      : base("FilterColumn", "FilterColumns")
    {
    }

    protected override void createFromXml(XElement sharingFilterColumnXml, FilterColumn sharingFilterColumn)
    {
      sharingFilterColumn.EntityDefAttributeName = sharingFilterColumnXml.GetString(GalnelioXmlConstants.EntityDefAttributeName);
      sharingFilterColumn.DataSourceFieldName = sharingFilterColumnXml.GetString(GalnelioXmlConstants.DataSourceFieldName);
      sharingFilterColumn.Label = sharingFilterColumnXml.GetString(GalnelioXmlConstants.Label);
      // The DataType text goes straight to EnumHelper.Parse with Default as the fallback, without
      // the empty-text check that EntityConfigurationLoader makes first.
      sharingFilterColumn.DataType = EnumHelper<EntityAttributeDataType>.Parse(sharingFilterColumnXml.GetString(GalnelioXmlConstants.DataType), EntityAttributeDataType.Default);
    }

    protected override void createXml(FilterColumn sharingFilterColumn, XElement sharingFilterColumnXml)
    {
      sharingFilterColumnXml.SetValue(GalnelioXmlConstants.EntityDefAttributeName, sharingFilterColumn.EntityDefAttributeName);
      sharingFilterColumnXml.SetValue(GalnelioXmlConstants.DataSourceFieldName, sharingFilterColumn.DataSourceFieldName);
      sharingFilterColumnXml.SetValue(GalnelioXmlConstants.Label, sharingFilterColumn.Label);
      // Written as the enum's ToString text, which is the form the reader hands back to
      // EnumHelper.Parse.
      sharingFilterColumnXml.SetValue(GalnelioXmlConstants.DataType, sharingFilterColumn.DataType.ToString());
    }
  }
}
