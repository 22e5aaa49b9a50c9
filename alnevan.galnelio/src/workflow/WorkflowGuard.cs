using System.Collections.Generic;
using alnevan.galnelio.condition;
using alnevan.galnelio.message;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// A guard on a step transition: the transition may only be taken when all of its
    /// conditions hold; otherwise its error is reported.
    /// </summary>
    public class WorkflowGuard
    {
        private string _name;
        private List<Conditional> _conditions;
        private ErrorMessage _error;

        /// <summary>
        /// Gets or sets the name of the <see cref="WorkflowGuard"/>.
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the conditions of the <see cref="WorkflowGuard"/>.
        /// </summary>
        public List<Conditional> Conditions
        {
            get { return _conditions; }
            set { _conditions = value; }
        }

        /// <summary>
        /// Gets or sets the error reported when the <see cref="WorkflowGuard"/> does not pass.
        /// </summary>
        public ErrorMessage Error
        {
            get { return _error; }
            set { _error = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowGuard"/> class.
        /// </summary>
        public WorkflowGuard()
        {
            Conditions = new List<Conditional>();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowGuard"/> class with copy of a <see cref="WorkflowGuard"/> instance.
        /// </summary>
        public WorkflowGuard(WorkflowGuard workflowGuard)
        {
            Name = workflowGuard.Name;
            Conditions = new List<Conditional>();
            if (workflowGuard.Conditions != null)
            {
                foreach (Conditional conditional in workflowGuard.Conditions)
                {
                    Conditions.Add(new Conditional(conditional));
                }
            }

            if (workflowGuard.Error != null)
            {
                Error = new ErrorMessage(workflowGuard.Error);
            }
        }
    }
}
