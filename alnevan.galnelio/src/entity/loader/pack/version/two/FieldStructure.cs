namespace alnevan.galnelio.entity.loader.pack.version.two
{
    /// <summary>
    /// Field codes that packed format version two adds to version one (whose codes it keeps), so
    /// that a packed entity carries everything its XML element carries.
    /// </summary>
    public static class FieldStructure
    {
        public static class Entity
        {
            public const byte TransformIdentifier = 0x0D;
            public const byte Deleted = 0x0E;
            public const byte HubPath = 0x0F;
            public const byte CurrencyRateId = 0x10;
            /// <summary>
            /// A count followed by an AppId and an Id string per external reference.
            /// </summary>
            public const byte ExternalRefs = 0x11;
        }

        public static class EntitySet
        {
            public const byte Name = 0x0A;
            public const byte DefaultPartitionId = 0x0B;
            public const byte DeploymentType = 0x0C;
        }
    }
}
