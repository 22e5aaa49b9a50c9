/*
 * Turns a string into GZip-compressed UTF-8 bytes and back, as extension methods on string and
 * byte[]. Any other CompressionType value is rejected with NotSupportedException. Compress and
 * Uncompress only dispatch on the type, and the private helpers do the stream work.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace alnevan.galnelio.compression
{
    public static class CompressionHelper
    {
        /// <summary>
        /// Compresses the specified source string into a byte array according to the compression type.
        /// </summary>
        /// <param name="source">The source string.</param>
        /// <param name="compressionType">Type of the compression.</param>
        /// <returns>Compressed string in byte array format.</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public static byte[] Compress(this string source, CompressionType compressionType)
        {
            if (compressionType == CompressionType.GZip)
                return compressGzip(source);
            else
                throw new NotSupportedException(string.Format("{0} compression type not supported", compressionType.ToString()));
        }

        /// <summary>
        /// Uncompresses the specified byte array into a uncompressed string.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="compressionType">Type of the compression.</param>
        /// <returns>uncompressed string</returns>
        /// <exception cref="System.NotSupportedException"></exception>
        public static string Uncompress(this byte[] source, CompressionType compressionType)
        {
            // Bytes produced by Compress with GZip decode here back to the original string, since
            // both directions use UTF-8.
            if (compressionType == CompressionType.GZip)
                return uncompressGzip(source);
            else
                throw new NotSupportedException(string.Format("{0} compression type not supported", compressionType.ToString()));
        }

        private static byte[] compressGzip(string source)
        {
            using (var sourceStream = new MemoryStream(Encoding.UTF8.GetBytes(source)))
            {
                using (var destinationStream = new MemoryStream())
                {
                    // The GZipStream is disposed before ToArray is read, which flushes the final
                    // compressed block and the GZip footer into destinationStream; reading earlier
                    // would give truncated data. ToArray still works after the MemoryStream has
                    // been closed.
                    using (var zip = new System.IO.Compression.GZipStream(destinationStream, System.IO.Compression.CompressionMode.Compress))
                        sourceStream.CopyTo(zip);
                    return destinationStream.ToArray();
                }
            }
        }

        static string uncompressGzip(byte[] sourceBytes)
        {
            // Decompressed bytes gather in memorystream and are then decoded as UTF-8, so the
            // input must be a GZip stream of UTF-8 text; bytes that are not GZip make the
            // GZipStream throw.
            using (MemoryStream memorystream = new MemoryStream())
            {
                byte[] uncompressedBytes;

                using (MemoryStream sourceStream = new MemoryStream(sourceBytes))
                {
                    using (var zip = new System.IO.Compression.GZipStream(sourceStream, System.IO.Compression.CompressionMode.Decompress))
                        zip.CopyTo(memorystream);
                }

                uncompressedBytes = memorystream.ToArray();

                return Encoding.UTF8.GetString(uncompressedBytes, 0, uncompressedBytes.Length);
            }
        }

        /// <summary>
        /// Copies from the current position of source to the current position of destination in
        /// 4096-byte chunks until Read returns 0; neither stream is rewound or flushed.
        /// </summary>
        public static void copy(Stream source, Stream destination)
        {
            byte[] array = new byte[4096];
            int count;
            while ((count = source.Read(array, 0, array.Length)) != 0)
            {
                destination.Write(array, 0, count);
            }
        }
    }
}
