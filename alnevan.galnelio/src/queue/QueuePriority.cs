/*
 * Queue priorities as a data contract; the numbers fall as priority rises, from Low 3 to High 1,
 * with Default at 0.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.queue
{
    [DataContract]
    public enum QueuePriority
    {
        [EnumMember]
        Default = 0,
        
        [EnumMember]
        High = 1,
        
        [EnumMember]
        Normal = 2,
        
        [EnumMember]
        Low = 3
    }
}
