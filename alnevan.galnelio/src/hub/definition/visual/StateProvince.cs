/*
 * State or province field definition that reports "StateProvince" as its Type and keeps an enabled
 * flag and a data path in its properties.
 */
using System;

namespace alnevan.galnelio.hub.definition.visual
{
    public class StateProvince : Field<StateProvince>
    {
        public override string Type
        {
            get
            {
                return Names.StateProvince;
            }
        }

        public bool IsEnabled()
        {
            // A missing IsEnabled key reads as true through the default given to BoolOrDefault, so
            // a new field counts as enabled until set otherwise.
            return Properties.BoolOrDefault(Names.IsEnabled, true).Value;
        }

        public StateProvince IsEnabled(bool isEnabled)
        {
            Properties.Bool(Names.IsEnabled, isEnabled);

            return this;
        }

        public StateProvince()
            : base(Names.StateProvince)
        {
        }

        public StateProvince(property.PropertyCollection properties)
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
        public StateProvince Path(string name)
        {
            Properties.String(Names.Path, name);
            return this;
        }

        private static class Names
        {
            public const string IsEnabled = "IsEnabled";
            public const string Path = "Path";
            public const string StateProvince = "StateProvince";
        }
    }
}
