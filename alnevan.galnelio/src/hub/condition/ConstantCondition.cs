/*
 * A leaf condition whose result is a fixed boolean stored under Value; the evaluator returns it
 * directly.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class ConstantCondition : Condition
    {
        public bool Value()
        {
            // A missing Value reads as false.
            return Properties.BoolOrDefault(Names.Value, defaultValue: false).Value;
        }

        /// <summary>
        /// Returns this so the setter can be chained.
        /// </summary>
        public ConstantCondition Value(bool value)
        {
            Properties.Bool(Names.Value, value);
            return this;
        }
        
        public ConstantCondition(bool value) : base("Constant")
        {
            Value(value);
        }

        public ConstantCondition(PropertyCollection properties) : base(properties)
        {
        }

        static class Names
        {
            public const string Value = "Value";
        }
    }
}
