using System;

namespace alnevan.galnelio.hub.definition.visual
{
    /// <summary>
    /// Define the visual associated with an assignment on the client
    /// </summary>
    public class CountyRegion : Field<CountyRegion>
    {
        /// <summary>
        /// A string that identifies the type of the control.  This identifier is resolved by the client to a control class
        /// </summary>
        public override string Type
        {
            // Returns the same name the constructor registers, so the type and the property set
            // name always match.
            get
            {
                return Names.CountyRegion;
            }
        }

        public bool IsEnabled()
        {
            // When the key is missing the field counts as enabled; only an explicit false disables
            // it.
            return Properties.BoolOrDefault(Names.IsEnabled, true).Value;
        }

        /// <summary>
        /// The flag is always written, so setting true on purpose still adds the key.
        /// </summary>
        public CountyRegion IsEnabled(bool isEnabled)
        {
            Properties.Bool(Names.IsEnabled, isEnabled);

            return this;
        }

        public CountyRegion()
            : base(Names.CountyRegion)
        {
        }

        public CountyRegion(property.PropertyCollection properties)
            : base(properties)
        {
        }

        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public CountyRegion Path(string name)
        {
            Properties.String(Names.Path, name);
            return this;
        }

        private static class Names
        {
            public const string CountyRegion = "CountyRegion";
            public const string IsEnabled = "IsEnabled";
            public const string Path = "Path";
        }
    }
}
