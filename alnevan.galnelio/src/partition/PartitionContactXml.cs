/*
 * String names for partition contact fields: collaboration option, contact, role and status.
 */
namespace alnevan.galnelio.partition
{
    public static class PartitionContactXml
    {
        public const string CollaborationOption = "CollaborationOption";
        public const string Contact = "Contact";
        public const string Role = "Role";
        public const string Status = "Status";
    }
}
