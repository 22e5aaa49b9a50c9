/*
 * Archiving configuration commands, plus the PartitionId parameter name, whose text matches
 * kXml.PartitionId.
 */
namespace alnevan.galnelio.configuration
{
    public enum PartitionConfigurationCommand
    {
        GetArchivingConfiguration,
        SaveArchivingConfiguration
    }

    public static class PartitionConfigurationCommandParameter
    {
        public const string PartitionId = "PartitionId";
    }
}
