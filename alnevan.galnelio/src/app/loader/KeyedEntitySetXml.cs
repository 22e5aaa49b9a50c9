/*
 * Holds four name strings for keyed entity sets; EntitySet has the same text as AppXml.EntitySet.
 */
namespace alnevan.galnelio.app.loader {
    public static class KeyedEntitySetXml {
        public const string KeyedEntitySet = "KeyedEntitySet";
        public const string KeyedEntitySets = "KeyedEntitySets";
        public const string Key = "Key";
        public const string EntitySet = "EntitySet";
    }
}
