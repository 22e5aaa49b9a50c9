/*
 * Carries one workflow task: its entity key, the workflow context and form it belongs to, and
 * three display labels. The constructors set only Key, and the other members stay null until they
 * are assigned.
 */
namespace alnevan.galnelio.workflow
{
    using entity;

    public class WorkflowTask
    {
        private EntityKey _key;

        private WorkflowContext _workflowContext;
        private WorkflowForm _workflowForm;
        private string _shortLabel;
        private string _longLabel;
        private string _detailLabel;

        public EntityKey Key
        {
            get { return _key; }
            set { _key = value; }
        }

        public WorkflowContext WorkflowContext
        {
            get { return _workflowContext; }
            set { _workflowContext = value; }
        }

        public WorkflowForm WorkflowForm
        {
            get { return _workflowForm; }
            set { _workflowForm = value; }
        }

        public string ShortLabel
        {
            get { return _shortLabel; }
            set { _shortLabel = value; }
        }

        public string LongLabel
        {
            get { return _longLabel; }
            set { _longLabel = value; }
        }

        public string DetailLabel
        {
            get { return _detailLabel; }
            set { _detailLabel = value; }
        }

        /// <summary>
        /// Gives the task a fresh EntityKey, so Key has a value on a task built without arguments.
        /// </summary>
        public WorkflowTask()
        {
            Key = new EntityKey();
        }

        /// <summary>
        /// Stores the given key as it is, and does not create the fresh key that the parameterless
        /// constructor makes.
        /// </summary>
        public WorkflowTask(EntityKey key)
        {
            Key = key;
        }
    }
}
