using System.Collections.Generic;
using alnevan.galnelio.workflow.activity;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents an XWF step event: the activities run when the step is entered, exited, ...
    /// </summary>
    public class WorkflowEvent
    {
        private string _name;
        private WorkflowEventType _type;
        private List<Activity> _activities;

        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowEvent"/>.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowEventType"/> of the <see cref="WorkflowEvent"/>.
        /// </summary>
        public WorkflowEventType Type
        {
            get { return _type; }
            set { _type = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Activity"/> collection of the <see cref="WorkflowEvent"/>.
        /// </summary>
        public List<Activity> Activities
        {
            get { return _activities; }
            set { _activities = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowEvent"/> class.
        /// </summary>
        public WorkflowEvent()
        {
            Activities = new List<Activity>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowEvent"/> class with copy of a <see cref="WorkflowEvent"/> instance.
        /// </summary>
        /// <param name="workflowEvent"><see cref="WorkflowEvent"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public WorkflowEvent(WorkflowEvent workflowEvent, bool copyKeys)
        {
            Name = workflowEvent.Name;
            Type = workflowEvent.Type;
            Activities = new List<Activity>();
            if (workflowEvent.Activities != null)
            {
                foreach (Activity activity in workflowEvent.Activities)
                {
                    Activities.Add(new Activity(activity, copyKeys));
                }
            }
        }
    }
}
