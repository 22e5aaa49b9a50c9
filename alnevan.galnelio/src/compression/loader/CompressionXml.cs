/*
 * Compression element names; the None string matches the name of CompressionType's None member.
 */
namespace alnevan.galnelio.compression.loader
{
    public static class CompressionXml
    {
        public const string Compression = "Compression";
        public const string Payload = "Payload";
        public const string None = "None";
    }
}
