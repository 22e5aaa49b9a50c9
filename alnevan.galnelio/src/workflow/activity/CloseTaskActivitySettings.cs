using System.Runtime.Serialization;

namespace alnevan.galnelio.workflow.activity
{
    /// <summary>
    /// Represents the settings used when closing a task. 
    /// </summary>
    [DataContract]
    public class CloseTaskActivitySettings : ActivitySettings
    {
        /// <summary>
        /// The name of the step.
        /// </summary>
        [DataMember]
        public string StepName { get; set; }

        /// <summary>
        /// The name of the task.
        /// </summary>
        [DataMember]
        public string TaskName { get; set; }

        /// <summary>
        /// Constructs a new object.
        /// </summary>
        public CloseTaskActivitySettings()
        {
        }

        /// <summary>
        /// Creates a copy of the CloseTaskActivitySettings.
        /// </summary>
        /// <param name="updateTaskActivitySettings">The object to copy from.</param>
        public CloseTaskActivitySettings(CloseTaskActivitySettings updateTaskActivitySettings)
        {
            // Copies both names as they are; this type has no keys, so its constructor takes no
            // copyKeys.
            this.StepName = updateTaskActivitySettings.StepName;
            this.TaskName = updateTaskActivitySettings.TaskName;
        }
    }
}
