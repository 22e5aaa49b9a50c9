using System.Collections.Generic;
using alnevan.galnelio.condition;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Represents an XWF auto-action.
    /// </summary>
    public class WorkflowAutoAction
    {
        private string _action;
        private WorkflowAutoActionMode _mode;
        private List<Conditional> _when;
        private string _name;

        /// <summary>
        /// Gets or sets the action name of the <see cref="WorkflowAutoAction"/>.
        /// </summary>
        public string Action
        {
            get { return _action; }
            set { _action = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowAutoActionMode"/> type for the <see cref="WorkflowAutoAction"/>.
        /// </summary>
        public WorkflowAutoActionMode Mode
        {
            get { return _mode; }
            set { _mode = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="Conditional"/> collection of the <see cref="WorkflowAutoAction"/>.
        /// </summary>
        public List<Conditional> When
        {
            get { return _when; }
            set { _when = value; }
        }

        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowAutoAction"/>.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowAutoAction"/> class.
        /// </summary>
        public WorkflowAutoAction()
        {
            // When starts empty, so it is never null after default construction.
            When = new List<Conditional>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowAutoAction"/> class with copy of a <see cref="WorkflowAutoAction"/> instance.
        /// </summary>
        /// <param name="workflowAutoAction"><see cref="WorkflowAutoAction"/></param>
        public WorkflowAutoAction(WorkflowAutoAction workflowAutoAction)
        {
            // Unlike the other workflow copy constructors, this one takes no copyKeys flag; the
            // copy is always made the same way.
            Name = workflowAutoAction.Name;
            Action = workflowAutoAction.Action;
            Mode = workflowAutoAction.Mode;

            // A null source When gives an empty list. Each entry is rebuilt as a new Conditional,
            // so the two lists hold different objects.
            When = new List<Conditional>();
            if (workflowAutoAction.When != null)
            {
                foreach (Conditional condition in workflowAutoAction.When)
                {
                    When.Add(new Conditional(condition));
                }
            }
        }
    }
}
