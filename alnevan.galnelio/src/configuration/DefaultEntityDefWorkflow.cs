/*
 * Holds three strings, an entity definition name, a workflow definition name and a workflow action
 * to execute, and is built either empty or as a copy of another instance.
 */
namespace alnevan.galnelio.configuration
{
    public class DefaultEntityDefWorkflow
    {
        DefaultEntityDefWorkflow defaultEntityDefWorkflow;		
		private string _entityDefName;
		private string _workflowDefName;
		private string _workflowActionToExecute;

        /// <summary>
        /// Leaves all three names null until they are set.
        /// </summary>
        public DefaultEntityDefWorkflow() { }

        /// <summary>
        /// Copies the three names from the argument; a null argument throws a
        /// NullReferenceException when EntityDefName is read.
        /// </summary>
        public DefaultEntityDefWorkflow(DefaultEntityDefWorkflow defaultEntityDefWorkflow)
        {
            this.EntityDefName = defaultEntityDefWorkflow.EntityDefName;
            this.WorkflowDefName = defaultEntityDefWorkflow.WorkflowDefName;
            this.WorkflowActionToExecute = defaultEntityDefWorkflow.WorkflowActionToExecute;
            
        }

		/// <summary>
		/// Gets or sets the EntityDefName
		/// </summary>
		public string EntityDefName
		{
			get { return _entityDefName; }
			set { _entityDefName = value; }
		}
		
		/// <summary>
		/// Gets or sets the WorkflowDefName
		/// </summary>
		public string WorkflowDefName
		{
			get { return _workflowDefName; }
			set { _workflowDefName = value; }
		}
		
		/// <summary>
		/// Gets or sets the WorkflowActionToExecute
		/// </summary>
		public string WorkflowActionToExecute
		{
			get { return _workflowActionToExecute; }
			set { _workflowActionToExecute = value; }
		}
		


    }
}
