/*
 * A condition on the number of tasks attached to the evaluated record. TaskDef and State narrow
 * which tasks count, and null on either means that field is not filtered. ConditionType together
 * with Value says how the resulting count is compared.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.condition
{
    public class TaskStatusCondition : Condition
    {
        /// <summary>
        /// Matched against each task's Name; the match is exact and case-sensitive.
        /// </summary>
        public string TaskDef()
        {
            return Properties.String(Names.TaskDef);
        }

        public TaskStatusCondition TaskDef(string taskDef)
        {
            Properties.String(Names.TaskDef, taskDef);
            return this;
        }

        public string State()
        {
            return Properties.String(Names.State);
        }

        public TaskStatusCondition State(string state)
        {
            Properties.String(Names.State, state);
            return this;
        }

        public DataConditionType ConditionType()
        {
            return Properties.Enum<DataConditionType>(Names.Type);
        }

        public TaskStatusCondition ConditionType(DataConditionType type)
        {
            Properties.Enum<DataConditionType>(Names.Type, type);
            return this;
        }

        /// <summary>
        /// Value is kept as a string. EqualTo and NotEqualTo compare it with the count's text, so
        /// "3" matches three tasks but "03" does not. The ordering types parse it as a decimal.
        /// </summary>
        public string Value()
        {
            return Properties.String(Names.Value);
        }

        public TaskStatusCondition Value(string value)
        {
            Properties.String(Names.Value, value);
            return this;
        }

        public TaskStatusCondition(string taskDef, string state, DataConditionType conditionType, string value) : base(Names.TaskStatus)
        {
            TaskDef(taskDef);
            State(state);
            ConditionType(conditionType);
            Value(value);
        }

        public TaskStatusCondition(PropertyCollection properties) : base(properties)
        {
        }

        static class Names
        {
            public const string TaskStatus = "TaskStatus";
            public const string TaskDef = "TaskDef";
            public const string State = "State";
            public const string Type = "Type";
            public const string Value = "Value";
        }
    }
}
