namespace alnevan.galnelio.data.loader
{
    /// <summary>
    /// The XML constant data for DataFieldCollectionLoader.
    /// </summary>
    public class DataFieldCollectionXml
    {
        /// <summary>
        /// The plural name is the wrapper element. It is used for both loader name forms and for
        /// finding the element in criteria XML.
        /// </summary>
        public const string DataFields = "DataFields";
        /// <summary>
        /// Name of each child element, and each one holds a single field name as its text.
        /// </summary>
        public const string DataField = "DataField";
    }
}
