/*
 * Groups child conditions of which at least one must hold; the evaluator stops at the first true
 * child and treats an empty group as false.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class AnyOfCondition : Condition
    {
        public AnyOfCondition(System.Collections.Generic.IEnumerable<Condition> conditions) : base("AnyOf", conditions)
        {
        }

        public AnyOfCondition(params Condition[] conditions) : base("AnyOf", conditions)
        {
        }

        public AnyOfCondition(PropertyCollection properties) : base(properties)
        {
        }
    }
}
