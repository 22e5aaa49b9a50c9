/*
 * Groups child conditions that must all hold; the evaluator stops at the first false child and
 * treats an empty group as true.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class AllOfCondition : Condition
    {
        public AllOfCondition(System.Collections.Generic.IEnumerable<Condition> conditions) : base("AllOf", conditions)
        {
        }

        public AllOfCondition(params Condition[] conditions) : base("AllOf", conditions)
        {
        }

        public AllOfCondition(PropertyCollection properties) : base(properties)
        {
        }
    }
}
