/*
 * Base for the directive types here. It names the directive's property collection and carries an
 * optional single condition in a child collection under the Condition key. Setting a condition
 * clears any earlier one. onPropertiesSet reattaches a stored condition, so derived types that
 * call the base hook get it restored.
 */
using System;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition.directive
{
    public class Directive : Propertied
    {
        private ConditionCollection _conditions;

        public Condition Condition()
        {
            var conditions = _conditions;

            return conditions == null ? null : conditions.FirstOrDefault();
        }

        public Directive Condition(Condition condition)
        {
            setCondition(condition);
            return this;
        }

        /// <summary>
        /// Creates the Condition child on the first call and clears it on later ones, so at most
        /// one condition is held. A null argument still creates the child but leaves it empty.
        /// </summary>
        private void setCondition(Condition condition)
        {
            if (_conditions == null)
            {
                _conditions = new ConditionCollection(Properties.New(Names.Condition));
            }
            else
            {
                _conditions.Clear();
            }

            if (condition != null)
            {
                _conditions.Add(condition);
            }
        }

        public Directive(String name)
        :
            base(name)
        {}

        public Directive(PropertyCollection properties)
        :
            base(properties)
        {}

        /// <summary>
        /// The derived overrides shown call this first, so the condition is restored before their
        /// own child collections are wrapped.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var condition = Properties.Properties(Names.Condition);
            
            if (condition != null)
            {
                _conditions = new ConditionCollection(condition);
            }
        }

        static class Names
        {
            public const string Condition = "Condition";
        }
    }
}
