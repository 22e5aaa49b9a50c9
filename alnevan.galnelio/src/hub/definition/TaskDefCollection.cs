/*
 * Typed collection of task definitions; the factory handed to the base wraps each stored property
 * sub-collection in a new TaskDef.
 */
using alnevan.galnelio.property;

namespace alnevan.galnelio.hub.definition
{
	public class TaskDefCollection : PropertiedCollection<TaskDef>
	{
		#region Construction

		public TaskDefCollection(string name) : base(name, createTaskDef) { }
		public TaskDefCollection(PropertyCollection properties) : base(properties, createTaskDef) { }

		private static TaskDef createTaskDef(PropertyCollection properties)
		{
			return new TaskDef(properties);
		}

		#endregion
	}
}
