/*
 * Holds transform result map items in a properties-backed collection and finds one either by the
 * transform identifier of any of its targets or by the id of its source entity. Both lookups walk
 * the items in enumeration order and return the first match, or null when none matches.
 */
using System;

using alnevan.galnelio.property;
namespace alnevan.galnelio.entityflow
{
    public class EntityFlowEntityTransformResultCollection : PropertiedCollection<EntityFlowEntityTransformResultMapItem>
    {
        public EntityFlowEntityTransformResultCollection(string name) : base(name, createResultMapItem)
        {
        }

        public EntityFlowEntityTransformResultCollection(PropertyCollection properties) : base(properties, createResultMapItem)
        {
        }

        /// <summary>
        /// Factory handed to both base constructors so that an item can be built from a
        /// PropertyCollection.
        /// </summary>
        private static EntityFlowEntityTransformResultMapItem createResultMapItem(PropertyCollection properties)
        {
            return new EntityFlowEntityTransformResultMapItem(properties);
        }

        public EntityFlowEntityTransformResultMapItem FindMatchByTargetTransformIdentifier(string transformIdentifier)
        {
            foreach (EntityFlowEntityTransformResultMapItem item in this)
            {
                foreach (var target in item.Targets())
                {
                    // Equals is called on the target's identifier, so a null transformIdentifier
                    // argument never matches rather than throwing.
                    if (target.TransformIdentifier().Equals(transformIdentifier))
                    {
                        return item;
                    }
                }
            }
            return null;
        }

        public EntityFlowEntityTransformResultMapItem FindMatchBySourceEntityId(long sourceEntityId)
        {
            foreach (EntityFlowEntityTransformResultMapItem item in this)
            {
                // An item whose source was never set returns null from SourceEntity(), and this
                // call would then throw.
                if (item.SourceEntity().EntityId() == sourceEntityId)
                {
                    return item;
                }
            }
            return null;
        }
    }
}
