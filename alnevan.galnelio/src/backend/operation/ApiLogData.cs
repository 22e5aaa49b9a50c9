/*
 * A serializable series of timed API log points, kept in a list that starts empty so points can be
 * appended at once.
 */
using System.Collections.Generic;

using System.Runtime.Serialization;

namespace alnevan.galnelio.backend.operation
{
    [DataContract]
    public class ApiLogData
    {
        [DataMember]
        public List<ApiLogDataPoint> Points { get; set; }

        public ApiLogData()
        {
            Points = new List<ApiLogDataPoint>();
        }
    }
}
