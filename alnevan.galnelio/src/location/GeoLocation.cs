/*
 * Carries latitude, longitude and a type tag, all as strings, for data-contract serialization.
 */
namespace alnevan.galnelio.location
{
    using System.Runtime.Serialization;

    [DataContract]
    public class GeoLocation
    {
        [DataMember]
        public string Latitude { get; set; }
        [DataMember]
        public string Longitude { get; set; }
        [DataMember]
        public string Type { get; set; }
    }
}
