/*
 * Reads and writes the step name and task name of a close-task activity, using matching names in
 * both directions so the settings survive a save and reload.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.activity.loader
{
    public class CloseTaskActivitySettingsLoader : LoaderBase<CloseTaskActivitySettings>
    {
        public CloseTaskActivitySettingsLoader()
            : base("CloseTaskSettings", "CloseTaskSettings")
        {
        }

        protected override void createFromXml(XElement closeTaskXml, CloseTaskActivitySettings closeTask)
        {
            closeTask.StepName = closeTaskXml.GetString("StepName");
            closeTask.TaskName = closeTaskXml.GetString("TaskName");
        }

        /// <summary>
        /// Mirrors createFromXml field for field, so renaming one side alone stops saved XML from
        /// loading.
        /// </summary>
        protected override void createXml(CloseTaskActivitySettings closeTask, XElement closeTaskXml)
        {
            closeTaskXml.SetValue("StepName", closeTask.StepName);
            closeTaskXml.SetValue("TaskName", closeTask.TaskName);
        }
    }
}
