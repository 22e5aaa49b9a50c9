/*
 * XML names for entity definition tokens and their Name, Path, Token and Format entries, with each
 * value matching its identifier.
 */
namespace alnevan.galnelio.entity.loader
{
    public static class EntityDefTokenXml
    {
        public const string EntityDefToken = "EntityDefToken";
        public const string EntityDefTokens = "EntityDefTokens";
        public const string Name = "Name";
        public const string Path = "Path";
        public const string Token = "Token";
        public const string Format = "Format";
    }
}
