/*
 * Holds one document record: a name, the entity it belongs to with that entity's definition name
 * and key, a hub path, and a list of attachments that each wrap a FileItem. Every property is a
 * plain get/set over its backing field, and only the attachment list gets a starting value.
 */
using System.Collections.Generic;

namespace alnevan.galnelio.file
{
    public class AlnevanDocument
    {
        private string                          _documentName;
        private entity.Entity                   _entity;
        private string                          _entityDefName;
        private entity.EntityKey                _entityKey;
        private IList<AlnevanDocumentAttachment>  _attachments;
        private string                          _hubPath;

        /// <summary>
        /// Attachments starts as an empty list so callers can add to it without a null check. The
        /// setter accepts any list, including null, and replaces it.
        /// </summary>
        public AlnevanDocument() { Attachments = new List<AlnevanDocumentAttachment>(); }

        public string DocumentName
        {
            get { return _documentName; }
            set { _documentName = value; }
        }

        public entity.Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        public entity.EntityKey EntityKey
        {
            get { return _entityKey; }
            set { _entityKey = value; }
        }

        public IList<AlnevanDocumentAttachment> Attachments
        {
            get { return _attachments; }
            set { _attachments = value; }
        }

        public string HubPath
        {
            get { return _hubPath; }
            set { _hubPath = value; }
        }
    }
}
