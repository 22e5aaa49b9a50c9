/*
 * Packs an EntitySet into a stream and returns the strings bytes separately.
 */
using System.IO;

namespace alnevan.galnelio.entity.loader.pack
{
    public interface IPackWriter
    {
        void Pack(EntitySet entitySet, MemoryStream packStream, out byte[] strings);
    }
}
