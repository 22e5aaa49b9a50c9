using System.Security.Cryptography;
using System.Text;

namespace alnevan.galnelio.utility
{
    public static class HashHelper
    {
        /// <summary>
        /// The MD5 hash of the UTF-8 bytes of value as 32 lower-case hex digits.
        /// </summary>
        public static string GetMd5Hash(string value)
        {
            using (var md5 = MD5.Create())
            {
                var hash = md5.ComputeHash(Encoding.UTF8.GetBytes(value ?? string.Empty));
                var builder = new StringBuilder(hash.Length * 2);
                foreach (var b in hash)
                {
                    builder.Append(b.ToString("x2"));
                }

                return builder.ToString();
            }
        }
    }
}
