/*
 * Exception for blockscript runtime errors, with either a plain or a formatted message.
 */
using System;

namespace alnevan.galnelio.blockscript.runtime
{
    public class RuntimeException : Exception
    {
        public RuntimeException(string message)
            : base(message)
        { }

        /// <summary>
        /// If a placeholder index is beyond the supplied arguments, string.Format throws
        /// FormatException.
        /// </summary>
        public RuntimeException(string messageFormat, params object[] messageFormatParams)
            : base(string.Format(messageFormat, messageFormatParams))
        { }
    }
}
