using alnevan.galnelio.message;

namespace alnevan.galnelio.net
{
    /// <summary>
    /// Represents an error message for a connection error.
    /// </summary>
    public class ConnectionErrorMessage : ErrorMessage
    {
        /// <summary>
        /// Passes caption and detail straight to ErrorMessage; use this overload when no sub-code
        /// applies.
        /// </summary>
        public ConnectionErrorMessage(string caption, string detail) : base(caption, detail)
        {
        }

        /// <summary>
        /// The sub-code is forwarded unchanged to ErrorMessage.
        /// </summary>
        public ConnectionErrorMessage(string caption, string detail, int subCode) : base(caption, detail, subCode)
        {
        }
    }
}
