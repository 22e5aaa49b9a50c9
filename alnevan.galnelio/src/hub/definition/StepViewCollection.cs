/*
 * Typed collection of StepView entries. Its default name, StepViews, differs from the Views key
 * that Step stores under. Step uses the PropertyCollection constructor instead, so that default
 * name is not used there.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
    public class StepViewCollection : PropertiedCollection<StepView>
    {
        private static class Names
        {
            public const string StepView = "StepViews";
        }

        public StepViewCollection() : base(Names.StepView, createStepView) { }
        public StepViewCollection(PropertyCollection properties) : base(properties, createStepView) { }

        private static StepView createStepView(PropertyCollection properties)
        {
            return new StepView(properties);
        }
    }
}
