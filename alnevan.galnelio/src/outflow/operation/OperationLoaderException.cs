/*
 * Signals operation loading failures; the formatting constructor uses string.Format, so
 * placeholders in messageFormat must match messageFormatParams.
 */
using System.ComponentModel.DataAnnotations;

namespace alnevan.galnelio.outflow.operation
{
    public class OperationLoaderException : System.Exception
    {
        public OperationLoaderException(string message) : base(message)
        {
        }

        public OperationLoaderException(string messageFormat, params object[] messageFormatParams)
            : base(string.Format(messageFormat, messageFormatParams))
        {
        }
    }
}
