/*
 * Defines a data condition, which compares an attribute found by Path on the evaluated record,
 * along with a fluent builder that produces such conditions. The builder holds one path and a
 * callback. Each comparison method creates a DataCondition for that path with its comparison type
 * and either a literal value or a date offset. It passes that condition to the callback and
 * returns the continuation object, so the caller's chain resumes where it started. The comparison
 * settings other than Path come from TypeCondition<DataCondition>.
 */
using alnevan.galnelio.property;
using System;

namespace alnevan.galnelio.hub.condition
{
    public class DataCondition : TypeCondition<DataCondition>
    {
        /// <summary>
        /// Path names the attribute read as the left side; for IsDistinct it instead names the
        /// collection of records to check.
        /// </summary>
        public string Path()
        {
            return Properties.String(Names.Path);
        }

        public DataCondition Path(string path)
        {
            Properties.String(Names.Path, path);
            return this;
        }

        public DataCondition() : base("Data")
        {
        }

        public DataCondition(PropertyCollection properties) : base(properties)
        {
        }

        static class Names
        {
            public const string Path = "Path";
        }
    }

    public class DataConditionBuilder<T>
    {
        /// <summary>
        /// Returned from every comparison method so the caller's fluent chain carries on; the
        /// builder never inspects it.
        /// </summary>
        T _continuation;
        string _path;
        /// <summary>
        /// Receives each built condition. The builder keeps no list of its own, so the caller
        /// decides where each condition ends up.
        /// </summary>
        Action<Condition> _addCondition;

        public DataConditionBuilder(T continuation, Action<Condition> addCondition, string path)
        {
            _continuation = continuation;
            _addCondition = addCondition;
            _path = path;
        }

        /// <summary>
        /// A string value is compared as text for EqualTo and Contains. For the ordering
        /// comparisons it is parsed as a date or a decimal, depending on the attribute's data type.
        /// </summary>
        public T LessThan(string value)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.LessThan).Value(value);
            _addCondition(condition);
            return _continuation;
        }

        /// <summary>
        /// Works like LessThan(string), but sets a date offset through DateTimeOffset instead of a
        /// literal Value.
        /// </summary>
        public T LessThan(DateOffset dateTimeOffset)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.LessThan).DateTimeOffset(dateTimeOffset);
            _addCondition(condition);
            return _continuation;
        }

        public T LessThanOrEqualTo(string value)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.LessThanOrEqualTo).Value(value);
            _addCondition(condition);
            return _continuation;
        }

        public T LessThanOrEqualTo(DateOffset dateTimeOffset)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.LessThanOrEqualTo).DateTimeOffset(dateTimeOffset);
            _addCondition(condition);
            return _continuation;
        }

        public T GreaterThan(string value)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.GreaterThan).Value(value);
            _addCondition(condition);
            return _continuation;
        }

        public T GreaterThan(DateOffset dateTimeOffset)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.GreaterThan).DateTimeOffset(dateTimeOffset);
            _addCondition(condition);
            return _continuation;
        }

        public T GreaterThanOrEqualTo(string value)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.GreaterThanOrEqualTo).Value(value);
            _addCondition(condition);
            return _continuation;
        }

        public T GreaterThanOrEqualTo(DateOffset dateTimeOffset)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.GreaterThanOrEqualTo).DateTimeOffset(dateTimeOffset);
            _addCondition(condition);
            return _continuation;
        }

        public T EqualTo(string value)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.EqualTo).Value(value);
            _addCondition(condition);
            return _continuation;
        }

        public T EqualTo(DateOffset dateTimeOffset)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.EqualTo).DateTimeOffset(dateTimeOffset);
            _addCondition(condition);
            return _continuation;
        }

        public T NotEqualTo(string value)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.NotEqualTo).Value(value);
            _addCondition(condition);
            return _continuation;
        }

        public T NotEqualTo(DateOffset dateTimeOffset)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.NotEqualTo).DateTimeOffset(dateTimeOffset);
            _addCondition(condition);
            return _continuation;
        }

        /// <summary>
        /// Contains and DoesNotContain are case-sensitive substring tests unless the evaluator is
        /// told to ignore casing.
        /// </summary>
        public T Contains(string value)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.Contains).Value(value);
            _addCondition(condition);
            return _continuation;
        }

        public T DoesNotContain(string value)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.DoesNotContain).Value(value);
            _addCondition(condition);
            return _continuation;
        }

        /// <summary>
        /// HasValue, HasNoValue, IsTrue and IsFalse set no value, since the evaluator reads no
        /// right side for these types.
        /// </summary>
        public T HasValue()
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.HasValue);
            _addCondition(condition);
            return _continuation;
        }

        public T HasNoValue()
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.HasNoValue);
            _addCondition(condition);
            return _continuation;
        }

        public T IsFalse()
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.IsFalse);
            _addCondition(condition);
            return _continuation;
        }

        public T IsTrue()
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.IsTrue);
            _addCondition(condition);
            return _continuation;
        }

        /// <summary>
        /// valuePath is read from each record in the collection at Path. The condition holds when
        /// no two records give the same value.
        /// </summary>
        public T IsDistinct(string valuePath)
        {
            var condition = new DataCondition().Path(_path).ConditionType(DataConditionType.IsDistinct).ValuePath(valuePath);
            _addCondition(condition);
            return _continuation;
        }
    }
}
