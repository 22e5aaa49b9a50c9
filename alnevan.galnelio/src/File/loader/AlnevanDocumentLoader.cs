/*
 * Converts an AlnevanDocument to and from XML by writing three scalar values itself and handing
 * the nested parts to other loaders: EntityKeyLoader for the key, EntityLoader for the entity and
 * AlnevanDocumentAttachmentLoader for the attachment list. Each nested part is optional in both
 * directions: it is read only when its element exists and written only when its property is set.
 * The key loader is one static instance shared by every AlnevanDocumentLoader, while the entity
 * and attachment loaders are built on each call with this loader's session.
 */
using alnevan.galnelio.loader;
using alnevan.galnelio.session;
using alnevan.galnelio.ui.loader;
using alnevan.galnelio.utility;
using System;
using System.Linq;
using System.Xml.Linq;
using alnevan.galnelio.entity.loader;
using alnevan.galnelio.file;

namespace alnevan.galnelio.file.loader
{
    public class AlnevanDocumentLoader : LoaderBase<AlnevanDocument>
    {
        /// <summary>
        /// Created once by the static constructor with no session and shared by all instances and
        /// subclasses.
        /// </summary>
        protected static EntityKeyLoader _entityKeyLoader;

        static AlnevanDocumentLoader()
        {
            _entityKeyLoader = new EntityKeyLoader();
        }

        public AlnevanDocumentLoader(SessionInstance session)
            : base("AlnevanDocument", "AlnevanDocuments", session)
        {

        }

        protected override void createFromXml(XElement alnevanDocumentXml, AlnevanDocument alnevanDocument)
        {
            alnevanDocument.EntityDefName = alnevanDocumentXml.GetString("EntityDefName");
            alnevanDocument.DocumentName = alnevanDocumentXml.GetString("DocumentName");
            alnevanDocument.HubPath = alnevanDocumentXml.GetString("HubPath");
            XElement _entityKeyXml = alnevanDocumentXml.Element("EntityKey");
            if (_entityKeyXml != null)
            {
                alnevanDocument.EntityKey = _entityKeyLoader.CreateFromXml(_entityKeyXml);
            }

            XElement _entityXml = alnevanDocumentXml.Element("Entity");

            if (_entityXml != null)
            {
                EntityLoader _entityLoader = new EntityLoader(this.Session);
                alnevanDocument.Entity = _entityLoader.CreateFromXml(_entityXml);
            }
            // The element name matches the second name AlnevanDocumentAttachmentLoader passes to
            // its base. ToList turns the sequence from CreateListFromXml into a new list.
            XElement attachmentListXml = alnevanDocumentXml.Element("Attachments");

            if (attachmentListXml != null)
            {
                AlnevanDocumentAttachmentLoader attachmentListLoader = new AlnevanDocumentAttachmentLoader(this.Session);
                alnevanDocument.Attachments = attachmentListLoader.CreateListFromXml(attachmentListXml).ToList();
            }
        }

        protected override void createXml(AlnevanDocument alnevanDocument, XElement alnevanDocumentXml)
        {
            alnevanDocumentXml.SetValue("EntityDefName", alnevanDocument.EntityDefName);
            alnevanDocumentXml.SetValue("DocumentName", alnevanDocument.DocumentName);
            alnevanDocumentXml.SetValue("HubPath", alnevanDocument.HubPath);
            if (alnevanDocument.EntityKey != null)
            {
                // Written under "EntityKey", the name createFromXml looks for.
                alnevanDocumentXml.Add(_entityKeyLoader.CreateXml(alnevanDocument.EntityKey, "EntityKey"));
            }

            if (alnevanDocument.Entity != null)
            {
                EntityLoader entityLoader = new EntityLoader(this.Session);
                alnevanDocumentXml.Add(entityLoader.CreateXml(alnevanDocument.Entity));
            }
            // An empty attachment list writes no Attachments element, so reading the result back
            // leaves Attachments at whatever value a new AlnevanDocument starts with.
            if (alnevanDocument.Attachments != null && alnevanDocument.Attachments.Count() > 0)
            {
                AlnevanDocumentAttachmentLoader attachmentListLoader = new AlnevanDocumentAttachmentLoader(this.Session);
                alnevanDocumentXml.Add(attachmentListLoader.CreateListXml(alnevanDocument.Attachments));
            }
        }
    }
}
