using System.ServiceModel;

namespace alnevan.galnelio.logging
{
    /// <summary>
    /// This interface defines the logging service
    /// </summary>
    [ServiceContract]
    public interface ILoggingService
    {
        /// <summary>
        /// Method to write a message to security event log
        /// </summary>
        /// <param name="message">Message to write</param>
        /// <param name="details">Details to write</param>
        [OperationContract]
        void WriteSecurityEvent(string message, string details);

        /// <summary>
        /// Write a message to the exception event log
        /// </summary>
        /// <param name="exMessage">Exception message</param>
        /// <param name="exStackTrace">Exception stack trace</param>
        /// <param name="exSource">Exception source</param>
        /// <returns>
        /// Id for log row inserted
        /// </returns>
        [OperationContract]
        long WriteException(string exMessage, string exStackTrace, string exSource);


        /// <summary>
        /// Write a message to the exception event log
        /// </summary>
        /// <param name="exMessage">Exception message</param>
        /// <param name="exStackTrace">Exception stack trace</param>
        /// <param name="exSource">Exception source</param>
        /// <param name="details">Details about the exception</param>
        /// <returns>
        /// Id for log row inserted
        /// </returns>
        [OperationContract]
        long WriteExceptionWithDetails(string exMessage, string exStackTrace, string exSource, string details);
    }
}
