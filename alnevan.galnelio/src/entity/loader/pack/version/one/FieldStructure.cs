/*
 * Byte codes for the fields of the version one pack format, with one nested class per record kind.
 * Within a class every field has its own code, and the end marker is 0xFF. A field taking 0xFF
 * could not be told apart from the end of the record. Codes repeat across classes, so a code only
 * has meaning once the record kind is known. PackedEntity is the only class without an end marker.
 */
namespace alnevan.galnelio.entity.loader.pack.version.one
{
    public static class FieldStructure
    {
        /// <summary>
        /// Codes run from 1 to 18 with no gaps, so a new field would take 19.
        /// </summary>
        public static class CurrencyConfiguration
        {
            public const byte AppName = 1;
            public const byte CountryLabel = 2;
            public const byte CultureCode = 3;
            public const byte CurrencyLabel = 4;
            public const byte DisplayGroupSeperator = 5;
            public const byte DisplaySymbol = 6;
            public const byte DisplayType = 7;
            public const byte EntityDefName = 8;
            public const byte EntityDefAttributeName = 9;
            public const byte EntityInstanceId = 10;
            public const byte ISOMinorUnit = 11;
            public const byte ISONumericCode = 12;
            public const byte Precision = 13;
            public const byte Scale = 14;
            public const byte Symbol = 15;
            public const byte Type = 16;
            public const byte TypeLabel = 17;
            public const byte Key = 18;
            public const byte EndOfCurrencyConfiguration = 0xFF;
        }

        public static class CurrencyValue
        {
            public const byte Amount = 1;
            public const byte FxId = 2;
            public const byte Configuration = 3;
            public const byte EndOfCurrencyValue = 0xFF;
        }

        /// <summary>
        /// Entity codes run from 0x01 to 0x0C before the 0xFF end marker.
        /// </summary>
        public static class Entity
        {
            public const byte EntityDef = 0x01;
            public const byte EntityKey = 0x02;
            public const byte ClientId = 0x03;
            public const byte Label = 0x04;
            public const byte EntityDefLabel = 0x05;
            public const byte PartitionClientId = 0x06;
            public const byte ReferenceId = 0x07;
            public const byte EntityType = 0x08;
            public const byte SourceApp = 0x09;
            public const byte Attributes = 0x0A;
            public const byte WorkflowContexts = 0x0B;
            public const byte SearchResults = 0x0C;
            public const byte EndOfEntity = 0xFF;
        }

        /// <summary>
        /// Attribute codes run from 0x01 to 0x08 before the 0xFF end marker.
        /// </summary>
        public static class EntityAttribute
        {
            public const byte Name = 0x01;
            public const byte DataType = 0x02;
            public const byte DataState = 0x03;
            public const byte ReferenceType = 0x04;
            public const byte DefaultMode = 0x05;
            public const byte Operation = 0x06;
            public const byte Value = 0x07;
            public const byte DataInputSource = 0x08;
            public const byte EndOfAttribute = 0xFF;
        }

        /// <summary>
        /// EntityKey codes run from 1 to 6 and include DomainKey and CommunityKey alongside the
        /// instance, partition and id codes.
        /// </summary>
        public static class EntityKey
        {
            public const byte Instance = 1;
            public const byte InstanceId = 2;
            public const byte PartitionId = 3;
            public const byte Id = 4;
            public const byte DomainKey = 5;
            public const byte CommunityKey = 6;
            public const byte EndOfEntityKey = 0xFF;
        }

        public static class EntitySet
        {
            public const byte DataSourceName = 0x01;
            public const byte PartitionName = 0x02;
            public const byte Page = 0x03;
            public const byte PageSize = 0x04;
            public const byte PageRecords = 0x05;
            public const byte TotalRecords = 0x06;
            public const byte Entities = 0x07;
            public const byte Removed = 0x08;
            public const byte ExecutionTimestamp = 0x09;
            public const byte EndOfEntitySet = 0xFF;
        }

        /// <summary>
        /// A field that also exists in CurrencyConfiguration keeps the same code here, except
        /// CultureCode, which is 0x02 here and 3 there. For example, Precision is 0x0D, which is 13
        /// in both classes. This leaves codes 3, 4, 6, 7, 11, 12, 15 and 17 unused.
        /// </summary>
        public static class NumberConfiguration
        {
            public const byte AppName = 0x01;
            public const byte CultureCode = 0x02;
            public const byte DisplayGroupSeperator = 0x05;
            public const byte EntityDefName = 0x08;
            public const byte EntityDefAttributeName = 0x09;
            public const byte EntityInstanceId = 0x0A;
            public const byte Precision = 0x0D;
            public const byte Scale = 0x0E;
            public const byte Type = 0x10;
            public const byte Key = 0x12;
            public const byte EndOfNumberConfiguration = 0xFF;
        }

        /// <summary>
        /// These codes differ from CurrencyValue: Configuration is 0x02 here but 3 there, because
        /// FxId takes 2 in CurrencyValue.
        /// </summary>
        public static class NumberValue
        {
            public const byte Number = 0x01;
            public const byte Configuration = 0x02;
            public const byte EndOfNumberValue = 0xFF;
        }

        /// <summary>
        /// PackedEntity has only two codes, Full and Referenced, and unlike every other class here
        /// it has no 0xFF end marker.
        /// </summary>
        public static class PackedEntity
        {
            public const byte Full = 0x01;
            public const byte Referenced = 0x02;
        }
    }
}
