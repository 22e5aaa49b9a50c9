/*
 * Plain data record tying an activation and a domain to a named hub event on one entity.
 */
namespace alnevan.galnelio.registration
{
    public sealed class ActivationHubEvent
    {
        public long Id { get; set; }
        public long ActivationId { get; set; }
        public string DomainKey { get; set; }
        public long EntityId { get; set; }
        public string EntityDefName { get; set; }
        public string HubEventName { get; set; }
    }
}
