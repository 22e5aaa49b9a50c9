/*
 * Reads and writes a DataViewColumnRef as XML, using the keys ColumnDef, Order and
 * IsReverseSorting in both directions.
 */
using System.Xml.Linq;
using alnevan.galnelio.ui;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.dataview.loader
{
    public class DataViewColumnsLoader
    {
        public DataViewColumnRef CreateFromXml(XElement columnDefXml)
        {
            return new DataViewColumnRef
            {
                ColumnDef = columnDefXml.GetString("ColumnDef"),
                Order = columnDefXml.GetInt("Order"),
                IsReverseSorting = columnDefXml.GetBool("IsReverseSorting")
            };
        }

        public XElement CreateXml(DataViewColumnRef dataViewColumn)
        {
            // The element is named DataViewColumn; CreateFromXml reads whatever element it is
            // given and does not check this name.
            var columnDefXml = new XElement("DataViewColumn");
            columnDefXml.SetValue("ColumnDef", dataViewColumn.ColumnDef);
            columnDefXml.SetValue("Order", dataViewColumn.Order);
            columnDefXml.SetValue("IsReverseSorting", dataViewColumn.IsReverseSorting);

            return columnDefXml;
        }
    }
}
