/*
 * Maps a data source field name to an entity definition attribute name, with a label and an
 * EntityAttributeDataType, and names FilterColumnLoader through the Loader attribute.
 * SharingConfiguration's copy constructor clones each column through the two-argument constructor.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;

namespace alnevan.galnelio.configuration
{
    [Loader(typeof(configuration.loader.FilterColumnLoader))]
    public class FilterColumn
    {
        private string _dataSourceFieldName;
        public string DataSourceFieldName
        {
            get { return _dataSourceFieldName; }
            set { _dataSourceFieldName = value; }
        }

        private string _entityDefAttributeName;
        public string EntityDefAttributeName
        {
            get { return _entityDefAttributeName; }
            set { _entityDefAttributeName = value; }
        }

        private string _label;
        public string Label
        {
            get { return _label; }
            set { _label = value; }
        }

        private EntityAttributeDataType _dataType;
        public EntityAttributeDataType DataType
        {
            get { return _dataType; }
            set { _dataType = value; }
        }

        public FilterColumn()
        {
        }

        public FilterColumn(FilterColumn filterColumn, bool copyKeys)
        {
            // All four values are copied as they are; a null source argument throws on this first
            // access, before anything is assigned.
            DataSourceFieldName = filterColumn.DataSourceFieldName;
            EntityDefAttributeName = filterColumn.EntityDefAttributeName;
            DataType = filterColumn.DataType;
            Label = filterColumn.Label;
        }
    }
}
