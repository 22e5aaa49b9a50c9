using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace alnevan.galnelio.hub.condition
{
    /// <summary>
    /// Each method appends to the list given at construction and returns this, so calls chain and
    /// conditions keep call order.
    /// </summary>
    public class ConditionBuilder
    {
        private List<Condition> _conditions;
        public ConditionBuilder(List<Condition> conditions) {
            // The list is kept by reference, not copied, so conditions added here appear in the
            // caller's list.
            _conditions = conditions;
        }

        /**
       * Create an AnyOf condition that evaluates to true only when at least one of the nested conditions is true
       */
        public ConditionBuilder AnyOf(Action<ConditionBuilder> build)
        {
            var conditions = new List<Condition>();
            var builder = new ConditionBuilder(conditions);
            // The nested builder writes only into its own fresh list, so conditions added inside
            // build land in the group, which is added here after build returns.
            build(builder);
            var anyCondition = new AnyOfCondition(conditions);
            _conditions.Add(anyCondition);
            return this;
        }

        /**
         * Create an AllOf condition that evaluates to true only when all of the nested conditions are true
         */
        public ConditionBuilder AllOf(Action<ConditionBuilder> build)
        {
            var conditions = new List<Condition>();
            var builder = new ConditionBuilder(conditions);
            build(builder);
            var anyCondition = new AllOfCondition(conditions);
            _conditions.Add(anyCondition);
            return this;
        }

        /**
         * Create a Data condition for the given path
         */
        public DataConditionBuilder<ConditionBuilder> Data(String path)
        {
            // Hands over addCondition so the data builder can append into this builder's list, and
            // this so chaining can resume.
            return new DataConditionBuilder<ConditionBuilder>(this, addCondition, path);
        }

        /**
         * Create a Match condition for the given path
         */
        public ConditionBuilder Match(String path)
        {
            var matchCondition = new MatchCondition().Path(path);
            _conditions.Add(matchCondition);
            return this;
        }

        /**
         * Create a TaskStatus condition that evaluates based on a Tasks status
         */
        public ConditionBuilder TaskStatus(String taskDef, String state, DataConditionType conditionType, String value)
        {
            var taskStatusCondition = new TaskStatusCondition(taskDef, state, conditionType, value);
            _conditions.Add(taskStatusCondition);
            return this;
        }

        private void addCondition(Condition condition)
        {
            _conditions.Add(condition);
        }
    }
}
