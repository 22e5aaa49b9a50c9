/*
 * Decides whether a condition tree holds for a record. Each public Evaluate call packs the record,
 * an optional right-hand record, flags, a right-side provider and a formatter into one context.
 * conditionIsTrue then walks the tree, dispatching on each node's concrete type and recursing
 * through AllOf and AnyOf groups with that same context. Data and flag conditions turn both sides
 * into strings and compare them by the condition type. Task status conditions count matching
 * tasks, and match conditions compare one path across the two records.
 */
using JetBrains.Annotations;
using alnevan.galnelio.entity;
using alnevan.galnelio.hub.entity;
using alnevan.galnelio.hub.formatter;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.condition
{
    public class ConditionEvaluator
    {
        /// <summary>
        /// These fields serve only the instance Evaluate; the static overloads take everything as
        /// arguments and never read them.
        /// </summary>
        readonly EntityData _entityData;
        readonly EntityData _rightSideEntityData;
        readonly AttributeFormatter _attributeFormatter;

        /// <summary>
        /// Carries the inputs of one evaluation down the recursion, so the static helpers share one
        /// set of settings without instance state.
        /// </summary>
        class ConditionEvaluatorContext
        {
            public EntityData EntityData { get; set; }
            public EntityData RightSideEntityData { get; set; }
            public AttributeFormatter AttributeFormatter { get; set; }
            /// <summary>
            /// Named flag values read by FlagCondition. Null means there are no flags, and every
            /// flag condition then evaluates false.
            /// </summary>
            public Dictionary<string, Flag> Flags { get; set; }
            /// <summary>
            /// Optional override for a condition's right side. It receives the whole TypeCondition,
            /// so it can derive the value from any of its settings.
            /// </summary>
            public Func<TypeCondition, string> RightSideProvider { get; set; }
            /// <summary>
            /// Lowercases both sides of data conditions only; flag, match and task status
            /// comparisons stay case-sensitive.
            /// </summary>
            public bool IgnoreCasing { get; set; }
        }

        public ConditionEvaluator([NotNull] EntityData entityData)
        {
            _entityData = entityData;

            // One formatter is created per evaluator and shared by every Evaluate call on this
            // instance.
            _attributeFormatter = new AttributeFormatter();
        }

        public ConditionEvaluator([NotNull] EntityData entityData, EntityData rightSideEntityData)
            : this(entityData)
        {
            _rightSideEntityData = rightSideEntityData;
        }

        public bool Evaluate(Condition condition)
        {
            // No flags are passed, so any FlagCondition evaluated through this overload is false.
            return Evaluate(condition, _entityData, _rightSideEntityData, null, _attributeFormatter);
        }

        /// <summary>
        /// rightSideEntityData serves two purposes: it is the source for ValuePath lookups, and it
        /// is the record that [Attribute(...)] tokens in a right-side value are resolved against.
        /// </summary>
        public static bool Evaluate(Condition condition, EntityData entityData, EntityData rightSideEntityData = null, Dictionary<string, Flag> flags = null, AttributeFormatter attributeFormatter = null)
        {
            var context = new ConditionEvaluatorContext
                {
                    EntityData = entityData,
                    Flags = flags,
                    RightSideEntityData = rightSideEntityData,
                    AttributeFormatter = attributeFormatter ?? new AttributeFormatter()
                };
            return conditionIsTrue(condition, context);
        }

        /// <summary>
        /// Works like the other static overload, and adds a right-side provider and optional
        /// case-insensitive comparison for data conditions.
        /// </summary>
        public static bool Evaluate(Condition condition, EntityData entityData, Func<TypeCondition, string> rightSideProvider, bool ignoreCasing = false, EntityData rightSideEntityData = null, Dictionary<string, Flag> flags = null, AttributeFormatter attributeFormatter = null)
        {
            var context = new ConditionEvaluatorContext
            {
                EntityData = entityData,
                Flags = flags,
                RightSideEntityData = rightSideEntityData,
                RightSideProvider = rightSideProvider,
                AttributeFormatter = attributeFormatter ?? new AttributeFormatter(),
                IgnoreCasing = ignoreCasing
            };
            return conditionIsTrue(condition, context);
        }

        /// <summary>
        /// Each concrete condition type gets its own handler. A type not listed here, such as a
        /// plain Condition made by name, throws NotImplementedException.
        /// </summary>
        static bool conditionIsTrue([NotNull] Condition condition, ConditionEvaluatorContext context)
        {
            if (condition is DataCondition)
            {
                return dataConditionIsTrue(condition as DataCondition, context);
            }

            if (condition is AnyOfCondition)
            {
                return anyOfConditionIsTrue(condition as AnyOfCondition, context);
            }

            if (condition is AllOfCondition)
            {
                return allOfConditionIsTrue(condition as AllOfCondition, context);
            }

            if (condition is TaskStatusCondition)
            {
                return taskStatusConditionIsTrue(condition as TaskStatusCondition, context);
            }

            if (condition is MatchCondition)
            {
                return matchConditionIsTrue(condition as MatchCondition, context);
            }

            if (condition is ConstantCondition)
            {
                // A constant needs no record data, so the context is ignored.
                return (condition as ConstantCondition).Value();
            }

            if (condition is FlagCondition)
            {
                return flagConditionIsTrue(condition as FlagCondition, context);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Replaces a value written wholly as an attribute token with that attribute's text from
        /// entityData. For "[Attribute(Owner.Name)]", dropping the last two characters and then the
        /// first 11 leaves "Owner.Name", which is then formatted. A value that only contains a
        /// token somewhere inside it is returned unchanged, and so is any value when entityData is
        /// null.
        /// </summary>
        static string replaceAttributeTokens(string value, EntityData entityData, AttributeFormatter attributeFormatter)
        {
            if (entityData != null && !string.IsNullOrEmpty(value) &&
                value.StartsWith("[Attribute(") && value.EndsWith(")]"))
            {
                var path = value.Remove(value.Length - 2);
                path = path.Remove(0, 11);
                return attributeFormatter.AttributeToString(entityData, path);
            }

            return value;
        }

        /// <summary>
        /// Reads the left side from the evaluated record and the right side from the condition,
        /// then lets typeConditionIsTrue compare them. dataType comes from the formatter and
        /// decides whether ordering comparisons parse the sides as dates or as decimals.
        /// </summary>
        static bool dataConditionIsTrue(DataCondition dataCondition, ConditionEvaluatorContext context)
        {
            var dataType = EntityAttributeDataType.Default;
            var conditionType = dataCondition.ConditionType();
            string leftSide = null;

            if (evaluateLeftSide(conditionType))
            {
                leftSide = context.AttributeFormatter.AttributeToString(context.EntityData, dataCondition.Path(), out dataType);
            }

            string rightSide = null;

            if (evaluateRightSide(conditionType))
            {
                // Tokens in the right side resolve against the right-hand record, not the
                // evaluated one.
                rightSide = replaceAttributeTokens(getTypeConditionValue(dataCondition, context), context.RightSideEntityData, context.AttributeFormatter);
            }

            // Lowercasing happens after token replacement, so replaced attribute text is folded
            // too.
            if (context.IgnoreCasing)
            {
                leftSide = leftSide?.ToLower();
                rightSide = rightSide?.ToLower();
            }

            // IsDistinct needs neither side, which is why both were skipped above.
            if (conditionType == DataConditionType.IsDistinct)
            {
                return distinctDataConditionIsTrue(dataCondition, context);
            }

            return typeConditionIsTrue(leftSide, rightSide, conditionType, dataType);
        }

        /// <summary>
        /// Works like a data condition, except that the left side and its data type come from a
        /// named flag in the context rather than from an attribute path.
        /// </summary>
        static bool flagConditionIsTrue(FlagCondition flagCondition, ConditionEvaluatorContext context)
        {
            var dataType = EntityAttributeDataType.Default;
            var conditionType = flagCondition.ConditionType();
            string leftSide = null;

            if (evaluateLeftSide(conditionType))
            {
                Flag flag = null;
                var flagExists = context.Flags?.TryGetValue(flagCondition.Flag(), out flag);

                // A missing flag dictionary or a missing key makes the condition false whatever
                // its type, even for NotEqualTo or HasNoValue.
                if (flagExists.GetValueOrDefault() != true)
                {
                    return false;
                }

                dataType = flag.DataType;
                leftSide = flag.Value;
            }

            string rightSide = null;

            if (evaluateRightSide(conditionType))
            {
                rightSide = replaceAttributeTokens(getTypeConditionValue(flagCondition, context), context.RightSideEntityData, context.AttributeFormatter);
            }

            return typeConditionIsTrue(leftSide, rightSide, conditionType, dataType);
        }

        /// <summary>
        /// Compares the two string sides according to the condition type. Equality and Contains
        /// work on the raw text, and ordering types parse both sides. HasValue, HasNoValue, IsTrue
        /// and IsFalse look at the left side only.
        /// </summary>
        static bool typeConditionIsTrue(string leftSide, string rightSide, DataConditionType conditionType, EntityAttributeDataType dataType)
        {
            switch (conditionType)
            {
                case DataConditionType.Contains:
                    return leftSide.Contains(rightSide);

                case DataConditionType.DoesNotContain:
                    return leftSide.Contains(rightSide) == false;

                // string.Equals treats two nulls as equal, so an absent attribute equals an absent
                // right side.
                case DataConditionType.EqualTo:
                    return string.Equals(leftSide, rightSide);

                case DataConditionType.NotEqualTo:
                    return !string.Equals(leftSide, rightSide);

                case DataConditionType.LessThan:
                case DataConditionType.LessThanOrEqualTo:
                case DataConditionType.GreaterThan:
                case DataConditionType.GreaterThanOrEqualTo:

                    // Any data type other than Date or DateTime, including Default, is compared as
                    // a decimal.
                    if (dataType == EntityAttributeDataType.Date || dataType == EntityAttributeDataType.DateTime)
                    {
                        return dateConditionIsTrue(leftSide, rightSide, conditionType);
                    }
                    return decimalConditionIsTrue(leftSide, rightSide, conditionType);

                case DataConditionType.HasNoValue:
                    // For Guid attributes the empty Guid counts as no value even though its text
                    // is not empty. Every other case falls back to a null-or-empty string test.
                    Guid guidAttr;
                    if (dataType == EntityAttributeDataType.Guid && Guid.TryParse(leftSide, out guidAttr))
                    {
                        return guidAttr == Guid.Empty;
                    }

                    return string.IsNullOrEmpty(leftSide);

                case DataConditionType.HasValue:
                    Guid guidAttr2;
                    if (dataType == EntityAttributeDataType.Guid && Guid.TryParse(leftSide, out guidAttr2))
                    {
                        return guidAttr2 != Guid.Empty;
                    }

                    return !string.IsNullOrEmpty(leftSide);

                case DataConditionType.IsTrue:
                case DataConditionType.IsFalse:
                    return booleanConditionIsTrue(leftSide, conditionType);

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// bool.TryParse accepts only "true" or "false" in any casing. Anything else, such as "1"
        /// or null, makes both IsTrue and IsFalse false.
        /// </summary>
        static bool booleanConditionIsTrue(string leftSide, DataConditionType conditionType)
        {
            var boolValue = false;

            if (bool.TryParse(leftSide, out boolValue))
            {
                if (conditionType == DataConditionType.IsTrue)
                {
                    return boolValue;
                }
                else if (conditionType == DataConditionType.IsFalse)
                {
                    return boolValue == false;
                }
            }

            return false;
        }

        /// <summary>
        /// A side that fails to parse becomes DateTime.MinValue, the earliest possible date. For
        /// example, an empty left side is LessThan any parsed right side.
        /// </summary>
        static bool dateConditionIsTrue(string leftSide, string rightSide, DataConditionType conditionType)
        {
            var leftValue = DateTime.MinValue;
            var rightValue = DateTime.MinValue;
            DateTime.TryParse(leftSide, out leftValue);
            DateTime.TryParse(rightSide, out rightValue);

            switch (conditionType)
            {
                case DataConditionType.GreaterThan:
                    return leftValue > rightValue;

                case DataConditionType.GreaterThanOrEqualTo:
                    return leftValue >= rightValue;

                case DataConditionType.LessThan:
                    return leftValue < rightValue;

                case DataConditionType.LessThanOrEqualTo:
                    return leftValue <= rightValue;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// A side that fails to parse becomes 0. So "abc" GreaterThan "-5" is true, and "abc"
        /// LessThan "5" is also true. Parsing uses the current culture.
        /// </summary>
        static bool decimalConditionIsTrue(string leftSide, string rightSide, DataConditionType conditionType)
        {
            decimal leftValue = default(decimal);
            decimal rightValue = default(decimal);
            decimal.TryParse(leftSide, out leftValue);
            decimal.TryParse(rightSide, out rightValue);

            switch (conditionType)
            {
                case DataConditionType.GreaterThan:
                    return leftValue > rightValue;

                case DataConditionType.GreaterThanOrEqualTo:
                    return leftValue >= rightValue;

                case DataConditionType.LessThan:
                    return leftValue < rightValue;

                case DataConditionType.LessThanOrEqualTo:
                    return leftValue <= rightValue;

                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// IsDistinct is the only type that skips reading the left side.
        /// </summary>
        static bool evaluateLeftSide(DataConditionType conditionType)
        {
            if (conditionType == DataConditionType.IsDistinct)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Types that test only the left side, plus IsDistinct, skip computing the right side, so
        /// their stored Value is never read.
        /// </summary>
        static bool evaluateRightSide(DataConditionType conditionType)
        {
            switch (conditionType)
            {
                case DataConditionType.HasValue:
                case DataConditionType.HasNoValue:
                case DataConditionType.IsTrue:
                case DataConditionType.IsFalse:
                case DataConditionType.IsDistinct:
                    return false;
                default:
                    return true;
            }
        }

        /// <summary>
        /// Order of precedence: current date, then date offset, then value path on the right-hand record, then the
        /// provider, then the stored value.
        /// </summary>
        static string getTypeConditionValue(TypeCondition typeCondition, ConditionEvaluatorContext context)
        {
            // A Current setting with neither Date nor DateTime set falls through to the next
            // source.
            if (typeCondition.Current() != null)
            {
                if (typeCondition.Current().Date())
                {
                    return DateTime.UtcNow.ToShortDateString();
                }

                if (typeCondition.Current().DateTime())
                {
                    return DateTime.UtcNow.ToShortDateTimeString();
                }
            }

            if (typeCondition.DateOffset() != null)
            {
                // A relative date counts from the UTC date, as Current().Date() does.
                var offset = typeCondition.DateOffset();
                // Years are added first, then months, then the combined days, so each step works
                // on the result of the one before. Weeks count as seven days each.
                return DateTime.UtcNow.Date.AddYears(offset.Years() ?? 0).AddMonths(offset.Months() ?? 0)
                    .AddDays(7 * (offset.Weeks() ?? 0) + (offset.Days() ?? 0)).ToShortDateString();
            }

            // ValuePath is looked up on the right-hand record; a null or empty path moves on to
            // the provider.
            if (!string.IsNullOrEmpty(typeCondition.ValuePath()))
            {
                return context.AttributeFormatter.AttributeToString(context.RightSideEntityData, typeCondition.ValuePath());
            }

            if (context.RightSideProvider != null)
            {
                return context.RightSideProvider(typeCondition);
            }

            else
            {
                return typeCondition.Value();
            }
        }

        /// <summary>
        /// Resolves the records at Path and reads each one's right-side value, normally through
        /// ValuePath with that record acting as the right-hand record. It returns false at the
        /// first repeated value, and an empty collection counts as distinct. The inner context
        /// carries no provider, flags or casing, so those settings of the outer call do not apply
        /// here.
        /// </summary>
        static bool distinctDataConditionIsTrue(DataCondition dataCondition, ConditionEvaluatorContext context)
        {
            var isDistinct = true;
            var collection = context.EntityData.ResolveEntities(dataCondition.Path());
            var set = new HashSet<string>();

            foreach (var entity in collection)
            {
                var innerContext = new ConditionEvaluatorContext
                {
                    AttributeFormatter = context.AttributeFormatter,
                    RightSideEntityData = entity
                };

                // Tokens resolve against the current record as well, not against the outer
                // right-hand record.
                var rightSide = replaceAttributeTokens(getTypeConditionValue(dataCondition, innerContext), entity, context.AttributeFormatter);
                if (set.Contains(rightSide))
                {
                    return false;
                }

                set.Add(rightSide);
            }

            return isDistinct;
        }

        /// <summary>
        /// Reads the same path from both records and compares the formatted text exactly, ignoring
        /// the data type. A missing record on either side, or a missing path, makes the condition
        /// false rather than throwing.
        /// </summary>
        static bool matchConditionIsTrue(MatchCondition matchCondition, ConditionEvaluatorContext context)
        {
            var path = matchCondition?.Path();

            if (context?.EntityData == null || context?.RightSideEntityData == null || string.IsNullOrEmpty(path))
            {
                return false;
            }

            EntityAttributeDataType dataType;
            var leftSide = context.AttributeFormatter.AttributeToString(context.EntityData, path, out dataType);
            var rightSide = context.AttributeFormatter.AttributeToString(context.RightSideEntityData, path, out dataType);

            return leftSide == rightSide;
        }

        /// <summary>
        /// Counts the tasks under HubTask and HubTasks, whether added or existing, that pass the
        /// State and TaskDef filters. It then compares that count with the condition's Value.
        /// </summary>
        static bool taskStatusConditionIsTrue(TaskStatusCondition taskStatusCondition, ConditionEvaluatorContext context)
        {
            var tasks = new List<EntityData>();

            foreach (var task in context.EntityData.Entities("HubTask", added: true, existing: true))
            {
                var state = task.String("State");
                // A null State on the condition accepts any state; otherwise the match must be
                // exact.
                if (taskStatusCondition.State() != null && taskStatusCondition.State() != state)
                {
                    continue;
                }

                var name = task.String("Name");
                if (taskStatusCondition.TaskDef() != null && taskStatusCondition.TaskDef() != name)
                {
                    continue;
                }

                // Tasks whose ParticipantTask has a SharedToEntityId equal to this record's Id are
                // left out.
                if (task.Entity("ParticipantTask").Integer("SharedToEntityId") == context.EntityData.Id())
                {
                    continue;
                }

                tasks.Add(task);
            }

            // The same three filters apply to the second collection.
            foreach (var tasks1 in context.EntityData.Entities("HubTasks", added: true, existing: true))
            {
                var state = tasks1.String("State");
                if (taskStatusCondition.State() != null && taskStatusCondition.State() != state)
                {
                    continue;
                }

                var name = tasks1.String("Name");
                if (taskStatusCondition.TaskDef() != null && taskStatusCondition.TaskDef() != name)
                {
                    continue;
                }

                if (tasks1.Entity("ParticipantTask").Integer("SharedToEntityId") == context.EntityData.Id())
                {
                    continue;
                }

                tasks.Add(tasks1);
            }

            var value = taskStatusCondition.Value();
            var type = taskStatusCondition.ConditionType();

            switch (type)
            {
                case DataConditionType.EqualTo:
                    // The count is compared as text, so a Value of "2" matches a count of 2 but
                    // "2.0" does not.
                    return string.Equals(tasks.Count.ToString(), value);

                case DataConditionType.NotEqualTo:
                    return !string.Equals(tasks.Count.ToString(), value);

                case DataConditionType.LessThan:
                case DataConditionType.LessThanOrEqualTo:
                case DataConditionType.GreaterThan:
                case DataConditionType.GreaterThanOrEqualTo:
                    var intValue = (decimal)tasks.Count;
                    decimal num;
                    num = default(decimal);
                    // An unparsable Value becomes 0. With three matching tasks, GreaterThan "x" is
                    // then true.
                    decimal.TryParse(value, out num);
                    switch (type)
                    {
                        case DataConditionType.GreaterThan:
                            return intValue > num;

                        case DataConditionType.GreaterThanOrEqualTo:
                            return intValue >= num;

                        case DataConditionType.LessThan:
                            return intValue < num;

                        case DataConditionType.LessThanOrEqualTo:
                            return intValue <= num;

                        default:
                            throw new NotImplementedException();
                    }
                // HasNoValue and HasValue ignore Value and test only whether any task matched.
                case DataConditionType.HasNoValue:
                    return tasks.Count == 0;

                case DataConditionType.HasValue:
                    return tasks.Count != 0;

                default:
                    throw new NotImplementedException($"{type} not implemented");
            }
        }

        /// <summary>
        /// Children share the caller's context, so flags and records apply the same way at every
        /// depth.
        /// </summary>
        static bool anyOfConditionIsTrue(AnyOfCondition anyOfCondition, ConditionEvaluatorContext context)
        {
            foreach (var condition in anyOfCondition)
            {
                if (conditionIsTrue(condition, context))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Children after a false one are never evaluated, so a later child that would throw is
        /// skipped.
        /// </summary>
        static bool allOfConditionIsTrue(AllOfCondition allOfCondition, ConditionEvaluatorContext context)
        {
            foreach (var condition in allOfCondition)
            {
                if (conditionIsTrue(condition, context) == false)
                {
                    return false;
                }
            }

            return true;
        }
    }
}
