/*
 * XML names for entity history, its entries and entry details, and the previous and latest entity
 * instances. Each value matches its identifier, so the text in the XML and the name in code read
 * the same.
 */
using alnevan.galnelio.entity;
using alnevan.galnelio.entity.loader;

namespace alnevan.galnelio.entity.loader
{
    public static class EntityHistoryXml
    {
        public const string Action = "Action";
        public const string ActionDetails = "ActionDetails";
        public const string Attribute = "Attribute";
        public const string AttributeLabel = "AttributeLabel";
        public const string CreatedDateTime = "CreatedDateTime";
        public const string CreatedDomainUserId = "CreatedDomainUserId";
        public const string CreatedDomainUserLabel = "CreatedDomainUserLabel";
        public const string DataType = "DataType";
        public const string EntityHistory = "EntityHistory";
        public const string EntityHistoryEntry = "EntityHistoryEntry";
        public const string EntityHistoryEntryDetail = "EntityHistoryEntryDetail";
        public const string EntityHistoryEntryDetails = "EntityHistoryEntryDetails";
        public const string Instance = "Instance";
        public const string InstanceId = "InstanceId";
        /// <summary>
        /// LatestEntityInstance, PreviousEntityInstance, PreviousValue and NewValue have the same
        /// text in EntityXml, so both classes yield identical XML names for them.
        /// </summary>
        public const string LatestEntityInstance = "LatestEntityInstance";
        public const string NewValue = "NewValue";
        public const string Operation = "Operation";
        public const string PreviousEntityInstance = "PreviousEntityInstance";
        public const string PreviousValue = "PreviousValue";
        /// <summary>
        /// The Linked names cover a linked entity's id, instance id and short label, and they sit
        /// alongside the IsLink flag name.
        /// </summary>
        public const string IsLink = "IsLink";
        public const string LinkedEntityId = "LinkedEntityId";
        public const string LinkedEntityInstanceId = "LinkedEntityInstanceId";
        public const string LinkedEntityShortLabel = "LinkedEntityShortLabel";
    }
}
