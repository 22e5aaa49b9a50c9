/*
 * Wraps a single cost status as named entries in a property collection, with fluent setters that
 * return the same instance for chaining. StatusCollection turns each child property collection
 * into a Status through its factory method.
 */
using System;
using alnevan.galnelio.property;


namespace alnevan.galnelio.cost
{
    public class Status : Propertied
    {
        private static class Names
        {
            public const string Name = "Name";
            public const string Locked = "Locked";
            public const string Status = "Status";
        }

        public string Name()
        {
            return Properties.String(Names.Name);
        }

        public Status Name(string name)
        {
            Properties.String(Names.Name, name);
            return this;
        }


        public bool Locked()
        {
            // A missing Locked entry reads as false through the default, and the null branch below
            // maps any null result to false as well.
            bool? result = Properties.BoolOrDefault(Names.Locked, false);
            if (result == null)
                return false;
            else
                return result.Value;
        }

        public Status Locked(bool locked = false)
        {
            Properties.Bool(Names.Locked, locked);
            return this;
        }

        public Status() : base(Names.Status)
        {
        }

        public Status(PropertyCollection properties) : base(properties) { }
    }

    public class StatusCollection : PropertiedCollection<Status>
    {
        /// <summary>
        /// Both constructors pass the same factory, so items come back as Status instances however
        /// the collection was built.
        /// </summary>
        public StatusCollection(string name) : base(name, createConfigurationStatus)
        {

        }

        public StatusCollection(PropertyCollection properties) : base(properties, createConfigurationStatus)
        {
        }

        private static Status createConfigurationStatus(PropertyCollection properties)
        {
            return new Status(properties);
        }
    }
}
