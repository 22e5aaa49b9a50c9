/*
 * XML names for entity browse results, with each value matching its identifier.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class EntityBrowseXml
    {
        public const string EntityBrowseResult = "EntityBrowseResult";
        public const string EntityBrowseResults = "EntityBrowseResults";
        public const string Entity = "Entity";
    }
}
