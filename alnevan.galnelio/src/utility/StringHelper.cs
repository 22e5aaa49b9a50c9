using System;
using System.Net;
using System.Security;

namespace alnevan.galnelio.utility
{
    /// <summary>
    /// Escapes text for XML content and URLs.
    /// </summary>
    public static class StringHelper
    {
        /// <summary>
        /// Replaces the five XML special characters with their entities; null stays null.
        /// </summary>
        public static string XmlEncode(this string value)
        {
            if (value == null)
            {
                return null;
            }

            return SecurityElement.Escape(value);
        }

        /// <summary>
        /// Turns entities (named and numeric) back into their characters; null stays null.
        /// </summary>
        public static string XmlDecode(this string value)
        {
            if (value == null)
            {
                return null;
            }

            return WebUtility.HtmlDecode(value);
        }

        /// <summary>
        /// Escapes a value for use in a URL query; null stays null.
        /// </summary>
        public static string UrlEncode(this string value)
        {
            if (value == null)
            {
                return null;
            }

            return Uri.EscapeDataString(value);
        }
    }
}
