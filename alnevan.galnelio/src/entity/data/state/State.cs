using System;

namespace alnevan.galnelio.entity.data.state
{
    /// <summary>
    /// The state of an entity of kind TData (for example a lock), its current value and who set
    /// it when.
    /// </summary>
    public class State<TData, TEnum>
    {
        public long Id { get; set; }
        public TEnum CurrentState { get; set; }
        public DateTime CreatedDateTime { get; set; }
        public string PersonalDomainKey { get; set; }
        public string OwnerFirstName { get; set; }
        public string OwnerLastName { get; set; }
    }
}
