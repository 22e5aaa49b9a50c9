/*
 * Extends a scheduled notification item with the identifiers of a task and of its task data, each
 * a numeric id paired with a domain key string, plus a begin-date type and an attribute name. The
 * parameterless constructor stamps a fixed entity definition. The copy constructor hands the key
 * choice to the base copy, then carries over the entity definition and all six task fields.
 */
using alnevan.galnelio.scheduling.notification;

namespace alnevan.galnelio.task.notification
{
	/// <summary>
	/// TaskNotification
	/// </summary>
	public class TaskNotification : NotificationMessageScheduledItem
    {
		private long _taskId;
		private string _taskDomainKey;
		private long _taskDataId;
		private string _taskDataDomainKey;
		private BeginDateType _beginDateType;
		private string _beginDateAttribute;

		/// <summary>
		/// TaskId
		/// </summary>
		public long TaskId
		{
			get { return _taskId; }
			set { _taskId = value; }
		}

		/// <summary>
		/// TaskDomainKey
		/// </summary>
	    public string TaskDomainKey
		{
		    get { return _taskDomainKey; }
		    set { _taskDomainKey = value; }
		}

		/// <summary>
		/// TaskDataId
		/// </summary>
	    public long TaskDataId
		{
		    get { return _taskDataId; }
		    set { _taskDataId = value; }
		}

		/// <summary>
		/// TaskDataDomainKey
		/// </summary>
	    public string TaskDataDomainKey
		{
		    get { return _taskDataDomainKey; }
		    set { _taskDataDomainKey = value; }
		}

		/// <summary>
		/// BeginDateType
		/// </summary>
	    public BeginDateType BeginDateType
		{
		    get { return _beginDateType; }
		    set { _beginDateType = value; }
		}

		/// <summary>
		/// BeginDateAttribute
		/// </summary>
	    public string BeginDateAttribute
		{
		    get { return _beginDateAttribute; }
		    set { _beginDateAttribute = value; }
		}

		/// <summary>
		/// TaskNotification
		/// </summary>
		public TaskNotification()
		{
			EntityDef = "alnevan_Task.alnevan_TaskNotification";
		}

		/// <summary>
		/// TaskNotification
		/// </summary>
		public TaskNotification(TaskNotification taskNotification, bool copyKeys)
			: base(taskNotification, copyKeys)
		{
			// Copied from the source instead of using the fixed default, so a copy keeps whatever
			// definition the source carried; taskNotification must not be null, since its members
			// are read directly.
			EntityDef = taskNotification.EntityDef;
			TaskDomainKey = taskNotification.TaskDomainKey;
			TaskId = taskNotification.TaskId;
			TaskDataDomainKey = taskNotification.TaskDataDomainKey;
			TaskDataId = taskNotification.TaskDataId;
			BeginDateType = taskNotification.BeginDateType;
			BeginDateAttribute = taskNotification.BeginDateAttribute;
		}
    }
}
