/*
 * Holds name constants for a menu result: the result, its menu, the entity action entity id and a
 * correlation id.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class MenuResultXml
    {
        public const string MenuResult = "MenuResult";
        public const string Menu = "Menu";
        public const string EntityActionEntityId = "EntityActionEntityId";
        public const string CorrelationId = "CorrelationId";
    }
}
