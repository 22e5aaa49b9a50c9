/*
 * Country field definition that reports "Country" as its Type and keeps an enabled flag and a data
 * path in its properties.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class Country : Field<Country>
    {
        public override string Type
        {
            get
            {
                return Names.Country;
            }
        }

        public bool IsEnabled()
        {
            // A missing IsEnabled key reads as true because of the default passed to
            // BoolOrDefault, so a freshly built field counts as enabled. .Value unwraps the
            // nullable result.
            return Properties.BoolOrDefault(Names.IsEnabled, true).Value;
        }

        public Country IsEnabled(bool isEnabled)
        {
            Properties.Bool(Names.IsEnabled, isEnabled);

            return this;
        }

        public Country()
            : base(Names.Country)
        {
        }

        public Country(property.PropertyCollection properties)
            : base(properties)
        {
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        /// <summary>
        /// The parameter is called name but is stored under "Path". The setter returns this for
        /// chaining.
        /// </summary>
        public Country Path(string name)
        {
            Properties.String(Names.Path, name);
            return this;
        }

        private static class Names
        {
            public const string Country = "Country";
            public const string IsEnabled = "IsEnabled";
            public const string Path = "Path";
        }
    }
}
