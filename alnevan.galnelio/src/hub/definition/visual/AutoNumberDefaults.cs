/*
 * Holds the defaults for auto numbering in one property collection named "AutoNumberDefaults": an
 * entity definition key, an attribute name and a sequence of auto number strings. Each setter
 * returns this so values can be chained. The collection constructor rebuilds the same object from
 * properties that were stored earlier.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Default values when creating new objects
    /// </summary>
    public class AutoNumberDefaults : property.Propertied
    {
        /// <summary>
        /// Gets the entity definition key
        /// </summary>
        /// <returns>The entity definition key.</returns>
        public string EntityDef()
        {
            return Properties.String(Names.EntityDef);
        }

        /// <summary>
        /// Sets the entity definition key
        /// </summary>
        /// <param name="entityDef">The entity definition key.</param>
        public AutoNumberDefaults EntityDef(string entityDef)
        {
            Properties.String(Names.EntityDef, entityDef);
            return this;
        }

        public string AttributeName()
        {
            return Properties.String(Names.AttributeName);
        }

        /// <summary>
        /// AttributeName and EntityDef live under separate keys in the same collection, so setting
        /// one leaves the other unchanged.
        /// </summary>
        public AutoNumberDefaults AttributeName(string name)
        {
            Properties.String(Names.AttributeName, name);
            return this;
        }

        public IEnumerable<string> AutoNumbers()
        {
            return Properties.Strings(Names.AutoNumbers);
        }

        /// <summary>
        /// The sequence is handed to Properties.Strings under the key "AutoNumbers", and the getter
        /// reads it back from the same key.
        /// </summary>
        public AutoNumberDefaults AutoNumbers(IEnumerable<string> autoNumbers)
        {
            Properties.Strings(Names.AutoNumbers, autoNumbers);

            return this;
        }

        /// <summary>
        /// The parameterless constructor names the property set "AutoNumberDefaults". The
        /// collection constructor instead takes properties that already exist.
        /// </summary>
        public AutoNumberDefaults()
            : base(Names.AutoNumberDefaults)
        {
        }

        public AutoNumberDefaults(property.PropertyCollection properties)
            : base(properties)
        {
        }

        private static class Names
        {
            public const string AutoNumberDefaults = "AutoNumberDefaults";
            public const string EntityDef = "EntityDef";
            public const string AttributeName = "AttributeName";
            public const string AutoNumbers = "AutoNumbers";
        }
    }
}
