/*
 * Reads and writes a WorkflowEvent as an "Event" element. It holds a name, a type parsed from text
 * into WorkflowEventType, and an optional list of activities handled by an ActivityLoader created
 * per call.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.workflow.activity.loader;

namespace alnevan.galnelio.workflow.loader
{
    public class WorkflowEventLoader : LoaderBase<WorkflowEvent>
    {
        public WorkflowEventLoader()
            : 
                base("Event",
                     "Events")
        {
        }

        protected override void createFromXml(XElement workflowEventXml,
                                              WorkflowEvent workflowEvent)
        {
            workflowEvent.Name
                = workflowEventXml.GetString("Name");

            // Type has no fallback value: the text goes straight to EnumHelper.Parse, and that
            // helper decides what happens to a missing or unrecognised Type.
            workflowEvent.Type
                = EnumHelper<WorkflowEventType>
                      .Parse(workflowEventXml.GetString("Type"));

            var activitiesXml
                = workflowEventXml.Element("Activities");

            if (null != activitiesXml)
            {
                var activityLoader
                    = new ActivityLoader();

                // A missing Activities element leaves Activities as it was. When the element is
                // present, the loaded list replaces it.
                workflowEvent.Activities
                    = activityLoader.CreateListFromXml(activitiesXml)
                                    .ToList();
            }
        }

        protected override void createXml(WorkflowEvent workflowEvent,
                                          XElement eventXml)
        {
            eventXml.SetValue("Name",
                              workflowEvent.Name);
            
            eventXml.SetValue("Type",
                              workflowEvent.Type.ToString());

            // Activities are written whenever the list is non-null. Unlike the lists in
            // WorkflowDefLoader, an empty list is still handed to CreateListXml.
            if (null != workflowEvent.Activities)
            {
                var activityLoader
                    = new ActivityLoader();

                eventXml.Add(activityLoader
                                .CreateListXml(workflowEvent.Activities));
            }
        }
    }
}
