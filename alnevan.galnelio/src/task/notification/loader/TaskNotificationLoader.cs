/*
 * Converts TaskNotification objects to and from XML, passing Notification and Notifications to the
 * base loader as the element names. Each override runs the base step first so the inherited
 * notification fields are handled, then reads or writes the six task-specific values as named
 * child values.
 */
using alnevan.galnelio.scheduling.notification.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
namespace alnevan.galnelio.task.notification.loader
{
	/// <summary>
	/// TaskNotificationLoader
	/// </summary>
	public class TaskNotificationLoader : NotificationMessageScheduledItemLoader<TaskNotification>
	{
		/// <summary>
		/// TaskNotificationLoader
		/// </summary>
		public TaskNotificationLoader() : base("Notification", "Notifications")
		{
		}

		/// <summary>
		/// createFromXml
		/// </summary>
		/// <param name="taskNotificationXml"></param>
		/// <param name="taskNotification"></param>
		protected override void createFromXml(XElement taskNotificationXml, TaskNotification taskNotification)
		{
			base.createFromXml( taskNotificationXml, taskNotification );

			taskNotification.TaskDomainKey = taskNotificationXml.GetString("TaskDomainKey");
			taskNotification.TaskId = taskNotificationXml.GetLong("TaskId");
			taskNotification.TaskDataDomainKey = taskNotificationXml.GetString("TaskDataDomainKey");
			taskNotification.TaskDataId = taskNotificationXml.GetLong("TaskDataId");
			// BeginDateType.Default is supplied as the default for this enum read; the other five
			// values are read with no default argument.
			taskNotification.BeginDateType = taskNotificationXml.GetEnum("BeginDateType", BeginDateType.Default);
			taskNotification.BeginDateAttribute = taskNotificationXml.GetString("BeginDateAttribute");
		}

		/// <summary>
		/// createXml
		/// </summary>
		/// <param name="taskNotification"></param>
		/// <param name="taskNotificationXml"></param>
		protected override void createXml(TaskNotification taskNotification, XElement taskNotificationXml)
		{
			base.createXml(taskNotification, taskNotificationXml);

			// The write order differs from the read order. Both sides address values by name, and
			// these six names must stay identical to those in createFromXml for a round trip to
			// restore every field.
			taskNotificationXml.SetValue("BeginDateType", taskNotification.BeginDateType);
			taskNotificationXml.SetValue("BeginDateAttribute", taskNotification.BeginDateAttribute);
			taskNotificationXml.SetValue("TaskDomainKey", taskNotification.TaskDomainKey);
			taskNotificationXml.SetValue("TaskId", taskNotification.TaskId);
			taskNotificationXml.SetValue("TaskDataDomainKey", taskNotification.TaskDataDomainKey);
			taskNotificationXml.SetValue("TaskDataId", taskNotification.TaskDataId);
		}
	}
}
