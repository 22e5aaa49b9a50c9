using alnevan.galnelio.common;
using alnevan.galnelio.entity;
using alnevan.galnelio.ui;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Data for displaying and sending a single file. The constructor sets Type and
    /// DefaultReportName to empty strings rather than null.
    /// </summary>
    public class AlnevanFile
    {
        string _defaultReportName;
        Entity _entity;
        string _entityDefName;
        ViewResult _fileView;
        string _type;
        long _domainId;
        string _domainKey;
        long _entityId;
        long _entityInstanceId;
        long _partitionId;
        FileItem _pdfFile;
        string _senderName;
        EntityKey _communityContactKey;

        /// <summary>
        /// Property indicating if the File is the live version
        /// </summary>
        bool _isCurrentVersion;

        public AlnevanFile()
        {
            Type = string.Empty;
            DefaultReportName = string.Empty;
        }

        /// <summary>
        /// Default report: what will be sent when sending the file
        /// </summary>
        public string DefaultReportName
        {
            get { return _defaultReportName; }
            set { _defaultReportName = value; }
        }

        /// <summary>
        /// Entity representing this file.
        /// </summary>
        public Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        /// <summary>
        /// Entity Def Name.
        /// </summary>
        public string EntityDefName
        {
            get { return _entityDefName; }
            set { _entityDefName = value; }
        }

        /// <summary>
        /// HTML source used for the File tab
        /// </summary>
        public ViewResult FileView
        {
            get { return _fileView; }
            set { _fileView = value; }
        }

        /// <summary>
        /// Special file type 
        /// </summary>
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }

        public long DomainId
        {
            get { return _domainId; }
            set { _domainId = value; }
        }

        public string DomainKey
        {
            get { return _domainKey; }
            set { _domainKey = value; }
        }
        public long EntityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        public long EntityInstanceId
        {
            get { return _entityInstanceId; }
            set { _entityInstanceId = value; }
        }
        public long PartitionId
        {
            get { return _partitionId; }
            set { _partitionId = value; }
        }

        /// <summary>
        /// If PDF is available, this allows it to be downloaded
        /// </summary>
        public FileItem PdfFile
        {
            get { return _pdfFile; }
            set { _pdfFile = value; }
        }

        /// <summary>
        /// Name of the person sending
        /// </summary>
        public string SenderName
        {
            get { return _senderName; }
            set { _senderName = value; }
        }

        /// <summary>
        /// ContactKey representing the community contact
        /// </summary>
        public EntityKey CommunityContactKey
        {
            get { return _communityContactKey; }
            set { _communityContactKey = value; }
        }

        /// <summary>
        /// Property indicating if the File is the live version
        /// </summary>
        public bool IsCurrentVersion
        {
            get { return _isCurrentVersion; }
            set { _isCurrentVersion = value; }
        }
    }
}
