/*
 * Holds Assert entries in a property-backed collection, either started under a given name or
 * wrapped around existing properties. createAssert turns each stored child collection into an
 * Assert.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    public class AssertCollection : PropertiedCollection<Assert>
    {
        public AssertCollection(String name)
        :
            base(name, createAssert)
        {}

        public AssertCollection(PropertyCollection properties)
        :
            base(properties, createAssert)
        {}

        static Assert createAssert(PropertyCollection properties)
        {
            return new Assert(properties);
        }
    }
}
