/*
 * Describes one stored file: its bytes or stream, name and extension, version and file ids,
 * creator and contributor, preview and security-scan status, markups, comments and save options.
 * Most members are plain get/set properties over backing fields. The computed ones are Size, which
 * prefers the length of FileData, and IsAlnevanDocument, IsPortableView and CommentText. The copy
 * constructor shares most values and references with its source but rebuilds the markup list, save
 * options and comment list, using the copy constructors of FileMarkup and FileSaveOptions. Edits
 * to those collections on a copy therefore do not reach the source.
 */
using System;
using System.Collections.Generic;

namespace alnevan.galnelio.file
{
    public class FileItem
    {
        /// <summary>
        /// Another FileItem linked to this one as its markup file. The copy constructor does not
        /// carry it over, so a copy starts with null here.
        /// </summary>
        private FileItem _markupFile;
        /// <summary>
        /// Read by Size only while FileData is null; whenever FileData is set, its length is
        /// returned instead of this value.
        /// </summary>
        private long                         _sizeInBytes;
        private entity.Entity                _entity;
        private string                       _batchId;
        private string                       _createdByDisplayName;
        private Guid                         _createdByPersonId;
        private DateTime                     _createdDateTime;
        private string                       _extension;
        /// <summary>
        /// Raw file content. While it is non-null, its length overrides any value stored through
        /// the Size setter.
        /// </summary>
        private byte[]                       _fileData;
        private string                       _fileName;
        private Guid                         _guid;
        private long                         _id;
        private long                         _portableViewFileInstance;
        private bool                         _isShared;
        private bool                         _markupEnabled;
        private List<FileMarkup>             _markups;
        private bool                         _isDocument;
        private common.ResourceContext       _resourceContext;
        private entity.EntityKey             _sourceEntityKey;
        private string                       _viewName;
        private string                       _reportName;
        private string                       _checksum;
        private string                       _storagePath;
        /// <summary>
        /// Not carried over by the copy constructor, so a copy starts with no stream even when the
        /// source has one.
        /// </summary>
        private System.IO.Stream             _stream;
        private FileSaveOptions              _saveOptions;
        private int                          _version;
        private long                         _versionId;
        private long                         _fileId;
        private long                         _copyFileDataFromVersionId;
        private string                       _saveAction;
        private string                       _actionIdList;
        private PreviewStatus                _previewStatus;
        private long                         _pageCount;
        private string                       _previewStatusLabel;
        private SecurityScanStatus           _securityScanStatus;
        private DateTime                     _lastSecurityScanDate;
        private bool                         _hasMarkup;
        private long                         _createdDefaultDomainId;
        private long                         _createdDomainUserId;
        /// <summary>
        /// Read by CommentText and passed to a List constructor by the copy constructor, so both
        /// need it to be non-null.
        /// </summary>
        private List<string>                 _comments;
        private entity.Entity _contributor;
        private DateTime      _contributionDateTime;

        /// <summary>
        /// These three tag strings are copied as they are by the copy constructor and have no other
        /// use in this class.
        /// </summary>
        public string BoxETag { get; set; }
        public string PlanGridETag { get; set; }
        public string FieldWireETag { get; set; }

        /// <summary>
        /// Starts Markups, SaveOptions and Comments as empty objects. CommentText and the copy
        /// constructor read Comments and SaveOptions without a null check.
        /// </summary>
        public FileItem()
        {
            Markups     = new List<FileMarkup>();
            SaveOptions = new FileSaveOptions();
            Comments    = new List<string>();
        }

