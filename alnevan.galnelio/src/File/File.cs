using System;
using System.IO;

namespace alnevan.galnelio.file
{
    /// <summary>
    /// Declaration of a File
    /// </summary>
    public class File
    {
        /// <summary>
        /// Plain holder for a stored file's identity, content stream and lock details. No
        /// validation is done on any field.
        /// </summary>
        private long _parititionId;
        private long _id;
        private String _name;
        private String _fullyQualifiedName;
        private FileItem _fileItem;
        /// <summary>
        /// The stream is not owned or disposed by this class; whoever assigns it remains
        /// responsible for closing it.
        /// </summary>
        private Stream _dataStream;
        private DateTime _createdDateTimeUtc;
        private String _resourceAccessUserName;
        private DateTime _resourceAccessStartTime;
        /// <summary>
        /// Lock token, user name and access start time describe who holds the resource and since
        /// when; they are set together by whoever fills this object.
        /// </summary>
        private String _resourceLockToken;

        /// <summary>
        /// Gets or sets the partititon id.
        /// </summary>
        /// <value>The partititon id.</value>
        public long ParititionId
        {
            get { return _parititionId; }
            set { _parititionId = value; }
        }

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public String Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// Gets or sets the fully qualified name.
        /// </summary>
        /// <value>The fully qualified name.</value>
        public String FullyQualifiedName
        {
            get { return _fullyQualifiedName; }
            set { _fullyQualifiedName = value; }
        }

        /// <summary>
        /// File item that houses the internal resource id and version.
        /// </summary>
        /// <value>The file item.</value>
        public FileItem FileItem
        {
            get { return _fileItem; }
            set { _fileItem = value; }
        }

        /// <summary>
        /// Gets or sets the data stream.
        /// </summary>
        /// <value>The data stream.</value>
        public Stream DataStream
        {
            get { return _dataStream; }
            set { _dataStream = value; }
        }

        /// <summary>
        /// Gets or sets the created date time UTC.
        /// </summary>
        /// <value>The created date time UTC.</value>
        public DateTime CreatedDateTimeUtc
        {
            get { return _createdDateTimeUtc; }
            set { _createdDateTimeUtc = value; }
        }

        /// <summary>
        /// Gets or sets the resource access user name.
        /// </summary>
        /// <value>The resource access user name.</value>
        public String ResourceAccessUserName
        {
            get { return _resourceAccessUserName; }
            set { _resourceAccessUserName = value; }
        }

        /// <summary>
        /// Gets or sets the resource access start time.
        /// </summary>
        /// <value>The resource access start time.</value>
        public DateTime ResourceAccessStartTime
        {
            get { return _resourceAccessStartTime; }
            set { _resourceAccessStartTime = value; }
        }


        /// <summary>
        /// Gets or sets the resource lock token.
        /// </summary>
        /// <value>The resource lock token.</value>
        public String ResourceLockToken
        {
            get { return _resourceLockToken; }
            set { _resourceLockToken = value; }
        }
    }
}
