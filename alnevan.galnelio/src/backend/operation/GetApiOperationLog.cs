/*
 * A serializable log of API operations. GetAPIOperationLog holds an ordered list of
 * GetAPIOperation records, which its constructor starts empty. Each record captures who called
 * which operation, on which server and thread and in which session and domain. It also holds the
 * payload and response with their sizes, the duration, and counters for database executions, cache
 * hits and misses, file reads and writes, and bytes moved.
 */
using System;
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.operation
{
    [DataContract]
    public class GetAPIOperationLog
    {
        [DataMember]
        public List<GetAPIOperation> OperationLog { get; set; }

        public GetAPIOperationLog()
        {
            OperationLog = new List<GetAPIOperation>();
        }
    }

    [DataContract]
    public class GetAPIOperation
    {
        [DataMember]
        public long Id { get; set; }

        /// <summary>
        /// RequestId is typed object, so its runtime type decides how it serializes, and whatever
        /// is stored here must be a type the serializer can handle.
        /// </summary>
        [DataMember]
        public object RequestId { get; set; }

        [DataMember]
        public bool IsActive { get; set; }

        [DataMember]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        public string SessionId { get; set; }

        [DataMember]
        public long Domain_Id { get; set; }

        [DataMember]
        public string Domain_Key { get; set; }

        [DataMember]
        public string AccountUserName { get; set; }

        [DataMember]
        public string APIServerName { get; set; }

        [DataMember]
        public long ThreadId { get; set; }

        [DataMember]
        public string Operation { get; set; }

        [DataMember]
        public string OperationContext { get; set; }

        [DataMember]
        public long Duration { get; set; }

        [DataMember]
        public string Payload { get; set; }

        /// <summary>
        /// PayloadSize and ResponseSize are separate fields, and nothing here ties them to the
        /// lengths of Payload and Response.
        /// </summary>
        [DataMember]
        public int PayloadSize { get; set; }

        [DataMember]
        public string Response { get; set; }

        [DataMember]
        public int ResponseSize { get; set; }
        
        [DataMember]
        public int DatabaseExecutions { get; set; }
        
        [DataMember]
        public int DatabaseExecutionTime { get; set; }

        [DataMember]
        public int InMemoryCacheHits { get; set; }

        [DataMember]
        public int InMemoryCacheMisses { get; set; }

        /// <summary>
        /// The member name, lower-case h included, becomes the serialized name, so renaming it
        /// changes the contract.
        /// </summary>
        [DataMember]
        public int SynchronizedCachehits { get; set; }

        [DataMember]
        public int SynchronizedCacheMisses { get; set; }

        [DataMember]
        public int FileReads { get; set; }

        [DataMember]
        public int FileWrites { get; set; }

        [DataMember]
        public long BytesRead { get; set; }

        [DataMember]
        public long BytesWritten { get; set; }

    }
}
