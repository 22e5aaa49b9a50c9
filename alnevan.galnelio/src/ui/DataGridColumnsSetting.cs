using System;
using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
    /// <summary>
    /// This class holds a collection Gridview column's saved user settings
    /// </summary>
    public class DataGridColumnsSetting : PropertiedCollection<DataGridColumnSize>
    {
    	/// <summary>
    	/// Keys under which the key value and the collection are stored in the property collection.
    	/// </summary>
    	private static class Names
    	{
    		public const string DataGridColumnsSettingKey = "DataGridKey";
    		public const string DataGridColumnsSetting = "DataGridSizes";
    	}
        /// <summary>
        /// Column key string
        /// </summary>
        public string ColumnSettingsKey()
        {
            // Reads the key stored under the DataGridKey name from the underlying properties.
            return Properties.String(Names.DataGridColumnsSettingKey);
        }
        /// <summary>
        /// Stores the key and returns this instance, so calls can be chained.
        /// </summary>
        public DataGridColumnsSetting ColumnSettingsKey(string columnKey)
        {
            Properties.String(Names.DataGridColumnsSettingKey, columnKey);
            return this;
        }

    	/// <summary>
    	/// Creates an instance of DataGridColumnSetting.
    	/// </summary>
        public DataGridColumnsSetting() : base(Names.DataGridColumnsSetting, createColumnSize) { }

    	/// <summary>
    	/// Creates an instance of DataGridColumnSetting with the specified property collection.
    	/// </summary>
    	/// <param name="properties">property collection.</param>
        public DataGridColumnsSetting(PropertyCollection properties) : base(properties, createColumnSize) { }

        /// <summary>
        /// The factory the base collection uses to turn each stored property set into a column size
        /// entry.
        /// </summary>
        private static DataGridColumnSize createColumnSize(PropertyCollection properties)
        {
            return new DataGridColumnSize(properties);
        }
    }
}
