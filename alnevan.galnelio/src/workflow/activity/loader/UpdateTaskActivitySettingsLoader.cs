/*
 * Reads and writes update-task settings against their XML element as four plain string values: the
 * step, task, target step and entity transform names, each under its ActivitySettingsXml name.
 * createFromXml and createXml use the same names, so an element written by one reads back in the
 * other.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.activity.loader
{
    /// <summary>
    /// Maps update-task step settings to and from an "UpdateTaskSettings" element. The step,
    /// task and target step are kept by name only.
    /// </summary>
    public class UpdateTaskActivitySettingsLoader : LoaderBase<UpdateTaskActivitySettings>
    {
        public UpdateTaskActivitySettingsLoader()
            : base(ActivitySettingsXml.UpdateTaskSettings, ActivitySettingsXml.UpdateTaskSettings)
        {
        }

        /// <summary>
        /// Only names are stored; nothing here checks that the step, task or transform they name
        /// exists.
        /// </summary>
        protected override void createFromXml(XElement updateTaskXml, UpdateTaskActivitySettings updateTask)
        {
            updateTask.StepName = updateTaskXml.GetString(ActivitySettingsXml.StepName);
            updateTask.TaskName = updateTaskXml.GetString(ActivitySettingsXml.TaskName);
            updateTask.TargetStep = updateTaskXml.GetString(ActivitySettingsXml.TargetStep);
            updateTask.EntityTransformName = updateTaskXml.GetString(ActivitySettingsXml.EntityTransformName);
        }

        protected override void createXml(UpdateTaskActivitySettings updateTask, XElement updateTaskXml)
        {
            updateTaskXml.SetValue(ActivitySettingsXml.StepName, updateTask.StepName);
            updateTaskXml.SetValue(ActivitySettingsXml.TaskName, updateTask.TaskName);
            updateTaskXml.SetValue(ActivitySettingsXml.TargetStep, updateTask.TargetStep);
            updateTaskXml.SetValue(ActivitySettingsXml.EntityTransformName, updateTask.EntityTransformName);
        }
    }
}
