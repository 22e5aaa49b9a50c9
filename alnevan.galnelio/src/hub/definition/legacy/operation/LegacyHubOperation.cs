/*
 * Base of the legacy hub operations, holding only a Name; its copy constructor copies that name,
 * and Copy throws NotSupportedException unless a subclass overrides it.
 */
namespace alnevan.galnelio.hub.definition.legacy.operation
{
    /// <Retired>
    /// This is a retired class
    /// </Retired>
    public class LegacyHubOperation
    {
        private string _name;

        public LegacyHubOperation() {}

        public LegacyHubOperation(LegacyHubOperation operation) { Name = operation.Name; }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public virtual LegacyHubOperation Copy()
        {
            throw new System.NotSupportedException();
        }

    }
}
