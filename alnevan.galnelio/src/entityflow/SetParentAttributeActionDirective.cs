/*
 * Describes a pathed entity-flow directive that sets a parent attribute, holding two names in its
 * property collection: AttributeName and ParentAttributeName. The parameterless constructor names
 * the directive SetParentAttribute, and the other wraps an existing PropertyCollection. Each
 * setter returns the directive so calls chain, as in new
 * SetParentAttributeActionDirective().AttributeName("a").ParentAttributeName("b").
 */
using System;
using alnevan.galnelio.property;

namespace alnevan.galnelio.entityflow
{
    public class SetParentAttributeActionDirective : EntityFlowActionPathedDirective
    {
        private static class Names
        {
            public const string SetParentAttribute = "SetParentAttribute";
            public const string AttributeName = "AttributeName";
            public const string ParentAttributeName = "ParentAttributeName";
        }

        public SetParentAttributeActionDirective() : base(Names.SetParentAttribute) { }

        public SetParentAttributeActionDirective(PropertyCollection properties) : base(properties) { }


        public string AttributeName()
        {
            return Properties.String(Names.AttributeName);
        }

        public SetParentAttributeActionDirective AttributeName(string attributeName)
        {
            Properties.String(Names.AttributeName, attributeName);
            return this;
        }


        public string ParentAttributeName()
        {
            return Properties.String(Names.ParentAttributeName);
        }

        /// <summary>
        /// Although the parameter is called attributeName, the value is stored under
        /// ParentAttributeName, separate from the AttributeName value.
        /// </summary>
        public SetParentAttributeActionDirective ParentAttributeName(string attributeName)
        {
            Properties.String(Names.ParentAttributeName, attributeName);
            return this;
        }
    }
}
