/*
 * Rebuilds an EntitySet from a packed stream and its strings bytes.
 */
using System.IO;

namespace alnevan.galnelio.entity.loader.pack
{
    public interface IPackReader
    {
        EntitySet Unpack(MemoryStream packStream, byte[] strings);
    }
}
