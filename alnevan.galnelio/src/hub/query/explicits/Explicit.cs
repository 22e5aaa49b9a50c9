/*
 * Base for the explicit entries a query can carry. Each subclass is stored as a property
 * collection whose property name identifies its kind. createExplicit is the factory
 * ExplicitCollection passes to its base, mapping that name back to a DataExplicit, ScriptExplicit
 * or FunctionExplicit.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.query.explicits
{
    public abstract class Explicit : Propertied
    {
        public Explicit(string collectionName) : base(collectionName) { }

        public Explicit(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// "Data", "Script" and "Function" are recognised here; any other name throws
        /// NotImplementedException while a collection is read.
        /// </summary>
        internal static Explicit createExplicit(PropertyCollection properties)
        {
            // The literal names must equal the Names constants each subclass passes to its base
            // constructor, or an explicit that was written cannot be read back.
            switch (properties.PropertyName)
            {
                case "Data":
                    return new DataExplicit(properties);
                case "Script":
                    return new ScriptExplicit(properties);
                case "Function":
                    return new FunctionExplicit(properties);
                default:
                    throw new NotImplementedException(
                        string.Format("Unknown Explicit '{0}'", properties.PropertyName));
            }
        }
    }
}
