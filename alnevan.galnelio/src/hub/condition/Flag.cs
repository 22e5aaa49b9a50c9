/*
 * Plain data holder that pairs a flag name with its entity attribute data type and a string value.
 */
using alnevan.galnelio.entity;
using System;

namespace alnevan.galnelio.hub.condition
{
    public class Flag
    {
        public String Name { get; set; }

        public EntityAttributeDataType DataType { get; set; }

        public String Value { get; set; }

    }
}
