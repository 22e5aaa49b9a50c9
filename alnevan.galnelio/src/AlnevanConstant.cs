namespace alnevan.galnelio
{
    /// <summary>
    /// Constants shared by the whole library.
    /// </summary>
    public static class AlnevanConstant
    {
        /// <summary>
        /// The XML namespace of the library's data contracts.
        /// </summary>
        public const string AlnevanNamespace = "http://schemas.alnevan.com/galnelio";
    }
}
