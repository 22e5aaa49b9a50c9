/*
 * Holds one chunk of file data as a string with its start position and byte count, all through
 * plain get and set access with no checks.
 */
namespace alnevan.galnelio.file
{
    public class FileChunk
    {
        public const int BUFFER_SIZE = 2560000;
        private string _content;
        private int _startPosition;
        private int _readBytes;

        public string Content
        {
            get { return _content; }
            set { _content = value; }
        }

        public int StartPosition
        {
            get { return _startPosition; }
            set { _startPosition = value; }
        }

        /// <summary>
        /// Set independently of Content, so nothing here keeps this count in step with the string's
        /// length.
        /// </summary>
        public int ReadBytes
        {
            get { return _readBytes; }
            set { _readBytes = value; }
        }
    }
}
