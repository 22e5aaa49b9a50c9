/*
 * Holds the names used when reading and writing data store settings, in three groups. The first
 * covers the table and column layout of a store, the second the connection settings of a store
 * configuration, and the third per-app configurations. Changing a value changes the name that code
 * relying on the constant reads and writes.
 */
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.utility;
using alnevan.galnelio.option;
using alnevan.galnelio.message;
using alnevan.galnelio.service;

namespace alnevan.galnelio.datastore.loader
{
	public static class DataStoreXml
	{
		public const string DataStore = "DataStore";
		public const string DataType = "DataType";
		/// <summary>
		/// Tables and Table, like Columns and Column, pair a list name with its item name.
		/// </summary>
		public const string Tables = "Tables";
		public const string Table = "Table";
		public const string DataSourceName = "DataSourceName";
		public const string EntityDefName = "EntityDefName";
		public const string BatchSize = "BatchSize";
		public const string Columns = "Columns";
		public const string Column = "Column";
		public const string AttributeName = "AttributeName";
		public const string Template = "Template";

		public const string DataStoreConfiguration = "DataStoreConfiguration";
		public const string IsEnabled = "IsEnabled";
		public const string DatabaseServerNamePublic = "DatabaseServerNamePublic";
		public const string DatabaseName = "DatabaseName";
		public const string DatabaseUserName = "DatabaseUserName";
		public const string DatabasePassword = "DatabasePassword";

		public const string DataStoreAppConfigurations = "DataStoreAppConfigurations";
		public const string DataStoreAppConfiguration = "DataStoreAppConfiguration";
		public const string AppName = "AppName";
		public const string AppLabel = "AppLabel";
	}


}
