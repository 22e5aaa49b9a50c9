/*
 * Typed collection of Step entries. The base receives createStep, which wraps each entry's
 * property collection in a Step and loads its stored children.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class StepCollection : PropertiedCollection<Step>
    {
        public StepCollection(string name) : base(name, createStep) { }
        public StepCollection(PropertyCollection properties) : base(properties, createStep) { }

        private static Step createStep(PropertyCollection properties)
        {
            return new Step(properties);
        }
    }
}