        /// <summary>
        /// Builds a copy of fileItem. Scalars and references such as ResourceContext,
        /// SourceEntityKey and Contributor are assigned directly, so those objects are shared with
        /// the source. MarkupFile, Entity, Checksum, Stream, SaveAction and ActionIdList are not
        /// copied and keep their defaults. fileItem's SaveOptions and Comments must be non-null,
        /// because both are handed to constructors that read them.
        /// </summary>
        public FileItem(FileItem fileItem, bool copyKeys)
        {
            BatchId                   = fileItem.BatchId;
            CopyFileDataFromVersionId = fileItem.CopyFileDataFromVersionId;
            CreatedByPersonId         = fileItem.CreatedByPersonId;
            CreatedByDisplayName      = fileItem.CreatedByDisplayName;
            CreatedDateTime           = fileItem.CreatedDateTime;
            Extension                 = fileItem.Extension;
            // The array reference is shared, not cloned, so changing bytes in place shows up in
            // both items.
            FileData                  = fileItem.FileData;
            FileName                  = fileItem.FileName;
            Guid                      = fileItem.Guid;
            Id                        = fileItem.Id;
            PortableViewFileInstance  = fileItem.PortableViewFileInstance;
            IsShared                  = fileItem.IsShared;
            MarkupEnabled             = fileItem.MarkupEnabled;
            IsDocument                = fileItem.IsDocument;
            ResourceContext           = fileItem.ResourceContext;
            // This goes through the Size getter, so when the source has FileData its length is
            // stored in _sizeInBytes. For example, a 2048-byte FileData makes the copy report 2048
            // even if its FileData is later set to null.
            Size                      = fileItem.Size;
            StoragePath               = fileItem.StoragePath;
            Version                   = fileItem.Version;
            VersionId                 = fileItem.VersionId;
            FileId                    = fileItem.FileId;
            PreviewStatus             = fileItem.PreviewStatus;
            PageCount                 = fileItem.PageCount;
            PreviewStatusLabel        = fileItem.PreviewStatusLabel;
            SecurityScanStatus        = fileItem.SecurityScanStatus;
            LastSecurityScanDate      = fileItem.LastSecurityScanDate;
            HasMarkup                 = fileItem.HasMarkup;
            CreatedDefaultDomainId    = fileItem.CreatedDefaultDomainId;
            SourceEntityKey           = fileItem.SourceEntityKey;
            CreatedDomainUserId       = fileItem.CreatedDomainUserId;
            BoxETag                   = fileItem.BoxETag;
            PlanGridETag              = fileItem.PlanGridETag;
            FieldWireETag             = fileItem.FieldWireETag;
            // The list is rebuilt even when the source list is null, so a copy always has a list.
            // Each markup is copied through FileMarkup, which keeps its key only when copyKeys is
            // true and otherwise gives it a fresh EntityKey.
            Markups                   = new List<FileMarkup>();
            if (fileItem.Markups != null)
                foreach (var markup in fileItem.Markups)
                    Markups.Add(new FileMarkup(markup, copyKeys));
            SaveOptions               = new FileSaveOptions(fileItem.SaveOptions);
            ReportName                = fileItem.ReportName;
            ViewName                  = fileItem.ViewName;
            // A new list holding the same strings, so adding to or removing from the copy's
            // comments leaves the source list unchanged.
            Comments                  = new List<string>(fileItem.Comments);
            Contributor               = fileItem.Contributor;
            ContributionDateTime      = fileItem.ContributionDateTime;
        }

        public FileItem MarkupFile
        {
            get { return _markupFile; }
            set { _markupFile = value; }
        }

        public entity.Entity Entity
        {
            get { return _entity; }
            set { _entity = value; }
        }

        public string BatchId
        {
            get { return _batchId; }
            set { _batchId = value; }
        }

        public string CreatedByDisplayName
        {
            get { return _createdByDisplayName; }
            set { _createdByDisplayName = value; }
        }

        public Guid CreatedByPersonId
        {
            get { return _createdByPersonId; }
            set { _createdByPersonId = value; }
        }

        public DateTime CreatedDateTime
        {
            get { return _createdDateTime; }
            set { _createdDateTime = value; }
        }

        public string Extension
        {
            get { return _extension; }
            set { _extension = value; }
        }

        public byte[] FileData
        {
            get { return _fileData; }
            set { _fileData = value; }
        }

        public string FileName
        {
            get { return _fileName; }
            set { _fileName = value; }
        }

        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public long PortableViewFileInstance
        {
            get { return _portableViewFileInstance; }
            set { _portableViewFileInstance = value; }
        }

        public bool IsShared
        {
            get { return _isShared; }
            set { _isShared = value; }
        }

        public bool MarkupEnabled
        {
            get { return _markupEnabled; }
            set { _markupEnabled = value; }
        }

        public List<FileMarkup> Markups
        {
            get { return _markups; }
            set { _markups = value; }
        }

        public bool IsDocument
        {
            get { return _isDocument; }
            set { _isDocument = value; }
        }

        public common.ResourceContext ResourceContext
        {
            get { return _resourceContext; }
            set { _resourceContext = value; }
        }

        public entity.EntityKey SourceEntityKey
        {
            get { return _sourceEntityKey; }
            set { _sourceEntityKey = value; }
        }

        public string ViewName
        {
            get { return _viewName; }
            set { _viewName = value; }
        }

        public string ReportName
        {
            get { return _reportName; }
            set { _reportName = value; }
        }

        public string Checksum
        {
            get { return _checksum; }
            set { _checksum = value; }
        }

