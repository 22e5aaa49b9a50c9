using System;


namespace alnevan.galnelio.data
{
    /// <summary>
    /// The RecordInfo is part for the Entity. 
    /// </summary>
    public class RecordInfo
    {
        /// <summary>
        /// Both timestamps are value types and never null. If unset, they default to
        /// DateTime.MinValue.
        /// </summary>
        private DateTime _createdDateTime;
        private string _createdUserName;
        private DateTime _lastModifiedDateTime;
        private string _lastModifiedUserName;

        /// <summary>
        /// Takes all four audit values at once. The strings are stored as given, so null or empty
        /// user names pass through unchanged.
        /// </summary>
        public RecordInfo(DateTime createdDateTime, string createdUserName, DateTime lastModifiedDateTime, string lastModifiedUserName)
        {
            this.CreatedDateTime = createdDateTime;
            this.CreatedUserName = createdUserName;
            this.LastModifiedDateTime = lastModifiedDateTime;
            this.LastModifiedUserName = lastModifiedUserName;
        }

        /// <summary>
        /// Date/Time stamp when the Entity was created.
        /// </summary>
        public DateTime CreatedDateTime
        {
            get { return _createdDateTime; }
            set { _createdDateTime = value; }
        }

        /// <summary>
        /// Name of the User that created the Entity.
        /// </summary>
        public string CreatedUserName
        {
            get { return _createdUserName; }
            set { _createdUserName = value; }
        }

        /// <summary>
        /// Date/Time stamp when the Entity was last modified.
        /// </summary>
        public DateTime LastModifiedDateTime
        {
            get { return _lastModifiedDateTime; }
            set { _lastModifiedDateTime = value; }
        }

        /// <summary>
        /// Name of the User that last modified the Entity.
        /// </summary>
        public string LastModifiedUserName
        {
            get { return _lastModifiedUserName; }
            set { _lastModifiedUserName = value; }
        }
    }
}
