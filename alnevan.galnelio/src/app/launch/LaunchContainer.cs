/*
 * A launch container identified by a name and a display label, both stored as string properties.
 * Each setter writes into the property collection and returns the container for chaining, and the
 * collection constructor wraps properties that are already loaded.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.launch
{
    public class LaunchContainer : Propertied
    {
        private static class Names
        {
            public const string Container = "Container";
            public const string Name = "Name";
            public const string Label = "Label";
        }

        public LaunchContainer() : base(Names.Container) { }
        public LaunchContainer(PropertyCollection properties) : base(properties) { }

        public string Label()
        {
            return Properties.String(Names.Label);
        }

        public LaunchContainer Label(string label)
        {
            Properties.String(Names.Label, label);
            return this;
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public LaunchContainer Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
    }
}
