/*
 * Describes one import/export sheet: a data source name, an entity definition name, a label, a
 * list of Field entries and a PartitionScope for the data source. The default constructor starts
 * with no fields and App scope. The copy constructor copies the strings and the scope, then fills
 * a new list with a Field copy of each source field, and each of those copies its own values.
 */
using System.Collections.Generic;
using alnevan.galnelio.data;

namespace alnevan.galnelio.configuration
{
    /// <summary>
    /// Collection of Fields used in import/export sheet specifications
    /// </summary>
    public class Sheet
    {
        private string _dataSource;
        public string DataSource
        {
            get { return _dataSource; }
            set { _dataSource = value; }
        }

        private string _entityDefName;
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        private string _label;
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        private List<Field> _fields;
        public List<Field> Fields
        {
            get { return _fields; }
            set { _fields = value; }
        }

        private PartitionScope _dataSourceScope;
        public PartitionScope DataSourceScope
        {
            get { return _dataSourceScope; }
            set { _dataSourceScope = value; }
        }

        public Sheet()
        {
            Fields = new List<Field>();
            DataSourceScope = PartitionScope.App;
        }

        public Sheet(Sheet copy)
        {
            DataSource = copy.DataSource;
            EntityDefName = copy.EntityDefName;
            Label = copy.Label;
            Fields = new List<Field>();
            DataSourceScope = copy.DataSourceScope;
            // The source's Fields list must be non-null. The copied fields are separate objects,
            // so editing them leaves the source sheet unchanged.
            foreach (Field field in copy.Fields)
            {
                var c = new Field(field);
                Fields.Add(c);
            }
        }
    }
}
