/*
 * Wraps a property collection as a deployment entry with a display name stored under the "Name"
 * key. When the entry is built from an existing collection, that collection's own property name is
 * copied into "Name".
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.app.deployment
{
    public class AppDeployment : Propertied
    {
        private static class Names
        {
            public const string AppDeployment = "AppDeployment";
            public const string Name = "Name";
        }

        public AppDeployment() : base(Names.AppDeployment) { }
        public AppDeployment(string name) : base(name) { }
        public AppDeployment(PropertyCollection properties) : base(properties)
        {
            // Only a non-empty property name is copied, so a collection without one keeps any
            // "Name" value it already holds.
            if(!string.IsNullOrEmpty(properties.PropertyName))
            {
                Name(properties.PropertyName);
            }
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public AppDeployment Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }
    }
}
