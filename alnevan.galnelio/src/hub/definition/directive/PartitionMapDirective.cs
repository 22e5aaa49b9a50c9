/*
 * Describes a partition map directive that holds a single Decline flag in its property collection,
 * with a chaining setter.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class PartitionMapDirective : Directive
    {
        /// <summary>
        /// Reports false when no Decline value was stored, so only an explicitly stored true reads
        /// as declined.
        /// </summary>
        public Boolean Decline()
        {
            return Properties
                .BoolOrDefault(Names.Decline, false)
                .Value;
        }

        public PartitionMapDirective Decline(Boolean declined)
        {
            Properties.Bool(Names.Decline, declined);
            return this;
        }

        public PartitionMapDirective()
        :
            base(Names.PartitionMap) 
        {}

        public PartitionMapDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string PartitionMap = "PartitionMap";
            public const string Decline = "Decline";
        }
    }
}
