/*
 * Location lookup commands as a data contract; the members carry implicit values 0 to 4 but
 * serialize by name, so renaming one changes the data sent.
 */
using System.Runtime.Serialization;

namespace alnevan.galnelio.location
{
    [DataContract]
    public enum LocationCommand
    {
        [EnumMember]
        GetAddressesForGeoLocation,

        [EnumMember]
        GetCountiesRegionsList,

        [EnumMember]
        GetCountriesList,

        [EnumMember]
        GetGeoLocationsForAddress,

        [EnumMember]
        GetStatesProvincesList,
    }
}
