namespace alnevan.galnelio.workflow
{
    /// <summary>
    /// Pairs an entity definition with the view used to maintain its entities in a workflow.
    /// </summary>
    public class WorkflowMaintenanceView
    {
        private string _entityDefName;
        private string _viewName;

        /// <summary>
        /// Gets or sets the name of the entity definition.
        /// </summary>
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        /// <summary>
        /// Gets or sets the name of the view.
        /// </summary>
        public string ViewName
        {
            get { return _viewName; }
            set { _viewName = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowMaintenanceView"/> class.
        /// </summary>
        public WorkflowMaintenanceView()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="WorkflowMaintenanceView"/> class with copy of a <see cref="WorkflowMaintenanceView"/> instance.
        /// </summary>
        public WorkflowMaintenanceView(WorkflowMaintenanceView maintenanceView)
        {
            EntityDefName = maintenanceView.EntityDefName;
            ViewName = maintenanceView.ViewName;
        }
    }
}
