/*
 * Data contract recording that an account accepted a named EULA at a given version and date; all
 * four properties are data members and travel when serialized.
 */
using System;
using System.ServiceModel;

namespace alnevan.galnelio.eula
{
    using System.Runtime.Serialization;

    [DataContract]
    public class AccountApplicationEulaAcceptance
    {
        [DataMember]
        public long AccountId { get; set; }
        [DataMember]
        public string Name { get; set; }
        [DataMember]
        public int Version { get; set; }
        [DataMember]
        public DateTime AcceptanceDate { get; set; }
    }
}
