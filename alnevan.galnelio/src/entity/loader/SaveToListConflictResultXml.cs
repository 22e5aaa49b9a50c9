/*
 * XML names for save-to-list conflict results. SingularXmlName and PluralXmlName hold the singular
 * and plural names, and the rest match their identifiers.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class SaveToListConflictResultXml
    {
        public const string SingularXmlName = "SaveToListConflictResult";
        public const string PluralXmlName = "SaveToListConflictResults";
        public const string DestinationFileExists = "DestinationFileExists";
        public const string FileName = "FileName";
        public const string DestinationPartition = "DestinationPartition";
        public const string LockState = "LockState";
    }
}
