using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation
{
    /// <summary>
    /// Subclass of PropertiedCollection that specializes in instances of Validation.
    /// </summary>
    public class ValidationCollection : PropertiedCollection<Validation>
    {
        #region Names

        private static class Names
        {
            public const string IsRequired = "IsRequired";
        }

        #endregion

        /// <summary>
        /// A node of the given name will be created to hold Validation instances added to this collection.
        /// </summary>
        public ValidationCollection(string name) : base(name, createValidation)
        {
        }

        /// <summary>
        /// Uses the given PropertyCollection as this instance's backing store.
        /// </summary>
        public ValidationCollection(PropertyCollection properties) : base(properties, createValidation)
        {
        }

        /// <summary>
        /// Chooses the subclass by node name. IsRequired is the only name handled; any other name
        /// throws, so one unknown validation stops the whole collection from loading.
        /// </summary>
        private static Validation createValidation(PropertyCollection properties)
        {
            switch (properties.PropertyName)
            {
                case Names.IsRequired:
                    return new IsRequired(properties);
                default:
                    throw new PlatformException("Unknown validation ''");
            }
        }
    }
}
