/*
 * Extends the start-batch request with a BatchId naming the existing batch to restart.
 */
using alnevan.galnelio.context;
using alnevan.galnelio.loader;
using Newtonsoft.Json;

namespace alnevan.galnelio.service
{
    public class RestartBatchRequest : StartBatchRequest
    {
        /// <summary>
        /// Identifier of the batch to restart; it is the only field added to the inherited
        /// start-request fields.
        /// </summary>
        public string BatchId { get; set; }

        public RestartBatchRequest()
        {
        }
    }
}
