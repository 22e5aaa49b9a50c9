using System.ServiceModel;

namespace alnevan.galnelio.queue
{
    /// <summary>
    /// WCF Service Contract to the Queue Processor
    /// </summary>
    [ServiceContract]
    public interface IQueueService
    {
        /// <summary>
        /// Queues the request and returns a long value.
        /// </summary>
        [OperationContract]
        long Queue(QueueType queueType, string contextXml, QueueContext context);
    }
}
