/*
 * A Condition named "Match" that carries one string property, Path, read and written through its
 * property collection; the setter returns the same instance for chaining.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.condition
{
    public class MatchCondition : Condition
    {
        public MatchCondition() : base(Names.Match) { }
        public MatchCondition(PropertyCollection properties) : base(properties) { }

        public String Path() {
            // Returns whatever Properties.String gives for an unset Path; no default is applied
            // here.
            return Properties.String(Names.Path);
        }

        public MatchCondition Path(String path) {
            Properties.String(Names.Path, path);
            return this;
        }

        private static class Names {
            public const String Match = "Match";
            public const String Path = "Path";
        }
    }
}
