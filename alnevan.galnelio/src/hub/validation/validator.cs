using alnevan.galnelio.hub.condition;
using alnevan.galnelio.hub.entity;

namespace alnevan.galnelio.hub.validation
{
    /// <summary>
    /// Base for code that checks an entity against one Validation; subclasses supply IsValid.
    /// </summary>
    public abstract class Validator
    {
        private readonly Validation _validation;

        /// <summary>
        /// Returns whether the given entity would pass the validation or not.
        /// </summary>
        /// <param name="entityData">An EntityData instance that represents the entity to check for validity. Validity is defined by the Validation rules.</param>
        /// <returns>True if the entity is valid, false otherwise.</returns>
        public abstract bool IsValid(EntityData entityData);

        public Validator(Validation validation)
        {
            _validation = validation;
        }

        public Validation Validation()
        {
            return _validation;
        }

        /// <summary>
        /// With no validation or no condition the rule always applies. Otherwise the same entity is
        /// passed both as the target and as the context of the evaluation.
        /// </summary>
        protected bool IsConditionMet(EntityData entityData)
        {
            var condition = _validation == null ? null : _validation.Condition();
            return condition == null
                       ? true
                       : ConditionEvaluator.Evaluate(condition, entityData, entityData, null, null);
        }
    }
}
