/*
 * Serves as the base for all form actions, adding one optional condition kept in a child
 * collection named "Condition". The condition wrapper is rebuilt in onPropertiesSet when the child
 * exists, or created the first time the setter runs. The getter reports the first entry, or null.
 */
namespace alnevan.galnelio.hub.definition.form.action
{
    using alnevan.galnelio.collection;
    using alnevan.galnelio.hub.condition;
    using alnevan.galnelio.property;
    using System.Linq;
    using alnevan.galnelio.resourcebuilder;

    public abstract class Action : Propertied
    {
        /// <summary>
        /// Holds at most one condition when written through setCondition.
        /// </summary>
        ConditionCollection _conditions;
 
        public Condition Condition()
        {
            var conditions = this._conditions;
            return conditions == null
                ? null
                : conditions.FirstOrDefault();
        }

        public Action Condition(Condition condition)
        {
            this.setCondition(condition);
            return this;
        }

        /// <summary>
        /// Creates the child collection even when condition is null, so Condition(null) on a fresh
        /// action leaves an empty Condition entry in the properties. On later calls it clears
        /// before adding, which replaces any earlier condition.
        /// </summary>
        void setCondition(Condition condition)
        {
            if (this._conditions == null)
                this._conditions = new ConditionCollection(this.Properties.New(Names.Condition));
            else
                this._conditions.Clear();

            if (condition != null)
                this._conditions.Add(condition);
        }
        #region Construct
        public Action(string name)
            : base(name)
        {
        }

        public Action(PropertyCollection properties)
            : base(properties)
        {
        }

        /// <summary>
        /// Only wraps an existing Condition child; a missing child leaves the field untouched.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();
            var conditionProperties = this.Properties.Properties(Names.Condition);

            if (conditionProperties != null)
                this._conditions = new ConditionCollection(conditionProperties);
        }
        #endregion

        static class Names
        {
            public const string Condition = "Condition";
        }
    }
}
