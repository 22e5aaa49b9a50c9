namespace alnevan.galnelio.file
{
    /// <summary>
    /// Holds a download address along with a flag saying whether it points to the current version.
    /// </summary>
    public class AlnevanFileUri
    {
        /// <summary>
        /// File download uri.
        /// </summary>
        string _downloadUri;

        /// <summary>
        /// Property indicating if the file is the current version
        /// </summary>
        bool _isCurrentVersion;
        /// <summary>
        /// File download uri.
        /// </summary>
        public string DownloadUri
        {
            get { return _downloadUri; }
            set { _downloadUri = value; }
        }
        /// <summary>
        /// Property indicating if the File is the current version
        /// </summary>
        public bool IsCurrentVersion
        {
            get { return _isCurrentVersion; }
            set { _isCurrentVersion = value; }
        }
    }
}
