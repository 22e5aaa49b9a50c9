/*
 * XML names for an entity default context: the parent entity, the context set, requested paths,
 * defaulted entities and suggested auto numbers with their suggestions. Each value matches its
 * identifier, and EntityDefaultContext has the same text as
 * LoadDefaultsResultXml.EntityDefaultContext.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class EntityDefaultContextXml
    {
        public const string ParentEntity = "ParentEntity";
        public const string ContextEntitySet = "ContextEntitySet";
        public const string RequestedPaths = "RequestedPaths";
        public const string Path = "Path";
        public const string DefaultedEntities = "DefaultedEntities";
        public const string DefaultedEntity = "DefaultedEntity";
        public const string EntityDefaultContext = "EntityDefaultContext";
        public const string EntityDefaultContexts = "EntityDefaultContexts";
        public const string SuggestedAutoNumbers = "SuggestedAutoNumbers";
        public const string SuggestedAutoNumber = "SuggestedAutoNumber";
        public const string EntityDefPath = "EntityDefPath";
        public const string Suggestions = "Suggestions";
        public const string Suggestion = "Suggestion";
        /// <summary>
        /// ClientId matches FieldStructure.Entity.ClientId by name only, because here it is XML
        /// text and there it is a byte field code.
        /// </summary>
        public const string ClientId = "ClientId";
        public const string AttributeAlias = "AttributeAlias";
        public const string Number = "Number";
    }
}
