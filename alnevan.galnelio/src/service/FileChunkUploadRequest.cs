/*
 * Holds one chunk upload: UploadFileChunk takes the base address and token from Session, puts the
 * other values in the address and posts ChunkData as the body.
 */
namespace alnevan.galnelio.service
{
  public  class FileChunkUploadRequest
  {
    public alnevan.galnelio.session.SessionInstance Session { get; set; }
    public string BatchId { get; set; }
    public string FileId { get; set; }
    public string FileName { get; set; }
    public long Chunk { get; set; }
    public bool Done { get; set; }
    public string ChunkData { get; set; }
    public uint Checksum { get; set; }
  }
}
