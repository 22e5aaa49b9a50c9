/*
 * Maps a MessageDocument to and from XML: an entity definition name plus an optional nested file,
 * which is delegated to FileItemLoader under a "File" child element.
 */
using alnevan.galnelio.file.loader;
using System.Text;
using alnevan.galnelio.loader;
using System.Xml.Linq;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.messaging.loader
{
    public class MessageDocumentLoader : LoaderBase<MessageDocument>
    {
        public MessageDocumentLoader()
            : base("Document", "Documents")
        {

        }

        protected override void createFromXml(XElement messageDocumentXml, MessageDocument messageDocument)
        {
            messageDocument.EntityDefName = messageDocumentXml.GetString("EntityDefName");
            XElement fileXml = messageDocumentXml.Element("File");
            
            // When a document has no File element, its File property is left unassigned.
            if (fileXml != null)
            {
                FileItemLoader fileItemLoader = new FileItemLoader();
                messageDocument.File = fileItemLoader.CreateFromXml(fileXml);
            }
        }

        protected override void createXml(MessageDocument messageDocument, XElement messageDocumentXml)
        {
            messageDocumentXml.SetValue("EntityDefName", messageDocument.EntityDefName);
            // The File child is written only when a file is present, which matches the read side
            // treating the element as optional.
            if (messageDocument.File != null)
            {
                FileItemLoader fileItemLoader = new FileItemLoader();
                messageDocumentXml.Add(fileItemLoader.CreateXml(messageDocument.File, "File"));
            }
        }
    }
}
