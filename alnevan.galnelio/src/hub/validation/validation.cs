using System;
using System.Linq;
using alnevan.galnelio.hub.condition;
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.validation
{
    /// <summary>
    /// A subclass of Propertied that is the base class for all Validation subclasses. Every Validation
    /// specifies rules that must be met to consider an entity valid. It may optionally specify a Condition
    /// that must be true for the rules to apply.
    /// </summary>
    public class Validation : Propertied
    {
        #region Names

        private static class Names
        {
            public const string AttributeName = "AttributeName";
            public const string Condition = "Condition";
            public const string EntityPath = "EntityPath";
            public const string LabelNavigation = "LabelNavigation";
            public const string Message = "Message";
        }

        #endregion

        /// <summary>
        /// This attribute is used to match up with attribute definitions
        /// </summary>
        public string AttributeName()
        {
            return Properties.String(Names.AttributeName);
        }

        public Validation AttributeName(string attributeName)
        {
            Properties.String(Names.AttributeName, attributeName);
            return this;
        }

        /// <summary>
        /// Holds at most one condition. The collection exists only so the condition can live in a
        /// nested node.
        /// </summary>
        protected ConditionCollection _condition;

        /// <summary>
        /// The condition that must be true in order for this validation to apply
        /// </summary>
        public Condition Condition()
        {
            var conditionCollection = _condition;
            return conditionCollection == null ? null : conditionCollection.FirstOrDefault();
        }

        /// <summary>
        /// Replaces any earlier condition. Passing null clears it but keeps the empty Condition
        /// node.
        /// </summary>
        public Validation Condition(Condition condition)
        {
            if (_condition != null)
            {
                _condition.Clear();
            }

            if (condition != null)
            {
                if (_condition == null)
                    _condition = new ConditionCollection(Properties.New(Names.Condition));
                _condition.Add(condition);
            }
            return this;
        }

        public string EntityPath()
        {
            return Properties.String(Names.EntityPath);
        }

        public Validation EntityPath(string entityPath)
        {
            Properties.String(Names.EntityPath, entityPath);
            return this;
        }

        public string LabelNavigation()
        {
            return Properties.String(Names.LabelNavigation);
        }

        public Validation LabelNavigation(string path)
        {
            Properties.String(Names.LabelNavigation, path);
            return this;
        }

        /// <summary>
        /// The message to be displayed to the user when they don't satisfy this validation and the underlying Condition
        /// is met.
        /// </summary>
        public string Message()
        {
            return Properties.String(Names.Message);
        }

        public Validation Message(string message)
        {
            Properties.String(Names.Message, message);
            return this;
        }

        /// <summary>
        /// Creates a new with the given name that specifies a rule that must be satisfied in order for the entity
        /// to be considered valid.
        /// </summary>
        /// <param name="name">The name of this validation (should be a platform supported validation name)</param>
        public Validation(string name) : base(name)
        {
        }

        /// <summary>
        /// Creates a new instance that operates on the given PropertyCollection
        /// </summary>
        /// <param name="properties">The PropertyCollection that this instance will inspect for values</param>
        public Validation(PropertyCollection properties) : base(properties)
        {
        }

        /// <summary>
        /// Reloads the condition from the store so Condition() works on received validations.
        /// </summary>
        protected override void onPropertiesSet()
        {
            base.onPropertiesSet();

            var conditionsProperties = Properties.Properties(Names.Condition);
            if (conditionsProperties != null)
                _condition = new ConditionCollection(conditionsProperties);
        }
    }
}
