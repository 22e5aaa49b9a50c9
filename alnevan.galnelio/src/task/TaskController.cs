using System.Collections.Generic;

using alnevan.galnelio.command;
using alnevan.galnelio.common;
using alnevan.galnelio.controller;
using alnevan.galnelio.data;
using alnevan.galnelio.entity;
using alnevan.galnelio.service;
using alnevan.galnelio.service.execute;
using alnevan.galnelio.service.get;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.task
{
	/// <summary>
	/// Provides methods for interacting with Alnevan tasks.
	/// </summary>
	public class TaskController : ControllerBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="TaskController"/> class.
		/// </summary>
		/// <param name="settings">
		/// The <see cref="ControllerSettings"/>.
		/// </param>
		/// <param name="controllerState">
		/// The <see cref="ControllerState"/>.
		/// </param>
		public TaskController(ControllerSettings settings, ControllerState controllerState)
			: base(settings, controllerState)
		{
		}
		#endregion

		#region Members
		#region GetOpenTasks

        /// <summary>
        /// Gets a list of open tasks assigned to the current user.
        /// </summary>
        public void GetOpenTasks(DataResultHandler<List<Task>> dataResultHandler)
        {
            DataSource dataSource = new DataSource("alnevan_MyWorkspace.alnevan_OpenItemsData");
            DataSourceCriteria criteria = new DataSourceCriteria(dataSource);
            // The parameter is passed as text, so true.ToString() sends "True".
            criteria.Parameters.SetParameterValue("InMyCourt", true.ToString());

            DataSourceController controller = new DataSourceController(Settings, State);
            controller.Get(dataSource, criteria, delegate(GetResult getResult)
            {
                DataResult<List<Task>> dataResult = new DataResult<List<Task>>(getResult);

                // The task list is only built on success; otherwise the handler gets the errors
                // with Result unset.
                if (dataResult.CompletedWithoutErrors)
                {
                    dataResult.Result = createTaskList(getResult);
                }

                processDataResult(dataResult, dataResultHandler);
            });
        }
		#endregion

        /// <summary>
        /// Reassigns a task to another contact.
        /// </summary>
        public void ReassignTask(long taskEntityId, long contactEntityId, bool notifyOriginator, string message, ResultHandler resultHandler)
        {
            Command command = new Command(PlatformFeature.Task, TaskCommand.ReassignTask);
            command.AddParameter("TaskEntityId", taskEntityId);
            command.AddParameter("ContactEntityId", contactEntityId);
            command.AddParameter("NotifyOriginator", notifyOriginator);
            // Message is sent whether or not notifyOriginator is set.
            command.AddParameter("Message", message);

            CommandController controller = new CommandController(Settings, State);
            controller.ExecuteCommand(command, delegate(ExecuteResult executeResult)
            {
                // Reassignment returns no data, so the handler learns only success or the errors.
                Result result = new Result(executeResult);

                processResult(result, resultHandler);
            });
        }
		#endregion

        #region Helper Methods

        /// <summary>
        /// Parses the <see cref="Entity"/> into a <see cref="Task"/>
        /// </summary>
        /// <param name="entity">The Platform Task <see cref="Entity"/> to parse.</param>
        /// <returns>A <see cref="Task"/></returns>
        private static Task createTask(Entity entity)
        {
            // Label and From default to null when the entity lacks those attributes.
            Task task = new Task
            {
                Key = entity.Key,
                Label = (string)entity.GetAttributeValue("Label", null),
                From = (string)entity.GetAttributeValue("From", null)
            };

            return task;
        }

        /// <summary>
        /// Parses the <see cref="GetResult"/> into a list of <see cref="Task"/>
        /// </summary>
        /// <param name="getDataResult">The result of a "Get" found on the MyWorkspaceOpenItems view</param>
        /// <returns>A list of <see cref="Task"/> objects.</returns>
        private static List<Task> createTaskList(GetResult getDataResult)
        {
            // An empty entity set, or one with no task entities, yields an empty list rather than
            // null.
            List<Task> taskList = new List<Task>();

            if (getDataResult.EntitySet.Entities.Count > 0)
            {
                foreach (Entity entity in getDataResult.EntitySet.Entities)
                {
                    // The data source may return entities of other definitions; only those whose
                    // EntityDef matches alnevan_Task.alnevan_Task become tasks, and the rest are
                    // dropped.
                    if (ObjectNameHelper.NamesAreEqual(entity.EntityDef, "alnevan_Task.alnevan_Task"))
                    {
                        taskList.Add(createTask(entity));
                    }
                }
            }

            return taskList;
        }
        #endregion
    }
}
