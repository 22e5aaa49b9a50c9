/*
 * Defines an exception whose message is either given directly or built by string.Format from a
 * format and its arguments.
 */
using System;

namespace alnevan.galnelio {
    public class HostException : Exception {

        public HostException(string message) : base(message) { }

        public HostException(string messageFormat, params object[] messageFormatParams) : base(string.Format(messageFormat, messageFormatParams)) { }

    }
}
