/*
 * Plain data record, carried in Activation.Invites, describing an invitation tied to one
 * activation step and its domains and contact.
 */
namespace alnevan.galnelio.registration
{
    public sealed class ActivationInvite
    {
        public long Id { get; set; }
        public long ActivationId { get; set; }
        public string StepName { get; set; }
        public string InviteDomainKey { get; set; }
        public long InviteFromDomainUserId { get; set; }
        public long InviteDomainContactId { get; set; }
        public string InviteJoinCompanyDomainKey { get; set; }
    }
}
