/*
 * Names the elements and values of a data sheet's settings as constants, so
 * DataSheetSettingsLoader reads and writes the same spellings. Changing a value here changes the
 * saved format, and XML written under the old name would no longer match.
 */
namespace alnevan.galnelio.ui.loader
{
    public class DataSheetSettingsXml
    {
        public const string AddPanel = "AddPanel";
        public const string AutoAddNew = "AutoAddNew";
        public const string CanAdd = "CanAdd";
        public const string CanDelete = "CanDelete";
        public const string HasCommands = "HasCommands";
        public const string CanDeleteOnPanel = "CanDeleteOnPanel";
        public const string Column = "Column";
        public const string Columns = "Columns";
        public const string DataSheetSettings = "DataSheetSettings";
        public const string DefaultEntity = "DefaultEntity";
        public const string DefaultEntitySettings = "DefaultEntitySettings";
        public const string DefaultValue = "DefaultValue";
        public const string EditPanel = "EditPanel";
        public const string EditView = "EditView";
        public const string Parameters = "Parameters";
        public const string RecordNumberField = "RecordNumberField";
        public const string SelectedItemIdField = "SelectedItemIdField";
        public const string ViewPanel = "ViewPanel";
        public const string Width = "Width";

        /// <summary>
        /// Child element names under the DataSheetSettings root for the two permissions the loader
        /// reads and writes.
        /// </summary>
        public const string NewPermission = "NewPermission";        
        public const string DeletePermission = "DeletePermission";        

    }
}
