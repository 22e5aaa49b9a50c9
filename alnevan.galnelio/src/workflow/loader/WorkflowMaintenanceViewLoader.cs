/*
 * Maps a WorkflowMaintenanceView, a pair of an entity definition name and a view name, to and from
 * a "MaintenanceView" element. This is the loader WorkflowDefLoader uses for its MaintenanceViews
 * list, and both values are plain named children with no nesting.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowMaintenanceViewLoader : LoaderBase<WorkflowMaintenanceView>
    {
        /// <summary>
        /// Element names as constants. The methods below use matching string literals rather than
        /// these constants.
        /// </summary>
        public static class Xml
        {
            public const string MaintenanceView = "MaintenanceView";
            public const string MaintenanceViews = "MaintenanceViews";
            public const string EntityDefName = "EntityDefName";
            public const string ViewName = "ViewName";
        }

        public WorkflowMaintenanceViewLoader()
            : 
                base("MaintenanceView",
                     "MaintenanceViews")
        {
            
        }

        protected override void createFromXml(XElement maintenanceViewXml,
                                              WorkflowMaintenanceView maintenanceView)
        {
            // Each value is read by name independently, so one may be present without the other.
            maintenanceView.EntityDefName
                = maintenanceViewXml.GetString("EntityDefName");

            maintenanceView.ViewName
                = maintenanceViewXml.GetString("ViewName");
        }

        protected override void createXml(WorkflowMaintenanceView maintenanceView, 
                                          XElement maintenanceViewXml)
        {
            maintenanceViewXml
                .SetValue("EntityDefName", 
                          maintenanceView.EntityDefName);

            maintenanceViewXml
                .SetValue("ViewName", 
                          maintenanceView.ViewName);
        }
    }
}
