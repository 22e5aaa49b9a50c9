/*
 * Base classes for conditions whose inputs live in their own properties: a condition type, a
 * literal value, a value path, and optional nested Current and DateOffset objects. The non-generic
 * class reads these back. Scalars come straight from the property collection, while Current and
 * DateOffset are cached in fields rebuilt from nested collections whenever properties are set. The
 * generic subclass adds chainable setters typed to the concrete condition, and each object setter
 * updates both its cached field and the stored nested collection so the two agree.
 */
using alnevan.galnelio.property;
using System;
using System.Linq;

namespace alnevan.galnelio.hub.condition
{
    /// <summary>
    /// A condition that is based on inputs in the specification of the condition, instead of from the condition function.
    /// Examples of TypeConditions are <see cref="CompareCondition"/> and <see cref="FlagCondition"/>.
    /// </summary>
    public abstract class TypeCondition : Condition
    {
        /// <summary>
        /// Cached wrappers filled by onPropertiesSet and by the generic setters; Current() and
        /// DateOffset() return them directly.
        /// </summary>
        protected Current _current;
        protected DateOffset _dateOffset;

        public DataConditionType ConditionType()
        {
            return Properties.Enum<DataConditionType>(Names.Type);
        }

        public Current Current()
        {
            return _current;
        }

        public DateOffset DateOffset()
        {
            return _dateOffset;
        }

        public String Value()
        {
            return Properties.String(Names.Value);
        }

        public String ValuePath()
        {
            return Properties.String(Names.ValuePath);
        }

        protected TypeCondition(String name) : base(name) { }
        protected TypeCondition(PropertyCollection properties) : base(properties) { }

        /// <summary>
        /// Rebuilds the cached wrappers after the base handling; a key with no nested collection
        /// leaves its field as it was.
        /// </summary>
        protected override void onPropertiesSet() {
            base.onPropertiesSet();

            PropertyCollection props = Properties.Properties(Names.Current);
            if (props != null) {
                _current = new Current(props);
            }

            props = Properties.Properties(Names.DateOffset);
            if (props != null) {
                _dateOffset = new DateOffset(props);
            }
        }

        protected static class Names {
            public const String Type = "Type";
            public const String Value = "Value";
            public const String ValuePath = "ValuePath";
            public const String DateOffset = "DateOffset";
            public const String Current = "Current";
        }
    }

    public abstract class TypeCondition<T> : TypeCondition
        where T : TypeCondition
    {
        public T ConditionType(DataConditionType conditionType)
        {
            Properties.Enum(Names.Type, conditionType);
            // this as T gives the concrete type for chaining, and evaluates to null if the runtime
            // type is not T.
            return this as T;
        }

        public T Current(Current current)
        {
            _current = current;
            // With a null argument, both the field and the stored nested collection are set from
            // null.
            Properties.Properties(Names.Current, current != null ? current.Properties : null);
            return this as T;
        }

        /// <summary>
        /// The setter is named DateTimeOffset while the reader is DateOffset(); both use the
        /// DateOffset key and the same field.
        /// </summary>
        public T DateTimeOffset(DateOffset dateOffset)
        {
            _dateOffset = dateOffset;
            Properties.Properties(Names.DateOffset, _dateOffset != null ? _dateOffset.Properties : null);
            return this as T;
        }

        public T Value(String value)
        {
            Properties.String(Names.Value, value);
            return this as T;
        }

        public T ValuePath(String valuePath)
        {
            Properties.String(Names.ValuePath, valuePath);
            return this as T;
        }

        protected TypeCondition(String name) : base(name) { }
        protected TypeCondition(PropertyCollection properties) : base(properties) { }
    }
}
