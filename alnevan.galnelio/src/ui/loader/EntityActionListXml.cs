/*
 * Holds name constants for entity action lists. EntityActionList, its plural and EntityActions are
 * three distinct names, and EntityActions matches EntityActionXml.EntityActions.
 */
namespace alnevan.galnelio.ui.loader
{
    public static class EntityActionListXml
    {
        public const string EntityDef = "EntityDef";
        public const string Ref = "Ref";
        public const string Name = "Name";
        public const string DataSource = "DataSource";
        public const string EntityActionList = "EntityActionList";
        public const string EntityActionLists = "EntityActionLists";
        public const string EntityActions = "EntityActions";
    }
}
