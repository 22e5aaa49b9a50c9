/*
 * Describes a pathed entity-flow directive that sets a cost status, storing the status name in its
 * property collection under StatusName. The parameterless constructor names the directive
 * SetCostStatus, the other wraps an existing PropertyCollection, and the setter returns the
 * directive so calls chain.
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    public class SetCostStatusActionDirective : EntityFlowActionPathedDirective
    {
        private static class Names
        {
            public const string SetCostStatus = "SetCostStatus";
            public const string StatusName = "StatusName";
        }

        public SetCostStatusActionDirective() : base(Names.SetCostStatus) { }

        public SetCostStatusActionDirective(PropertyCollection properties) : base(properties) { }

        public string StatusName()
        {
            return Properties.String(Names.StatusName);
        }

        public SetCostStatusActionDirective StatusName(string statusName)
        {
            Properties.String(Names.StatusName, statusName);
            return this;
        }
    }
}
