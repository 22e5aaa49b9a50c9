/*
 * A PropertiedCollection of TaskMap items, made under a new name or over existing properties.
 * createTaskMap wraps each item's property collection as a TaskMap.
 */
namespace alnevan.galnelio.workflow.migration
{
    using property;

    public class TaskMapCollection : PropertiedCollection<TaskMap>
    {
        public TaskMapCollection(string name) : base(name, createTaskMap)
        {
        }

        public TaskMapCollection(PropertyCollection properties) : base(properties, createTaskMap)
        {
        }

        private static TaskMap createTaskMap(PropertyCollection properties)
        {
            return new TaskMap(properties);
        }
    }
}
