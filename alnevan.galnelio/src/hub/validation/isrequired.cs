using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation
{
    /// <summary>
    /// Subclass of Validation that asserts that the given attribute must have a value
    /// </summary>
    public class IsRequired : Validation
    {
        #region Names

        private static class Names
        {
            public const string IsRequired = "IsRequired";
        }

        #endregion

        /// <summary>
        /// Creates a new instance with no properties set
        /// </summary>
        public IsRequired() : base(Names.IsRequired)
        {
        }

        /// <summary>
        /// Creates a new instance that operates on the given PropertyCollection
        /// </summary>
        /// <param name="properties">The PropertyCollection that this instance will inspect for values</param>
        public IsRequired(PropertyCollection properties) : base(properties)
        {
        }
    }
}
