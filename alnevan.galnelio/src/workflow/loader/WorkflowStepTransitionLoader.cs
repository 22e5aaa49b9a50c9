/*
 * Maps a workflow step transition between XML and a WorkflowStepTransition, under the element
 * names "StepTransition" and "StepTransitions" given to LoaderBase. Source and Target are plain
 * string values. Activities go through ActivityLoader and Guards through WorkflowGuardLoader, so
 * createXml mirrors createFromXml part for part.
 */
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;
using alnevan.galnelio.workflow.activity;
using alnevan.galnelio.workflow.activity.loader;
using alnevan.galnelio.workflow.loader;

namespace alnevan.galnelio.workflow.loader
{
    /// <summary>
    /// For loading WorksflowStepTransitions from XML.
    /// </summary>
    public class WorkflowStepTransitionLoader : LoaderBase<WorkflowStepTransition>
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public WorkflowStepTransitionLoader()
            :base("StepTransition", "StepTransitions")
        {
        }

        /// <summary>
        /// Creates a WorkflowStepTransition object from xml.
        /// </summary>
        /// <param name="workflowStepTransitionXml">The xml.</param>
        /// <param name="workflowStepTransition">An uninitialized WorkflowStepTransition object.</param>
        protected override void createFromXml(XElement workflowStepTransitionXml, WorkflowStepTransition workflowStepTransition)
        {
            workflowStepTransition.Source = workflowStepTransitionXml.GetString("Source");
            workflowStepTransition.Target = workflowStepTransitionXml.GetString("Target");

            // Without an Activities element the transition's Activities stay as the new object has
            // them. Guards behave the same way below.
            XElement activitiesXml = workflowStepTransitionXml.Element("Activities");
            if(activitiesXml != null)
            {
                ActivityLoader loader = new ActivityLoader();
                // A fresh ActivityLoader is built on each call; nothing is cached between
                // transitions.
                workflowStepTransition.Activities = loader.CreateListFromXml(activitiesXml).ToList();
            }

            XElement guardsXml = workflowStepTransitionXml.Element("Guards");
            if (guardsXml != null)
            {
                WorkflowGuardLoader loader = new WorkflowGuardLoader();
                workflowStepTransition.Guards = loader.CreateListFromXml(guardsXml).ToList();
            }
        }

        /// <summary>
        /// Creates StepTransition xml.
        /// </summary>
        /// <param name="workflowStepTransition">The WorkflowStepTransition object.</param>
        /// <param name="appResourceXml">The newly created StepTransition xml.</param>
        protected override void createXml(WorkflowStepTransition workflowStepTransition, XElement appResourceXml)
        {
            // The appResourceXml parameter is the StepTransition element being filled. Both
            // strings use null as the third argument.
            appResourceXml.SetValue("Source", workflowStepTransition.Source, null);
            appResourceXml.SetValue("Target", workflowStepTransition.Target, null);

            // Only a null list is skipped. An empty Activities or Guards list is still handed to
            // CreateListXml.
            if (workflowStepTransition.Activities != null)
            {
                ActivityLoader loader = new ActivityLoader();
                appResourceXml.Add(loader.CreateListXml(workflowStepTransition.Activities));
            }

            if (workflowStepTransition.Guards != null)
            {
                WorkflowGuardLoader loader = new WorkflowGuardLoader();
                appResourceXml.Add(loader.CreateListXml(workflowStepTransition.Guards));
            }
        }
    }
}
