namespace alnevan.galnelio.message
{
    /// <summary>
    /// Represents the RcErrorMessageType enum as defined in the stored procedures and database.
    /// 
    /// Please keep this implementation in sync with RcError*.
    /// </summary>
    public static class ErrorMessageType
    {
        /// <summary>
        /// Error type names. Per the summary above, they must match the stored values.
        /// </summary>
        public const string Permission = "Permission";
        public const string Platform = "Platform";
        public const string Schema = "Schema";
    }
}
