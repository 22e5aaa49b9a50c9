/*
 * A TypeCondition named "Flag" that adds one string property, Flag, on top of the inherited
 * type-condition inputs, with a chainable setter typed as FlagCondition.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.condition
{
    public class FlagCondition : TypeCondition<FlagCondition>
    {
        public String Flag() {
            // Returns whatever Properties.String gives for an unset key; no default is applied
            // here.
            return Properties.String(Names.Flag);
        }

        public FlagCondition Flag(String flag) {
            Properties.String(Names.Flag, flag);
            return this;
        }

        public FlagCondition() : base(Names.Flag) { }
        public FlagCondition(PropertyCollection properties) : base(properties) { }

        private static class Names {
            public const String Flag = "Flag";
        }
    }
}
