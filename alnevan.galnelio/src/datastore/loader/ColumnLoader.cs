/*
 * Maps a Column to and from XML. The base loader handles the shared resource fields first, then
 * AttributeName, Template and DataType are read or written. The base constructor gets the element
 * names Column and Columns.
 */
using alnevan.galnelio.appresource;
using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using System.Text;
using System.Xml.Linq;

namespace alnevan.galnelio.datastore.loader
{
    public class ColumnLoader : AppResourceLoaderBase<Column>
    {
        public ColumnLoader() : base("Column", "Columns")
        {
        }

        protected override void createFromXml(XElement columnXml, Column column)
        {
            base.createFromXml(columnXml, column);

            column.AttributeName  = columnXml.GetString("AttributeName");
            column.Template = columnXml.GetString("Template");
            // A missing DataType falls back to Default, and createXml passes the same Default
            // value when writing.
            column.DataType = columnXml.GetEnum<EntityAttributeDataType>("DataType", EntityAttributeDataType.Default);
        }

        protected override void createXml(Column column, XElement columnXml)
        {
            base.createXml(column, columnXml);

            columnXml.SetValue("AttributeName", column.AttributeName);
            columnXml.SetValue("Template", column.Template);
            columnXml.SetValue("DataType", column.DataType, EntityAttributeDataType.Default);
        }
    }
}
