/*
 * Status record for a queue item identified by Id, holding its status plus message, result and
 * error text; new instances start as Pending.
 */
namespace alnevan.galnelio.queue
{
    public class QueueItemStatus
    {
        public QueueItemStatus()
        {
            Status = QueueStatus.Pending;
        }

        public long Id { get; set; }
        public QueueStatus Status { get; set; }
        public string Message { get; set; }      /* The "essential" reason for the FAILING_VALIDATION vs. FAILED. */
        public string Result { get; set; }
        public string ErrorMessage { get; set; }
    }
}
