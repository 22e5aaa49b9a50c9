/*
 * Decides whether a tree of Conditional nodes holds for a given object, and flattens such a tree
 * into a chain of converted filter values. Both evaluators walk a sibling list left to right with
 * a running boolean, recurse into And and Or groups, and pass each leaf's raw value to
 * EvaluateValue, which applies the node's operator against its Value string. The first evaluator
 * resolves leaf values by node type (attribute, property, workflow step or script) and
 * short-circuits. The entity-only evaluator looks leaves up by name and reports through exist
 * whether the last leaf it read was found. GetFilters yields converter results lazily as the
 * caller enumerates.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.data;
using alnevan.galnelio.utility;
using System;
using System.Collections.Generic;
using System.Linq;

namespace alnevan.galnelio.condition
{
    public class ConditionHelper
    {
        /// <summary>
        /// Uses the entity's own GetAttribute as the resolver for Attribute leaves and otherwise
        /// behaves as the overload it forwards to.
        /// </summary>
        public static bool ConditionsMet(object dataContext, IEnumerable<Conditional> conditions, EvaluateScriptConditionalHandler evaluateScriptConditional = null)
        {
            return ConditionsMet(dataContext, conditions, (Entity entity, string attributeName) =>
            {
                return entity.GetAttribute(attributeName);
            }, evaluateScriptConditional);
        }

        public static bool ConditionsMet(object dataContext, IEnumerable<Conditional> conditions, Func<Entity, string, EntityAttribute> onResolveAttribute, EvaluateScriptConditionalHandler evaluateScriptConditional = null)
        {
            // A null list counts as met; an empty list also ends with the initial true.
            if (conditions == null)
            {
                return true;
            }

            // Running result for this sibling list: only a leaf or an And group can turn it false,
            // and only an Or group can turn it back to true.
            bool result = true;

            foreach (Conditional condition in conditions)
            {
                // An Or group is consulted only while the result is false; once the result is
                // true, the loop breaks and every later sibling is skipped. For example [leaf
                // false, Or[leaf true]] gives true, and [leaf true, Or[...], leaf false] stops at
                // the Or and also gives true.
                if (condition.Type == ConditionalType.Or)
                {
                    if (result)
                    {
                        break;
                    }
                    result = ConditionsMet(dataContext, condition.Conditionals, onResolveAttribute, evaluateScriptConditional);
                }
                else if (result && condition.Type == ConditionalType.And)
                {
                    // An And group is evaluated only while the result is still true, so a false
                    // result passes it by without recursion.
                    result &= ConditionsMet(dataContext, condition.Conditionals, onResolveAttribute, evaluateScriptConditional);
                }
                else
                {
                    // Leaves after a false result are skipped, so the result stays false until a
                    // later Or group.
                    if (!result)
                        continue;

                    // Attribute and Property leaves with an empty Name are ignored and leave the
                    // result unchanged. Every other leaf goes on to evaluation, and a type with no
                    // branch below reaches EvaluateValue with a null value.
                    if (condition.Type != ConditionalType.Attribute || !string.IsNullOrEmpty(condition.Name))
                    {
                        if (condition.Type != ConditionalType.Property || !string.IsNullOrEmpty(condition.Name))
                        {
                            object rawValue = null;
                            if (condition.Type == ConditionalType.Attribute)
                            {
                                // Entities resolve the name through the supplied resolver, and a
                                // missing attribute becomes null; any other context is read as a
                                // field through DataHelper.
                                if (dataContext is Entity)
                                {
                                    Entity entity = dataContext as Entity;
                                    EntityAttribute attribute = onResolveAttribute(entity, condition.Name);
                                    rawValue = attribute == null ? null : attribute.Value;
                                }
                                else
                                {
                                    rawValue = DataHelper.GetFieldValueFromObject(dataContext, condition.Name);
                                }
                            }
                            else if (condition.Type == ConditionalType.Property)
                            {
                                rawValue = ObjectHelper.GetPropertyValue(dataContext, condition.Name);
                                // A list collapses to "true" when it has items and to null when it
                                // is empty, so IsEmpty and IsNotEmpty test list emptiness; for
                                // example a list of 2 items gives "true".
                                if (rawValue != null && rawValue is System.Collections.IList)
                                {
                                    rawValue = (rawValue as System.Collections.IList).Count > 0 ? "true" : null;
                                }
                            }
                            else if (condition.Type == ConditionalType.Step)
                            {
                                Entity entity = dataContext as Entity;
                                // Only the first workflow context's StepName is used. No entity,
                                // or no contexts, gives an empty string, which IsEmpty treats as
                                // empty and the later operators treat as a present value.
                                if (entity != null && entity.WorkflowContexts.Any())
                                {
                                    rawValue = entity.WorkflowContexts[0].StepName;
                                }
                                else
                                {
                                    rawValue = string.Empty;
                                }
                            }
                            else if (condition.Type == ConditionalType.Script)
                            {
                                // The script handler's return value is compared like any other raw
                                // value.
                                rawValue = evaluateScriptConditional(condition);
                            }
                            // A leaf replaces the result instead of ANDing into it. That is
                            // correct only because a false result has already skipped this
                            // leaf.
                            result = EvaluateValue(rawValue, condition);
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Reserved leaf Name that makes the entity-only evaluator read the current workflow step
        /// instead of an attribute.
        /// </summary>
        public const string WORKFLOW_CURRENTSTEP = "WorkflowCurrentStep";

        /// <summary>
        /// Unlike the overload above, this one never short-circuits: every sibling is evaluated,
        /// leaves AND into the result, and Or groups OR into it.
        /// </summary>
        public static bool ConditionsMet(Entity entity, IEnumerable<Conditional> conditionals, out bool exist)
        {
            // exist ends up describing the most recent leaf at this level, since nested groups
            // report through their own innerExist and never change it; a null or empty list leaves
            // it true.
            exist = true;
            if (conditionals == null)
            {
                return true;
            }

            bool result = true;

            foreach (Conditional conditional in conditionals)
            {
                if (conditional.Type == ConditionalType.And)
                {
                    bool innerExist = true;
                    // A group counts only when its own result is true, its last leaf was found,
                    // and this level's exist is still true at that point.
                    result &= ConditionsMet(entity, conditional.Conditionals, out innerExist) && innerExist && exist;
                }
                else if (conditional.Type == ConditionalType.Or)
                {
                    bool innerExist = true;
                    // An Or group can turn a false result true, subject to the same existence
                    // checks as an And group.
                    result |= ConditionsMet(entity, conditional.Conditionals, out innerExist) && innerExist && exist;
                }
                else if (conditional.Name == WORKFLOW_CURRENTSTEP)
                {
                    // The reserved step name reads the first workflow context's StepName; an
                    // entity with no contexts marks the leaf missing and forces the result to
                    // false.
                    if (entity.WorkflowContexts.Any())
                    {
                        var currentWorkflow = entity.WorkflowContexts[0];
                        exist = true;
                        result &= EvaluateValue(currentWorkflow.StepName, conditional);
                        
                    }
                    else
                    {
                        exist = false;
                        result = false;
                    }
                
                }
                else
                {
                    // A missing attribute overwrites the result with false and sets exist false.
                    // For leaves [X missing, Y present and matching] the result is false but exist
                    // ends true, because Y's lookup ran last.
                    EntityAttribute attribute = entity.GetAttribute(conditional.Name);
                    if (attribute == null)
                    {
                        exist = false;
                        result = false;
                    }
                    else
                    {
                        exist = true;

                        result &= EvaluateValue(attribute.Value, conditional);
                    }
                }
            }
            
            return result;
        }




        /// <summary>
        /// Applies condition.Operator to the raw value, mostly through its string form. The
        /// emptiness and boolean operators are settled first for any value. After that, a null
        /// value falls into its own table, and everything else reaches the main operator switch.
        /// </summary>
        private static bool EvaluateValue(object rawValue, Conditional condition)
        {
            string value = rawValue == null ? null : rawValue.ToString();

            if (condition.Operator == OperatorType.IsEmpty)
            {
                if (rawValue is EntitySet)
                {
                    // an empty entity set would have count of zero
                    return !(rawValue as EntitySet).Entities.Any();
                }
                else
                {
                    // value2 is true unless condition.Value is "false" in any case, and that Value
                    // flips the test: IsEmpty with Value "False" and a raw value "abc" returns
                    // true.
                    bool value2 = (String.IsNullOrEmpty(condition.Value) || condition.Value.ToLower() != "false");
                    if (!String.IsNullOrEmpty(value))
                    {
                        // if has value, and we want it empty, return false
                        return !value2;
                    }
                    else
                    {
                        // else if no value, and we want it empty, return true
                        return value2;
                    }
                }
            }
            else if (condition.Operator == OperatorType.IsNotEmpty)
            {
                if (rawValue is EntitySet)
                {
                    // an empty entity set would have count of zero
                    return (rawValue as EntitySet).Entities.Any();
                }
                else
                {
                    // Same flip as IsEmpty: IsNotEmpty with Value "false" returns true for a null
                    // or empty value.
                    bool value2 = (String.IsNullOrEmpty(condition.Value) || condition.Value.ToLower() != "false");
                    if (String.IsNullOrEmpty(value))
                    {
                        // if no value, and we don't want it empty, return false
                        return !value2;
                    }
                    else
                    {
                        // else if has value, and don't want it empty, return true
                        return value2;
                    }
                }
            }
            else 
            if (condition.Operator == OperatorType.IsFalse)
            {
                // A null or empty value counts as false. Any other value goes through
                // Convert.ToBoolean, so strings other than "true" or "false" (in any case) throw
                // FormatException, and a nonzero number counts as true.
                if (rawValue == null || string.IsNullOrEmpty(rawValue.ToString()))
                {
                    return true;
                }
                else
                {
                    return !Convert.ToBoolean(rawValue);
                }
                
            }
            else if (condition.Operator == OperatorType.IsTrue)
            {
                // Mirror of IsFalse: a null or empty value gives false, and otherwise
                // Convert.ToBoolean decides.
                if (rawValue == null || string.IsNullOrEmpty(rawValue.ToString()))
                {
                    return false;
                }
                else
                {
                    return Convert.ToBoolean(rawValue);
                }
                
            }
            // A null value means the lookup found nothing. In this table Equals yields false and
            // DoesNotEqual yields true, In and NotIn both yield false, and operators without a
            // case, such as the comparisons and Contains, fall through to true.
            if (value == null)
            {
                switch (condition.Operator)
                {
                    case OperatorType.Equals:
                        return condition.Operator == OperatorType.IsEmpty || condition.Operator == OperatorType.IsNull;
                    case OperatorType.DoesNotEqual:
                        return condition.Operator != OperatorType.IsEmpty && condition.Operator != OperatorType.IsNull;
                    case OperatorType.IsEmpty:
                        return true;
                    case OperatorType.IsNotEmpty:
                        return false;
                    case OperatorType.IsNull:
                        return true;
                    case OperatorType.IsNotNull:
                        return false;
                    case OperatorType.In:
                        return false;
                    case OperatorType.NotIn:
                        return false;
                }
                return true;
            }
            switch (condition.Operator)
            {
                // Numeric comparisons pick the conversion from the raw value's runtime type: long,
                // decimal or int. For an int 5 and Value "3", IsGreaterThan compares 5 > 3 and
                // returns true, while a double or string raw value returns false. A Value that
                // does not parse as that type makes Convert throw.
                case OperatorType.IsGreaterThan:
                    if (rawValue is long)
                        return Convert.ToInt64(value) > Convert.ToInt64(condition.Value);
                    else if (rawValue is decimal)
                        return Convert.ToDecimal(value) > Convert.ToDecimal(condition.Value);
                    else if (rawValue is int)
                        return Convert.ToInt32(value) > Convert.ToInt32(condition.Value);
                    else
                        return false; // not intended to support anything else
                case OperatorType.IsGreaterThanOrEqualTo:
                    if (rawValue is long)
                        return Convert.ToInt64(value) >= Convert.ToInt64(condition.Value);
                    else if (rawValue is decimal)
                        return Convert.ToDecimal(value) >= Convert.ToDecimal(condition.Value);
                    else if (rawValue is int)
                        return Convert.ToInt32(value) >= Convert.ToInt32(condition.Value);
                    else
                        return false; // not intended to support anything else
                case OperatorType.IsLessThan:
                    if (rawValue is long)
                        return Convert.ToInt64(value) < Convert.ToInt64(condition.Value);
                    else if (rawValue is decimal)
                        return Convert.ToDecimal(value) < Convert.ToDecimal(condition.Value);
                    else if (rawValue is int)
                        return Convert.ToInt32(value) < Convert.ToInt32(condition.Value);
                    else
                        return false; // not intended to support anything else
                case OperatorType.IsLessThanOrEqualTo:
                    if (rawValue is long)
                        return Convert.ToInt64(value) <= Convert.ToInt64(condition.Value);
                    else if (rawValue is decimal)
                        return Convert.ToDecimal(value) <= Convert.ToDecimal(condition.Value);
                    else if (rawValue is int)
                        return Convert.ToInt32(value) <= Convert.ToInt32(condition.Value);
                    else
                        return false; // not intended to support anything else

                // Equals and DoesNotEqual ignore case by lowering both sides, so "Open" equals
                // "OPEN"; Contains and DoesNotContain are case-sensitive.
                case OperatorType.Equals:
                    return value.ToLower() == condition.Value.ToLower();
                case OperatorType.DoesNotEqual:
                    return value.ToLower() != condition.Value.ToLower();
                // The value is present here, so the null and emptiness operators have fixed
                // answers.
                case OperatorType.IsNull:
                    return false; // can't be both null and not empty; null value in this case means this entity has no such attribute, not the attribute itself is null
                case OperatorType.IsNotNull:
                    return true; // can't be both null and not empty; null value in this case means this entity has no such attribute, not the attribute itself is null
                case OperatorType.IsEmpty:
                    return false; // has value, can't be empty
                case OperatorType.IsNotEmpty:
                    return true; // has value
                case OperatorType.Contains:
                    return value.Contains(condition.Value);
                case OperatorType.DoesNotContain:
                    return !value.Contains(condition.Value);
                // In splits Value on commas and needs an exact, case-sensitive match with no
                // trimming: Value "a, b" splits into "a" and " b", so "b" is not in it. NotIn is
                // true whenever no piece matches.
                case OperatorType.In:
                    string inValue = condition.Value.Split(',').FirstOrDefault(v => v.Equals(value));
                    return inValue != null && inValue.Equals(value);
                case OperatorType.NotIn:
                    string inValue2 = condition.Value.Split(',').FirstOrDefault(v => v.Equals(value));
                    return inValue2 == null || (inValue2 != null && !inValue2.Equals(value));
            }
            // Operators with no case above yield true.
            return true;
        }

        /// <summary>
        /// GetFilters is a recursive function which takes a list of conditionals that are a tree and converts them to a list of values
        /// that are a chain. Grouping conditionals with more than one child are flattened one depth level deeper.
        /// </summary>
        /// <typeparam name="T">The type produced by the converter.</typeparam>
        /// <param name="conditionals">A list of all the conditionals</param>
        /// <param name="indent">Current DepthLevel</param>
        /// <param name="previous">The type of the last grouping conditional met</param>
        /// <param name="converter">A function used to convert a conditional to T.</param>
        /// <returns></returns>
        public static IEnumerable<T> GetFilters<T>(List<Conditional> conditionals, int indent, ConditionalType? previous, Func<Conditional, int, ConditionalType?, T> converter) where T: class
        {
            // Walks siblings in order. previous is reassigned at each And or Or, so leaves after a
            // group at the same level are converted with that group's type; for [And[p, q], r], r
            // is converted with previous set to And.
            for (int c = 0; c < conditionals.Count; c++)
            {
                Conditional currentConditional = conditionals[c];
                if (currentConditional.Type == ConditionalType.And || currentConditional.Type == ConditionalType.Or)
                {
                    previous = currentConditional.Type;
                    // A group with more than one child goes one level deeper; a group with one or
                    // no children stays at the current indent, so a single-child wrapper adds no
                    // depth.
                    if (currentConditional.Conditionals.Count > 1)
                    {
                        var returns = GetFilters(currentConditional.Conditionals, indent + 1, currentConditional.Type, converter);
                        foreach (var ret in returns)
                        {
                            yield return ret;
                        }
                    }
                    else
                    {
                        var returns = GetFilters(currentConditional.Conditionals, indent, currentConditional.Type, converter);
                        foreach (var ret in returns)
                        {
                            yield return ret;
                        }
                    }
                }
                else
                {
                    // An IsNull leaf directly followed by an Or group whose first child is a
                    // DoesNotEqual is replaced by that child. c is then advanced past the Or
                    // group, so the pair yields one value and the group's other children are not
                    // visited. For example [IsNull(x), Or[DoesNotEqual(x), y]] yields only the
                    // converted DoesNotEqual.
                    if (c + 1 < conditionals.Count)
                        if (currentConditional.Operator == OperatorType.IsNull && 
                            conditionals[c+1].Type == ConditionalType.Or && conditionals[c+1].Conditionals.Count>0 &&
                            conditionals[c + 1].Conditionals[0].Operator == OperatorType.DoesNotEqual)
                    {
                        currentConditional = conditionals[c + 1].Conditionals[0];
                        c++;
                    }
                    // converter receives the leaf, the current indent and the last grouping type,
                    // and its result is yielded as is, including null.
                    var returnQueryValue = converter(currentConditional, indent, previous);
                    yield return returnQueryValue;
                }
            }
        }
    }
}
