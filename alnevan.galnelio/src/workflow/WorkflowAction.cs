using System.Collections.Generic;
using alnevan.galnelio.common;
using alnevan.galnelio.workflow.activity;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents an XWF action.
    /// </summary>
    public class WorkflowAction
    {
        private string _name;
        private List<Activity> _activities;
        private BooleanType _closeTask;
        private bool _isRecall;

        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowAction"/>.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets the <see cref="Activity"/> collection of the <see cref="WorkflowAction"/>.
        /// </summary>
        public List<Activity> Activities
        {
            get { return _activities; }
            set { _activities = value; }
        }

        /// <summary>
        /// Gets or sets the CloseTask flag associated to the <see cref="WorkflowAction"/>.
        /// </summary>
        /// <value><see cref="BooleanType"/></value>
        public BooleanType CloseTask
        {
            get { return _closeTask; }
            set { _closeTask = value; }
        }

        /// <summary>
        /// Gets or sets a value determining whether the <see cref="WorkflowAction"/> is a recall.
        /// </summary>
        public bool IsRecall
        {
            get { return _isRecall; }
            set { _isRecall = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowAction"/> class.
        /// </summary>
        public WorkflowAction()
        {
            // Activities starts empty. IsRecall starts false and CloseTask takes BooleanType's
            // default.
            Activities = new List<Activity>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowAction"/> class with copy of a <see cref="WorkflowAction"/> instance.
        /// </summary>
        /// <param name="workflowAction"><see cref="WorkflowAction"/></param>
        /// <param name="copyKeys">Should copy of <see cref="EntityKey"/> be made.</param>
        public WorkflowAction(WorkflowAction workflowAction, bool copyKeys)
        {
            Name = workflowAction.Name;
            // The list is created before the null check, so a source with null Activities gives an
            // empty list rather than null.
            Activities = new List<Activity>();
            CloseTask = workflowAction.CloseTask;
            IsRecall = workflowAction.IsRecall;
            if (workflowAction.Activities != null)
            {
                foreach (Activity activity in workflowAction.Activities)
                {
                    // Each Activity is rebuilt with the same copyKeys value, so the copy's list
                    // holds no Activity object from the source.
                    Activities.Add(new Activity(activity, copyKeys));
                }
            }
        }
    }
}
