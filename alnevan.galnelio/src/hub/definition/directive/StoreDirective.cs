/*
 * Describes a store directive with one value, a name string, read from and written to the property
 * collection. The setter returns the directive for chaining.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class StoreDirective : Directive
    {

        public String Name()
        {
            return Properties.String(Names.Name);
        }

        public StoreDirective Name(String name)
        {
            Properties.String(Names.Name, name);
            return this;
        }

        public StoreDirective()
        :
                base(Names.Store) 
        {}

        public StoreDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string Store = "Store";
            public const string Name = "Name";
        }
    }
}
