/*
 * Legacy save operation that adds a single Actor string to the inherited Name, with Copy returning
 * a new instance built by the copy constructor.
 */
namespace alnevan.galnelio.hub.definition.legacy.operation
{
    /// <summary>
    /// Copying passes Name to the base and keeps Actor.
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
        { _actor = createTaskOperation.Actor; }

        public override LegacyHubOperation Copy()
        {
            return new LegacySaveOperation(this);
        }
    }
}
