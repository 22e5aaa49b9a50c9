using alnevan.galnelio.common;
using alnevan.galnelio.property;

namespace alnevan.galnelio.ui
{
	/// <summary>
	/// This class holds a collection of the column pixel sizes used when a user has
	/// changed a gridview column.
	/// </summary>
	public class DataGridColumnsSettings : PropertiedCollection<DataGridColumnsSetting>
	{
		/// <summary>
		/// Creates an instance of DataGridSizesSetting
		/// </summary>
		public DataGridColumnsSettings()
            : base("DataGridsSizes", createColumnSize)
		{
		}

		/// <summary>
		/// Creates an instance of DataGridSizesSetting with the specified property collection
		/// </summary>
		/// <param name="properties">the Properties property to set for class</param>
		public DataGridColumnsSettings(PropertyCollection properties)
            : base(properties, createColumnSize)
		{
		}

		/// <summary>
		/// The factory the base collection uses to turn each stored property set into a column
		/// setting.
		/// </summary>
		private static DataGridColumnsSetting createColumnSize(PropertyCollection properties)
		{
			return new DataGridColumnsSetting(properties);
		}

	}
}
