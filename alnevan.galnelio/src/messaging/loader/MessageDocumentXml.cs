/*
 * String names for documents in messaging data: one document, the list of them, the entity def
 * name and the file.
 */
namespace alnevan.galnelio.messaging.loader
{
    public static class MessageDocumentXml
    {
        public const string Document = "Document";
        public const string Documents = "Documents";
        public const string EntityDefName = "EntityDefName";
        public const string File = "File";
    }
}
