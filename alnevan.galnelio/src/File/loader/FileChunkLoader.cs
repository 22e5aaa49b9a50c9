/*
 * Serializes a file chunk to and from XML elements named FileChunk and FileChunks: its content
 * text, the number of bytes read and the start position.
 */
using System.Xml.Linq;
using alnevan.galnelio.loader;
using alnevan.galnelio.utility;

namespace alnevan.galnelio.file.loader
{
    public class FileChunkLoader : LoaderBase<FileChunk>
    {

        public FileChunkLoader()
            : base("FileChunk", "FileChunks")
        {
        }

        protected override void createFromXml(XElement fileChunkXml, FileChunk fileChunk)
        {
            fileChunk.Content = fileChunkXml.GetString("Content");
            // Both counts are read as int, so they cover lengths and offsets only up to
            // int.MaxValue.
            fileChunk.ReadBytes = fileChunkXml.GetInt("ReadBytes");
            fileChunk.StartPosition = fileChunkXml.GetInt("StartPosition");
        }
        protected override void createXml(FileChunk fileChunk, XElement fileChunkXml)
        {
            fileChunkXml.SetValue("Content", fileChunk.Content);
            fileChunkXml.SetValue("ReadBytes", fileChunk.ReadBytes);
            fileChunkXml.SetValue("StartPosition", fileChunk.StartPosition);

        }
    }

    /// <summary>
    /// Repeats the element names as constants, but the loader uses its own literals, so editing a
    /// constant changes nothing it reads or writes.
    /// </summary>
    public class FileChunkXml
    {
        public const string FileChunk = "FileChunk";
        public const string FileChunks = "FileChunks";
        public const string Content = "Content";
        public const string ReadBytes = "ReadBytes";
        public const string StartPosition = "StartPosition";
    }
}
