/*
 * Holds one transition between two workflow steps, named by Source and Target strings, together
 * with the activities and guards attached to it. The copy constructor builds new lists and a new
 * Activity or WorkflowGuard for each source item, so adding to or removing from the copy's lists
 * leaves the original transition untouched.
 */
namespace alnevan.galnelio.workflow
{
    using System.Collections.Generic;
    using activity;

    public class WorkflowStepTransition 
    {
        private string _source;
        private string _target;

        private List<Activity> _activities;
        private List<WorkflowGuard> _guards;

        public string Source
        {
            get { return _source; }
            set { _source = value; }
        }

        public string Target
        {
            get { return _target; }
            set { _target = value; }
        }

        public List<Activity> Activities
        {
            get { return _activities; }
            set { _activities = value; }
        }

        public List<WorkflowGuard> Guards
        {
            get { return _guards; }
            set { _guards = value; }
        }

        /// <summary>
        /// Starts both lists empty rather than null, so callers can add activities and guards right
        /// away.
        /// </summary>
        public WorkflowStepTransition()
        {
            Activities = new List<Activity>();
            Guards = new List<WorkflowGuard>();
        }

        /// <summary>
        /// A null list on the source yields an empty list here, never null. copyKeys is passed only
        /// to each Activity copy, and guards are copied without it.
        /// </summary>
        public WorkflowStepTransition(WorkflowStepTransition workflowStepTransition, bool copyKeys)
        {
            Source = workflowStepTransition.Source;
            Target = workflowStepTransition.Target;

            Activities = new List<Activity>();
            if (workflowStepTransition.Activities != null)
            {
                foreach (Activity activity in workflowStepTransition.Activities)
                {
                    Activities.Add(new Activity(activity, copyKeys));
                }
            }

            Guards = new List<WorkflowGuard>();
            if (workflowStepTransition.Guards != null)
            {
                foreach (WorkflowGuard guard in workflowStepTransition.Guards)
                {
                    Guards.Add(new WorkflowGuard(guard));
                }
            }
        }
    }
}
