using System;
using System.Collections.Generic;
using alnevan.galnelio.entity;

namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// A running workflow instance of an entity: its root entity, definition, context and active
    /// steps.
    /// </summary>
    public class WorkflowInstanceDetail
    {
        private Entity _rootEntity;
        private WorkflowDef _definition;
        private WorkflowContext _context;
        private DateTime _created;
        private List<WorkflowStepInstanceDetail> _activeSteps;
        private string _rootEntityMaintenanceViewName;

        /// <summary>
        /// Gets or sets the entity the workflow instance runs on.
        /// </summary>
        public Entity RootEntity
        {
            get { return _rootEntity; }
            set { _rootEntity = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowDef"/> of the workflow instance.
        /// </summary>
        public WorkflowDef Definition
        {
            get { return _definition; }
            set { _definition = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="WorkflowContext"/> of the workflow instance.
        /// </summary>
        public WorkflowContext Context
        {
            get { return _context; }
            set { _context = value; }
        }

        /// <summary>
        /// Gets or sets when the workflow instance was created.
        /// </summary>
        public DateTime Created
        {
            get { return _created; }
            set { _created = value; }
        }

        /// <summary>
        /// Gets the steps of the workflow instance that are active.
        /// </summary>
        public List<WorkflowStepInstanceDetail> ActiveSteps
        {
            get { return _activeSteps; }
            set { _activeSteps = value; }
        }

        /// <summary>
        /// Gets or sets the name of the maintenance view of the root entity.
        /// </summary>
        public string RootEntityMaintenanceViewName
        {
            get { return _rootEntityMaintenanceViewName; }
            set { _rootEntityMaintenanceViewName = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowInstanceDetail"/> class.
        /// </summary>
        public WorkflowInstanceDetail()
        {
            ActiveSteps = new List<WorkflowStepInstanceDetail>();
        }
    }
}
