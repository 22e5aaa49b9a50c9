/*
 * String constants naming parts of the DataViewDef XML, each equal to its own identifier, so Key
 * is "Key". Because they are const, their values are compiled into the code that uses them.
 */
namespace alnevan.galnelio.dataview.loader
{
    public class DataViewDefLoaderXml
    {
        public const string DataViewDef = "DataViewDef";
        public const string ColumnDefs = "ColumnDefs";
        public const string ColumnDef = "ColumnDef";
        public const string DataSource = "DataSource";
        public const string Key = "Key";
        public const string Name = "Name";
        public const string AppName = "AppName";
        public const string ListName = "ListName";
        public const string Label = "Label";
        public const string DataSourceFromDataView = "DataSourceFromDataView";
    }
}
