/*
 * One point in an API log series: the time it happened and an integer duration whose unit is not
 * fixed here.
 */
using System;

using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.operation
{
    [DataContract]
    public class ApiLogDataPoint
    {
        [DataMember]
        public DateTime Time { get; set; }

        [DataMember]
        public int Duration { get; set; }
    }
}
