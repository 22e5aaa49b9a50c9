/*
 * XML names for entity history links, covering the attribute, entity id, active flag, modifier,
 * short label and modification time, with each value matching its identifier.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class EntityHistoryLinkXml
    {
        public const string AttributeName = "AttributeName";
        public const string AttributeLabel = "AttributeLabel";
        public const string EntityHistoryLink = "EntityHistoryLink";
        public const string EntityHistoryLinks = "EntityHistoryLinks";
        public const string EntityId = "EntityId";
        public const string IsActive = "IsActive";
        public const string ModifiedBy = "ModifiedBy";
        public const string ShortLabel = "ShortLabel";
        public const string ModifiedDateTime = "ModifiedDateTime";
    }
}
