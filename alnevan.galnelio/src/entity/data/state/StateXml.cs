/*
 * XML names for entity state: its id, current state, creation time and owner details, with each
 * value matching its identifier.
 */
namespace alnevan.galnelio.entity.data.state
{
    public static class StateXml
    {
        public const string Id = "Id";
        public const string CurrentState = "CurrentState";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string PersonalDomainKey = "PersonalDomainKey";
        public const string OwnerFirstName = "OwnerFirstName";
        public const string OwnerLastName = "OwnerLastName";
    }
}
