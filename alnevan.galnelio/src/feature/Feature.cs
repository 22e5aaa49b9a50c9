/*
 * Base for named features whose data lives in a property collection, with a factory that rebuilds
 * the right subclass from stored properties.
 */
using System;
using alnevan.galnelio.property;


namespace alnevan.galnelio.feature
{
    public class Feature : Propertied
    {
        public Feature(string featureName)
            : base(featureName)
        { }
        public Feature(PropertyCollection properties)
            : base(properties)
        { }

        /// <summary>
        /// Picks the subclass by the collection's PropertyName: only "Hub" is recognised, and any
        /// other name throws NotImplementedException naming it.
        /// </summary>
        static internal Feature createFeature(PropertyCollection properties)
        {
            string name = properties.PropertyName;

            if (name == "Hub")
            {
                return new Hub(properties);
            }

            throw new NotImplementedException(string.Format(
                    "Unknown feature '{0}'", properties.PropertyName));
        }
    }
}
