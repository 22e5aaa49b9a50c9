/*
 * Reads and writes Table resources as XML on top of the base resource loader. It handles the
 * entity definition name, the data source name, the batch size and the table's columns, passing
 * each column to ColumnLoader.
 */
using System.Linq;
using System.Text;
using System.Xml.Linq;
using alnevan.galnelio.culture.loader;
using alnevan.galnelio.datastore.loader;
using alnevan.galnelio.appresource;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.datastore.loader
{
	public class TableLoader : AppResourceLoaderBase<Table>
	{
		 public TableLoader() : base(DataStoreXml.Table,DataStoreXml.Tables)
		 {}

		 protected override void createFromXml(XElement tableXml, Table table)
		 {
		 	base.createFromXml(tableXml, table);
			table.EntityDefName = tableXml.GetString(DataStoreXml.EntityDefName);
			table.DataSourceName = tableXml.GetString("DataSourceName");
			table.BatchSize = tableXml.GetInt("BatchSize");
			XElement columnsXml = tableXml.Element(DataStoreXml.Columns);
			if (columnsXml != null)
			{
				ColumnLoader columnLoader = new ColumnLoader();
				foreach (XElement columnXml in columnsXml.Elements(DataStoreXml.Column))
				{
					Column column = columnLoader.CreateFromXml(columnXml);
					// A column is skipped when one with the same AttributeName and Template is
					// already present, so the first one wins. For example, two columns for an
					// attribute Amount with the same template give one column, while different
					// templates keep both.
					if(!table.Columns.Any(c => c.AttributeName == column.AttributeName && c.Template == column.Template))
						table.Columns.Add(column);
				}
			}

		 }

		 protected override void createXml(Table table, XElement tableXml)
		 {
		 	base.createXml(table, tableXml);
			tableXml.SetValue(DataStoreXml.EntityDefName, table.EntityDefName);
			tableXml.SetValue("DataSourceName", table.DataSourceName);
			tableXml.SetValue("BatchSize", table.BatchSize);
			// The Columns element is written only when there is at least one column.
			if (table.Columns != null && table.Columns.Any())
			{
				XElement columnsXml = new XElement(DataStoreXml.Columns);
				ColumnLoader columnLoader = new ColumnLoader();
				foreach (Column column in table.Columns)
				{										
					columnsXml.Add(columnLoader.CreateXml(column));
				}
				tableXml.Add(columnsXml);
			}
		 }
	}
}
