/*
 * Holds the names used in the markup for portable view entity attribute tokens, with a singular
 * and plural pair for one token and its list.
 */
namespace alnevan.galnelio.portableview.loader
{
    /// <summary>
    /// Element and attribute names of the portable view entity attribute token markup.
    /// </summary>
    public static class PortableViewEntityAttributeTokenXml
    {
        /// <summary>
        /// Being const, these strings are copied into every caller at compile time, so changing one
        /// means rebuilding the code that reads or writes this markup.
        /// </summary>
        public const string PortableViewEntityAttributeToken = "PortableViewEntityAttributeToken";
        public const string PortableViewEntityAttributeTokens = "PortableViewEntityAttributeTokens";
        public const string AppName = "AppName";
        public const string PortableViewName = "PortableViewName";
        public const string Path = "Path";
        public const string RelativeAttributeToken = "RelativeAttributeToken";
        public const string AbsoluteAttributeToken = "AbsoluteAttributeToken";
        public const string Description = "Description";
        public const string DataType = "DataType";
        public const string DataTypeString = "DataTypeString";
        public const string EntityDefName = "EntityDefName";
        public const string EntityDefLabel = "EntityDefLabel";
        public const string Level = "Level";
    }
}
