/*
 * Serializable activation reply: culture code, message, queue id, and a flag for whether a new
 * company is being created.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.account
{
    [DataContract]
    public class ActivateAccountResult 
    {
        [DataMember]
        public string CultureCode { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public long QueueId { get; set; }

        [DataMember]
        public bool CreatingNewCompany { get; set; }
    }
}
