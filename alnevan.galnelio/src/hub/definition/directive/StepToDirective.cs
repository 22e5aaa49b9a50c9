/*
 * Describes a step-to directive holding a Step string, a StepPath string and a
 * DisableOnEnterDirectives flag. All three are stored in the property collection, and the setters
 * return the directive for chaining.
 */
using System;
using alnevan.galnelio.property;
namespace alnevan.galnelio.hub.definition.directive
{
    public class StepToDirective : Directive
    {
        public String Step()
        {
            return Properties.String(Names.Step);
        }

        public StepToDirective Step(String step)
        {
            Properties.String(Names.Step, step);
            return this;
        }

        public String StepPath()
        {
            return Properties.String(Names.StepPath);
        }

        public StepToDirective StepPath(String stepPath)
        {
            Properties.String(Names.StepPath, stepPath);
            return this;
        }

        /// <summary>
        /// Reads false when the flag was never stored.
        /// </summary>
        public Boolean DisableOnEnterDirectives()
        {
            return Properties.BoolOrDefault(Names.DisableOnEnterDirectives, false).Value;
        }

        public StepToDirective DisableOnEnterDirectives(Boolean disable)
        {
            Properties.Bool(Names.DisableOnEnterDirectives, disable);
            return this;
        }

        /// <summary>
        /// Creates the directive under the StepTo name. The other constructor wraps stored
        /// properties instead.
        /// </summary>
        public StepToDirective() : base(Names.StepTo) {}

        public StepToDirective(PropertyCollection properties)
        :
            base(properties) 
        {}

        static class Names
        {
            public const string StepTo = "StepTo";
            public const string Step = "Step";
            public const string StepPath = "StepPath";
            public const string DisableOnEnterDirectives = "DisableOnEnterDirectives";
        }
    }
}
