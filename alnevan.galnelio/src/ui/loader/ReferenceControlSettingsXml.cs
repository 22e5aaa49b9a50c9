/*
 * Holds the root element name and every value name used by ReferenceControlSettingsLoader, so
 * reading and writing spell them the same way. Each constant's text equals its field name.
 * Renaming one changes the stored XML format, and values saved under the old name would no longer
 * be matched.
 */
namespace alnevan.galnelio.ui.loader
{
    public class ReferenceControlSettingsXml
    {
        /// <summary>
        /// Root element name, passed to the base loader for both of its names.
        /// </summary>
        public const string ReferenceSettings = "ReferenceSettings";
        public const string CanAdd = "CanAdd";
        public const string CanEdit = "CanEdit";
        public const string CanRemove = "CanRemove";
        public const string CanUpdate = "CanUpdate";
        public const string CanMarkupExtract = "CanMarkupExtract";
        public const string ShowThumbnails = "ShowThumbnails";
        public const string CanToggleThumbnails = "CanToggleThumbnails";
        public const string CanManageCompositeDocuments = "CanManageCompositeDocuments";
        public const string CanAddFormLetters = "CanAddFormLetters";
        public const string CanMarkup = "CanMarkup";
        public const string CanOpen = "CanOpen";
        public const string CanDownload = "CanDownload";
        /// <summary>
        /// Only these two names, ReferenceTypeDataSource and DefaultReferenceTypeKey, carry
        /// non-empty literal defaults in the loader.
        /// </summary>
        public const string ReferenceTypeDataSource = "ReferenceTypeDataSource";
        public const string DefaultReferenceTypeKey = "DefaultReferenceTypeKey";
        public const string AlwaysIncludeOnSend = "AlwaysIncludeOnSend";
        public const string AlwaysIncludeMarkupOnSend = "AlwaysIncludeMarkupOnSend";
        public const string AppName = "AppName";
        public const string EntityDefName = "EntityDefName";
        public const string IncludeChildReferences = "IncludeChildReferences";
        /// <summary>
        /// The three child reference names are plain text values stored without defaults.
        /// </summary>
        public const string ChildReferencesDataSource = "ChildReferencesDataSource";
        public const string ChildrenDataSourceField = "ChildrenDataSourceField";
        public const string ChildrenReferencesDataSourceField = "ChildrenReferencesDataSourceField";
        public const string MarkupExtractLabel = "MarkupExtractLabel";

    }
}
