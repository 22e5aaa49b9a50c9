/*
 * Converts a list of legacy Conditional where-clauses into the hub's Condition tree. Each
 * attribute clause becomes one data condition made through a ConditionBuilder built over a local
 * list, and And and Or clauses recurse on their child lists and merge the result into that same
 * list. Clauses that cannot be converted are skipped, and a message naming the source label goes
 * to the optional logger. A null or empty list gives null, exactly one condition is returned as
 * is, and any other count is wrapped in an AllOfCondition.
 */
using alnevan.galnelio.collection;
using alnevan.galnelio.condition;
using alnevan.galnelio.entity;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.hub.condition
{
    public static class LegacyExtensions
    {
        /// <summary>
        /// Overload with no source label and no logger, so unsupported clauses are dropped without
        /// any message.
        /// </summary>
        public static Condition ToCondition(this List<Conditional> whereConditions) {
            return ToCondition(whereConditions, null, null);
        }

        /// <summary>
        /// sourceLabel is used only in log text and errorLogger may be null; And and Or groups
        /// recurse into this overload with the same label and logger.
        /// </summary>
        public static Condition ToCondition(this List<Conditional> whereConditions, String sourceLabel, Action<String> errorLogger) {
            // Returning null here, rather than an empty AllOfCondition, is how the And and Or
            // branches below detect an empty child group.
            if (whereConditions == null || whereConditions.Count == 0) {
                return null;
            }

            var conditions = new List<Condition>();
            // The builder is constructed over conditions, and the Or branch later adds to and
            // removes from that same list directly.
            var builder = new ConditionBuilder(conditions);

            // Clauses are handled in list order, which matters for Or: each Or group merges with
            // the condition added just before it.
            foreach (var c in whereConditions) {
                if (c.Type == ConditionalType.Attribute) {
                    String attrName = c.Name;
                    // Only the part after the first dot is kept, so "Order.Status" becomes
                    // "Status" and "a.b.c" becomes "b.c"; a name without a dot is used unchanged.
                    int dotLoc = attrName.IndexOf('.');
                    if (dotLoc >= 0) {
                        attrName = attrName.Substring(dotLoc + 1);
                    }

                    // Relative dates: the clause value is a count of units away from the current
                    // date, so it becomes a DateOffset instead of a literal value.
                    if ((c.ComparisonType == ComparisonType.Date || c.ComparisonType == ComparisonType.DateTime) &&
                        c.DateType == DateType.CurrentDateOffset) {
                        var offset = new DateOffset();
                        var offsetValue = 0;
                        // TryParse leaves offsetValue at 0 on failure, so "-7" gives an offset of
                        // -7 while "abc", null or "" gives an offset of 0.
                        Int32.TryParse(c.Value, out offsetValue);

                        switch (c.DateOffsetType) {
                            case DateOffsetType.Year: {
                                offset.Years(offsetValue);
                                break;
                            }
                            case DateOffsetType.Month: {
                                offset.Months(offsetValue);
                                break;
                            }
                            case DateOffsetType.Week: {
                                offset.Weeks(offsetValue);
                                break;
                            }
                            // Any DateOffsetType other than Year, Month or Week falls back to
                            // days.
                            default: {
                                offset.Days(offsetValue);
                                break;
                            }
                        }

                        // Relative dates support only equality and the four ordering operators;
                        // any other operator is logged and produces no condition.
                        switch (c.Operator) {
                            case OperatorType.Equals: {
                                // The DateOffset object itself is the comparison value, not a date
                                // computed here.
                                builder.Data(attrName).EqualTo(offset);
                                break;
                            }
                            case OperatorType.DoesNotEqual: {
                                builder.Data(attrName).NotEqualTo(offset);
                                break;
                            }
                            case OperatorType.IsGreaterThan: {
                                builder.Data(attrName).GreaterThan(offset);
                                break;
                            }
                            case OperatorType.IsGreaterThanOrEqualTo: {
                                builder.Data(attrName).GreaterThanOrEqualTo(offset);
                                break;
                            }
                            case OperatorType.IsLessThan: {
                                builder.Data(attrName).LessThan(offset);
                                break;
                            }
                            case OperatorType.IsLessThanOrEqualTo: {
                                builder.Data(attrName).LessThanOrEqualTo(offset);
                                break;
                            }
                            default: {
                                if (errorLogger != null) {
                                    errorLogger("Unsupported condition operator ComparisonType: "
                                        + c.ComparisonType + " DateType: " + c.DateType + " Operator: " + c.Operator
                                        + " for " + sourceLabel);
                                }
                                break;
                            }
                        }
                    } else {
                        // A named parameter takes precedence over the literal value and is written
                        // as a placeholder, so Parameter "start" gives "{Parameters.start}".
                        String val = null;
                        if (!String.IsNullOrEmpty(c.Parameter)) {
                            val = "{Parameters." + c.Parameter + "}";
                        } else {
                            val = c.Value;
                        }

                        // A parameter placeholder is kept as it is, like any other parameter; only
                        // a literal Date value is parsed here.
                        if (String.IsNullOrEmpty(c.Parameter) && !String.IsNullOrEmpty(val)
                            && (c.ComparisonType == ComparisonType.Date || c.ComparisonType == ComparisonType.DateTime)) {
                            DateTime dt;
                            if (DateTime.TryParse(val, out dt)) {
                                // The parsed value is rewritten in the fixed yyyy-MM-ddTHH:mm:ss
                                // pattern, which drops fractional seconds and any zone;
                                // DateTime.TryParse reads the input using the current culture.
                                val = dt.ToString("yyyy-MM-ddTHH:mm:ss");
                            } else {
                                if (errorLogger != null) {
                                    errorLogger("Could not parse the specific datetime filter as a datetime " + c.Value
                                        + " for " + sourceLabel + ". Dropping.");
                                }
                                // continue skips the operator switch, so an unparseable date drops
                                // the whole clause instead of comparing against the raw text.
                                continue;
                            }
                        }


                        // The null and empty checks ignore val. IsNull and IsEmpty both map to
                        // HasNoValue, and IsNotNull and IsNotEmpty both map to HasValue.
                        switch (c.Operator) {
                            case OperatorType.Contains: {
                                builder.Data(attrName).Contains(val);
                                break;
                            }
                            case OperatorType.DoesNotContain: {
                                builder.Data(attrName).DoesNotContain(val);
                                break;
                            }
                            case OperatorType.DoesNotEqual: {
                                builder.Data(attrName).NotEqualTo(val);
                                break;
                            }
                            case OperatorType.Equals: {
                                builder.Data(attrName).EqualTo(val);
                                break;
                            }
                            case OperatorType.IsNull: {
                                builder.Data(attrName).HasNoValue();
                                break;
                            }
                            case OperatorType.IsNotNull: {
                                builder.Data(attrName).HasValue();
                                break;
                            }
                            case OperatorType.IsGreaterThan: {
                                builder.Data(attrName).GreaterThan(val);
                                break;
                            }
                            case OperatorType.IsGreaterThanOrEqualTo: {
                                builder.Data(attrName).GreaterThanOrEqualTo(val);
                                break;
                            }
                            case OperatorType.IsLessThan: {
                                builder.Data(attrName).LessThan(val);
                                break;
                            }
                            case OperatorType.IsLessThanOrEqualTo: {
                                builder.Data(attrName).LessThanOrEqualTo(val);
                                break;
                            }
                            case OperatorType.IsFalse: {
                                builder.Data(attrName).IsFalse();
                                break;
                            }
                            case OperatorType.IsTrue: {
                                builder.Data(attrName).IsTrue();
                                break;
                            }
                            case OperatorType.IsEmpty: {
                                builder.Data(attrName).HasNoValue();
                                break;
                            }
                            case OperatorType.IsNotEmpty: {
                                builder.Data(attrName).HasValue();
                                break;
                            }
                            // The unsupported clause is logged and skipped, and the loop goes on
                            // to the next clause.
                            default: {
                                if (errorLogger != null) {
                                    errorLogger("Dropping " + c.Operator + " where clause from " + sourceLabel + " since it is not supported in hub");
                                }
                                break;
                            }
                        }
                    }
                } else if (c.Type == ConditionalType.And) {
                    // A group that reduces to a single condition is wrapped as an AllOfCondition;
                    // one that reduces to null when empty is dropped with a log.
                    var nested = ToCondition(c.Conditionals, sourceLabel, errorLogger);
                    var cond = nested as AllOfCondition ?? (nested == null ? null : new AllOfCondition(new[] { nested }));
                    if (cond != null) {
                        // AddRange flattens the group, so an And group's members join this level
                        // directly instead of forming one nested node.
                        conditions.AddRange(cond);
                    } else if (errorLogger != null) {
                        errorLogger("Did not have the expected AllOfCondition result from generateConditions for " + sourceLabel);
                    }
                } else if (c.Type == ConditionalType.Or) {
                    // An Or group is converted the same way as an And group, then combined with
                    // the condition that was added just before it.
                    var nested = ToCondition(c.Conditionals, sourceLabel, errorLogger);
                    var cond = nested as AllOfCondition ?? (nested == null ? null : new AllOfCondition(new[] { nested }));
                    if (cond != null) {
                        var tmpAnyOfs = new List<Condition>();
                        // The Or attaches to the preceding sibling. For example, [A, Or(B, C)]
                        // gives AnyOf(A, B, C), with B and C entering as separate alternatives
                        // rather than as one AND group.
                        var last = conditions.LastOrDefault();
                        if (last != null) {
                            // A preceding AnyOfCondition is extended in place, so [A, Or(B),
                            // Or(C)] becomes AnyOf(A, B) after the first Or and AnyOf(A, B, C)
                            // after the second.
                            if (last is AnyOfCondition) {
                                var anyConditions = last as AnyOfCondition;
                                foreach (var anyCond in cond) {
                                    anyConditions.Add(anyCond);
                                }
                            } else {
                                conditions.Remove(last);
                                tmpAnyOfs.Add(last);
                                tmpAnyOfs.AddRange(cond);
                                conditions.Add(new AnyOfCondition(tmpAnyOfs));
                            }
                        } else {
                            // When nothing comes before it, the group is added whole as one
                            // AllOfCondition, so a leading Or acts like an And.
                            conditions.Add(cond);
                        }
                    } else if (errorLogger != null) {
                        errorLogger("Did not have the expected AllOfCondition result from generateConditions for " + sourceLabel);
                    }
                } else if (errorLogger != null) {
                    errorLogger("Encountered an unsupported where condition type of " + c.Type + " for " + sourceLabel);
                }
            }

            // A single surviving condition is returned unwrapped. If every clause was dropped, the
            // empty list still falls through to an empty AllOfCondition rather than null.
            if (conditions.Count == 1) {
                return conditions[0];
            }

            return new AllOfCondition(conditions);
        }
    }
}
