/*
 * Byte tags for packed entity data, grouped in nested classes for attribute fields, entity fields
 * and the packed entity form.
 */
namespace alnevan.galnelio.hub.entity.pack
{
    public static class FieldStructure
    {
        public static class Attribute
        {
            /// <summary>
            /// Tag numbers restart at 1 in each group, so Attribute.Name and Entity.Id share the
            /// value 1 and only the group tells them apart.
            /// </summary>
            public const byte Name = 1;
            public const byte ChangeState = 2;
            public const byte Type = 3;
            public const byte Value = 4;
            /// <summary>
            /// 255 is byte.MaxValue; both Attribute and Entity use it as the end marker, above
            /// every field tag.
            /// </summary>
            public const byte EndOfAttribute = 255;
        }

        public static class Entity
        {
            public const byte Id = 1;
            public const byte Instance = 2;
            public const byte InstanceId = 3;
            public const byte PartitionId = 4;
            public const byte DomainKey = 5;
            public const byte EntityDef = 6;
            public const byte Attributes = 7;
            public const byte ChangeState = 8;
            public const byte Filled = 9;
            public const byte HubPath = 10;
            public const byte EndOfEntity = 255;
        }

        public static class PackedEntity
        {
            public const byte Full = 1;
            public const byte Referenced = 2;
        }
    }
}