        /// <summary>
        /// The comparison lowercases the extension, so "ALNEVAN" also matches. The extension is
        /// compared without a leading dot, so ".alnevan" does not match.
        /// </summary>
        public bool IsAlnevanDocument
        {
            // A null or empty Extension returns false before ToLower is reached.
            get { return !string.IsNullOrEmpty(Extension) && Extension.ToLower() == "alnevan"; }
        }

        public bool IsPortableView
        {
            // True when either name is non-empty. ViewName null with ReportName "Summary" gives
            // true; both null or empty gives false.
            get { return !string.IsNullOrEmpty(ViewName) || !string.IsNullOrEmpty(ReportName); }
        }

        public long Size
        {
            get
            {
                // FileData wins over the stored size: with 120 bytes of FileData and Size set to
                // 500, the getter returns 120. Set FileData to null and it returns 500.
                if (FileData != null) return FileData.Length;
                return _sizeInBytes;
            }
            set { _sizeInBytes = value; }
        }

        public string    StoragePath
        {
            get { return _storagePath; }
            set { _storagePath = value; }
        }

        /// <summary>
        /// Used by applications that do not have access to a physical file on the disk
        /// </summary>
        public System.IO.Stream Stream
        {
            get { return _stream; }
            set { _stream = value; }
        }

        public FileSaveOptions SaveOptions
        {
            get { return _saveOptions; }
            set { _saveOptions = value; }
        }

        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }

        public long VersionId
        {
            get { return _versionId; }
            set { _versionId = value; }
        }

        /// <summary>
        /// Generic fileid used for versioned fileitems.
        /// </summary>
        public long FileId
        {
            get { return _fileId; }
            set { _fileId = value; }
        }
        public long CopyFileDataFromVersionId
        {
            // Carried over by the copy constructor; nothing else in this class reads it.
            get { return _copyFileDataFromVersionId; }
            set { _copyFileDataFromVersionId = value; }
        }

        public string SaveAction
        {
            get { return _saveAction; }
            set { _saveAction = value; }
        }

        public string ActionIdList
        {
            get { return _actionIdList; }
            set { _actionIdList = value; }
        }

        public PreviewStatus PreviewStatus
        {
            get { return _previewStatus; }
            set { _previewStatus = value; }
        }

        public long PageCount
        {
            get { return _pageCount; }
            set { _pageCount = value; }
        }

        public string PreviewStatusLabel
        {
            get { return _previewStatusLabel; }
            set { _previewStatusLabel = value; }
        }

        public SecurityScanStatus SecurityScanStatus
        {
            get { return _securityScanStatus; }
            set { _securityScanStatus = value; }
        }

        public DateTime LastSecurityScanDate
        {
            get { return _lastSecurityScanDate; }
            set { _lastSecurityScanDate = value; }
        }

        public bool HasMarkup
        {
            get { return _hasMarkup; }
            set { _hasMarkup = value; }
        }

        public long CreatedDefaultDomainId
        {
            get { return _createdDefaultDomainId; }
            set { _createdDefaultDomainId = value; }
        }

        public long CreatedDomainUserId
        {
            get { return _createdDomainUserId; }
            set { _createdDomainUserId = value; }
        }

        public List<string> Comments
        {
            get { return _comments; }
            set { _comments = value; }
        }

        public string CommentText
        {
            get
            {
                // Joins the comments with "; ", so ["a", "b"] gives "a; b" and an empty list gives
                // an empty string. A null Comments list makes the foreach throw.
                var strBldr = new System.Text.StringBuilder();
                foreach (var comment in Comments)
                {
                    // The separator is added only once the builder holds text, so leading empty
                    // comments add nothing: ["", "b"] gives "b", not "; b".
                    if (strBldr.Length > 0) strBldr.Append("; ");
                    strBldr.Append(comment);
                }
                return strBldr.ToString();
            }
        }

        public entity.Entity Contributor
        {
            get { return _contributor; }
            set { _contributor = value; }
        }

        public DateTime ContributionDateTime
        {
            get { return _contributionDateTime; }
            set { _contributionDateTime = value; }
        }

        /// <summary>
        /// Determine if this FileItem and the specified FileItem refer to the same external file - i.e. has the same name. We don't care what
        /// version the files are.
        /// </summary>
        public bool IsFileItemMatch(FileItem fileItem) { return !string.IsNullOrEmpty(FileName) && !string.IsNullOrEmpty(fileItem.FileName) && FileName.Equals(fileItem.FileName); }
    }
}
