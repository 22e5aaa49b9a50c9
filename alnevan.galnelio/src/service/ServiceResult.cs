using alnevan.galnelio.common;

namespace alnevan.galnelio.service
{
    /// <summary>
    /// Result of one service call: the errors and confirmations, plus the server's execution time
    /// in milliseconds.
    /// </summary>
    public class ServiceResult : Result
    {
        /// <summary>
        /// Text of what the call carried; none by default.
        /// </summary>
        public virtual string Payload
        {
            get { return null; }
        }

        public long ExecutionTime { get; set; }

        public ServiceResult()
        {
        }

        public ServiceResult(Result result)
            : base(result)
        {
        }

        public ServiceResult(ServiceResult serviceResult)
            : base(serviceResult)
        {
            ExecutionTime = serviceResult.ExecutionTime;
        }
    }
}
