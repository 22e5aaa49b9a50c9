/*
 * Data contract for a published EULA: its id, name, version, content, publication date and whether
 * it is active, each exposed as a data member for serialization.
 */
using System;

namespace alnevan.galnelio.eula
{
    using System.Runtime.Serialization;
    using System.ServiceModel;

    [DataContract]
    public class PlatformEula
    {
        [DataMember]
        public long EulaId { get; set; }
        [DataMember]
        public DateTime PublishedDate { get; set; }
        [DataMember]
        public string Content { get; set; }
        [DataMember]
        public int Version { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public bool IsActive { get; set; }
    }
}
