/*
 * Maps an attachment of an AlnevanDocument to and from XML. Three scalar values become child
 * values, and an optional FileItem child is handed to a FileItemLoader built on the same session.
 * AlnevanDocumentLoader creates this loader and passes it the Attachments element, so both methods
 * here run once per attachment.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System.Xml.Linq;
using alnevan.galnelio.file;

namespace alnevan.galnelio.file.loader
{
    public class AlnevanDocumentAttachmentLoader : LoaderBase<AlnevanDocumentAttachment>
    {
        public AlnevanDocumentAttachmentLoader(SessionInstance session)
            : base("Attachment", "Attachments", session)
        {

        }

        /// <summary>
        /// Fills the instance passed in rather than returning a new one. A missing FileItem element
        /// leaves FileItem as it was.
        /// </summary>
        protected override void createFromXml(XElement attachmentXml, AlnevanDocumentAttachment attachment)
        {
            attachment.AttachmentType = attachmentXml.GetString("AttachmentType");
            attachment.IncludeOnSend = attachmentXml.GetBool("IncludeOnSend");
            attachment.ReferenceType = attachmentXml.GetString("ReferenceType");

            XElement fileItemXml = attachmentXml.Element("FileItem");
            if (fileItemXml != null)
            {
                FileItemLoader fileItemLoader = new FileItemLoader(this.Session);
                attachment.FileItem = fileItemLoader.CreateFromXml(fileItemXml);
            }
        }

        protected override void createXml(AlnevanDocumentAttachment attachment, XElement attachmentXml)
        {
            attachmentXml.SetValue("AttachmentType", attachment.AttachmentType);
            attachmentXml.SetValue("IncludeOnSend", attachment.IncludeOnSend);
            attachmentXml.SetValue("ReferenceType", attachment.ReferenceType);

            // The FileItem element is written only when the property is set, which matches the
            // null check on read, so a null FileItem stays null through a round trip.
            if (attachment.FileItem != null)
            {
                FileItemLoader fileItemLoader = new FileItemLoader(this.Session);
                attachmentXml.Add(fileItemLoader.CreateXml(attachment.FileItem, "FileItem"));
            }
        }
    }
}
