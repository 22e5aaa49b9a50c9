namespace alnevan.galnelio.hub.definition.legacy.operation
{
    /// <summary>
    /// Copying passes only Name to the base. Actor is not copied.
    /// </summary>
    public class LegacySaveOperation : LegacyHubOperation
    {
        private string _actor;

        public string Actor
        {
            get { return _actor; }
            set { _actor = value; }
        }

        public LegacySaveOperation() {}

        public LegacySaveOperation(LegacySaveOperation createTaskOperation)
            : base(createTaskOperation)
        {}

        public override LegacyHubOperation Copy()
        {
            return new LegacySaveOperation(this);
        }
    }
}
