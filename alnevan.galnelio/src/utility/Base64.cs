using System;
using System.Text;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Base64 text for byte arrays and UTF-8 strings. Null in gives null out, and text that is not
    /// valid base64 decodes to null.
    /// </summary>
    public static class Base64
    {
        public static string Encode(this byte[] data)
        {
            return data == null ? null : Convert.ToBase64String(data);
        }

        /// <summary>
        /// Encodes length bytes of data starting at offset.
        /// </summary>
        public static string Encode(byte[] data, int offset, int length)
        {
            return data == null ? null : Convert.ToBase64String(data, offset, length);
        }

        public static byte[] Decode(this string data)
        {
            if (data == null)
            {
                return null;
            }

            try
            {
                return Convert.FromBase64String(data);
            }
            catch (FormatException)
            {
                return null;
            }
        }

        public static string EncodeString(this string value)
        {
            return value == null ? null : Encode(Encoding.UTF8.GetBytes(value));
        }

        public static string DecodeString(this string value)
        {
            var data = Decode(value);
            return data == null ? null : Encoding.UTF8.GetString(data);
        }
    }
}
