/*
 * XML names for load defaults results, reusing EntitySet and EntityDefaultContext text that also
 * appears in other classes here.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class LoadDefaultsResultXml
    {
        public const string LoadDefaultsResult = "LoadDefaultsResult";
        public const string LoadDefaultsResults = "LoadDefaultsResults";
        public const string EntitySet = "EntitySet";
        public const string EntityDefaultContext = "EntityDefaultContext";
    }
}
