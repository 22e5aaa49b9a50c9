/*
 * A serializable log of application events. GetAppEventLog holds a list of GetAppEvent records,
 * which its constructor starts empty. Each record ties a message, event code and subcode to the
 * session, user, machine, application, account, domain and thread it came from. It also carries
 * details in plain and XML form, the request XML and a critical flag.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.operation
{
    [DataContract]
    public class GetAppEventLog
    {
        [DataMember]
        public List<GetAppEvent> EventLog { get; set; }

        public GetAppEventLog()
        {
            EventLog = new List<GetAppEvent>();
        }
    }

    [DataContract]
    public class GetAppEvent
    {
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// CreatedDateTime is a plain DateTime, so whether it is local or UTC depends on the code
        /// that fills it.
        /// </summary>
        [DataMember]
        public DateTime CreatedDateTime { get; set; }

        [DataMember]
        public string SessionId { get; set; }

        [DataMember]
        public string UserName { get; set; }

        [DataMember]
        public string MachineName { get; set; }

        [DataMember]
        public string Application { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string Message { get; set; }

        [DataMember]
        public long EventCode { get; set; }

        [DataMember]
        public long EventSubcode { get; set; }

        [DataMember]
        public string EventDetails { get; set; }

        [DataMember]
        public string EventDetailsXml { get; set; }

        /// <summary>
        /// AccountId, DomainId and DomainUserId are non-nullable longs, so an unset Id reads as 0.
        /// </summary>
        [DataMember]
        public long AccountId { get; set; }

        [DataMember]
        public string AccountUserName { get; set; }

        [DataMember]
        public long DomainId { get; set; }
        
        [DataMember]
        public long DomainUserId { get; set; }

        [DataMember]
        public string MessageType { get; set; }

        [DataMember]
        public long ThreadId { get; set; }

        [DataMember]
        public string RequestXml { get; set; }

        [DataMember]
        public bool IsCritical { get; set; }
    }
}
