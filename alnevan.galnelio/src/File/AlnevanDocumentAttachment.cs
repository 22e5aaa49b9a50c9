/*
 * Describes one attachment of an AlnevanDocument: a FileItem plus strings for the attachment and
 * reference types and a flag for whether to include it on send. The default constructor leaves
 * FileItem and both strings null and IncludeOnSend false.
 */
namespace alnevan.galnelio.file
{
    public class AlnevanDocumentAttachment
    {
        private string              _attachmentType;
        private bool                _includeOnSend;
        private string              _referenceType;
        private FileItem    _fileItem;

        public AlnevanDocumentAttachment() { }

        public string AttachmentType
        {
            get { return _attachmentType; }
            set { _attachmentType = value; }
        }

        public bool IncludeOnSend
        {
            get { return _includeOnSend; }
            set { _includeOnSend = value; }
        }

        public string ReferenceType
        {
            get { return _referenceType; }
            set { _referenceType = value; }
        }

        public FileItem FileItem
        {
            get { return _fileItem; }
            set { _fileItem = value; }
        }
    }
}
