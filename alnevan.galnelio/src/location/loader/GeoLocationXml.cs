/*
 * String names for geo location data: one location, the list of them, latitude, longitude and
 * type.
 */
namespace alnevan.galnelio.location.loader
{
    public static class GeoLocationXml
    {
        public const string GeoLocation = "GeoLocation";
        public const string GeoLocations = "GeoLocations";
        public const string Latitude = "Latitude";
        public const string Longitude = "Longitude";
        public const string Type = "Type";
    }
}
