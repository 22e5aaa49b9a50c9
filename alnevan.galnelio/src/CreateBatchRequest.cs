using System.Collections.Generic;
using System.IO;
using alnevan.galnelio.file;

/// <summary>
///     Speed tweak for writing bytes from memory, avoiding hitting
///     the disk when processing batch document uploads.
/// </summary>
public class CreateBatchRequest
{
    /// <summary>
    /// Files are kept in the order they were added, and nothing checks names, so adding the same
    /// name twice queues two entries.
    /// </summary>
    private readonly List<CreateBatchFile> _fileList;

    public CreateBatchRequest()
    {
        _fileList = new List<CreateBatchFile>();
    }

    /// <summary>
    ///     Add a file from memory, gets written to the request when
    ///     the request is submitted.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="data"></param>
    /// <param name="preview"></param>
    public void AddFile(string name, byte[] data, byte[] preview = null)
    {
        _fileList.Add(new CreateBatchFile(name, data, preview));
    }

    /// <summary>
    ///     Add a file from memory, gets written to the request when
    ///     the request is submitted.
    /// </summary>
    /// <param name="name"></param>
    /// <param name="dataStream"></param>
    /// <param name="disposeStream"></param>
    /// <param name="preview"></param>
    public void AddFile(string name, Stream dataStream, bool disposeStream = false, byte[] preview = null)
    {
        _fileList.Add(new CreateBatchFile(name, dataStream, disposeStream, preview));
    }

    /// <summary>
    /// Returns the list itself rather than a copy, so adding or removing through this property
    /// changes what the request will submit.
    /// </summary>
    public List<CreateBatchFile> FileList
    {
        get { return _fileList; }
    }
}
