/*
 * Holds a named list of conditions and rebuilds each stored entry into its concrete subclass
 * through the same factory that Condition uses.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class ConditionCollection : PropertiedCollection<Condition>
    {
        public ConditionCollection(string collectionName)
            : base(collectionName, Condition.createCondition)
        {
        }

        public ConditionCollection(PropertyCollection properties)
            : base(properties, Condition.createCondition)
        {
        }
    }
}
